/*
 * Tutorial popup that pauses gameplay while open if a GamePlayManager exists. It raises Learned
 * after closing, so listeners run once the popup is already closed.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes;
using Assets.Scripts.Shared;
using System;
using Assets.Scripts.AppEngine;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupTutorial : PopupEmpty{
        #region Events
        /// <summary>
        /// Raised from Close after base.Close, telling subscribers the tutorial was dismissed.
        /// </summary>
        public event Action Learned;

        protected void OnLearned()
        {
            var handler = Learned;
            if (handler != null) handler();
        }
        #endregion

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            // Without an instantiated GamePlayManager there is nothing to pause.
            if (GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.IsInstasntiated)
                GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(true);
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
        }

        public override void Close()
        {
            // Only from the gameplay screen: over PopupLevelUp the game stays paused for that popup.
            if (GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.IsInstasntiated && Parent.ObjectType == UIElementTypeEnum.GamePlay)
                GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(false);

            base.Close();
            // Learned fires after the base close whether or not the game was unpaused.
            OnLearned();
        }
    }
}
