/*
 * The drop chance of one kind of piece (a collect type or an enemy type) with its split over
 * colours. Chances are percentages: DropChance of the kind's share, each colour of DropChance.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class DropChanceOnColors : IDropChance
    {
        public DropChanceOnColors()
        {
            ChancesOnColors = new ConfigDictionary<ColorEnum, float>();
        }

        public float DropChance { get; set; }

        public ConfigDictionary<ColorEnum, float> ChancesOnColors { get; private set; }

        public void UpdateFromXElement(XmlNode node)
        {
            DropChance = node.ReadValue("DropChance", DropChance);
            var colors = node.Element("ChancesOnColors");
            if (colors != null)
            {
                ChancesOnColors.UpdateFromXElement(colors, color => color.ReadValue<float>());
            }
        }

        public void AddToXElement(XmlNode node)
        {
            node.AddNewValue("DropChance", DropChance);
            ChancesOnColors.AddToXElement(node.AddNewElement("ChancesOnColors"), (color, chance) => color.WriteValue(chance));
        }
    }
}
