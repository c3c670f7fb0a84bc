/*
 * Outcome enums for purchase, consumption and validation; only validation has a third Error value
 * beside Succeded and Failed.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public enum PurchaseResult
    {
        Succeded,
        Failed
    }

    public enum PurchaseConsumeResult
    {
        Succeded,
        Failed
    }

    public enum PurchaseValidationResult
    {
        Succeded,
        Failed,
        Error
    }
}
