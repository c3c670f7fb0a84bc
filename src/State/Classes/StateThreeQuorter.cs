/*
 * Handles a count update for an ice-covered object in the three-quarters stage. It maps the
 * tracked-object count to the next, lower coverage stage, loads that stage's texture, makes the
 * matching state current in the shared manager, records its enum value and raises the sound event.
 * Nothing changes while the background has no texture or the object has no colour. Texture paths
 * are looked up once and cached.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Configuration;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.State.Interfaces;
using UnityEngine;

namespace Assets.Scripts.State.Classes
{
    /// <summary>
    /// Класс, отвечающий за управление текстурами для объекта, покрытого льдом и сделана неразруш на карте 1 вкл, 3 выкл тк у игрока меняется положение
    /// </summary>
    public class StateThreeQuorter<T> : IStateTexturing where T : PuzzleGameObject
    {
        private readonly PuzzleGameObject _puzzle;
        private readonly HumanoidIcedStatable<T> _stateManager;

        /// <summary>
        /// This is indexed directly below, so it must hold at least five paths once filled.
        /// </summary>
        private List<string> _listOfWaysToTextures;

        public StateThreeQuorter(T puzzle, HumanoidIcedStatable<T> stateManager)
        {
            _puzzle = puzzle;
            _stateManager = stateManager;
            
            _listOfWaysToTextures = new List<string>();
        }

        public void ApplyMode(int amountOfObjectsInTrackedList)
        {
            var backgroundTexture = _stateManager.Configuration.BackgroundTexturable.BackgroundTexture;

            var puzzleColor = _puzzle.Color;

            if (backgroundTexture == BackgroundTextureEnum.NoTexture ||
                puzzleColor == ColorEnum.NonColor)
            {
                return;
            }

            // The list is empty only before the first lookup, so the paths reflect the background
            // and colour at that time.
            if (!_listOfWaysToTextures.Any())
            {
                _listOfWaysToTextures = Strings.GetUriTextureResourceForGameObjectType(ObjectTypeEnum.Item_0003,
                    backgroundTexture, puzzleColor);
            }

            // 2 selects index 2 and TwoQuarters, and 3 selects index 3 and OneQuarter. Every other
            // count, including 4, selects index 4 and FreeFromTexture. For example, a count of 3
            // loads the index 3 texture and leaves the OneQuarter state to handle the next update.
            switch (amountOfObjectsInTrackedList)
            {
                    case 2:
                    _puzzle.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[2]) as Texture;
                    _stateManager.SetInstanceForStateManagement(_stateManager.StateTwoQuorterTexture);
                    _stateManager.StateTexturing = StateTextureEnum.TwoQuorters;
                    _puzzle.OnChanged(EventMessages.EventSoundInvokeForPuzzle);
                    break;

                case 3:
                    _puzzle.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[3]) as Texture;
                    _stateManager.SetInstanceForStateManagement(_stateManager.StateOneQuorterTexture);
                    _stateManager.StateTexturing = StateTextureEnum.OneQuorter;
                    _puzzle.OnChanged(EventMessages.EventSoundInvokeForPuzzle);
                    break;

                default:
                    _puzzle.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[4]) as Texture;
                    _stateManager.SetInstanceForStateManagement(_stateManager.StateFreeFromTexture);
                    _stateManager.StateTexturing = StateTextureEnum.FreeFromTexture;
                    _puzzle.OnChanged(EventMessages.EventSoundInvokeForPuzzle);
                    break;
            }
        }
    }
}
