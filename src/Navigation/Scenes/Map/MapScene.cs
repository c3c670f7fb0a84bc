/*
 * The map scene: the player picks a level here. It brings in the UI root and the map (its level
 * buttons fill themselves from the level progress), opens the map's top bar and plays the map
 * music. While a popup is over the map, the map takes no clicks. The back button closes the popup,
 * or asks whether to quit.
 */
using System.Linq;

using Assets.Scripts.Audio;
using Assets.Scripts.GUI;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements;

using UnityEngine;

namespace Assets.Scripts.Navigation.Scenes.Map
{
    internal class MapScene : BaseScene
    {
        public const string UIRootViewPath = "Prefabs/Scenes/UIRoot";
        private const string MapViewPath = "Prefabs/Scenes/Map";

        public override SceneType SceneType
        {
            get { return SceneType.Map; }
        }

        public override void BackButtonActions()
        {
            // The top popup is the one drawn highest.
            var popup = FindObjectsOfType<PopupBase>().OrderBy(p =>
            {
                p.CalculateTopLayerDepthValue();
                return p.LastDepthValue;
            }).LastOrDefault();
            if (popup != null)
            {
                popup.Close();
                return;
            }
            UIManager.Instance.CreateNewUIElement<PopupQuitComfirmation>(UIElementTypeEnum.PopupQuit, UIManager.Instance.GetUiElement<EQMap>());
        }

        public override void OnNavigatedTo(NavigationArgs args)
        {
            Instantiate(Resources.Load(UIRootViewPath));
            Instantiate(Resources.Load(MapViewPath));
            UIManager.Instance.CreateNewUIElement<EQMap>(UIElementTypeEnum.EQMap);
            SoundManager.Instance.PlayMapMusic();
        }

        public override void OnNavigatedFrom()
        {
            UIManager.Instance.DestroyInstance();
        }

        public override void EnableInput()
        {
            UIMapLevelManager.Instance.EnableInput();
        }

        public override void DisableInput()
        {
            UIMapLevelManager.Instance.gameObject.SetColliderStateInAllChildren(false);
        }
    }
}
