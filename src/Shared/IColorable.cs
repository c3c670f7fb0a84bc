/*
 * The colour strategy of a puzzle object (T is the PuzzleGameObject type): reads and sets the
 * object's colour.
 */
namespace Assets.Scripts.Shared
{
    public interface IColorable<T>
    {
        ColorEnum GetColor();
        void SetColor(ColorEnum color);
    }
}
