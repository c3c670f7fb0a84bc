/*
 * Read-only digging state handed to grid fillers: added and on-grid digging row counts, fill mode
 * and background.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Data
{
    public interface IDiggingContext
    {
        int AddedRowsAmount { get; }
        int DiggingRowsAmountOnGrid { get; }
        FillGridModeEnum FillGridMode { get; }
        BackgroundTextureEnum Background { get; }
    }
}
