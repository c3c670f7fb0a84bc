/*
 * Asks which of the client's level files the server still has; the others are dropped from the
 * cache. Sends "existing_levels" with {"levels": [<0-based slot>, ...]}, the slots of
 * LevelsUpdater.Hashes that hold a file.
 * Reply data: {"levels": [<0-based slot>, ...]}, those of them the server has.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Server.Levels;

namespace Assets.Scripts.Server.Requests
{
    internal class ExistingLevelsRequest : Request
    {
        private readonly LevelsUpdater _levelsUpdater;

        public ExistingLevelsRequest(LevelsUpdater levelsUpdater)
            : base("existing_levels")
        {
            _levelsUpdater = levelsUpdater;
        }

        public event EventHandler<ExistingLevelsRequestResult> Completed;

        public override void RunAsync()
        {
            var levels = new JSONObject(JSONObject.Type.ARRAY);
            for (var i = 0; i < _levelsUpdater.Hashes.Length; i++)
            {
                if (!string.IsNullOrEmpty(_levelsUpdater.Hashes[i]))
                {
                    levels.Add(new JSONObject(i.ToString()));
                }
            }

            var data = new JSONObject();
            data.AddField("levels", levels);
            RunAsync(data);
        }

        protected override void OnXSFDataReady(JSONObject xsfData)
        {
            var existingLevels = new List<int>();
            foreach (var level in xsfData["levels"].list)
            {
                existingLevels.Add((int)level.n);
            }
            OnCompleted(new ExistingLevelsRequestResult(existingLevels));
        }

        protected void OnCompleted(ExistingLevelsRequestResult e)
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
