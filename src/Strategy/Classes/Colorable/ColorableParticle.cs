/*
 * Colour behaviour that only records the colour: SetColor stores it for GetColor and changes
 * nothing on the piece.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    public class ColorableParticle<T> : IColorable<T> where T : PuzzleGameObject
    {
        public ColorableParticle(IStrategyConfiguration<T> configuration)
        {
            _baseObject = configuration.ComponentMain;
        }

        public ColorEnum GetColor()
        {
            return _color;
        }

        public void SetColor(ColorEnum color)
        {
            _color = color;
        }

        private readonly T _baseObject;
        private ColorEnum _color;
    }
}
