/*
 * The game's local storage of data files. A file is named by a path without extension under the
 * shipped Resources/ (e.g. "Levels/Level_001") plus its extension. Files downloaded from the
 * server go to the cache, the same path in the data folder, and a file in the cache wins over the
 * shipped one. Texts are returned as stored, plain or crypted.
 */
using System.IO;
using System.Text;

using UnityEngine;

using Directory = Assets.Scripts.UserFileSystem.Directory;
using File = Assets.Scripts.UserFileSystem.File;

namespace Assets.Scripts.Levels
{
    public static class FileExtensions
    {
        /// <summary>The folder under Resources/ of the repositories' default JSON.</summary>
        private const string ResourcesStoragesFolder = "Storages/";

        /// <summary>
        /// The bytes of the file, from the cache unless ignoreCache is set, otherwise from the
        /// shipped resources; null when there is neither.
        /// </summary>
        public static byte[] BytesFromLocalStarage(string pathWithoutExtension, string extension, bool ignoreCache)
        {
            if (!ignoreCache && DataExistsInCache(pathWithoutExtension, extension))
            {
                return BytesFromCache(pathWithoutExtension, extension);
            }

            var asset = Resources.Load<TextAsset>(pathWithoutExtension);
            return asset == null ? null : asset.bytes;
        }

        /// <summary>The file as UTF-8 text, found as by BytesFromLocalStarage; null when absent.</summary>
        public static string TextFromLocalStorage(string pathWithoutExtension, string extension, bool ignoreCache)
        {
            var bytes = BytesFromLocalStarage(pathWithoutExtension, extension, ignoreCache);
            return bytes == null ? null : BytesToText(bytes);
        }

        public static bool DataExistsInLocalStorage(string pathWithoutExtension, string extension)
        {
            return DataExistsInCache(pathWithoutExtension, extension)
                   || Resources.Load<TextAsset>(pathWithoutExtension) != null;
        }

        public static bool DataExistsInCache(string pathWithoutExtension, string extension)
        {
            return File.Exists(GetCachePath(pathWithoutExtension, extension));
        }

        /// <summary>The bytes of the cached file, or null when it is not cached.</summary>
        public static byte[] BytesFromCache(string pathWithoutExtension, string extension)
        {
            var path = GetCachePath(pathWithoutExtension, extension);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public static void TextToCache(string pathWithoutExtension, string extension, string data)
        {
            var path = GetCachePath(pathWithoutExtension, extension);
            var directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllText(path, data);
        }

        /// <summary>Deletes the cached file; returns whether there was one.</summary>
        public static bool DeleteFromCache(string pathWithoutExtension, string extension)
        {
            var path = GetCachePath(pathWithoutExtension, extension);
            if (!File.Exists(path))
            {
                return false;
            }
            File.Delete(path);
            return true;
        }

        /// <summary>
        /// A format for the path of a file in the folder of the data folder: {0} takes the file
        /// name, {1} its extension, e.g. "Cache/Storages/" gives ".../Cache/Storages/{0}{1}".
        /// </summary>
        public static string GetPathTemplateForFileWithExtension(string folder)
        {
            return Path.Combine(Application.persistentDataPath, folder) + "{0}{1}";
        }

        /// <summary>
        /// Reads the default JSON shipped for a repository, Resources/Storages/{name}.json.
        /// </summary>
        public static bool TryLoadFromResources(string name, out string text)
        {
            var asset = Resources.Load<TextAsset>(ResourcesStoragesFolder + name);
            text = asset == null ? null : BytesToText(asset.bytes);
            return asset != null;
        }

        private static string GetCachePath(string pathWithoutExtension, string extension)
        {
            return File.GetFullPath(pathWithoutExtension + extension);
        }

        /// <summary>UTF-8, without a byte order mark.</summary>
        private static string BytesToText(byte[] bytes)
        {
            using (var reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
