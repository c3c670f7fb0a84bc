/*
 * Owns the XML document of a configuration file. TryLoadFromText accepts the file's text plain or
 * crypted with HelperCrypt (the form in which levels are stored and hashed) and replaces the
 * document only when the text parses. Subclasses add their root element and hooks in
 * InitializeDocument, which runs again after every successful load.
 */
using System.Xml;

using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public class XmlBuilder : IXmlBuilder
    {
        private const char ByteOrderMark = '\uFEFF';

        public XmlDocument Document { get; private set; }

        /// <summary>
        /// Creates the empty document if there is none yet; a loaded document is kept.
        /// </summary>
        internal virtual void InitializeDocument()
        {
            if (Document == null)
            {
                Document = new XmlDocument();
            }
        }

        /// <summary>
        /// Loads plain or crypted XML text into a new document. Returns false, keeping the current
        /// document, when the text is missing or is not XML (which is logged).
        /// </summary>
        public virtual bool TryLoadFromText(string text)
        {
            if (text == null)
            {
                return false;
            }

            var xmlText = TrimStart(text);
            if (IsTextCrypted(xmlText))
            {
                xmlText = TrimStart(HelperCrypt.Crypt(xmlText));
            }

            var document = new XmlDocument();
            try
            {
                document.LoadXml(xmlText);
            }
            catch (XmlException e)
            {
                Debug.LogError("The XML text is not loaded: " + e.Message);
                return false;
            }

            Document = document;
            InitializeDocument();
            return true;
        }

        /// <summary>
        /// Plain XML starts with '&lt;' after an optional UTF-8 byte order mark and white space;
        /// anything else is taken as crypted.
        /// </summary>
        public static bool IsXmlCrypted(byte[] data)
        {
            var index = 0;
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                index = 3;
            }

            while (index < data.Length && IsWhiteSpace((char)data[index]))
            {
                index++;
            }

            return index < data.Length && data[index] != (byte)'<';
        }

        private static bool IsTextCrypted(string text)
        {
            return text.Length > 0 && text[0] != '<';
        }

        private static string TrimStart(string text)
        {
            var index = 0;
            while (index < text.Length && (text[index] == ByteOrderMark || IsWhiteSpace(text[index])))
            {
                index++;
            }
            return text.Substring(index);
        }

        private static bool IsWhiteSpace(char c)
        {
            return c == ' ' || c == '\t' || c == '\r' || c == '\n';
        }
    }
}
