/*
 * The directory operations of the platform the game runs on, done with System.IO.
 */
namespace Assets.Scripts.UserFileSystem
{
    public class DirectoryPlatform : IDirectoryPlatform
    {
        public bool Exists(string filePath)
        {
            return System.IO.Directory.Exists(filePath);
        }

        public void CreateDirectory(string filePath)
        {
            System.IO.Directory.CreateDirectory(filePath);
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return System.IO.Directory.GetFiles(path, searchPattern);
        }
    }
}
