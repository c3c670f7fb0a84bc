/*
 * The drop chance of collect pieces among the specials, split over the collect types, each split
 * again over colours. All chances are percentages of the level above them.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class Collect1MatchDropChances : IDropChance
    {
        public Collect1MatchDropChances()
        {
            ChancesOnType = new ConfigDictionary<Collect1MatchTypes, DropChanceOnColors>();
        }

        public float DropChance { get; set; }

        public ConfigDictionary<Collect1MatchTypes, DropChanceOnColors> ChancesOnType { get; private set; }

        public void UpdateFromXElement(XmlNode node)
        {
            DropChance = node.ReadValue("DropChance", DropChance);
            var types = node.Element("ChancesOnType");
            if (types != null)
            {
                ChancesOnType.UpdateFromXElement(types, type =>
                {
                    var chances = new DropChanceOnColors();
                    chances.UpdateFromXElement(type);
                    return chances;
                });
            }
        }

        public void AddToXElement(XmlNode node)
        {
            node.AddNewValue("DropChance", DropChance);
            ChancesOnType.AddToXElement(node.AddNewElement("ChancesOnType"), (type, chances) => chances.AddToXElement(type));
        }
    }
}
