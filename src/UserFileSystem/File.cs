/*
 * The game's files, in the data folder (Application.persistentDataPath): a relative path is taken
 * from there, an absolute one is used as it is. The work is done by the platform's IFilePlatform.
 */
using System.IO;

using UnityEngine;

namespace Assets.Scripts.UserFileSystem
{
    public static class File
    {
        private static readonly IFilePlatform _platform = new FilePlatform();

        public static bool Exists(string path)
        {
            return _platform.Exists(GetFullPath(path));
        }

        public static string ReadAllText(string path)
        {
            return _platform.ReadAllText(GetFullPath(path));
        }

        public static byte[] ReadAllBytes(string path)
        {
            return _platform.ReadAllBytes(GetFullPath(path));
        }

        public static void WriteAllText(string path, string contents)
        {
            _platform.WriteAllText(GetFullPath(path), contents);
        }

        public static void Delete(string path)
        {
            _platform.Delete(GetFullPath(path));
        }

        internal static string GetFullPath(string path)
        {
            return Path.Combine(Application.persistentDataPath, path);
        }
    }
}
