/*
 * A configuration table keyed by an enum, e.g. the drop chance of each colour. In XML each entry is
 * a child element named after its key, and the callers read or write the value inside it. The
 * indexer gives the value type's default for a missing key, and Dictionary exposes the table
 * untyped for loops over its keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public class ConfigDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public IDictionary Dictionary
        {
            get { return this; }
        }

        public new TValue this[TKey key]
        {
            get
            {
                TValue value;
                return TryGetValue(key, out value) ? value : default(TValue);
            }
            set { base[key] = value; }
        }

        /// <summary>
        /// Sets an entry for every child element of the node: the element name is the key and
        /// readValue reads the value from the element.
        /// </summary>
        public void UpdateFromXElement(XmlNode node, Func<XmlNode, TValue> readValue)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    this[(TKey)Enum.Parse(typeof(TKey), child.Name)] = readValue(child);
                }
            }
        }

        /// <summary>Appends a child element for every entry, filled by writeValue.</summary>
        public void AddToXElement(XmlNode node, Action<XmlNode, TValue> writeValue)
        {
            foreach (var pair in this)
            {
                writeValue(node.AddNewElement(pair.Key.ToString()), pair.Value);
            }
        }
    }
}
