/*
 * Implements IVisualCellState with a refresh method that ignores every cell change.
 */
namespace Assets.Scripts.GamePlay
{
    public class NoCellSuperVisor : IVisualCellState
    {
        public void RefreshCellState(Shared.Point position, Shared.CellStateEnum cellStateEnum)
        {
        }
    }
}
