/*
 * Store windows that group purchases for GetPurchasesByWindow; Unknown at zero is the default.
 */
namespace Assets.Scripts.Server.Store.Purchases
{
    public enum PurchaseWindowEnum
    {
        Unknown = 0,
        PTHardCurrency,
        PTSoftCurrency,
        PTEnergyRecovery,
        PTBoosts,
        PTInventory,
        PTContinueMoves,
        PTContinueTime,
        PTContinueHealth
    }
}
