/*
 * Abstracts directory existence checks, creation and pattern-filtered file listing behind an
 * interface.
 */
namespace Assets.Scripts.UserFileSystem
{
    public interface IDirectoryPlatform
    {
        bool Exists(string filePath);

        void CreateDirectory(string filePath);

        string[] GetFiles(string path, string searchPattern);
    }
}
