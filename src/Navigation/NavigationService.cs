/*
 * Moves between scenes: Navigate loads the scene that the args name; the new scene reports itself
 * through SetCurrentScene once it starts, and receives the args.
 */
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
            if (CurrentScene != null)
            {
                CurrentScene.OnNavigatedFrom();
            }
            CurrentScene = scene;
            scene.OnNavigatedTo(_args);
        }
    }
}
