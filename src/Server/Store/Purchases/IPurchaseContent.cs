/*
 * One item inside a purchase: a value with its old value, and a type string that TypeAsEnum
 * converts to the internal enum.
 */
namespace Assets.Scripts.Server.Store.Purchases
{
    public interface IPurchaseContent
    {
        int Value { get; }
        int OldValue { get; }
        /// <summary>
        /// Работает так, как при десериализации, осуществляет приведение к внутреннему типу
        /// </summary>
        string Type { get; }
        PurchaseInternalTypeEnum TypeAsEnum();
    }
}
