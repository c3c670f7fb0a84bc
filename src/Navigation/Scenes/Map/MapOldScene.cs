/*
 * The old menu's scene ("MapOld"), which the map opens while the level files' grid filler is off:
 * it brings in the UI root and opens the old menu with its built-in test levels.
 */
using Assets.Scripts.GUI;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements;

using UnityEngine;

namespace Assets.Scripts.Navigation.Scenes.Map
{
    internal class MapOldScene : BaseScene
    {
        public const string MapOldSceneName = "MapOld";

        public override SceneType SceneType
        {
            get { return SceneType.Map; }
        }

        public override void BackButtonActions()
        {
        }

        public override void OnNavigatedTo(NavigationArgs args)
        {
            Instantiate(Resources.Load(MapScene.UIRootViewPath));
            UIManager.Instance.CreateNewUIElement<EQMainMenu>(UIElementTypeEnum.EQMapOld);
        }

        public override void OnNavigatedFrom()
        {
            UIManager.Instance.DestroyInstance();
        }
    }
}
