/*
 * A downloaded level file: its 0-based slot and its text as the server sent it.
 */
using System;

namespace Assets.Scripts.Server.Requests
{
    public class LevelRequestResult : EventArgs
    {
        public LevelRequestResult(int levelIndex, string levelContent)
        {
            LevelIndex = levelIndex;
            LevelContent = levelContent;
        }

        public int LevelIndex { get; private set; }
        public string LevelContent { get; private set; }
    }
}
