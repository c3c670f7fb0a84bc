/*
 * The file operations of the platform the game runs on, done with System.IO.
 */
namespace Assets.Scripts.UserFileSystem
{
    /// <summary>
    /// Passes each call straight to System.IO.File with the path it is given, so any path must
    /// already be resolved; the static File class first joins it onto the data folder.
    /// </summary>
    public class FilePlatform : IFilePlatform
    {
        /// <summary>
        /// Creates the file or overwrites it; if the folder is missing, System.IO throws.
        /// </summary>
        public void WriteAllText(string newFilePath, string contents)
        {
            System.IO.File.WriteAllText(newFilePath, contents);
        }

        public void WriteAllBytes(string newFilePath, byte[] contents)
        {
            System.IO.File.WriteAllBytes(newFilePath, contents);
        }

        public string ReadAllText(string p)
        {
            return System.IO.File.ReadAllText(p);
        }

        public byte[] ReadAllBytes(string p)
        {
            return System.IO.File.ReadAllBytes(p);
        }

        public bool Exists(string filePath)
        {
            return System.IO.File.Exists(filePath);
        }

        public void Delete(string filePath)
        {
            System.IO.File.Delete(filePath);
        }
    }
}
