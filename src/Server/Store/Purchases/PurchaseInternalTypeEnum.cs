/*
 * Internal kinds of purchase content, the result type of IPurchaseContent.TypeAsEnum; Undefined is
 * zero and therefore the default.
 */
namespace Assets.Scripts.Server.Store.Purchases
{
    public enum PurchaseInternalTypeEnum
    {
        Undefined = 0,
        Guid,
        PITHardCurrency,
        PITSoftCurrency,
        PITEnergyRecovery,
        PITBoost1,
        PITBoost2,
        PITBoost3,
        PITContinueMoves,
        PITContinueTime,
        PITContinueHealth
    }
}
