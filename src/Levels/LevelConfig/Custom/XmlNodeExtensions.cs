/*
 * Child element helpers for the level XML documents.
 */
using System.Xml;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public static class XmlNodeExtensions
    {
        /// <summary>The first child element with the name, or null.</summary>
        public static XmlNode Element(this XmlNode node, string name)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                // Only element nodes count, so text, whitespace and comments are skipped; names
                // compare exactly and case-sensitively, and the first match in document order
                // wins.
                if (child.NodeType == XmlNodeType.Element && child.Name == name) return child;
            }
            return null;
        }

        public static XmlNode AddNewElement(this XmlNode node, string name)
        {
            // An XmlDocument has no OwnerDocument, so when the node is the document itself it
            // creates the element.
            var document = node as XmlDocument ?? node.OwnerDocument;
            // AppendChild returns the new element, which callers then fill.
            return node.AppendChild(document.CreateElement(name));
        }

        public static XmlNode AddNewComment(this XmlNode node, string text)
        {
            var document = node as XmlDocument ?? node.OwnerDocument;
            // Appended last, after any existing children.
            return node.AppendChild(document.CreateComment(text));
        }
    }
}
