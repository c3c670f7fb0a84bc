/*
 * Fetches the server's shared copy of a storage group; no user is needed.
 * Sends "get" with {"storage": "<storage>", "key": "<group>"}.
 * Reply data: the group's JSON itself (the same form the repository reads from its resource).
 */
using System;

using Assets.Scripts.Shared;

namespace Assets.Scripts.Server.Requests
{
    public class RequestGetDataNonAuth : Request
    {
        private readonly string _key;
        private readonly string _storageName;

        public RequestGetDataNonAuth(string key, string storageName)
            : base("get")
        {
            _key = key;
            _storageName = storageName;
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
