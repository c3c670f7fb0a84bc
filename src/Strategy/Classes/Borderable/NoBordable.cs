/*
 * Border behaviour for pieces without borders: setting does nothing, and reading always returns
 * BorderStructure.Default whatever was set. It is bound to PuzzleGameObject rather than being
 * generic.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.State.Classes.Border;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.Borderable
{
    public class NoBordable : IBorderable<PuzzleGameObject>
    {
        public NoBordable()
        {
        }

        public void SetBorder(BorderStructure border)
        {
        }

        public BorderStructure GetBorder()
        {
            return BorderStructure.Default;
        }
    }
}
