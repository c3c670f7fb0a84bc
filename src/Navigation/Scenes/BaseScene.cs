/*
 * Base for scenes. On Start, a scene registers itself as current with NavigationService and adds
 * its BackButtonActions to the shared back-button handler, so the device back button reaches it.
 */
using UnityEngine;

namespace Assets.Scripts.Navigation.Scenes
{
    internal abstract class BaseScene : MonoBehaviour
    {
        public abstract SceneType SceneType { get; }

        public abstract void BackButtonActions();

        protected void Start()
        {
            NavigationService.SetCurrentScene(this);
            BackButtonManager.Instance.BackButtonAction += BackButtonActions;
        }

        public abstract void OnNavigatedTo(NavigationArgs args);
        public abstract void OnNavigatedFrom();

        public virtual void EnableInput()
        {
        }

        public virtual void DisableInput()
        {
        }
    }
}
