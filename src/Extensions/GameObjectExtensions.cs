/*
 * Helpers that apply a setting to a game object and all its children.
 */
using UnityEngine;

namespace Assets.Scripts.Extensions
{
    public static class GameObjectExtensions
    {
        /// <summary>Enables or disables every button under the game object.</summary>
        public static void SetButtonStateInAllChildren(this GameObject gameObject, bool isEnabled)
        {
            foreach (var button in gameObject.GetComponentsInChildren<UIButton>(true))
            {
                button.isEnabled = isEnabled;
            }
        }

        public static void SetLayerRecursively(this GameObject gameObject, int layer)
        {
            gameObject.layer = layer;
            foreach (Transform child in gameObject.transform)
            {
                child.gameObject.SetLayerRecursively(layer);
            }
        }
    }
}
