/*
 * Adds Google Play receipt, signature and purchase token strings to the base transaction record;
 * each starts as null until assigned.
 */
namespace Assets.Scripts.InApps
{
    public class GooglePlayInAppSuccessTransactionData : InAppSuccessTransactionData
    {
        public GooglePlayInAppSuccessTransactionData()
        {
            Receipt = null;
            Signature = null;
            PurchaseToken = null;
        }
        public string Receipt { get; set; }

        public string Signature { get; set; }

        public string PurchaseToken { get; set; }
    }
}
