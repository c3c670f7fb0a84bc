/*
 * Moves between scenes: Navigate loads the scene that the args name; the new scene reports itself
 * through SetCurrentScene once it starts, receives the args, and the change is registered with the
 * analytics (which shows or hides the ad banner).
 */
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Navigation.Scenes;

using UnityEngine;

namespace Assets.Scripts.Navigation
{
    internal static class NavigationService
    {
        private static NavigationArgs _args;

        public static BaseScene CurrentScene { get; private set; }

        public static void Navigate(NavigationArgs args)
        {
            _args = args;
            Application.LoadLevel(args.SceneName);
        }

        public static void SetCurrentScene(BaseScene scene)
        {
            if ((object)CurrentScene != null)
            {
                CurrentScene.OnNavigatedFrom();
            }
            CurrentScene = scene;
            scene.OnNavigatedTo(_args);
            AnalyticsServices.Instance.RegisterSceneChanged(scene.SceneType);
        }
    }
}
