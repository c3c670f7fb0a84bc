/*
 * Gives its holder an IDataProviderSimple, not the full grid-fill provider.
 */
namespace Assets.Scripts.Data
{
    public interface IDataProviderSupplyer
    {
        IDataProviderSimple DataProvider { get; }
    }
}
