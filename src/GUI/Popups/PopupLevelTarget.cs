/*
 * Popup for a level target, holding a target label and adding no click handlers beyond those
 * PopupBase registers.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.Levels.Progress;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupLevelTarget : PopupBase
    {
        public UILabel _LblLevelTarget;

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
        }
    }
}
