/*
 * Game actions that happen only the first time: the check tells whether this is the first time and
 * records in player prefs that it has now happened.
 */
using System;
using Assets.Scripts.AppEngine.UserFileSystem;

namespace Assets.Scripts.AppEngine.Helpers
{
    public static class HelperFirstTimeGameAction
    {
        private const String StrPPKeyLevelUpShown = "first_level_up";

        public static bool CheckLevelUpFirstTimeAndSet()
        {
            if (PlayerPrefsHelper.GetBoolean(StrPPKeyLevelUpShown))
            {
                return false;
            }
            PlayerPrefsHelper.SetBoolean(StrPPKeyLevelUpShown, true);
            return true;
        }
    }
}
