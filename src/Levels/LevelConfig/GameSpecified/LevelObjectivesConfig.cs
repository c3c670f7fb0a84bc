/*
 * What a level asks of the player (one count per objective kind, zero when the level does not ask
 * it), its limits in moves and/or time, and the tutorials shown before it starts.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Assets.Scripts.GUI;
using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    /// <summary>
    /// Holds a level's goals as one count per objective kind, the move and time limits each paired
    /// with a flag, and the ordered list of tutorials to show before play. UpdateFromXElement reads
    /// each value from a same-named child of the category element and rebuilds the tutorial list
    /// from a Tutorials child. GetXElements writes all of them back under the same names, always
    /// including a Tutorials element even when the list is empty. Counts start at zero, flags at
    /// false and the list empty.
    /// </summary>
    public class LevelObjectivesConfig : IXmlSerializable
    {
        /// <summary>
        /// Only children with this name inside Tutorials are taken as tutorials, and the same name
        /// is used for each entry on writing.
        /// </summary>
        private const string TutorialElementName = "Tutorial";

        public LevelObjectivesConfig()
        {
            Tutorials = new List<UIElementTypeEnum>();
        }

        public string CategoryName
        {
            get { return "LevelObjectivesConfig"; }
        }

        public int Score { get; private set; }

        public int KillEnemies { get; private set; }

        /// <summary>
        /// With a type and a colour the pieces must match both; otherwise any collect piece counts.
        /// </summary>
        public int Collect1MatchCount { get; private set; }

        public Collect1MatchTypes Collect1MatchType { get; private set; }

        public ColorEnum Collect1MatchColor { get; private set; }

        public int DroppingCount { get; private set; }

        public int RuneDoorCount { get; private set; }

        public int IcedHumanoidsCount { get; private set; }

        public int DiggingRowsCount { get; private set; }

        /// <summary>
        /// Moves and Time are flags, while MovesCount and TimeCount are read separately, so a count
        /// can be set while its flag is false.
        /// </summary>
        public bool Moves { get; private set; }

        public int MovesCount { get; private set; }

        public bool Time { get; private set; }

        public TimeSpan TimeCount { get; private set; }

        public List<UIElementTypeEnum> Tutorials { get; private set; }

        public void UpdateFromXElement(XmlNode category)
        {
            Score = category.ReadValue("Score", Score);
            KillEnemies = category.ReadValue("KillEnemies", KillEnemies);
            Collect1MatchCount = category.ReadValue("Collect1MatchCount", Collect1MatchCount);
            Collect1MatchType = category.ReadValue("Collect1MatchType", Collect1MatchType);
            Collect1MatchColor = category.ReadValue("Collect1MatchColor", Collect1MatchColor);
            DroppingCount = category.ReadValue("DroppingCount", DroppingCount);
            RuneDoorCount = category.ReadValue("RuneDoorCount", RuneDoorCount);
            IcedHumanoidsCount = category.ReadValue("IcedHumanoidsCount", IcedHumanoidsCount);
            DiggingRowsCount = category.ReadValue("DiggingRowsCount", DiggingRowsCount);
            Moves = category.ReadValue("Moves", Moves);
            MovesCount = category.ReadValue("MovesCount", MovesCount);
            Time = category.ReadValue("Time", Time);
            TimeCount = category.ReadValue("TimeCount", TimeCount);

            // When the Tutorials element is absent the list is left unchanged. When present, the
            // list is cleared first, so the file's list replaces the old one instead of adding to
            // it.
            var tutorials = category.Element("Tutorials");
            if (tutorials != null)
            {
                Tutorials.Clear();
                foreach (XmlNode tutorial in tutorials.ChildNodes)
                {
                    // Other child nodes, such as comments or differently named elements, are
                    // skipped. Duplicates are kept, and the order follows the file.
                    if (tutorial.Name == TutorialElementName)
                    {
                        Tutorials.Add(tutorial.ReadValue<UIElementTypeEnum>());
                    }
                }
            }
        }

        public XmlNode[] GetXElements()
        {
            var category = new XmlDocument().CreateElement(CategoryName);
            category.AddNewValue("Score", Score);
            category.AddNewValue("KillEnemies", KillEnemies);
            category.AddNewValue("Collect1MatchCount", Collect1MatchCount);
            category.AddNewValue("Collect1MatchType", Collect1MatchType);
            category.AddNewValue("Collect1MatchColor", Collect1MatchColor);
            category.AddNewValue("DroppingCount", DroppingCount);
            category.AddNewValue("RuneDoorCount", RuneDoorCount);
            category.AddNewValue("IcedHumanoidsCount", IcedHumanoidsCount);
            category.AddNewValue("DiggingRowsCount", DiggingRowsCount);
            category.AddNewValue("Moves", Moves);
            category.AddNewValue("MovesCount", MovesCount);
            category.AddNewValue("Time", Time);
            category.AddNewValue("TimeCount", TimeCount);

            // Tutorials are written in list order, one Tutorial element each, which is the order
            // UpdateFromXElement reads them back in.
            var tutorials = category.AddNewElement("Tutorials");
            foreach (var tutorial in Tutorials)
            {
                tutorials.AddNewValue(TutorialElementName, tutorial);
            }
            return new XmlNode[] { category };
        }
    }
}
