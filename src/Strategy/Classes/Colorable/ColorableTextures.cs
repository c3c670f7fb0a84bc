/*
 * Colours a piece by swapping its main texture for the pool texture keyed by object type and
 * colour.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    public class ColorableTextures<T> : IColorable<T> where T : PuzzleGameObject
    {
        /// <summary>
        /// Leaves the object unset; only the configuration constructor gives SetColor an object.
        /// </summary>
        public ColorableTextures()
        { }

        public ColorableTextures(IStrategyConfiguration<T> configuration)
        {
            _baseObject = configuration.ComponentMain;
        }

        public ColorEnum GetColor()
        {
            return _color;
        }

        public void SetColor(ColorEnum color)
        {
            // Undefined is ignored, so the previous texture and stored colour stay.
            if (color == ColorEnum.Undefined)
                return;

            _color = color;
            var returnValue = PoolManager.GetPuzzleGameObjectTexture(_baseObject.ObjectType, _color);
            _baseObject.renderer.material.mainTexture = returnValue;
        }

        private readonly PuzzleGameObject _baseObject;
        private ColorEnum _color;
    }
}
