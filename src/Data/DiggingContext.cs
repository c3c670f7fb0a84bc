/*
 * Holds the grid fill mode, background and row counts for digging, set once by the constructor and
 * read-only from outside.
 */
using Assets.Scripts.Configuration;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class DiggingContext: IDiggingContext
    {
        public int AddedRowsAmount { get; private set; }

        public int DiggingRowsAmountOnGrid { get; private set; }

        public FillGridModeEnum FillGridMode { get; private set; }

        public BackgroundTextureEnum Background { get; private set; }

        /// <summary>
        /// Both row counts default to 0 when omitted.
        /// </summary>
        public DiggingContext(
            FillGridModeEnum fillGridMode, 
            BackgroundTextureEnum diggingBackground, 
            int addedRowsAmount = 0,
            int diggingRowsAmountOnGrid = 0)
        {
            FillGridMode = fillGridMode;
            Background = diggingBackground;
            AddedRowsAmount = addedRowsAmount;
            DiggingRowsAmountOnGrid = diggingRowsAmountOnGrid;
        }
    }
}
