/*
 * Handles a count update for an ice-covered object in the one-quarter stage. It uses the same
 * guard and the same lazily filled path cache as the other quarter states. Whenever the guard
 * passes, it loads the ice-free texture at index 4, makes StateFreeFromTexture current, sets
 * FreeFromTexture and raises the sound event.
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
    /// Класс, отвечающий за управление текстурами для объекта, покрытого льдом и сделана неразруш на карте 3 вкл, 1 выкл тк у игрока меняется положение
    /// </summary>
    public class StateOneQuorter<T> : IStateTexturing where T :PuzzleGameObject
    {
        private readonly PuzzleGameObject _puzzle;
        private readonly HumanoidIcedStatable<T> _stateManager;

        /// <summary>
        /// This is filled on the first call that passes the guard and is reused after that.
        /// </summary>
        private List<string> _listOfWaysToTextures;

        public StateOneQuorter(T puzzle, HumanoidIcedStatable<T> stateManager)
        {
            _puzzle = puzzle;
            _stateManager = stateManager;
            
            _listOfWaysToTextures = new List<string>();
        }

        public void ApplyMode(int amountOfObjectsInTrackedList)
        {
            var backgroundTexture = _stateManager.Configuration.BackgroundTexturable.BackgroundTexture;
            var puzzleColor = _puzzle.Color;

            // If the background has no texture or the object has no colour, the method returns and
            // the state does not advance.
            if (backgroundTexture == BackgroundTextureEnum.NoTexture ||
                puzzleColor == ColorEnum.NonColor)
            {
                return;
            }

            if (!_listOfWaysToTextures.Any())
            {
                _listOfWaysToTextures = Strings.GetUriTextureResourceForGameObjectType(ObjectTypeEnum.Item_0003,
                    backgroundTexture, puzzleColor);
            }

            // The switch has only a default branch, so any count, including 0 or a negative
            // number, leads to the ice-free stage.
            switch (amountOfObjectsInTrackedList)
            {
                default:
                    _puzzle.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures.ElementAt(4)) as Texture;
                    _stateManager.SetInstanceForStateManagement(_stateManager.StateFreeFromTexture);
                    _stateManager.StateTexturing = StateTextureEnum.FreeFromTexture;
                    _puzzle.OnChanged(EventMessages.EventSoundInvokeForPuzzle);
                    break;
            }
        }
    }
}
