/*
 * The answer to a CheckLevelsRequest: the level files to download.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Server.Requests
{
    public class CheckLevelsRequestResult : EventArgs
    {
        public CheckLevelsRequestResult(List<LevelUpdateInfo> updateInfo)
        {
            UpdateInfo = updateInfo;
        }

        public List<LevelUpdateInfo> UpdateInfo { get; private set; }
    }
}
