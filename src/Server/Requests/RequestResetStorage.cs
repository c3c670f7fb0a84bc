/*
 * Replaces the logged-in user's copy of a storage group on the server with the client's one.
 * Sends "reset" with {"storage": "<storage>", "key": "<group>", "value": <repository JSON>} and the
 * user's "user_id". The reply data is not read.
 */
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.Server.Requests
{
    public class RequestResetStorage : AuthorizedRequest
    {
        private readonly string _storageName;
        private readonly string _key;
        private readonly IJsonConvertible _value;

        public RequestResetStorage(string storageName, string key, IJsonConvertible value)
            : base("reset")
        {
            _storageName = storageName;
            _key = key;
            _value = value;
        }

        public override void RunAsync()
        {
            var data = new JSONObject();
            data.AddField("storage", _storageName);
            data.AddField("key", _key);
            data.AddField("value", _value.ConvertToJSON());
            RunAsync(data);
        }
    }
}
