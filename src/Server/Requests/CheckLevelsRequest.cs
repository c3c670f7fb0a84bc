/*
 * Sends the hashes of the client's level files and gets back the slots whose file differs on the
 * server. Sends "check_levels" with {"hashes": ["<hash of slot 0>", ..., "<hash of slot 81>"]},
 * the current LevelsUpdater.Hashes ("" for a missing file).
 * Reply data: {"levels": [<0-based slot>, ...]}.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Server.Levels;

namespace Assets.Scripts.Server.Requests
{
    internal class CheckLevelsRequest : Request
    {
        private readonly LevelsUpdater _levelsUpdater;

        public CheckLevelsRequest(LevelsUpdater levelsUpdater)
            : base("check_levels")
        {
            _levelsUpdater = levelsUpdater;
        }

        public event EventHandler<CheckLevelsRequestResult> Completed;

        public override void RunAsync()
        {
            var hashes = new JSONObject(JSONObject.Type.ARRAY);
            foreach (var hash in _levelsUpdater.Hashes)
            {
                hashes.Add(hash);
            }

            var data = new JSONObject();
            data.AddField("hashes", hashes);
            RunAsync(data);
        }

        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            var updateInfo = new List<LevelUpdateInfo>();
            foreach (var level in xsfData["levels"].list)
            {
                updateInfo.Add(new LevelUpdateInfo((int)level.n));
            }
            OnCompleted(new CheckLevelsRequestResult(updateInfo));
        }

        protected void OnCompleted(CheckLevelsRequestResult e)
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
