/*
 * How a level is entered: from the map, by restart or by continuing. Map is 0 and is the default.
 */
namespace Assets.Scripts.GUI.Map
{
    public enum LevelStartType
    {
        Map,Restart,Continue
    }
}
