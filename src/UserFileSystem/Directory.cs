/*
 * The game's folders, in the data folder (Application.persistentDataPath) like File: a relative
 * path is taken from there. The work is done by the platform's IDirectoryPlatform.
 */
namespace Assets.Scripts.UserFileSystem
{
    public static class Directory
    {
        private static readonly IDirectoryPlatform _platform = new DirectoryPlatform();

        public static bool Exists(string path)
        {
            return _platform.Exists(File.GetFullPath(path));
        }

        public static void CreateDirectory(string path)
        {
            _platform.CreateDirectory(File.GetFullPath(path));
        }
    }
}
