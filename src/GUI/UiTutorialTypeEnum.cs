/*
 * Tutorial identifier with a single member, Boost1, which is therefore also its default value.
 */
namespace Assets.Scripts.GUI
{
    public enum UiTutorialTypeEnum
    {
        Boost1
    }
}
