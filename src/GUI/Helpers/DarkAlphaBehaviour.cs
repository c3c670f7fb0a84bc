/*
 * On start, anchors a sprite to the first registered UI camera and refreshes its anchors.
 */
using UnityEngine;

namespace Assets.Scripts.GUI.Helpers
{
    public class DarkAlphaBehaviour : MonoBehaviour
    {
        public UISprite _Sprite;

        private void Start()
        {
			 _Sprite.SetAnchor(UICamera.list[0].gameObject, -60, -20, 60, 20);
			 _Sprite.ResetAndUpdateAnchors();
        }
    }
}
