/*
 * The map's level picker, on the map root above the level expand buttons and the touch area: each
 * of them registers here. A level button shows its stars and whether it is open from the level
 * progress, again whenever the progress changes (e.g. merged with the server's); a click on an open level loads it when the player has energy, else opens the
 * get-energy popup. A click on an expand button selects it, a click on the map background drops
 * the selection.
 */
using System.Collections.Generic;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Server.Commands;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI.Map
{
    public class UIMapLevelManager : EquiMapElement
    {
        private static UIMapLevelManager _instance;
        private readonly List<LevelExpandButton> _levelExpandButtons = new List<LevelExpandButton>();
        private readonly List<LevelButton> _levelButtons = new List<LevelButton>();

        public static UIMapLevelManager Instance
        {
            get { return _instance ?? (_instance = FindObjectOfType<UIMapLevelManager>()); }
        }

        protected override void InitUIHandlers()
        {
            _instance = this;
            LevelsProgressStorage.Instance.Changed += OnProgressChanged;
        }

        public void AddLevelExpandButton(LevelExpandButton levelExpandButton)
        {
            _levelExpandButtons.Add(levelExpandButton);
            Commands[levelExpandButton.MainLevelButton] = new ActionClickOnMap(() => SelectLevelExpandButton(levelExpandButton));
        }

        public void AddLevelExpandLevelButton(LevelExpandButton levelExpandButton, LevelButton levelButton)
        {
            _levelButtons.Add(levelButton);
            ShowProgress(levelButton);
            Commands[levelButton.gameObject] = new ActionClickOnMap(levelNumber => LevelClick(levelExpandButton, levelButton), levelButton.LevelNumber);
        }

        private static void ShowProgress(LevelButton levelButton)
        {
            var levelsStorage = LevelsProgressStorage.Instance;
            levelButton.IsOpened = levelButton.LevelNumber <= levelsStorage.MaxOpenedLevel;
            levelButton.Stars = levelsStorage.LevelsProgress[levelButton.LevelNumber.LevelIndex].Stars;
        }

        private void OnProgressChanged(object sender, System.EventArgs e)
        {
            _levelButtons.ForEach(ShowProgress);
        }

        public void AddMapBackroundButton(GameObject mapBackground)
        {
            Commands[mapBackground] = new ActionClickOnMap(() => SelectLevelExpandButton(null));
        }

        private void SelectLevelExpandButton(LevelExpandButton selected)
        {
            foreach (var levelExpandButton in _levelExpandButtons)
            {
                levelExpandButton.IsSelected = levelExpandButton == selected;
            }
        }

        private void LevelClick(LevelExpandButton levelExpandButton, LevelButton levelButton)
        {
            if (!levelButton.IsOpened)
            {
                return;
            }
            if (!Helper.IsCanPlayLevel())
            {
                UIManager.Instance.CreateNewUIElement<PopupGetEnergy>(UIElementTypeEnum.PopupGetEnergy);
                return;
            }
            new CommandLoadLevel(LevelsLoader.Instance, levelButton.LevelNumber, LevelStartType.Map, levelExpandButton.LevelLocation).TryExecute();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            LevelsProgressStorage.Instance.Changed -= OnProgressChanged;
            _instance = null;
        }
    }
}
