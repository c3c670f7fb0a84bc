/*
 * Game-wide specifications shared by all levels (GlobalSpecifications.xml): how each enemy type
 * scales a level's enemy strength, the score and score multiplier of each piece type, and the
 * gold given for finishing a group of five levels.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    /// <summary>
    /// Holds the values shared by every level: a gold reward for finishing a group of five levels,
    /// damage and health factors for each enemy type, and a score and a score multiplier for each
    /// piece type. UpdateFromXElement reads the reward as a direct child of the category element.
    /// It reads each table from its own child element and skips a table whose element is absent.
    /// GetXElements writes all four back under a new element named by CategoryName. The three
    /// tables are created in the constructor and never reassigned, so they are never null and later
    /// reads fill the same instances.
    /// </summary>
    public class GlobalSpecificationsConfig : IXmlSerializable
    {
        public GlobalSpecificationsConfig()
        {
            EnemySpecification = new ConfigDictionary<EnemyTypes, EnemyProportions>();
            ScoreSpecification = new ConfigDictionary<ObjectTypeEnum, int>();
            ScoreMultiplierSpecification = new ConfigDictionary<ObjectTypeEnum, int>();
        }

        public string CategoryName
        {
            get { return "GlobalSpecificationsConfig"; }
        }

        public ConfigDictionary<EnemyTypes, EnemyProportions> EnemySpecification { get; private set; }

        public ConfigDictionary<ObjectTypeEnum, int> ScoreSpecification { get; private set; }

        public ConfigDictionary<ObjectTypeEnum, int> ScoreMultiplierSpecification { get; private set; }

        public int HardCurrencyRewardOn5LevelGropFinished { get; private set; }

        public void UpdateFromXElement(XmlNode category)
        {
            // The current value is passed as the fallback, so a read over earlier values with
            // LevelInfo's keepCurrentValues set leaves the reward unchanged when the file lacks
            // this child.
            HardCurrencyRewardOn5LevelGropFinished = category.ReadValue("HardCurrencyRewardOn5LevelGropFinished",
                                                                        HardCurrencyRewardOn5LevelGropFinished);

            var enemies = category.Element("EnemySpecification");
            if (enemies != null)
            {
                EnemySpecification.UpdateFromXElement(enemies, enemy =>
                {
                    // Each enemy entry gets a fresh EnemyProportions whose factors start at 1 and
                    // are read with that as their fallback, so a factor the entry leaves out stays
                    // at 1 and keeps the level's value for that enemy type.
                    var proportions = new EnemyProportions();
                    proportions.UpdateFromXElement(enemy);
                    return proportions;
                });
            }

            var scores = category.Element("ScoreSpecification");
            if (scores != null)
            {
                // Each piece-type entry holds its score as the element's own integer value rather
                // than as named children; multipliers below use the same layout.
                ScoreSpecification.UpdateFromXElement(scores, type => type.ReadValue<int>());
            }

            var multipliers = category.Element("ScoreMultiplierSpecification");
            if (multipliers != null)
            {
                ScoreMultiplierSpecification.UpdateFromXElement(multipliers, type => type.ReadValue<int>());
            }
        }

        public XmlNode[] GetXElements()
        {
            // The element belongs to a new XmlDocument made for this call, so a caller placing it
            // in another document has to import it there first.
            var category = new XmlDocument().CreateElement(CategoryName);
            category.AddNewValue("HardCurrencyRewardOn5LevelGropFinished", HardCurrencyRewardOn5LevelGropFinished);
            EnemySpecification.AddToXElement(category.AddNewElement("EnemySpecification"), (enemy, proportions) => proportions.AddToXElement(enemy));
            ScoreSpecification.AddToXElement(category.AddNewElement("ScoreSpecification"), (type, score) => type.WriteValue(score));
            ScoreMultiplierSpecification.AddToXElement(category.AddNewElement("ScoreMultiplierSpecification"), (type, multiplier) => type.WriteValue(multiplier));
            return new XmlNode[] { category };
        }
    }
}
