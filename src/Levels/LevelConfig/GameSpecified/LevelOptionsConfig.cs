/*
 * A level's numbers: the scores for one to three stars, the strength of its enemies, the lives of
 * puzzle enemies, and the experience and money its enemies and task give.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    /// <summary>
    /// Holds a level's plain integers: score thresholds for one, two and three stars, and its
    /// enemies' damage, health and level. It also holds the lives of puzzle enemies, average
    /// experience and soft and hard money for enemies and for the task, and money for a first pass.
    /// UpdateFromXElement reads each from a same-named child of the category element, and
    /// GetXElements writes all fifteen back under a new element named by CategoryName. There is no
    /// constructor, so every value starts at zero until a file sets it.
    /// </summary>
    public class LevelOptionsConfig : IXmlSerializable
    {
        public string CategoryName
        {
            get { return "LevelOptionsConfig"; }
        }

        /// <summary>
        /// The three thresholds are read independently; nothing here keeps them rising from one
        /// star to three.
        /// </summary>
        public int Score1Star { get; private set; }

        public int Score2Stars { get; private set; }

        public int Score3Stars { get; private set; }

        /// <summary>
        /// EnemyProportions factors for an enemy type scale values like these. GameUnitSpec
        /// truncates the product to an int, so damage 10 with factor 1.25 gives 12 and health 7
        /// with factor 0.5 gives 3.
        /// </summary>
        public int EnemyDamage { get; private set; }

        public int EnemyHealth { get; private set; }

        public int EnemyLevel { get; private set; }

        public int PuzzleEnemyLives { get; private set; }

        public int AverageEnemyExp { get; private set; }

        public int AverageTaskExp { get; private set; }

        public int AverageEnemyMoneySoft { get; private set; }

        public int AverageTaskMoneySoft { get; private set; }

        public int AverageEnemyMoneyHard { get; private set; }

        public int AverageTaskMoneyHard { get; private set; }

        public int FirstPassMoneySoft { get; private set; }

        public int FirstPassMoneyHard { get; private set; }

        public void UpdateFromXElement(XmlNode category)
        {
            // The current value is passed as the fallback of each read, so loading over earlier
            // values with LevelInfo's keepCurrentValues set changes only the children the file
            // contains.
            Score1Star = category.ReadValue("Score1Star", Score1Star);
            Score2Stars = category.ReadValue("Score2Stars", Score2Stars);
            Score3Stars = category.ReadValue("Score3Stars", Score3Stars);
            EnemyDamage = category.ReadValue("EnemyDamage", EnemyDamage);
            EnemyHealth = category.ReadValue("EnemyHealth", EnemyHealth);
            EnemyLevel = category.ReadValue("EnemyLevel", EnemyLevel);
            PuzzleEnemyLives = category.ReadValue("PuzzleEnemyLives", PuzzleEnemyLives);
            AverageEnemyExp = category.ReadValue("AverageEnemyExp", AverageEnemyExp);
            AverageTaskExp = category.ReadValue("AverageTaskExp", AverageTaskExp);
            AverageEnemyMoneySoft = category.ReadValue("AverageEnemyMoneySoft", AverageEnemyMoneySoft);
            AverageTaskMoneySoft = category.ReadValue("AverageTaskMoneySoft", AverageTaskMoneySoft);
            AverageEnemyMoneyHard = category.ReadValue("AverageEnemyMoneyHard", AverageEnemyMoneyHard);
            AverageTaskMoneyHard = category.ReadValue("AverageTaskMoneyHard", AverageTaskMoneyHard);
            FirstPassMoneySoft = category.ReadValue("FirstPassMoneySoft", FirstPassMoneySoft);
            FirstPassMoneyHard = category.ReadValue("FirstPassMoneyHard", FirstPassMoneyHard);
        }

        public XmlNode[] GetXElements()
        {
            // A new XmlDocument is made per call and owns the returned element, so the element
            // must be imported before it is added to another document.
            var category = new XmlDocument().CreateElement(CategoryName);
            category.AddNewValue("Score1Star", Score1Star);
            category.AddNewValue("Score2Stars", Score2Stars);
            category.AddNewValue("Score3Stars", Score3Stars);
            category.AddNewValue("EnemyDamage", EnemyDamage);
            category.AddNewValue("EnemyHealth", EnemyHealth);
            category.AddNewValue("EnemyLevel", EnemyLevel);
            category.AddNewValue("PuzzleEnemyLives", PuzzleEnemyLives);
            category.AddNewValue("AverageEnemyExp", AverageEnemyExp);
            category.AddNewValue("AverageTaskExp", AverageTaskExp);
            category.AddNewValue("AverageEnemyMoneySoft", AverageEnemyMoneySoft);
            category.AddNewValue("AverageTaskMoneySoft", AverageTaskMoneySoft);
            category.AddNewValue("AverageEnemyMoneyHard", AverageEnemyMoneyHard);
            category.AddNewValue("AverageTaskMoneyHard", AverageTaskMoneyHard);
            category.AddNewValue("FirstPassMoneySoft", FirstPassMoneySoft);
            category.AddNewValue("FirstPassMoneyHard", FirstPassMoneyHard);
            return new XmlNode[] { category };
        }
    }
}
