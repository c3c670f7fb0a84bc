/*
 * The first scene's class: it creates the game's services, which live across scenes, then opens the map.
 */
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Navigation.Scenes.Map;

using UnityEngine;

namespace Assets.Scripts.Navigation.Scenes.Main
{
    internal class AppDelegate : MonoBehaviour
    {
        protected void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        protected void Start()
        {
            LevelsProgressStorage.InitInstance();
            NavigationService.Navigate(new MapNavigationArgs(GameData.LevelNumber));
        }
    }
}
