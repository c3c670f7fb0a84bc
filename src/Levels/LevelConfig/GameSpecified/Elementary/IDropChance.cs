/*
 * Gives an object a drop chance as a float that can be read and written.
 */
namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    public interface IDropChance
    {
        float DropChance { get; set; }
    }
}
