/*
 * Wraps whole-file text and byte reads and writes, plus existence checks and deletion, behind one
 * swappable interface.
 */
namespace Assets.Scripts.UserFileSystem
{
    public interface IFilePlatform
    {
        void WriteAllText(string newFilePath, string contents);
        
        void WriteAllBytes(string newFilePath, byte[] contents);

        string ReadAllText(string p);

        byte[] ReadAllBytes(string p);

        bool Exists(string filePath);

        void Delete(string filePath);
    }
}
