/*
 * A level file that the server has in a newer form than the client: its slot, the 0-based index
 * of LevelsUpdater.Hashes (80 and 81 are the two shared XML files).
 */
namespace Assets.Scripts.Server.Requests
{
    public class LevelUpdateInfo
    {
        public LevelUpdateInfo(int levelIndex)
        {
            LevelIndex = levelIndex;
        }

        public int LevelIndex { get; private set; }
    }
}
