/*
 * Fetches the logged-in user's copy of a storage group.
 * Sends "get_user" with {"storage": "<storage>", "key": "<group>"} and the user's "user_id".
 * Reply data: the group's JSON itself.
 */
using System;

using Assets.Scripts.Shared;

namespace Assets.Scripts.Server.Requests
{
    public class RequestGetDataAuth : AuthorizedRequest
    {
        private readonly string _storageName;
        private readonly string _key;

        public RequestGetDataAuth(string storageName, string key)
            : base("get_user")
        {
            _storageName = storageName;
            _key = key;
        }

        public event EventHandler<EventArgsGeneric<JSONObject>> Completed;

        public override void RunAsync()
        {
            var data = new JSONObject();
            data.AddField("storage", _storageName);
            data.AddField("key", _key);
            RunAsync(data);
        }

        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            OnCompleted(new EventArgsGeneric<JSONObject> { SomeObject = xsfData });
        }

        protected void OnCompleted(EventArgsGeneric<JSONObject> e)
        {
            IsBusy = false;

            var handler = Completed;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
