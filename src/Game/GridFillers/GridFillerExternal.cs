/*
 * Fills a puzzle grid with game objects. Cells the level's element grid defines are created as
 * given, and every cell it leaves empty gets an object of a randomly provided type. A direct fill
 * walks each column up to a row limit, adds defined elements to the object storage with their
 * parameter strings applied, and then hands the collected empty cells to the random filler. In
 * digging mode the work goes to a dynamic filler that is given this instance. The context-based
 * overload instead raises the row limit by the context's added rows. Grid dimensions are copied
 * from the cell supervisor once, at construction.
 */
using System.Collections.Generic;
using Assets.Scripts.Data;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using static Assets.Scripts.Levels.GameData;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GridFillers
{
    public class GridFillerExternal : IGridFiller
    {
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;
        private readonly ICellSuperVisor _cellSuperVisor;
        private int _gridDimensionX;
        private int _gridDimensionY;

        public GridFillerExternal(IObjectStorage<PuzzleGameObject> objectsStorage, ICellSuperVisor cellSuperVisor)
        {
            _objectsStorage = objectsStorage;
            _cellSuperVisor = cellSuperVisor;
            // These are plain int copies, so every later fill uses the dimensions the supervisor
            // had when this object was built.
            _gridDimensionX = cellSuperVisor.Dimension.DimX;
            _gridDimensionY = cellSuperVisor.Dimension.DimY;
            IdentifierProviderAtFillGrid = new ObjectIdentifierProviderAtFillGrid(_cellSuperVisor.DataProvider);
            DynamicFiller = new Managers.DynamicGridFiller(_objectsStorage, _cellSuperVisor, this);
        }

        public void FillGridByObjects()
        {
            // Without digging, only rows 0 to DimY - 1 are filled, in a single pass.
            if (!LevelInfo.ElementGrid.DiggingMode)
            {
                FillStorage(_gridDimensionY);
            }
            else
            {
                // Init and fill
                var diggingRowsAmount = LevelInfo.ElementGrid.Rows - LevelInfo.ElementGrid.VisibleRows;
                // Digging rows are the level rows beyond the visible ones; for example, 12 rows
                // with 9 visible gives 3.
                var diggingContext = new DiggingContext(FillGridModeEnum.Digging, BackgroundTextureEnum.Digging_1,
                    diggingRowsAmount, 0);

                DynamicFiller.Fill(diggingContext);
            }
        }

        /// <summary>
        /// Maps known parameter keys onto object properties. Matching is exact and case-sensitive,
        /// unrecognised keys are ignored, and a value that fails int.Parse or Enum.Parse throws out
        /// of the whole fill.
        /// </summary>
        private void SetAppropriateProperties(PuzzleGameObject newFormedObject, Dictionary<string, string> parameters)
        {
            foreach (var integratedComp in parameters)
            {
                if (string.Compare(integratedComp.Key, "KickCounter") == 0)
                {
                    newFormedObject.KickCounter = int.Parse(integratedComp.Value);
                }
                else if (string.Compare(integratedComp.Key, "CustomColor") == 0)
                {
                    newFormedObject.Color = (ColorEnum) System.Enum.Parse(typeof(ColorEnum), integratedComp.Value);
                }
                else if (string.Compare(integratedComp.Key, "Keys") == 0)
                {
                    continue;
                }
                else if (string.Compare(integratedComp.Key, "Location") == 0)
                {
                    if (string.Compare(integratedComp.Value, "Undefined") == 0)
                    {
                        // The literal "Undefined" falls back to the level's own location type
                        // rather than being parsed.
                        newFormedObject.Location = LevelInfo.LocationType;
                    }
                    else
                    {
                        newFormedObject.Location =
                            (LocationTypeEnum) System.Enum.Parse(typeof(LocationTypeEnum), integratedComp.Value);
                    }
                }
                else if (string.Compare(integratedComp.Key, "BackgroundTexture") == 0)
                {
                    newFormedObject.BackgroundTexture =
                        (BackgroundTextureEnum) System.Enum.Parse(typeof(BackgroundTextureEnum), integratedComp.Value);
                }
                else if (string.Compare(integratedComp.Key, "StateTexture") == 0)
                {
                    newFormedObject.SetStateTexturing(
                        (StateTextureEnum) System.Enum.Parse(typeof(StateTextureEnum), integratedComp.Value));
                }
            }
        }

        /// <summary>
        /// Each empty cell gets its own type from the identifier provider, and Helper then applies
        /// that identifier's properties. A NullReferenceException ends the loop, and after it is
        /// logged any cells not yet reached stay without objects.
        /// </summary>
        private void FillEmptyCellsRandomly(List<Point> emptyCells, bool subscribeToSuperVisor)
        {
            try
            {
                foreach (var emptyCell in emptyCells)
                {
                    var typeIdentifier = IdentifierProviderAtFillGrid.DetectConcreteTypeAtFillGrid();

                    PuzzleGameObject returnGameObject;

                    _objectsStorage.AddGameObject(typeIdentifier.ObjectType, emptyCell, out returnGameObject, FlashAreaEnum.None,
                        subscribeToSuperVisor);

                    Helper.SetAppropriateProperties(typeIdentifier, returnGameObject);
                }
            }
            catch (System.NullReferenceException exc)
            {
                UnityEngine.Debug.LogError(exc);
            }
        }

        /// <summary>
        /// top is an exclusive row bound, and the loops run column by column, from bottom index 0
        /// upward. Defined elements go into storage during the scan, while empty cells are only
        /// filled after the whole scan has finished.
        /// </summary>
        private void FillStorage(int top, bool subscribeToSuperVisor = true)
        {
            var emptyCells = new List<Point>();
            for (var dimXi = 0; dimXi < _gridDimensionX; dimXi++)
            {
                for (var dimYi = 0; dimYi < top; dimYi++)
                {
                    var gridElement = LevelInfo.ElementGrid.GetElement(dimXi, dimYi);
                    PuzzleGameObject returnGameObject;
                    var emptyCell = new Point { Y = dimYi, X = dimXi };
                    if (gridElement == null)
                    {
                        emptyCells.Add(emptyCell);
                    }
                    else
                    {
                        _objectsStorage.AddGameObject(gridElement.ExternalType, emptyCell, out returnGameObject,
                            FlashAreaEnum.None, subscribeToSuperVisor);
                        // ColorEnum.None leaves the storage-assigned color in place instead of
                        // overwriting it.
                        if (gridElement.Color != ColorEnum.None)
                            returnGameObject.Color = gridElement.Color;
                        SetAppropriateProperties(returnGameObject, gridElement.Parameters);
                    }
                }
            }
            // An empty list simply adds nothing.
            FillEmptyCellsRandomly(emptyCells, subscribeToSuperVisor);
        }

        public IDynamicFiller<PuzzleGameObject> DynamicFiller { get; private set; }
        public IObjectIdentifierProviderAtFillGrid IdentifierProviderAtFillGrid { get; private set; }
        /// <summary>
        /// Only Digging mode changes the behaviour; every other mode does a normal fill of DimY
        /// rows.
        /// </summary>
        public void FillGridByObjects(IDiggingContext diggingContext)
        {
            var mode = diggingContext.FillGridMode;
            switch (mode)
            {
                case FillGridModeEnum.Digging:
                    SetDigging(diggingContext);
                    break;
                default:
                    FillStorage(_gridDimensionY);
                    break;
            }
        }

        /// <summary>
        /// A positive row count fills with supervisor subscription, and zero fills without it. A
        /// negative count matches neither check, so nothing is filled.
        /// </summary>
        private void SetDigging(IDiggingContext context)
        {
            if (context.DiggingRowsAmountOnGrid > 0)
            {
                FillGridWithPrdefinedDiggings(context);
            }

            if (context.DiggingRowsAmountOnGrid == 0)
            {
                FillGridWithEditorDefinedDiggings(context);
            }
        }

        private void FillGridWithEditorDefinedDiggings(IDiggingContext context)
        {
            var addedRowsAmount = context.AddedRowsAmount;
            // The limit extends past the grid height; with DimY 9 and 3 added rows, rows 0 through
            // 11 are filled.
            var top = addedRowsAmount + _gridDimensionY;

            //(0; y)
            FillStorage(top, false);
        }

        /// <summary>
        /// Same bound as the editor-defined case, but the created objects subscribe to the
        /// supervisor.
        /// </summary>
        private void FillGridWithPrdefinedDiggings(IDiggingContext context)
        {
            var addedRowsAmount = context.AddedRowsAmount;
            var top = addedRowsAmount + _gridDimensionY;

            //(0; y)
            FillStorage(top);
        }

        /// <summary>
        /// None and Digging both resolve to the context overload, which chooses its path from the
        /// mode itself. Any other mode throws.
        /// </summary>
        public System.Action<IDiggingContext> GetFillGridFunction(IDiggingContext diggingContext)
        {
            if (diggingContext.FillGridMode == FillGridModeEnum.None)
            {
                return FillGridByObjects;
            };
            if (diggingContext.FillGridMode == FillGridModeEnum.Digging)
            {
                return FillGridByObjects;
            }

            throw new UnityEngine.UnityException(ErrorMessages.ErrorFillGridEnumeratorNotDefined);
        }

        public void FillGridByObjects(TestGamePlayFeature testGamePlayFeature)
        {
        }
    }
}
