/*
 * Stand-in for Unity's Resources: text assets are read from the game's Resources/ folder; prefabs are
 * views, Resources/<path>.view files built into templates by ViewLoader; art loads as a blank placeholder
 * object of the asked type.
 */
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }
    }

    public static class Resources
    {
        /// <summary>The game's Resources/ folder; set by the player program.</summary>
        public static string RootPath { get; set; }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>A view as its template GameObject (or the template's component of a component type), a text asset, or art.</summary>
        public static Object Load(string path, Type type)
        {
            var view = Path.GetFullPath(Path.Combine(RootPath ?? "Resources", path + ViewLoader.Extension));
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (prefab && File.Exists(view))
            {
                var template = ViewLoader.Load(view);
                return type == typeof(Object) || type == typeof(GameObject) ? template : template.GetComponent(type);
            }
            var file = FindFile(path);
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
            if (prefab || type == typeof(TextAsset)) return null;
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = Path.GetFileName(path);
            return placeholder;
        }

        private static string FindFile(string path)
        {
            var full = Path.Combine(RootPath ?? "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var name = Path.GetFileName(full);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name || Path.GetFileName(f) == name);
        }
    }
}
