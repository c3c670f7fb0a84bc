/*
 * Has the game server check a store purchase's receipt. Sends "validate" with
 * {"store": "google_play", "sku": "<product id>", "receipt": "<the purchase's original JSON>",
 * "signature": "<its signature>"}, plus "user_id" when a user is given.
 * Reply data: {"valid": true|false, "transaction_id": "<the receipt's order id>"}, reported by
 * ValidationDone; a failed request is reported by ValidationError.
 */
using System;

using Assets.Scripts.Server.Requests;

namespace Assets.Scripts.Server
{
    public class PurchaseValidator : Request
    {
        private static PurchaseValidator _instance;

        private string _userId;
        private string _sku;

        private PurchaseValidator()
            : base("validate")
        {
        }

        public event Action<string, string, bool> ValidationDone;
        public event Action<string, string> ValidationError;

        public static PurchaseValidator Instance
        {
            get { return _instance ?? (_instance = new PurchaseValidator()); }
        }

        public void SendGooglePlay(string userId, string receiptJson, string signature, string sku)
        {
            _userId = userId;
            _sku = sku;

            var data = new JSONObject();
            data.AddField("store", "google_play");
            data.AddField("sku", sku);
            data.AddField("receipt", receiptJson);
            data.AddField("signature", signature);
            RunAsync(data);
        }

        protected override JSONObject FormRequestBody(JSONObject data)
        {
            var body = base.FormRequestBody(data);
            if (_userId != null)
            {
                body.AddField("user_id", _userId);
            }
            return body;
        }

        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            IsBusy = false;

            var handler = ValidationDone;
            if (handler != null)
            {
                handler(_sku, xsfData["transaction_id"].str, xsfData["valid"].b);
            }
        }

        protected override void OnError(string error)
        {
            base.OnError(error);

            var handler = ValidationError;
            if (handler != null)
            {
                handler(_sku, error);
            }
        }
    }
}
