/*
 * Names the popup that shows a level object description; Undefined is value 0, the enum default.
 */
namespace Assets.Scripts.GUI
{
    public enum LevelObjDescViewAreaEnum
    {
        Undefined,
        PopupLoadout,
        PopupWin,
        PopupLose
    }
}
