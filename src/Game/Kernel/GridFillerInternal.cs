/*
 * Fills the puzzle grid held by the cell supervisor's object storage in several layouts. These
 * include a plain provider-driven fill, digging layouts with rows of bordered spaces, fixed test
 * layouts chosen by a feature value, a weighted random fill, and an animated fill where objects
 * fly from one source point to their cells. Most public entry points first call ClearGrid, then
 * walk the cells and call AddGameObject for each, taking the type from the identifier provider,
 * RandomProvider or a fixed list, and then adjust colour, texture or other properties of the
 * returned object. Grid and play sizes are both read once from the storage dimension in the
 * constructor, and the one-based start positions become zero-based cell indices by subtracting one
 * inside the loops. After some fills, pocket obstacles are recoloured so they do not share a
 * colour with the object at Y+1 in the same column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Data;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GridFillers;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Game.Kernel
{
    /// <summary>
    /// Implements IGridFiller on top of an ICellSuperVisor; every fill writes into the storage
    /// taken from that supervisor, and the animated fill also runs its coroutine on it.
    /// </summary>
    public class GridFillerInternal : IGridFiller
    {
        private readonly ICellSuperVisor _cellSuperVisor;
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;
        /// <summary>
        /// Bounds used by the digging fills, the All-mode fill and ClearGrid; copied from the
        /// storage dimension once in the constructor.
        /// </summary>
        private int _gridDimensionX;
        private int _gridDimensionY;
        /// <summary>
        /// One-based origin of the play area; loops use _startPositionX - 1 and _startPositionY -
        /// 1, so with the value 1 set in the constructor filling starts at cell 0.
        /// </summary>
        private int _startPositionX;
        private int _startPositionY;

        private IDataProvider _dataProvider;

        /// <summary>
        /// Storage and data provider are read from the supervisor first, because the identifier
        /// provider and the dynamic filler built at the end are given those references; the dynamic
        /// filler also receives this instance.
        /// </summary>
        public GridFillerInternal(ICellSuperVisor cellSuperVisor, Scorer<PuzzleGameObject, ActionAreaGameObject> scorer = null)
        {
            _cellSuperVisor = cellSuperVisor;
            _objectsStorage = cellSuperVisor.ObjectsStorage;
            _dataProvider = cellSuperVisor.DataProvider;
            // Grid and play sizes start equal; the two pairs are kept apart because different fill
            // methods loop over different pairs.
            var gridIndimension = _objectsStorage.Dimension;
            _gridDimensionX = gridIndimension.DimX;
            _gridDimensionY = gridIndimension.DimY;
            _playDimensionX = gridIndimension.DimX;
            _playDimensionY = gridIndimension.DimY;
            _startPositionX = 1;
            _startPositionY = 1;
            IdentifierProviderAtFillGrid = new ObjectIdentifierProviderAtFillGrid(_dataProvider);
            DynamicFiller = new DynamicGridFiller(_objectsStorage, _cellSuperVisor, this);
        }

        #region Implement IGridFiller

        /// <summary>
        /// Built in the constructor with the storage, the supervisor and this instance; the
        /// Digging1 test layout delegates to its Fill method.
        /// </summary>
        public IDynamicFiller<PuzzleGameObject> DynamicFiller { private set; get; }

        /// <summary>
        /// Source of identifiers for the plain fill, the All-mode fill and the rows above the
        /// predefined digging band.
        /// </summary>
        public IObjectIdentifierProviderAtFillGrid IdentifierProviderAtFillGrid { private set; get; }

        /// <summary>
        /// Both known modes return the same method group, which resolves to the
        /// FillGridByObjects(IDiggingContext) overload because it is the only one matching
        /// Action&lt;IDiggingContext&gt;; the mode is checked again inside it. Any other mode
        /// throws a UnityException here, before any fill starts.
        /// </summary>
        public Action<IDiggingContext> GetFillGridFunction(IDiggingContext diggingContext)
        {
            switch (diggingContext.FillGridMode)
            {
                case FillGridModeEnum.All:
                    return FillGridByObjects;
                case FillGridModeEnum.Digging:
                    return FillGridByObjects;
                default:
                    throw new UnityException(ErrorMessages.ErrorFillGridEnumeratorNotDefined);
            }
        }

        #endregion

        /// <summary>
        /// Size of the area walked by the plain, weighted, test, animated and empty-places fills;
        /// set equal to the grid size in the constructor.
        /// </summary>
        private int _playDimensionX;
        private int _playDimensionY;

        /// <summary>
        /// Clears the grid and gives every play cell an object chosen by the identifier provider,
        /// visiting cells column by column (x outer, y inner). Unlike the IDiggingContext overload,
        /// it passes true as the last AddGameObject argument and does not recolour pockets
        /// afterwards.
        /// </summary>
        public void FillGridByObjects()
        {
            ClearGrid();

            for (int x = 0; x < _playDimensionX; x++)
            {
                for (int y = 0; y < _playDimensionY; y++)
                {
                    // The provider is asked once per cell.
                    var newIdentifier = IdentifierProviderAtFillGrid.DetectConcreteTypeAtFillGrid();
                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(newIdentifier.ObjectType, new Point(x, y), out newFormedObject, default(FlashAreaEnum), true);
                    // Extra properties carried by the identifier are applied to the object
                    // AddGameObject returned.
                    Helper.SetAppropriateProperties(newIdentifier, newFormedObject);
                }
            }
        }

        public void FillGridByObjects(IDiggingContext diggingContext)
        {
            // Digging mode hands over to SetDigging and returns, so digging layouts get no pocket
            // recolouring. All and any other mode fall through to the full fill. The grid is not
            // cleared first here.
            switch (diggingContext.FillGridMode)
            {
                case FillGridModeEnum.All:
                    break;
                case FillGridModeEnum.Digging:
                    SetDigging(diggingContext);
                    return;
                default:
                    break;
            }

            for (int x = 0; x < _gridDimensionX; x++)
            {
                for (int y = 0; y < _gridDimensionY; y++)
                {
                    var newIdentifier = IdentifierProviderAtFillGrid.DetectConcreteTypeAtFillGrid();
                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(newIdentifier.ObjectType, new Point(x, y), out newFormedObject, default(FlashAreaEnum), false);
                    Helper.SetAppropriateProperties(newIdentifier, newFormedObject);
                }
            }
            // Runs only after every cell is filled, so each pocket can see the object at Y+1.
            CheckFeedDragons(_objectsStorage);
        }

        /// <summary>
        /// A positive DiggingRowsAmountOnGrid picks the predefined band and zero picks the periodic
        /// pattern. A negative value matches neither branch and leaves the grid unchanged.
        /// </summary>
        private void SetDigging(IDiggingContext context)
        {
            if (context.DiggingRowsAmountOnGrid > 0)
            {
                FillGridWithPrdefinedDiggings(context);
            }
            if (context.DiggingRowsAmountOnGrid == 0)
            {
                FillGridWithProbabilityDiggings(context);
            }
        }

        /// <summary>
        /// Also fills AddedRowsAmount rows beyond the grid height, so y runs from 0 to
        /// AddedRowsAmount + grid height - 1. No random choice is made: every seventh row, starting
        /// at y = 0, is a bordered space with the Digging_1 background, and every other cell is a
        /// red rune. Example: grid height 9 and 5 added rows give 14 rows, with bordered rows at y
        /// = 0 and y = 7.
        /// </summary>
        private void FillGridWithProbabilityDiggings(IDiggingContext context)
        {
            int rowsAmount = context.AddedRowsAmount + _gridDimensionY;
            for (int x = 0; x < _gridDimensionX; x++)
            {
                for (int y = 0; y < rowsAmount; y++)
                {
                    ObjectTypeIdentifier newIdentifier;
                    if (y % 7 == 0)
                    {
                        newIdentifier = new ObjectTypeIdentifier(ObjectTypeEnum.ObstacleSpaceBordered, BackgroundTextureEnum.Digging_1);
                    }
                    else
                    {
                        newIdentifier = new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed);
                    }
                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(newIdentifier.ObjectType, new Point(x, y), out newFormedObject, default(FlashAreaEnum), false);
                    Helper.SetAppropriateProperties(newIdentifier, newFormedObject);
                }
            }
        }

        /// <summary>
        /// Puts bordered spaces with the context background in the lowest rows and provider-chosen
        /// objects above them. Because rowsAmount - _gridDimensionY equals AddedRowsAmount, the
        /// band is the first AddedRowsAmount + DiggingRowsAmountOnGrid rows. Example: grid height
        /// 9, 4 added rows and 3 digging rows give 13 rows, with y = 0..6 bordered and y = 7..12
        /// from the provider.
        /// </summary>
        private void FillGridWithPrdefinedDiggings(IDiggingContext context)
        {
            int rowsAmount = context.AddedRowsAmount + _gridDimensionY;
            for (int x = 0; x < _gridDimensionX; x++)
            {
                for (int y = 0; y < rowsAmount; y++)
                {
                    ObjectTypeIdentifier newIdentifier;
                    if (y < rowsAmount - _gridDimensionY + context.DiggingRowsAmountOnGrid)
                    {
                        newIdentifier 
                        = new ObjectTypeIdentifier(ObjectTypeEnum.ObstacleSpaceBordered, context.Background);

                    }
                    else
                    {
                        newIdentifier = IdentifierProviderAtFillGrid.DetectConcreteTypeAtFillGrid();
                    }
                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(newIdentifier.ObjectType, new Point(x, y), out newFormedObject, default(FlashAreaEnum), false);
                    Helper.SetAppropriateProperties(newIdentifier, newFormedObject);
                }
            }
        }

        /// <summary>
        /// Checks each pocket obstacle against the object found at the same column and Y+1. If that
        /// object has the pocket's colour, the pocket gets a random colour from
        /// Helper.ColorsDefaultArray with that colour removed. Only the object at Y+1 is compared,
        /// so the new colour may still equal other neighbours. When the lookup finds nothing, the
        /// pocket keeps its colour.
        /// </summary>
        private static void CheckFeedDragons(IObjectStorage<PuzzleGameObject> objectsStorage)
        {
            var dragons = objectsStorage.GetListOfObjectsByType(ObjectTypeEnum.ObstaclePocket);

            foreach (var dragon in dragons)
            {
                var positionAtTop = new Point(dragon.CoordinateX, dragon.CoordinateY + 1);
                var objectAtTopPosition = objectsStorage.GetGameObjectNotAtMovingByPosition(positionAtTop);
                if (objectAtTopPosition != null && objectAtTopPosition.Color == dragon.Color)
                {
                    var freeColors = Array.FindAll(Helper.ColorsDefaultArray, o => o != objectAtTopPosition.Color);
                    dragon.Color = RandomProvider.GetRandomInArray(freeColors);
                }
            }
        }
        
        #region Test Variants

        /// <summary>
        /// Clears the grid, builds the fixed layout for the given test feature, and returns from
        /// the first matching branch. Every branch except Digging1 unblocks input through
        /// InputHandler.Instance after filling. A feature matching no branch leaves the grid empty
        /// and makes no unblock call.
        /// </summary>
        public void FillGridByObjects(TestGamePlayFeature testGamePlayFeature)
        {
            ClearGrid();

            if (testGamePlayFeature == TestGamePlayFeature.Slime)
            {
                HandModeFiller.FillGridByObjectsByCustomWay_Slime(_objectsStorage);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.Boss)
            {
                // Six candidate types, including a destructible small stone. Only the red and
                // yellow runes get entries in the weight pairs below, and colourable objects draw
                // from red or yellow.
                ObjectTypeIdentifier[] objectTypes = 
                    new[]
                    {
                        new ObjectTypeIdentifier(ObjectTypeEnum.RunePurple), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.ObstacleSmallStoneDestructible), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow)
                    };
                // Weight pairs passed to RandomProvider together with the candidate list; how
                // types without a pair are treated is decided inside RandomProvider.
                var probabilities 
                    = new []
                          {
                              new KeyValuePair<ObjectTypeIdentifier, float>
                                  (
                                      new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed),
                                      11), 
                              new KeyValuePair<ObjectTypeIdentifier, float>
                                  (
                                      new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), 
                                      51)
                          };
                var arrayOfColors = new[] { ColorEnum.Red, ColorEnum.Yellow };
                FillGridByObjects(objectTypes, probabilities, arrayOfColors);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.Pocket)
            {
                HandModeFiller.FillGridByObjectsByCustomWay_PocketsTest(_objectsStorage);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            // These features, like ScoreSimple and ScoreWithObstacles further down, use the plain
            // provider-driven fill with no extra setup.
            if (testGamePlayFeature == TestGamePlayFeature.KillEnemies)
            {
                FillGridByObjects();
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.CollectMatch)
            {
                FillGridByObjects();
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.DropItem)
            {
                FillGridByObjects();
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.IcedHumanoids)
            {
                HandModeFiller.FillGridByObjectsByCustomWay_IcedHumanoidsTest(_objectsStorage);
                InputHandler.Instance.UnBlockInput();
				return;
            }

            // Both features share the runic door layout.
            if (testGamePlayFeature == TestGamePlayFeature.FreeFromPrison || testGamePlayFeature == TestGamePlayFeature.OpenDoor)
            {
                HandModeFiller.FillGridByObjectsByCustomWay_RunicDoorTest(_objectsStorage);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.ScoreSimple)
            {
                FillGridByObjects();
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.ScoreWithEmpties)
            {
                FillAt_LQTWO_194();
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.ScoreWithObstacles)
            {
                FillGridByObjects();
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.Digging1)
            {
                // Goes through the dynamic filler with a Digging context rather than the static
                // digging overload further down, and returns without unblocking input.
                var context = new DiggingContext(FillGridModeEnum.Digging, BackgroundTextureEnum.Digging_1, 8, 0);
                DynamicFiller.Fill(context);
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.DiggingSimple)
            {
                // Five rune types. The colour array only affects the types recoloured by the
                // static digging overload, and none of them appear here.
                var objectTypes = new[]
                                         {
                                             ObjectTypeEnum.RuneBlue, ObjectTypeEnum.RuneGreen,
                                             ObjectTypeEnum.RunePurple, ObjectTypeEnum.RuneRed,
                                             ObjectTypeEnum.RuneYellow
                                         };
                var arrayOfColors = new[] { ColorEnum.Red, ColorEnum.Yellow };
                // No stones and three bottom rows of bordered digging spaces; DiggingWithCollapse
                // below differs only in using two rows.
                FillGridByObjects(0, 3, objectTypes, arrayOfColors, testGamePlayFeature);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.DiggingWithCollapse)
            {
                var objectTypes = new[]
                                         {
                                             ObjectTypeEnum.RuneBlue, ObjectTypeEnum.RuneGreen,
                                             ObjectTypeEnum.RunePurple, ObjectTypeEnum.RuneRed,
                                             ObjectTypeEnum.RuneYellow
                                         };
                var arrayOfColors = new[] { ColorEnum.Red, ColorEnum.Yellow };
                FillGridByObjects(0, 2, objectTypes, arrayOfColors, testGamePlayFeature);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.CustomObstacles)
            {
                HandModeFiller.FillGridByObjectsByCustomWay_ObstaclesTest(_objectsStorage);
                InputHandler.Instance.UnBlockInput();
                return;
            }

            if (testGamePlayFeature == TestGamePlayFeature.Test)
            {
                // Uses the data provider's configured types and weights with the default colours,
                // through the same weighted fill as the Boss layout.
                var keyvaluePairsForObjectsTypes = _dataProvider.GetDictionaryForAbstractTypesFillGrid();
                var arrayOfTypes = _dataProvider.ObjectTypesForFillGrid;
                FillGridByObjects(
                    arrayOfTypes, 
                    Helper.GetKeyValuePairsArray(keyvaluePairsForObjectsTypes), 
                    Helper.ColorsDefaultArray);
                InputHandler.Instance.UnBlockInput();
                return;
            }
        }

        private void FillAt_LQTWO_194()
        {
            HandModeFiller.FillGridByObjectsByCustomWay_LQTWO_194(_objectsStorage);
        }

        /// <summary>
        /// Asks RandomProvider for exactly one type per play cell and consumes the result in column
        /// order, so cell (x, y) uses index x * _playDimensionY + y. Example: with a play height of
        /// 9, cell (2, 3) takes entry 21. The grid is not cleared here; the test dispatcher clears
        /// it before calling.
        /// </summary>
        private void FillGridByObjects(
            ObjectTypeIdentifier[] arrayOfTypes,
            KeyValuePair<ObjectTypeIdentifier, float>[] keyValuePairs,
            ColorEnum[] arrayOfColors)
        {
            var objectTypes = RandomProvider.GetRandomFromArrayWithProbability(
                arrayOfTypes, 
                keyValuePairs, 
                _playDimensionX * _playDimensionY);

            int counter = 0;
            for (int x = 0; x < _playDimensionX; x++)
            {
                for (int y = 0; y < _playDimensionY; y++)
                {
                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(objectTypes[counter].ObjectType, new Point(x, y), out newFormedObject, default(FlashAreaEnum), true);
                    // Slime obstacles start with a kick counter of 1, and three-part breakables
                    // get the barrel texture before colouring.
                    if (objectTypes[counter].ObjectType == ObjectTypeEnum.ObstacleSlime)
                    {
                        newFormedObject.KickCounter = 1;
                    }
                    if (objectTypes[counter].ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable)
                    {
                        newFormedObject.BackgroundTexture = BackgroundTextureEnum.ThreePartsBreakableBarrel;
                    }
                    SetColorForColorableObject(arrayOfColors, objectTypes, counter, newFormedObject);
                    // Checks the created object's type, not the requested one, before putting
                    // textured spaces on lava.
                    if (newFormedObject.ObjectType == ObjectTypeEnum.ObstacleSpaceTextured)
                    {
                        newFormedObject.Location = LocationTypeEnum.Lava;
                    }
                    counter++;
                }
            }

            // Same pocket recolouring as CheckFeedDragons, repeated inline against the same
            // storage after all cells exist.
            var dragons = _objectsStorage.GetListOfObjectsByType(ObjectTypeEnum.ObstaclePocket);

            foreach (var dragon in dragons)
            {
                var positionAtTop = new Point(dragon.CoordinateX, dragon.CoordinateY + 1);
                var objectAtTopPosition = _objectsStorage.GetGameObjectNotAtMovingByPosition(positionAtTop);
                if (objectAtTopPosition != null && objectAtTopPosition.Color == dragon.Color)
                {
                    ColorEnum newColor =
                        RandomProvider.GetRandomInArray(Array.FindAll(Helper.ColorsDefaultArray, 
                        o => o != objectAtTopPosition.Color));
                    dragon.Color = newColor;
                }
            }
        }

        /// <summary>
        /// Acts only on the listed types and draws one random colour from arrayOfColors per call.
        /// Collect-one-match objects also get the Colect_11 texture. Iced humanoids get the Girl
        /// texture and a random state texture drawn from all StateTextureEnum values except
        /// RemoveFromTrack. The final assignment gives every listed type the drawn colour, so an
        /// iced humanoid receives the same colour twice.
        /// </summary>
        private void SetColorForColorableObject(
            ColorEnum[] arrayOfColors,
            ObjectTypeIdentifier[] objectTypes,
            int counter,
            PuzzleGameObject newFormedObject)
        {
            if (objectTypes[counter].ObjectType == ObjectTypeEnum.SpecialCollect1Match
                || objectTypes[counter].ObjectType == ObjectTypeEnum.HumanoidIced
                || objectTypes[counter].ObjectType == ObjectTypeEnum.SpecialDropping
                || objectTypes[counter].ObjectType == ObjectTypeEnum.ObstaclePocket
                // other Merge Game 5/6/7
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpRangerMatch5
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpRangerMatch6
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpRangerMatch7
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpMageMatch5
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpMageMatch6
                || objectTypes[counter].ObjectType == ObjectTypeEnum.PowerUpMageMatch7
                || objectTypes[counter].ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable
                || objectTypes[counter].ObjectType == ObjectTypeEnum.EnemyBrigandArcher
                )
            {
                ColorEnum randomColor = RandomProvider.GetRandomInArray(arrayOfColors);
                if (newFormedObject.ObjectType == ObjectTypeEnum.SpecialCollect1Match)
                {
                    newFormedObject.BackgroundTexture = BackgroundTextureEnum.Colect_11;
                }
                if (newFormedObject.ObjectType == ObjectTypeEnum.HumanoidIced)
                {
                    newFormedObject.BackgroundTexture = BackgroundTextureEnum.Girl;
                    newFormedObject.Color = randomColor;
                    var allTextStates 
                        = (StateTextureEnum[])Enum.GetValues(typeof(StateTextureEnum));
                    var arrayStateTexturing 
                        = Array.FindAll(allTextStates, o => o != StateTextureEnum.RemoveFromTrack);

                    newFormedObject.SetStateTexturing(RandomProvider.GetRandomInArray(arrayStateTexturing));
                }
                newFormedObject.Color = randomColor;
            }
        }
        
        /// <summary>
        /// First places amountOfHumanoids iced humanoids at distinct random positions, then fills
        /// the play area with random types and skips the humanoid cells. When arrayOfTypes contains
        /// SpecialDropping, the random types come from a copy without it. The humanoid area starts
        /// at X = 1 and Y = rowsAtBottomWithoutHumanoids + 1, with ranges of grid width - 1 and
        /// grid height - 1 - rows. Example: a 9 by 9 grid with 2 rows gives StartPositionY 3 and
        /// RangeY 6.
        /// </summary>
        private void FillGridByObjects(
            ObjectTypeEnum[] arrayOfTypes,
            ColorEnum[] arrayOfColors,
            int rowsAtBottomWithoutHumanoids,
            int amountOfHumanoids)
        {
            bool hasDroppings = Array.Exists(arrayOfTypes, o => o == ObjectTypeEnum.SpecialDropping);
            ObjectTypeEnum[] newTypesArray = null;
            if (hasDroppings)
            {
                newTypesArray 
                    = Array.FindAll(arrayOfTypes, o => o != ObjectTypeEnum.SpecialDropping);
            }

            Point[] arrayOfHumanoidsPositions 
                = RandomProvider.GetExclusiveRandomPositionsWithinArea(
                    amountOfHumanoids, 
                    new Area
                    {
                        StartPositionX = 1,
                        StartPositionY = rowsAtBottomWithoutHumanoids + 1,
                        RangeX = _gridDimensionX - 1,
                        RangeY = _gridDimensionY - 1 - rowsAtBottomWithoutHumanoids
                    });
            for (int i = 0; i < arrayOfHumanoidsPositions.Length; i++)
            {
                PuzzleGameObject newFormedObject = null;
                _objectsStorage.AddGameObject(
                    ObjectTypeEnum.HumanoidIced, 
                    arrayOfHumanoidsPositions[i],
                    out newFormedObject,
                    default(FlashAreaEnum),
                    true);
                // Humanoids placed in this first pass are coloured from arrayOfColors and given
                // the Dropping_2 texture.
                newFormedObject.Color = RandomProvider.GetRandomInArray(arrayOfColors);
                newFormedObject.BackgroundTexture = BackgroundTextureEnum.Dropping_2;
            }

            for (int x = 0; x < _playDimensionX; x++)
            {
                for (int y = 0; y < _playDimensionY; y++)
                {
                    ObjectTypeEnum newType
                            = RandomProvider.GetRandomInArray(newTypesArray);

                    Point positionInGrid = new Point { X = x, Y = y };
                    // Compares Point values with each chosen humanoid position; a matching cell
                    // keeps the humanoid already placed there.
                    if (Array.Exists(arrayOfHumanoidsPositions, o => o == positionInGrid))
                    {
                        continue;
                    }

                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(newType, positionInGrid, out newFormedObject, default(FlashAreaEnum), true);
                    // Only humanoids drawn in the main pass are coloured; other types keep what
                    // AddGameObject gave them.
                    if (newType == ObjectTypeEnum.HumanoidIced)
                    {
                        newFormedObject.Color = RandomProvider.GetRandomInArray(arrayOfColors);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a digging test layout. Rows from rowsAtBottomFilledByDigging up to the play
        /// height get random types or stones, and the rows below become bordered spaces. Example:
        /// play height 9 and 3 digging rows fill y = 3..8 with objects and y = 0..2 with bordered
        /// spaces.
        /// </summary>
        private void FillGridByObjects(
            int amountOfObstacles,
            int rowsAtBottomFilledByDigging, 
            ObjectTypeEnum[] arrayOfTypes, 
            ColorEnum[] arrayOfColors, 
            TestGamePlayFeature testGamePlayFeature)
        {
            // Clears here as well, so the layout starts from an empty grid whatever state the
            // caller left.
            ClearGrid();

            bool shouldFillWithObstacles = false;
            List<Point> randomPointsWithinArea = null;

            // With zero obstacles no points are requested, randomPointsWithinArea stays null, and
            // it is only read when shouldFillWithObstacles is true.
            if (amountOfObstacles != 0)
            {
                shouldFillWithObstacles = true;
                randomPointsWithinArea = RandomProvider.GetExclusiveRandomPositionsListWithinArea(
                    amountOfObstacles,
                    new Area
                    {
                        StartPositionX = _startPositionX,
                        StartPositionY = _startPositionY + rowsAtBottomFilledByDigging,
                        RangeX = _playDimensionX,
                        RangeY = _playDimensionY - rowsAtBottomFilledByDigging
                    }); 
            }

            for (int x = _startPositionX - 1; x < _playDimensionX + _startPositionX - 1; x++)
            {
                for (int y = _startPositionY + rowsAtBottomFilledByDigging - 1;  
                           y < _playDimensionY + _startPositionY - 1; y++)
                {
                    var position = new Point();
                    position.X = x; position.Y = y;
                    // Cells picked for obstacles get a plain stone and skip the random type.
                    if (shouldFillWithObstacles && randomPointsWithinArea.Contains(position))
                    {
                        PuzzleGameObject newFormedObject;
                        _objectsStorage.AddGameObject(ObjectTypeEnum.ObstacleStone, position, out newFormedObject, default(FlashAreaEnum), true);
                        continue;
                    }

                    var newType
                        = RandomProvider.GetRandomInArray(arrayOfTypes);
                    PuzzleGameObject newFormedObj;
                    _objectsStorage.AddGameObject(newType, position, out newFormedObj, default(FlashAreaEnum), true);
                    // Only these types get a colour from arrayOfColors; the others keep what
                    // AddGameObject gave them.
                    if (newType == ObjectTypeEnum.HumanoidIced
                        || newType == ObjectTypeEnum.SpecialDropping
                        || newType == ObjectTypeEnum.ObstaclePocket
                        // other Merge Game 5/6/7
                        || newType == ObjectTypeEnum.PowerUpWarriorMatch5
                        || newType == ObjectTypeEnum.PowerUpWarriorMatch6
                        || newType == ObjectTypeEnum.PowerUpWarriorMatch7
                        )
                    {
                        newFormedObj.Color = RandomProvider.GetRandomInArray(arrayOfColors);
                    }
                }

            }

            // Digging1 narrows the bordered band by two columns on each side, and those outer
            // columns are filled with stones further down; the other features use the full width.
            // Example: play width 9 gives bordered columns x = 2..6 for Digging1 and x = 0..8
            // otherwise.
            const int amountOfBorderSpaceColumns = 2;
            int amountOfColumnsOnEachSide;
            switch (testGamePlayFeature)
            {
                case TestGamePlayFeature.DiggingSimple:
                    amountOfColumnsOnEachSide = 0;
                    break;
                case TestGamePlayFeature.DiggingWithCollapse:
                    amountOfColumnsOnEachSide = 0;
                    break;
                case TestGamePlayFeature.Digging1:
                    amountOfColumnsOnEachSide = amountOfBorderSpaceColumns;
                    break;
                default:
                    amountOfColumnsOnEachSide = 0;
                    break;
            }

            for (int x = _startPositionX - 1 + amountOfColumnsOnEachSide; x < _playDimensionX + _startPositionX - 1 - amountOfColumnsOnEachSide; x++)
            {
                // With start position 1, the band covers y = 0 to rowsAtBottomFilledByDigging - 1,
                // directly below the rows filled above.
                for (int y = _startPositionY - 1; y < _startPositionY + rowsAtBottomFilledByDigging - 1; y++)
                {
                    var position = new Point();
                    position.X = x; position.Y = y;
                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(ObjectTypeEnum.ObstacleSpaceBordered, position, out newFormedObject, default(FlashAreaEnum), true);
                }
            }

            // For Digging1, each band row gets indestructible stones at x = 0 and x = play width -
            // 1. The columns just inside them alternate: bordered spaces on even rows and more
            // indestructible stones on odd rows. With width 9 the inner columns are x = 1 and x =
            // 7.
            if (testGamePlayFeature == TestGamePlayFeature.Digging1)
            {
                for (int i = 0; i < rowsAtBottomFilledByDigging; i++)
                {
                    var positionLeft = new Point();
                    // Uses i directly as the row; this matches the band's y values because the
                    // start position is 1.
                    positionLeft.X = _startPositionX - 1; positionLeft.Y = i;

                    var positionRight = new Point();
                    positionRight.X = _playDimensionX + _startPositionX - 1 - 1; positionRight.Y = i;

                    PuzzleGameObject newFormedObject;
                    _objectsStorage.AddGameObject(ObjectTypeEnum.ObstacleStoneIndestructible, positionLeft, out newFormedObject, default(FlashAreaEnum), true);
                    _objectsStorage.AddGameObject(ObjectTypeEnum.ObstacleStoneIndestructible, positionRight, out newFormedObject, default(FlashAreaEnum), true);

                    if (i % 2 == 0)
                    {
                        _objectsStorage.AddGameObject(
                            ObjectTypeEnum.ObstacleSpaceBordered,
                            new Point(positionLeft.X + 1, positionLeft.Y),
                            out newFormedObject, default(FlashAreaEnum), true);
                        _objectsStorage.AddGameObject(
                            ObjectTypeEnum.ObstacleSpaceBordered,
                            new Point(positionRight.X - 1, positionRight.Y),
                            out newFormedObject, default(FlashAreaEnum), true);
                    }
                    else
                    {
                        _objectsStorage.AddGameObject(
                            ObjectTypeEnum.ObstacleStoneIndestructible,
                            new Point(positionLeft.X + 1, positionLeft.Y),
                            out newFormedObject, default(FlashAreaEnum), true);

                        _objectsStorage.AddGameObject(
                            ObjectTypeEnum.ObstacleStoneIndestructible,
                            new Point(positionRight.X - 1, positionRight.Y),
                            out newFormedObject, default(FlashAreaEnum), true);
                    }
                }
                // Called once after all bordered spaces and side columns for Digging1 have been
                // placed.
                _cellSuperVisor.RefreshObstacleSpaceBordered();
            }
        }


        #endregion

        #region Fill grid from std position

        /// <summary>
        /// Clears the grid and starts the animated fill from sourcePosition. The objects are
        /// created at once, while their flights run later in a coroutine.
        /// </summary>
        public void FillGridByObjects(FloatPoint sourcePosition)
        {
            ClearGrid();
            InternalFillGridByObjects(sourcePosition);
        }

        /// <summary>
        /// Creates one object per play cell, row by row (y outer, x inner), all spawned at
        /// sourcePosition shifted by 0.3 on both axes. The type is the result of
        /// RandomProvider.GetRandomIntegerInRange(0, 6) cast straight to ObjectTypeEnum, so the
        /// types that appear depend on the first values of that enum.
        /// </summary>
        private void InternalFillGridByObjects(FloatPoint sourcePosition)
        {
            var sourcePositionLocal = new FloatPoint(sourcePosition.X + 0.3f, 
                                                     sourcePosition.Y + 0.3f);

            for (int y = _startPositionY - 1; y < _playDimensionY + _startPositionY - 1; y++)
            {
                for (int x = _startPositionX - 1; x < _playDimensionX + _startPositionX - 1; x++)
                {
                    var position = new FloatPoint();
                    position.X = x; position.Y = y;
                    var newType = RandomProvider.GetRandomIntegerInRange(0, 6);
                    PuzzleGameObject obj;
                    _objectsStorage.AddGameObject((ObjectTypeEnum)newType, sourcePositionLocal, out obj, default(FlashAreaEnum));

                    // Non-obstacles start hidden and without the fall-down effect, and get a track
                    // from sourcePosition to their cell built by Helper.GetPositionsList with 10
                    // as its last argument. Obstacles skip the flight and get their rounded cell
                    // coordinates at once.
                    if (obj.ObjectGroup != ObjectGroupEnum.Obstacle)
                    {
                        obj.IsWithFallDownEffect = false;
                        obj.renderer.enabled = false;
                        obj.OwnTrackListFloat = Helper.GetPositionsList(sourcePosition, position, 10);
                    }
                    else
                    {
                        obj.Coordinates = new Point((int)Mathf.Round(position.X), (int)Mathf.Round(position.Y));
                    }
                }
            }
            // The coroutine runs on the supervisor: its first step runs inside StartCoroutine, and
            // later steps continue on later frames after each wait.
            _cellSuperVisor.StartCoroutine(InternalFillGridByObjectsIEnumerator());
        }

        /// <summary>
        /// Walks the storage in its own enumeration order. For each non-obstacle it shows the
        /// object, starts its move along the track set above, then waits 0.15 seconds, so objects
        /// leave the source one after another. Example: with 81 non-obstacles, the last one starts
        /// after 80 waits, 12 seconds after the first.
        /// </summary>
        IEnumerator InternalFillGridByObjectsIEnumerator()
        {
            foreach (var go in _objectsStorage)
            {
                if (go.ObjectGroup != ObjectGroupEnum.Obstacle)
                {
                    go.renderer.enabled = true;
                    go.MoveByOwnTrackListFloat();
                    yield return new WaitForSeconds(0.15f);
                }
            }
            yield return null;
        }

        #endregion 

        #region Fill Grid Other

        /// <summary>
        /// Fills the play area with blue runes or dropping specials chosen at random. The listed
        /// places are left empty or, when isFillByObstaclesEmptyPlaces is true, given plain stones.
        /// </summary>
        public void FillGridByObjects(IEnumerable<Point> emptyPlacesList, bool isFillByObstaclesEmptyPlaces = false)
        {
            ClearGrid();

            // The incoming places are one-based and are shifted by one to match the zero-based
            // cells below; for example (1, 1) becomes (0, 0).
            List<Point> newEmptyPlacesList = new List<Point>();
            foreach (var place in emptyPlacesList)
            {
                newEmptyPlacesList.Add(new Point(place.X - 1, place.Y - 1));
            }

            for (int x = _startPositionX - 1; x < _playDimensionX + _startPositionX - 1; x++)
            {
                for (int y = _startPositionY - 1; y < _playDimensionY + _startPositionY - 1; y++)
                {
                    var position = new Point();
                    position.X = x; position.Y = y;
                    // Contains searches the whole list linearly for every cell.
                    if (newEmptyPlacesList.Contains(position))
                    {
                        if (isFillByObstaclesEmptyPlaces)
                        {
                            PuzzleGameObject newFormedObject;
                            _objectsStorage.AddGameObject(ObjectTypeEnum.ObstacleStone, position, out newFormedObject, default(FlashAreaEnum), true);
                        }
                        continue;
                    }

                    var types = new[] { ObjectTypeEnum.RuneBlue, ObjectTypeEnum.SpecialDropping };
                    var newType = RandomProvider.GetRandomInArray(types);
                    PuzzleGameObject newFormedObj;
                    _objectsStorage.AddGameObject(newType, position, out newFormedObj, default(FlashAreaEnum), true);
                }

            }
        }
        #endregion

        /// <summary>
        /// Returns at once for an empty storage. Otherwise it walks the grid dimensions, not the
        /// play dimensions, and removes only objects returned by GetGameObjectNotAtMovingByPosition
        /// for each cell.
        /// </summary>
        private void ClearGrid()
        {
            if (_objectsStorage.Count == 0)
            {
                return;
            }

            for (int x = 0; x < _gridDimensionX; x++)
            {
                for (int y = 0; y < _gridDimensionY; y++)
                {
                    var point = new Point();
                    point.X = x; point.Y = y;
                    var obj = _objectsStorage.GetGameObjectNotAtMovingByPosition(point);
                    if (obj != null)
                    {
                        _objectsStorage.RemoveGameObject(obj);
                    }
                }
            }
        }

        /// <summary>
        /// Four candidate types, including an indestructible stone and ObstacleFilledByNothing,
        /// with weight pairs for the purple and red runes only. They go through the weighted fill
        /// with red and yellow as the colours.
        /// </summary>
        private void FillAtScoreWithEmpties()
        {
            ObjectTypeIdentifier[] objectTypes =
                new[]
                    {
                        new ObjectTypeIdentifier(ObjectTypeEnum.RunePurple), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed),
                        new ObjectTypeIdentifier(ObjectTypeEnum.ObstacleStoneIndestructible), 
                        new ObjectTypeIdentifier(ObjectTypeEnum.ObstacleFilledByNothing),
                    };
            var probabilities 
                = new []
                    {
                        new KeyValuePair<ObjectTypeIdentifier, float>
                            (
                                new ObjectTypeIdentifier(ObjectTypeEnum.RunePurple), 
                                11), 
                        new KeyValuePair<ObjectTypeIdentifier, float>
                            (
                                new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), 
                                35)
                    };
            var arrayOfColors = new[] { ColorEnum.Red, ColorEnum.Yellow };
            FillGridByObjects(objectTypes, probabilities, arrayOfColors);
        }
    }
}
