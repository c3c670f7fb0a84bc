/*
 * Whether a purchase is consumable; Consumable is zero and therefore the default.
 */
namespace Assets.Scripts.Server.Store.Purchases
{
    public enum PurchaseSpecificTypeEnum
    {
        Consumable = 0,
        NonConsumable
    }
}
