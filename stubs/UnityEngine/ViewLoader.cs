/*
 * Stand-in for Unity's prefabs ("views"): Resources.Load of a path with a file Resources/<path>.view builds
 * a template GameObject from it, once per file. Templates stay out of the running scene (no Awake, Update
 * or Find) until Object.Instantiate makes a live copy of them.
 *
 * Format: one line a node, children indented deeper than their parent, '#' starts a comment line; the
 * first node is the root:
 *     Name(active=false, tag=T, layer=N): Component, Component(field=value, field=value)
 * A component is a type name, or a full name, from a loaded assembly; "Transform" is the node's own.
 * Values: strings (quoted if they hold parentheses or ", x="), numbers, bools, enum names, vectors and
 * colours as x,y,z; arrays and lists as a;b;c. For a field that holds objects, "#Child/Path" names a node
 * of this view (path from the root, "#" the root) and "@Prefabs/X" another view.
 * Then each public or [SerializeField] field that holds a GameObject or Component (or an array or List of
 * them) and is still empty is bound to the node named like the field (case and a leading '_' ignored,
 * the component's own children first): that node, its component of the field's type, or for arrays and
 * lists the node's children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    internal static class ViewLoader
    {
        internal const string Extension = ".view";

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Regex Argument = new Regex("\\s*(\\w+)\\s*=\\s*(\"[^\"]*\"|.*?)\\s*(?:,(?=\\s*\\w+\\s*=)|$)");
        private static readonly Dictionary<string, GameObject> Templates = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        /// <summary>The template built from a view file, cached per file.</summary>
        internal static GameObject Load(string file)
        {
            GameObject template;
            if (!Templates.TryGetValue(file, out template)) Templates[file] = template = Build(file);
            return template;
        }

        private static GameObject Build(string file)
        {
            GameObject root = null;
            var open = new List<KeyValuePair<int, Transform>>();
            var settings = new List<KeyValuePair<Component, string>>();
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Replace("\t", "    ");
                if (line.Trim().Length == 0 || line.Trim().StartsWith("#")) continue;
                int indent = line.Length - line.TrimStart().Length;
                while (open.Count > 0 && open[open.Count - 1].Key >= indent) open.RemoveAt(open.Count - 1);
                if (open.Count == 0 && root != null) throw new FormatException(file + ": more than one root: " + line.Trim());
                var parts = Split(line.Trim(), ':', 2);
                string name, args;
                Item(parts[0], out name, out args);
                var node = new GameObject(name);
                Engine.Objects.Remove(node);
                if (root == null) root = node;
                else node.transform.SetParent(open[open.Count - 1].Value, false);
                open.Add(new KeyValuePair<int, Transform>(indent, node.transform));
                foreach (Match m in Argument.Matches(args ?? ""))
                {
                    var value = Unquote(m.Groups[2].Value);
                    if (m.Groups[1].Value == "active") node.SetActive(bool.Parse(value));
                    else if (m.Groups[1].Value == "tag") node.tag = value;
                    else if (m.Groups[1].Value == "layer") node.layer = int.Parse(value);
                    else throw new FormatException(file + ": unknown node setting " + m.Groups[1].Value);
                }
                if (parts.Count < 2) continue;
                foreach (var item in Split(parts[1], ',', int.MaxValue).Where(s => s.Length > 0))
                {
                    string typeName, fields;
                    Item(item, out typeName, out fields);
                    var component = Attach(node, FindType(typeName));
                    if (fields != null) settings.Add(new KeyValuePair<Component, string>(component, fields));
                }
            }
            foreach (var setting in settings)
                foreach (Match m in Argument.Matches(setting.Value))
                    Set(setting.Key, m.Groups[1].Value, m.Groups[2].Value, root);
            Bind(root);
            return root;
        }

        /// <summary>AddComponent without Awake: a template's components wake in their copies only.</summary>
        private static Component Attach(GameObject node, Type type)
        {
            if (type == typeof(Transform)) return node.transform;
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (node.GetComponent(required.m_Type0) == null) Attach(node, required.m_Type0);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = node;
            node.Components.Add(component);
            return component;
        }

        private static void Set(Component component, string member, string value, GameObject root)
        {
            FieldInfo field = null;
            PropertyInfo property = null;
            for (var t = component.GetType(); t != null && field == null && property == null; t = t.BaseType)
            {
                field = t.GetField(member, Members);
                property = field == null ? t.GetProperty(member, Members) : null;
            }
            if (field == null && property == null) throw new MissingMemberException(component.GetType().Name, member);
            var converted = Convert(value, field != null ? field.FieldType : property.PropertyType, root);
            if (field != null) field.SetValue(component, converted);
            else property.SetValue(component, converted);
        }

        private static object Convert(string value, Type type, GameObject root)
        {
            value = Unquote(value);
            if (type == typeof(string)) return value;
            var element = ElementType(type);
            if (element != null) return Collection(type, element, value.Split(';').Select(s => Convert(s.Trim(), element, root)));
            if (type.IsEnum) return Enum.Parse(type, value, true);
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (!value.StartsWith("#") && !value.StartsWith("@")) throw new FormatException("an object reference starts with # or @: " + value);
                var node = value == "#" ? root
                    : value.StartsWith("#") ? root.transform.Find(value.Substring(1))?.gameObject
                    : (GameObject)Resources.Load(value.Substring(1), typeof(GameObject));
                if (node == null) throw new FormatException("no node or view " + value);
                return Pick(node, type);
            }
            if (!type.IsPrimitive) return Vector(value.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray(), type);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static object Vector(float[] n, Type type)
        {
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
            throw new NotSupportedException("a view cannot set a value of type " + type.Name);
        }

        /// <summary>Binds each empty public or [SerializeField] object field to the node named like it.</summary>
        private static void Bind(GameObject root)
        {
            foreach (var node in root.SelfAndChildren())
                foreach (var component in node.Components.Skip(1))
                    for (var t = component.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (var field in t.GetFields(Members).Where(f => !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))))
                        {
                            var element = ElementType(field.FieldType) ?? field.FieldType;
                            var current = field.GetValue(component);
                            if (!IsReference(element) || current != null && !(current is ICollection && ((ICollection)current).Count == 0)) continue;
                            var target = FindNode(node, field.Name) ?? FindNode(root, field.Name);
                            if (target == null) continue;
                            var value = element == field.FieldType
                                ? Pick(target, element)
                                : Collection(field.FieldType, element, target.transform.Children.Select(c => Pick(c.gameObject, element)).Where(o => o != null));
                            if (value != null) field.SetValue(component, value);
                        }
        }

        private static GameObject FindNode(GameObject under, string name)
        {
            return under.SelfAndChildren().Skip(1).FirstOrDefault(g => string.Equals(g.name.TrimStart('_'), name.TrimStart('_'), StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsReference(Type type)
        {
            return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
        }

        /// <summary>What a node gives a field of the type: the node itself, or its component of the type.</summary>
        private static Object Pick(GameObject node, Type type)
        {
            if (node == null) return null;
            return type.IsAssignableFrom(typeof(GameObject)) ? node : typeof(Component).IsAssignableFrom(type) ? node.GetComponent(type) : null;
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
        }

        private static object Collection(Type type, Type element, IEnumerable<object> items)
        {
            var list = items.ToList();
            var collection = type.IsArray ? (IList)Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < list.Count; i++)
                if (type.IsArray) collection[i] = list[i];
                else collection.Add(list[i]);
            return collection;
        }

        /// <summary>A component type by full name or name, from the assemblies that build on this one.</summary>
        private static Type FindType(string name)
        {
            Type found;
            if (Types.TryGetValue(name, out found)) return found;
            var unity = typeof(Component).Assembly;
            Func<Assembly, bool> builds = a => a == unity || !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == unity.GetName().Name);
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(builds).ToList())
                foreach (var reference in assembly.GetReferencedAssemblies())
                    try { Assembly.Load(reference); } catch (IOException) { }
            var matches = AppDomain.CurrentDomain.GetAssemblies().Where(builds).SelectMany(a => a.GetTypes())
                .Where(t => typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name)).ToList();
            if (matches.Count(t => t.FullName == name) == 1) found = matches.First(t => t.FullName == name);
            else if (matches.Count == 1) found = matches[0];
            else throw new TypeLoadException(matches.Count == 0 ? "no component type " + name : "component type " + name + " is ambiguous; give its full name");
            return Types[name] = found;
        }

        /// <summary>"Name(args)" into the name and the text between the parentheses (null without them).</summary>
        private static void Item(string text, out string name, out string args)
        {
            int open = text.IndexOf('(');
            name = (open < 0 ? text : text.Substring(0, open)).Trim();
            args = open < 0 ? null : text.Substring(open + 1, text.LastIndexOf(')') - open - 1);
        }

        /// <summary>Splits at a separator outside parentheses and quotes, into at most max parts.</summary>
        private static List<string> Split(string text, char separator, int max)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == separator && parts.Count < max - 1)
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start).Trim());
            return parts;
        }

        private static string Unquote(string value)
        {
            return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
        }
    }
}
