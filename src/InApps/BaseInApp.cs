/*
 * Abstract purchase offer with an id, category, price and bonus; a successful purchase passes its
 * transaction and order ids to an overridable statistics hook.
 */
using Assets.Scripts.Server.Store.Purchases;

namespace Assets.Scripts.InApps
{
    public abstract class BaseInApp
    {
        private const string _dollarPriceFormat = "$ {0}";

        public BaseInApp(string id)
        {
            Id = id;
        }

        public PurchaseSpecificTypeEnum SpecificType { get; set; }

        public string Id { get; set; }

        public float PriceInDollars { get; set; }

        public int AdditionalValue { get; set; }

        public virtual void SendStatictics(string transaction_id, string orderId = null)
        {
        }

        /// <summary>
        /// An override that skips calling base also skips SendStatictics, so statistics stop being
        /// reported.
        /// </summary>
        public virtual void OnPurchaseSuccess(string transaction_id = "", string orderId = null)
        {
            SendStatictics(transaction_id, orderId);
        }

        public virtual void OnPurchaseFail()
        {
        }

        public string GetPriceInDollars()
        {
            // A price of 4.99 yields "$ 4.99"; the float follows current-culture number
            // formatting.
            return string.Format(_dollarPriceFormat, PriceInDollars);
        }
    }
}
