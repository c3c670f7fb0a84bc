/*
 * XML builder of a configuration file with a named root element, e.g. "GlobalSpecifications". An
 * empty document gets that root, so a missing file reads as a configuration without categories.
 */
namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public class CustomConfigXmlBuilder : XmlBuilder
    {
        private readonly string _rootName;

        public CustomConfigXmlBuilder(string rootName)
        {
            _rootName = rootName;
            InitializeDocument();
        }

        /// <summary>
        /// Creates the document and, when it has no root yet, the root element; a loaded root is
        /// kept whatever its name.
        /// </summary>
        internal override void InitializeDocument()
        {
            base.InitializeDocument();
            if (Document.DocumentElement == null)
            {
                Document.AppendChild(Document.CreateElement(_rootName));
            }
        }
    }
}
