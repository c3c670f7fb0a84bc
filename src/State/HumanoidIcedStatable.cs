/*
 * Holds the texture state of an ice-covered puzzle object. It creates one instance of each of five
 * stage states, all sharing the puzzle object and this manager, and starts in the full-coverage
 * stage with a count of 0. SetState with a count stores it and hands it to the current stage. That
 * stage may load a new texture, replace itself through SetInstanceForStateManagement and update
 * StateTexturing. SetState with an enum value jumps directly to a stage by loading path index 0 to
 * 4, without raising the sound event. Stages read the background from Configuration, while the
 * enum overload reads it from the puzzle object.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Configuration;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.State.Classes;
using Assets.Scripts.State.Interfaces;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.State
{
    /// <summary>
    /// Класс главного управления текстурами для объекта, покрытого льдом
    /// </summary>
    public class HumanoidIcedStatable<T> : ITexturingStatable where T : PuzzleGameObject
    {
        /// <summary>
        /// This is the stage that receives the next count update. The stages switch it themselves
        /// through SetInstanceForStateManagement.
        /// </summary>
        private IStateTexturing _currentStateTexturing;
        private int _amountOfObjectsInTrackedList;
        /// <summary>
        /// This path cache belongs to the enum overload and is separate from the caches held by
        /// each stage.
        /// </summary>
        private List<string> _listOfWaysToTextures;
        private readonly T _puzzleObject;

        public HumanoidIcedStatable(IStrategyConfiguration<T> configuration)
        {
            Configuration = configuration;
            _puzzleObject = configuration.ComponentMain;
            StateFreeFromTexture = new StateFreeFromIce<T>(_puzzleObject, this);
            StateOneQuorterTexture = new StateOneQuorter<T>(_puzzleObject, this);
            StateTwoQuorterTexture = new StateTwoQuorter<T>(_puzzleObject, this);
            StateThreeQuorterTexture = new StateThreeQuorter<T>(_puzzleObject, this);
            StateFourQuorterTexture = new StateFourQuorter<T>(_puzzleObject, this);

            // The object starts in the full-coverage stage, and StateTexturing is set to match.
            _currentStateTexturing = StateFourQuorterTexture;
            StateTexturing = StateTextureEnum.FourQuorters;
            _amountOfObjectsInTrackedList = 0;
            _listOfWaysToTextures = new List<string>();
        }

        public StateFreeFromIce<T> StateFreeFromTexture
        {
            get;
            private set;
        }

        public StateOneQuorter<T> StateOneQuorterTexture
        {
            get;
            private set;
        }

        public StateTwoQuorter<T> StateTwoQuorterTexture
        {
            get;
            private set;
        }

        public StateThreeQuorter<T> StateThreeQuorterTexture
        {
            get;
            private set;
        }

        public StateFourQuorter<T> StateFourQuorterTexture
        {
            get;
            private set;
        }

        public IStrategyConfiguration<T> Configuration
        {
            get;
            private set;
        }

        /// <summary>
        /// This returns the last count passed to SetState(int), not the stage. StateTexturing
        /// reports the stage.
        /// </summary>
        public int GetState()
        {
            return _amountOfObjectsInTrackedList;
        }

        /// <summary>
        /// Both the stage objects and the enum overload write this, so it follows whichever changed
        /// the stage last.
        /// </summary>
        public StateTextureEnum StateTexturing
        {
            get;
            set;
        }

        public void SetInstanceForStateManagement(IStateTexturing stateTexturing)
        {
            _currentStateTexturing = stateTexturing;
        }

        /// <summary>
        /// The count is stored before the stage runs, so GetState reflects it even when the stage
        /// returns early.
        /// </summary>
        public void SetState(int amountOfObjectsInTrackedList)
        {
            _amountOfObjectsInTrackedList = amountOfObjectsInTrackedList;
            _currentStateTexturing.ApplyMode(amountOfObjectsInTrackedList);
        }

        public void SetState(StateTextureEnum stateTexture)
        {
            var backgroundTexture = _puzzleObject.BackgroundTexture;

            var puzzleColor = _puzzleObject.Color;

            if (backgroundTexture == BackgroundTextureEnum.NoTexture ||
                puzzleColor == ColorEnum.NonColor)
            {
                return;
            }

            // RemoveFromTrack is set by StateFreeFromIce and leaves the texture and current stage
            // as they are.
            if (stateTexture == StateTextureEnum.RemoveFromTrack)
            {
                return;
            }

            if (!_listOfWaysToTextures.Any())
            {
                _listOfWaysToTextures = Strings.GetUriTextureResourceForGameObjectType(ObjectTypeEnum.Item_0003,
                    backgroundTexture, puzzleColor);
            }

            // FourQuarters maps to index 0, ThreeQuarters to 1, TwoQuarters to 2, OneQuarter to 3
            // and FreeFromTexture to 4. With no default branch, any other value changes nothing
            // beyond filling the cache.
            switch (stateTexture)
            {
                case StateTextureEnum.FourQuorters:

                    _puzzleObject.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[0]) as Texture;
                    SetInstanceForStateManagement(StateFourQuorterTexture);
                    StateTexturing = StateTextureEnum.FourQuorters;
                    break;

                case StateTextureEnum.ThreeQuorters:

                    _puzzleObject.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[1]) as Texture;
                    SetInstanceForStateManagement(StateThreeQuorterTexture);
                    StateTexturing = StateTextureEnum.ThreeQuorters;
                    break;

                case StateTextureEnum.TwoQuorters:

                    _puzzleObject.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[2]) as Texture;
                    SetInstanceForStateManagement(StateTwoQuorterTexture);
                    StateTexturing = StateTextureEnum.TwoQuorters;
                    break;

                case StateTextureEnum.OneQuorter:

                    _puzzleObject.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[3]) as Texture;
                    SetInstanceForStateManagement(StateOneQuorterTexture);
                    StateTexturing = StateTextureEnum.OneQuorter;
                    break;

                case StateTextureEnum.FreeFromTexture:

                    _puzzleObject.renderer.material.mainTexture = Resources.Load(_listOfWaysToTextures[4]) as Texture;
                    SetInstanceForStateManagement(StateFreeFromTexture);
                    StateTexturing = StateTextureEnum.FreeFromTexture;
                    break;
            }
        }
    }
}
