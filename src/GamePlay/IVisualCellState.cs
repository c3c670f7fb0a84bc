/*
 * Shows the state of a board cell (empty, busy, locked...) as it changes.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.GamePlay
{
    public interface IVisualCellState
    {
        void RefreshCellState(Point position, CellStateEnum cellStateEnum);
    }
}
