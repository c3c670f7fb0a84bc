/*
 * Colour behaviour that repaints the piece's background texture from the pool whenever the colour
 * changes. It uses the background the piece already holds and a state index chosen per object
 * type. The kickable background behaviour makes the same pool call, so whichever of the two is set
 * last draws the texture.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    public class BackgroundTexturedKickableColorable<T> : IColorable<T> where T : PuzzleGameObject
    {
        public BackgroundTexturedKickableColorable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
            _componentMain = (PuzzleGameObject)configuration.ComponentMain;
        }

        public ColorEnum GetColor()
        {
            return _color;
        }

        public void SetColor(ColorEnum color)
        {
            // The colour is stored before the early return, so GetColor reports it even when
            // nothing is drawn.
            _color = color;

            var back = _componentMain.BackgroundTexture;
            if (color == ColorEnum.Undefined || back == BackgroundTextureEnum.Undefined)
                return;

            // Same index rule as the kickable background: the TexturingStatable state for
            // HumanoidIced, KickCounter for ObstacleThreePartsBreakable, otherwise 0.
            var stateIndex = 0;
            if (_configuration.Groupable.ObjectType == ObjectTypeEnum.HumanoidIced)
                stateIndex = _configuration.TexturingStatable.GetState();
            if (_configuration.Groupable.ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable)
                stateIndex = _componentMain.KickCounter;

            var objType = _configuration.Groupable.ObjectType;

            var tex = PoolManager.GetPuzzleGameObjectTexture(objType, back, color, stateIndex);
            _componentMain.renderer.material.mainTexture = tex;
        }

        private readonly IStrategyConfiguration<T> _configuration;

        private readonly PuzzleGameObject _componentMain;

        private ColorEnum _color;
    }
}
