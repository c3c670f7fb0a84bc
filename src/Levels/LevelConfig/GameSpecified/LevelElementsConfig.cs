/*
 * Which pieces a level drops, as percentages. Runes, enemy heads and specials share each table:
 * one set for refilling the board, one for filling it at the start, and one used while an enemy
 * fights the hero. Min/Max bound how many enemy heads and specials the board holds. The tables
 * below split the shares further: runes by colour, specials into collect and dropping pieces,
 * enemy heads by enemy type and colour.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    /// <summary>
    /// Holds a level's drop settings. There are three sets of top-level chances for runes, enemy
    /// heads and specials: refill, initial fill (which adds obstacles), and while an enemy fights.
    /// It also holds bounds on enemy heads and specials on the board, a cap on enemies per level,
    /// and four finer tables. UpdateFromXElement reads the scalars as direct children of the
    /// category element and hands each table its own child element, skipping tables whose element
    /// is absent. GetXElements writes every value and every table back, empty ones included. The
    /// scalars have no constructor defaults, so they start at zero, while the four tables are built
    /// in the constructor.
    /// </summary>
    public class LevelElementsConfig : IXmlSerializable
    {
        public LevelElementsConfig()
        {
            // None of the tables is ever reassigned, so a reference taken to one stays current
            // across later reads.
            RunesDropChances = new ConfigDictionary<ColorEnum, float>();
            Collect1MatchDropChances = new Collect1MatchDropChances();
            DroppingDropChances = new DroppingDropChances();
            EnemyDropChances = new ConfigDictionary<EnemyTypes, DropChanceOnColors>();
        }

        public string CategoryName
        {
            get { return "LevelElementsConfig"; }
        }

        /// <summary>
        /// The refill chances are read as percentages; nothing here checks that the three add up to
        /// 100 or that each lies in range.
        /// </summary>
        public float RunesDropChance { get; private set; }

        public float EnemyDropChance { get; private set; }

        public float SpecialDropChance { get; private set; }

        /// <summary>
        /// Min and max are read independently; no check keeps the minimum at or below the maximum,
        /// for enemy heads or for specials.
        /// </summary>
        public int MinEnemyHeadsCount { get; private set; }

        public int MaxEnemyHeadsCount { get; private set; }

        public int SpecialMin { get; private set; }

        public int SpecialMax { get; private set; }

        /// <summary>
        /// Only the initial set carries an obstacle chance besides the three chances shared with
        /// the other sets.
        /// </summary>
        public float RunesDropChanceInitial { get; private set; }

        public float EnemyDropChanceInitial { get; private set; }

        public float SpecialDropChanceInitial { get; private set; }

        public float ObstaclesDropChanceInitial { get; private set; }

        /// <summary>
        /// This set is used instead of the refill set while an enemy fights the hero. Its
        /// enemy-head entry has its own name, EnemyHeadsDropChanceIfEnemy, unlike EnemyDropChance
        /// in the other two sets.
        /// </summary>
        public float RunesDropChanceIfEnemy { get; private set; }

        public float EnemyHeadsDropChanceIfEnemy { get; private set; }

        public float SpecialDropChanceIfEnemy { get; private set; }

        /// <summary>Zero means no limit.</summary>
        public int MaxEnemiesPerLevel { get; private set; }

        public ConfigDictionary<ColorEnum, float> RunesDropChances { get; private set; }

        public Collect1MatchDropChances Collect1MatchDropChances { get; private set; }

        public DroppingDropChances DroppingDropChances { get; private set; }

        public ConfigDictionary<EnemyTypes, DropChanceOnColors> EnemyDropChances { get; private set; }

        public void UpdateFromXElement(XmlNode category)
        {
            // Each scalar read passes the current value as its fallback, so when LevelInfo keeps
            // current values a file that omits a child leaves the earlier value in place.
            RunesDropChance = category.ReadValue("RunesDropChance", RunesDropChance);
            EnemyDropChance = category.ReadValue("EnemyDropChance", EnemyDropChance);
            SpecialDropChance = category.ReadValue("SpecialDropChance", SpecialDropChance);
            MinEnemyHeadsCount = category.ReadValue("MinEnemyHeadsCount", MinEnemyHeadsCount);
            MaxEnemyHeadsCount = category.ReadValue("MaxEnemyHeadsCount", MaxEnemyHeadsCount);
            SpecialMin = category.ReadValue("SpecialMin", SpecialMin);
            SpecialMax = category.ReadValue("SpecialMax", SpecialMax);
            RunesDropChanceInitial = category.ReadValue("RunesDropChanceInitial", RunesDropChanceInitial);
            EnemyDropChanceInitial = category.ReadValue("EnemyDropChanceInitial", EnemyDropChanceInitial);
            SpecialDropChanceInitial = category.ReadValue("SpecialDropChanceInitial", SpecialDropChanceInitial);
            ObstaclesDropChanceInitial = category.ReadValue("ObstaclesDropChanceInitial", ObstaclesDropChanceInitial);
            RunesDropChanceIfEnemy = category.ReadValue("RunesDropChanceIfEnemy", RunesDropChanceIfEnemy);
            EnemyHeadsDropChanceIfEnemy = category.ReadValue("EnemyHeadsDropChanceIfEnemy", EnemyHeadsDropChanceIfEnemy);
            SpecialDropChanceIfEnemy = category.ReadValue("SpecialDropChanceIfEnemy", SpecialDropChanceIfEnemy);
            MaxEnemiesPerLevel = category.ReadValue("MaxEnemiesPerLevel", MaxEnemiesPerLevel);

            var runes = category.Element("RunesDropChances");
            if (runes != null)
            {
                // Each colour entry holds its chance as the element's own float value.
                RunesDropChances.UpdateFromXElement(runes, color => color.ReadValue<float>());
            }

            var collect1Match = category.Element("Collect1MatchDropChances");
            if (collect1Match != null)
            {
                // These two tables read their own layout from the child element given to them.
                Collect1MatchDropChances.UpdateFromXElement(collect1Match);
            }

            var dropping = category.Element("DroppingDropChances");
            if (dropping != null)
            {
                DroppingDropChances.UpdateFromXElement(dropping);
            }

            var enemies = category.Element("EnemyDropChances");
            if (enemies != null)
            {
                EnemyDropChances.UpdateFromXElement(enemies, enemy =>
                {
                    // A fresh DropChanceOnColors is built for each enemy entry and filled from
                    // that entry's element alone.
                    var chances = new DropChanceOnColors();
                    chances.UpdateFromXElement(enemy);
                    return chances;
                });
            }
        }

        public XmlNode[] GetXElements()
        {
            // The category element belongs to a new XmlDocument made for this call. The nested
            // tables are written as child elements named like their properties, matching the names
            // UpdateFromXElement looks for.
            var category = new XmlDocument().CreateElement(CategoryName);
            category.AddNewValue("RunesDropChance", RunesDropChance);
            category.AddNewValue("EnemyDropChance", EnemyDropChance);
            category.AddNewValue("SpecialDropChance", SpecialDropChance);
            category.AddNewValue("MinEnemyHeadsCount", MinEnemyHeadsCount);
            category.AddNewValue("MaxEnemyHeadsCount", MaxEnemyHeadsCount);
            category.AddNewValue("SpecialMin", SpecialMin);
            category.AddNewValue("SpecialMax", SpecialMax);
            category.AddNewValue("RunesDropChanceInitial", RunesDropChanceInitial);
            category.AddNewValue("EnemyDropChanceInitial", EnemyDropChanceInitial);
            category.AddNewValue("SpecialDropChanceInitial", SpecialDropChanceInitial);
            category.AddNewValue("ObstaclesDropChanceInitial", ObstaclesDropChanceInitial);
            category.AddNewValue("RunesDropChanceIfEnemy", RunesDropChanceIfEnemy);
            category.AddNewValue("EnemyHeadsDropChanceIfEnemy", EnemyHeadsDropChanceIfEnemy);
            category.AddNewValue("SpecialDropChanceIfEnemy", SpecialDropChanceIfEnemy);
            category.AddNewValue("MaxEnemiesPerLevel", MaxEnemiesPerLevel);
            RunesDropChances.AddToXElement(category.AddNewElement("RunesDropChances"), (color, chance) => color.WriteValue(chance));
            Collect1MatchDropChances.AddToXElement(category.AddNewElement("Collect1MatchDropChances"));
            DroppingDropChances.AddToXElement(category.AddNewElement("DroppingDropChances"));
            EnemyDropChances.AddToXElement(category.AddNewElement("EnemyDropChances"), (enemy, chances) => chances.AddToXElement(enemy));
            return new XmlNode[] { category };
        }
    }
}
