/*
 * How one enemy type scales a level's enemy damage and health: each is a factor, 1 keeps the
 * level's value.
 */
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class EnemyProportions
    {
        public EnemyProportions()
        {
            Damage = 1f;
            Health = 1f;
        }

        public float Damage { get; private set; }

        public float Health { get; private set; }

        public void UpdateFromXElement(XmlNode node)
        {
            Damage = node.ReadValue("Damage", Damage);
            Health = node.ReadValue("Health", Health);
        }

        public void AddToXElement(XmlNode node)
        {
            node.AddNewValue("Damage", Damage);
            node.AddNewValue("Health", Health);
        }
    }
}
