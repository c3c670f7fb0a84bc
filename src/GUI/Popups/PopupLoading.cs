/*
 * Loading popup whose label shows either free text from InitText or a progress line such as
 * "Loading 42%" for SetProgress(42).
 */
using UnityEngine;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupLoading : PopupBase
    {
        private const string ProgressFormat = "{0}%";

        public UILabel _LblText;

        public void InitText(string text)
        {
            if (_LblText != null)
            {
                _LblText.text = text;
            }
        }

        public void SetProgress(int value)
        {
            _LblText.text = string.Format("Loading {0}%", value);
        }
    }
}
