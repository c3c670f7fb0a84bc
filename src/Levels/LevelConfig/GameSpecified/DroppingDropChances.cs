/*
 * The drop chance of dropping pieces among the specials, split over the dropping types. All
 * chances are percentages of the level above them.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class DroppingDropChances : IDropChance
    {
        public DroppingDropChances()
        {
            ChancesOnType = new ConfigDictionary<DroppingTypes, float>();
        }

        public float DropChance { get; set; }

        public ConfigDictionary<DroppingTypes, float> ChancesOnType { get; private set; }

        public void UpdateFromXElement(XmlNode node)
        {
            DropChance = node.ReadValue("DropChance", DropChance);
            var types = node.Element("ChancesOnType");
            if (types != null)
            {
                ChancesOnType.UpdateFromXElement(types, type => type.ReadValue<float>());
            }
        }

        public void AddToXElement(XmlNode node)
        {
            node.AddNewValue("DropChance", DropChance);
            ChancesOnType.AddToXElement(node.AddNewElement("ChancesOnType"), (type, chance) => type.WriteValue(chance));
        }
    }
}
