/*
 * Confirmation popup whose yes button, registered by its GameObject name, quits the application.
 */
using UnityEngine;
using Assets.Scripts.Audio;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes;
using Assets.Scripts.Navigation.Scenes.Main;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupQuitComfirmation : PopupBase
    {
        [SerializeField] private UIButton _btnYes;

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();

            _ClickActions.Add(_btnYes.name, Quit);
        }

        private void Quit()
        {
            // Application.Quit has no effect when running inside the Unity editor.
            Application.Quit();
        }
    }
}
