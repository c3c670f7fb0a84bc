/*
 * The game scene: a level is played here. It brings in the UI root and the board's camera, starts
 * the game manager on the loaded level's board and rules (or, with the level files' grid filler off,
 * on the old menu's built-in test level), opens the game bar and, with the game
 * paused, the loadout popup.
 * The back button opens the pause popup. Leaving the scene ends the UI and the game manager.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.InternalTests;
using Assets.Scripts.Levels;
using Assets.Scripts.Navigation.Scenes.Map;

using UnityEngine;

namespace Assets.Scripts.Navigation.Scenes.Game
{
    internal class GameScene : BaseScene
    {
        private const string GameViewPath = "Prefabs/Scenes/Game";

        public override SceneType SceneType
        {
            get { return SceneType.Game; }
        }

        public override void BackButtonActions()
        {
            UIManager.Instance.CreateNewUIElement<PopupPause>(UIElementTypeEnum.PopupPause, UIManager.Instance.GetUiElement<EQUIGameplay>());
        }

        public override void OnNavigatedTo(NavigationArgs args)
        {
            Instantiate(Resources.Load(MapScene.UIRootViewPath));
            Instantiate(Resources.Load(GameViewPath));
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject> gamePlayManager;
            if (GameData.Instance.GlobalLevelOptions.UseExternalGridFiller)
            {
                var levelGamePlayInfo = new LevelGamePlayInfoProvider<PuzzleGameObject, ActionAreaGameObject>().GetLevelGamePlayInfo(GameData.LevelInfo);
                var grid = GameData.LevelInfo.ElementGrid;
                gamePlayManager = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.InitInstance(grid.Columns, grid.VisibleRows, levelGamePlayInfo);
            }
            else
            {
                // A built-in test level of the old menu, on the 8 by 6 board of its layouts.
                var testLevelGamePlayInfo = TestObjectivesProvider<PuzzleGameObject, ActionAreaGameObject>.GetLevelGamePlayInfo(TestRememberer.ActiveCommandName);
                gamePlayManager = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.InitInstance(8, 6, testLevelGamePlayInfo);
            }
            UIManager.Instance.SubscribeOnGamePlayManagerEvents();
            UIManager.Instance.CreateNewUIElement<EQUIGameplay>(UIElementTypeEnum.GamePlay);
            gamePlayManager.Pause(true);
            UIManager.Instance.CreateNewUIElement<PopupLoadout>(UIElementTypeEnum.PopupLoadout);
        }

        public override void OnNavigatedFrom()
        {
            UIManager.Instance.DestroyInstance();
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.DestroyInstance();
            // The next game's pieces need the object storage that the game manager took with it.
            ((RepositoryHeroes)RepositoryHeroes.Instance).InitObjectStorage();
        }
    }
}
