/*
 * Stores and returns a BorderStructure; the contravariant parameter T is limited to
 * PuzzleGameObject types.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces
{
    //Технические обьекты для отрисовки границ
    public interface IBorderable<in T> where T : PuzzleGameObject
    {
        void SetBorder(BorderStructure border);

        BorderStructure GetBorder();
    }
}
