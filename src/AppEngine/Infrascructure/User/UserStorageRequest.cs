/*
 * Server request that sends the current energy and currency values under fixed keys. When the
 * reply arrives, it parses it and raises Completed with the parsed values. IsBusy is cleared
 * first, so a handler that saves can immediately start another request.
 */
using System;
using Assets.Scripts.Server.Requests;
namespace Assets.Scripts.AppEngine.Infrascructure.User
{
    class UserStorageRequest : AuthorizedRequest
    {
        public const string EnergyKey = "Energy";
        public const string CoinsKey = "Soft";
        public const string GoldKey = "Hard";

        public event EventHandler<UserStorageRequestData> Completed;

        public UserStorageRequest() : base("do")
        {

        }

        public override void RunAsync()
        {
            JSONObject jsonObject = new JSONObject();
            // Each value supplies its own payload through Send. The keys match the ones
            // UserStorageDataParser reads back.
            jsonObject.AddField(EnergyKey, UserProfileManager.Instance.Energy.Send());
            jsonObject.AddField(CoinsKey, UserProfileManager.Instance.CurrencySoft.Send());
            jsonObject.AddField(GoldKey, UserProfileManager.Instance.CurrencyHard.Send());

            RunAsync(jsonObject);

        }
        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            UserStorageRequestData result = UserStorageDataParser.Parse(xsfData);
            OnCompleted(result);
        }

        protected void OnCompleted(UserStorageRequestData e)
        {
            IsBusy = false;

            EventHandler<UserStorageRequestData> handler = Completed;
            if (handler != null) handler(this, e);
        }
    }
}
