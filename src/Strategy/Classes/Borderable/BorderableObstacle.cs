/*
 * Keeps a piece's border and applies it through a BorderStateManager built over the piece's main
 * component. Each SetBorder stores the value, then forwards it to the manager.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.State.Classes.Border;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.Borderable
{
    public class BorderableObstacle<T> : IBorderable<T> where T : PuzzleGameObject
    {
        public BorderableObstacle(IStrategyConfiguration<T> configuration)
        {
            _borderStateManager = new BorderStateManager(configuration.ComponentMain);
        }

        public void SetBorder(BorderStructure border)
        {
            _border = border;

            _borderStateManager.SetState(_border);
        }

        public BorderStructure GetBorder()
        {
            return _border;
        }

        /// <summary>
        /// Holds its default value until the first SetBorder, and GetBorder returns that.
        /// </summary>
        private BorderStructure _border;

        private readonly BorderStateManager _borderStateManager = null;
    }
}
