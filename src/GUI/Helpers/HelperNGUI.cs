/*
 * Enables or disables an NGUI button by setting both its visual state and its BoxCollider, so a
 * disabled button looks disabled and also stops taking clicks.
 */
using UnityEngine;

namespace Assets.Scripts.GUI.Helpers
{
    public static class HelperNGUI
    {
        public static void SetButtonActiveState(UIButton button, bool state)
        {
            if (true == state)
            {
                button.SetState(UIButtonColor.State.Normal, false);
                button.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                button.SetState(UIButtonColor.State.Disabled, false);
                button.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
