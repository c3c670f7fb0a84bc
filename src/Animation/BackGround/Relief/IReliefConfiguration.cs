/*
 * The configuration of the relief objects that a background scroller moves.
 */
namespace Assets.Scripts.Animation.BackGround.Relief
{
    public interface IReliefConfiguration<T> where T : BaseReliefObject
    {
    }
}
