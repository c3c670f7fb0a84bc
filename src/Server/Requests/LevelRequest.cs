/*
 * Downloads one level file from the server. Sends "level" with {"level": <0-based slot>}.
 * Reply data: {"content": "<the file's text>"}. A failed download raises Error.
 */
using System;

namespace Assets.Scripts.Server.Requests
{
    /// <summary>
    /// Downloads the one slot given at construction; to fetch several levels, make one request per
    /// LevelUpdateInfo.
    /// </summary>
    public class LevelRequest : Request
    {
        private readonly LevelUpdateInfo _updateInfo;

        public LevelRequest(LevelUpdateInfo updateInfo)
            : base("level")
        {
            _updateInfo = updateInfo;
        }

        public event EventHandler<LevelRequestResult> Completed;
        public event EventHandler Error;

        public override void RunAsync()
        {
            var data = new JSONObject();
            // The slot is sent as a JSON number, e.g. 80 for the first shared XML file.
            data.AddField("level", _updateInfo.LevelIndex);
            RunAsync(data);
        }

        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            // The slot comes from _updateInfo, not from the reply, so the result always names the
            // slot that was asked for.
            OnCompleted(new LevelRequestResult(_updateInfo.LevelIndex, xsfData["content"].str));
        }

        protected void OnCompleted(LevelRequestResult e)
        {
            // Cleared before handlers run, so a handler may start this request again, or
            // WaitAndRun can proceed.
            IsBusy = false;

            var handler = Completed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnError(string error)
        {
            // The base logs the error and clears IsBusy first; Error carries no message.
            base.OnError(error);

            var handler = Error;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
