/*
 * The configuration of the level being played, read from its level file and the global
 * specifications file: objectives, options, element drop chances, the element grid (which also
 * gives the board size), the location and the game-wide specifications. Each part reads its own
 * category element under the file's root.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class LevelInfo
    {
        public LevelInfo()
        {
            SetDefaults();
        }

        public LocationTypeEnum LocationType { get; private set; }

        public LevelObjectivesConfig LevelObjectivesConfig { get; private set; }

        public LevelOptionsConfig LevelOptionsConfig { get; private set; }

        public LevelElementsConfig LevelElementsConfig { get; private set; }

        public ElementGrid ElementGrid { get; private set; }

        public GlobalSpecificationsConfig GlobalSpecificationsConfig { get; private set; }

        /// <summary>
        /// Reads the level and the global specifications. Unless keepCurrentValues is set, every
        /// part starts from its defaults, so nothing of a previously loaded level survives in a
        /// part that the new files leave out.
        /// </summary>
        public void LoadFromXml(LevelXmlBuilder levelXml, CustomConfigXmlBuilder globalSpecificationsXml, bool keepCurrentValues)
        {
            if (!keepCurrentValues)
            {
                SetDefaults();
            }

            var level = levelXml.Document.DocumentElement;
            LocationType = level.ReadValue("LocationType", LocationType);
            UpdatePart(level, LevelObjectivesConfig);
            UpdatePart(level, LevelOptionsConfig);
            UpdatePart(level, LevelElementsConfig);
            UpdatePart(level, ElementGrid);
            UpdatePart(globalSpecificationsXml.Document.DocumentElement, GlobalSpecificationsConfig);
        }

        private void SetDefaults()
        {
            LocationType = LocationTypeEnum.Undefined;
            LevelObjectivesConfig = new LevelObjectivesConfig();
            LevelOptionsConfig = new LevelOptionsConfig();
            LevelElementsConfig = new LevelElementsConfig();
            ElementGrid = new ElementGrid();
            GlobalSpecificationsConfig = new GlobalSpecificationsConfig();
        }

        private static void UpdatePart(XmlNode root, IXmlSerializable part)
        {
            var category = root.Element(part.CategoryName);
            if (category != null)
            {
                part.UpdateFromXElement(category);
            }
        }
    }
}
