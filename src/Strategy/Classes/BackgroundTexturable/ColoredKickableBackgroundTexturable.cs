/*
 * Paints a piece's background texture from the pool, adding a state index so some object types get
 * a per-state image. The setter stores any value without validation and repaints at once. The
 * colour is read from the piece itself, so both colour and background must be defined before
 * anything is drawn.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.BackgroundTexturable
{
    public class ColoredKickableBackgroundTexturable<T> : IBackgroundTexturable where T : PuzzleGameObject
    {
        public ColoredKickableBackgroundTexturable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
            _componentMain = _configuration.ComponentMain;
        }

        private readonly IStrategyConfiguration<T> _configuration;

        public BackgroundTextureEnum BackgroundTexture
        {
            get
            {
                return _backgroundTexture;
            }
            set
            {
                _backgroundTexture = value;    
                SetTexture(_backgroundTexture);
            }
        }

        private void SetTexture(BackgroundTextureEnum backgroundTexture)
        {
                var color = _componentMain.Color;
                // If either value is Undefined, the current texture stays in place rather than
                // being cleared.
                if(color == ColorEnum.Undefined || backgroundTexture == BackgroundTextureEnum.Undefined)
                    return;

                // State index: the TexturingStatable state for HumanoidIced, the piece's
                // KickCounter for ObstacleThreePartsBreakable, and 0 for every other type. For
                // example, a breakable obstacle with KickCounter 2 asks the pool for state 2.
                var stateIndex = 0;
                if (_configuration.Groupable.ObjectType == ObjectTypeEnum.HumanoidIced)
                    stateIndex = _configuration.TexturingStatable.GetState();
                if (_configuration.Groupable.ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable)
                    stateIndex = _componentMain.KickCounter;

                var objType = _configuration.Groupable.ObjectType;

                var tex = PoolManager.GetPuzzleGameObjectTexture(objType, backgroundTexture, color, stateIndex);
                _componentMain.renderer.material.mainTexture = tex;
        }

        private BackgroundTextureEnum _backgroundTexture;
        private T _componentMain;
    }
}
