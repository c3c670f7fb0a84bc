/*
 * Holds a transaction id and a restored flag, starting with an empty id and false.
 */
namespace Assets.Scripts.InApps
{
    
    public class InAppSuccessTransactionData
    {
        public InAppSuccessTransactionData()
        {
            TransactionId = string.Empty;
            Restored = false;
        }

        public string TransactionId { get; set; }

        public bool Restored { get; set; }
    }
}
