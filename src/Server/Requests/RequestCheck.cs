/*
 * Asks the server whether the client's copy of a storage group is current.
 * Sends "check" with {"storage": "<storage>", "key": "<group>", "hash": "<client hash>"}, where the
 * hash is the one the server gave with the last download ("" if none).
 * Reply data: {"hash": "<server hash>", "match": true|false}.
 */
using System;

namespace Assets.Scripts.Server.Requests
{
    public class RequestCheck : Request
    {
        private readonly string _key;
        private readonly string _hash;
        private readonly string _storageName;

        public RequestCheck(string key, string hash, string storageName)
            : base("check")
        {
            _key = key;
            _hash = hash;
            _storageName = storageName;
        }

        public event EventHandler<EventArgsCheckRequest> Completed;

        public override void RunAsync()
        {
            var data = new JSONObject();
            data.AddField("storage", _storageName);
            data.AddField("key", _key);
            data.AddField("hash", _hash);
            RunAsync(data);
        }

        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            OnCompleted(new EventArgsCheckRequest(xsfData["hash"].str, xsfData["match"].b));
        }

        protected void OnCompleted(EventArgsCheckRequest e)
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
