/*
 * What the UI remembers about the player for the running session: whether the gear popup's next fill
 * starts its item list anew (off, so the worn items' entries it has made stay listed), and the free
 * skin on offer (off unless an offer turns it on).
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Helpers
{
    public static class StaticUserUiDataStorage
    {
        public static readonly UiFlag IsFirstTimeShowGear = new UiFlag(false);
        public static readonly UiFlag FreeSkinIsOn = new UiFlag(false);
        public static PlayerRoleEnum FreeSkinPlayerRole;
        public static string FreeSkinSkinResourcePath;

        public class UiFlag
        {
            public bool Value;

            public UiFlag(bool value)
            {
                Value = value;
            }
        }
    }
}
