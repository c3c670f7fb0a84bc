/*
 * Colour behaviour that draws nothing and only remembers the last colour set. GetColor returns
 * that colour, or the enum's default value before any set.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    public class NoColorable<T> : IColorable<T> where T : PuzzleGameObject
    {
        public NoColorable()
        { }

        public ColorEnum GetColor()
        {
            return _color;
        }

        public void SetColor(ColorEnum color)
        {
            _color = color;
        }

        private ColorEnum _color;
    }
}
