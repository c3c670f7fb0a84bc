/*
 * Runs the animated grid fill. Fill turns off the cell supervisor's subscriptions and starts a
 * coroutine on the supervisor. That coroutine blocks the mouse, fills the grid through the
 * function the grid filler picks, gives every object a track of points, and then moves all stored
 * objects along their tracks, with 0.2 s pauses between stages. After the objects finish their
 * tracks and their fall, UnblockMouse turns the subscriptions back on and activates obstacles,
 * digging and the enemy role. CustomUpdate drives the stored objects only while
 * _flagIsClosedUpdate is open, which is from the start of movement until the unblock. Every
 * coroutine runs on the supervisor.
 */
namespace Assets.Scripts.Game.Managers
{
    using System.Collections;
    using System.Collections.Generic;
    using Assets.Scripts.Data;
    using Assets.Scripts.Game.GridFillers;
    using Assets.Scripts.GameObjects.BaseGameObjects;
    using Assets.Scripts.GamePlay;
    using Assets.Scripts.Interfaces;
    using Assets.Scripts.Shared;

    public class DynamicGridFiller : IDynamicFiller<PuzzleGameObject>, ICustomUpdatable
    {
        /// <summary>
        /// The grid size is copied once from the supervisor in the constructor; later dimension
        /// changes are not seen here.
        /// </summary>
        private int _dimX;
        private int _dimY;
        /// <summary>
        /// It starts true, so CustomUpdate does nothing until MoveObjectsCoroutine opens it;
        /// UnblockMouse closes it again.
        /// </summary>
        private bool _flagIsClosedUpdate = true;
        IObjectStorage<PuzzleGameObject> _objectsStorage;
        ICellSuperVisor _cellSuperVisor;
        IGridFiller _gridFiller;

        public DynamicGridFiller(IObjectStorage<PuzzleGameObject> objectsStorage, ICellSuperVisor cellSuperVisor, IGridFiller gridFiller)
        {
            _objectsStorage = objectsStorage;
            _gridFiller = gridFiller;
            _cellSuperVisor = cellSuperVisor;
            _dimX = cellSuperVisor.Dimension.DimX;
            _dimY = cellSuperVisor.Dimension.DimY;
        }

        public void CustomUpdate()
        {
            if (!_flagIsClosedUpdate && _objectsStorage.Count > 0)
            {
                foreach (PuzzleGameObject pgo in _objectsStorage)
                {
                    pgo.CustomUpdate();
                }
            }
        }

        /// <summary>
        /// Subscriptions are removed first so the supervisor's handlers stay off for the whole
        /// fill; only UnblockMouse, at the end of the chain, restores them.
        /// </summary>
        public void Fill(IDiggingContext context)
        {
            _cellSuperVisor.Unsubscribe();
            _cellSuperVisor.StartCoroutine(StartSplashScreen(context));
        }

        /// <summary>
        /// Each yield on a nested StartCoroutine waits for that coroutine to finish, so filling,
        /// track assignment and movement happen strictly one after another.
        /// </summary>
        IEnumerator StartSplashScreen(IDiggingContext context)
        {
            var fillGridFunction = _gridFiller.GetFillGridFunction(context);
            BlockMouse();
            yield return _cellSuperVisor.StartCoroutine(FillGridEnumerator(fillGridFunction, context));
            // Exactly one of these two branches runs: digging mode gets straight column tracks,
            // and every other mode gets the ring tracks.
            if (context.FillGridMode != FillGridModeEnum.Digging)
            {
                yield return _cellSuperVisor.StartCoroutine(Helper.WaitTimeWithAction(FillTrackLists, 0.2f));
            }
            if (context.FillGridMode == FillGridModeEnum.Digging)
            {
                yield return _cellSuperVisor.StartCoroutine(Helper.WaitTimeWithAction(FillTrackListsForDigging, context, 0.2f));
            }
            yield return _cellSuperVisor.StartCoroutine(Helper.WaitTimeWithAction(MoveObjects, 0.2f));
        }

        /// <summary>
        /// Expects an object that is not moving at every cell of the enlarged grid, including the
        /// AddedRowsAmount extra rows. Each object gets a one-point track in its own column, at a
        /// slow speed and with the fall-down effect.
        /// </summary>
        void FillTrackListsForDigging(IDiggingContext context)
        {
            var dimY = context.AddedRowsAmount + _dimY;
            for (int i = 0; i < _dimX; i++)
            {
                for (int j = 0; j < dimY; j++)
                {
                    var _objFalltrackList = new List<Point>();
                    var _ownPosition = new Point(i, j);
                    PuzzleGameObject _obj = _objectsStorage.GetGameObjectNotAtMovingByPosition(_ownPosition);
                    _obj.Speed = 0.05f;

                    // The target y is j minus AddedRowsAmount. With _dimY 8 and 3 added rows, dimY
                    // is 11: j=0 maps to -3 and j=10 maps to 7, so rows 3 to 10 land on 0 to 7.
                    _objFalltrackList.Add(new Point(i, -1 * dimY + j + _dimY));

                    _obj.OwnTrackList = _objFalltrackList;
                    _obj.IsWithFallDownEffect = true;
                }
            }
        }

        /// <summary>
        /// The fill runs synchronously, then the coroutine yields one frame before the caller goes
        /// on to assign tracks.
        /// </summary>
        IEnumerator FillGridEnumerator(System.Action<IDiggingContext> fillGridFunction, IDiggingContext diggingContext)
        {
            fillGridFunction(diggingContext);

            yield return null;
        }

        void BlockMouse()
        {
            _cellSuperVisor.BlockMouse();
        }

        /// <summary>
        /// The update flag is closed first, so stored objects stop getting CustomUpdate here, and
        /// then the subscriptions removed in Fill are restored.
        /// </summary>
        void UnblockMouse()
        {
            _flagIsClosedUpdate = true;
            _cellSuperVisor.Subscribe();
            _cellSuperVisor.RefreshObstacleSpaceBordered();
            _cellSuperVisor.ActivateDigging();
            _cellSuperVisor.InitEnemyRoleFirstTime();
        }

        /// <summary>
        /// Ring i is the border at distance i from the grid edge. Each cell's track visits the four
        /// corners of its ring and ends at its own cell. The first loop pairs cells of column i
        /// with their point-mirrored cells in column _dimX-1-i. The second loop pairs row i, walked
        /// from the right, with row _dimY-1-i. Corner cells are reached by both loops, and the
        /// second assignment replaces the first.
        /// </summary>
        void FillTrackLists()
        {
            for (var i = 0; i < _dimX / 2; i++)
            {
                for (int j = i; j < _dimY - i; j++)
                {
                    var _objThisTrackList = new List<Point>();
                    var _objCrossTrackList = new List<Point>();
                    var _objThisPosition = new Point(i, j);
                    var _objCrossPosition = new Point(_dimX - 1 - i, _dimY - 1 - j);

                    PuzzleGameObject _obj = _objectsStorage.GetGameObjectNotAtMovingByPosition(_objThisPosition);
                    PuzzleGameObject _objCross = _objectsStorage.GetGameObjectNotAtMovingByPosition(_objCrossPosition);

                    // Example for a 6x6 grid, ring 0, cell (0,2): the track is (0,5), (5,5),
                    // (5,0), (0,0), and then back to (0,2).
                    _objThisTrackList.Add(new Point(i, _dimY - 1 - i));
                    _objThisTrackList.Add(new Point(_dimX - 1 - i, _dimY - 1 - i));
                    _objThisTrackList.Add(new Point(_dimX - 1 - i, i));
                    _objThisTrackList.Add(new Point(i, i));
                    _objThisTrackList.Add(_objThisPosition);

                    // Each point here is the centre-mirror of the matching point in the first
                    // list, so the two objects of a pair move point-symmetrically.
                    _objCrossTrackList.Add(new Point(_dimX - 1 - i, i));
                    _objCrossTrackList.Add(new Point(i, i));
                    _objCrossTrackList.Add(new Point(i, _dimY - 1 - i));
                    _objCrossTrackList.Add(new Point(_dimX - 1 - i, _dimY - 1 - i));
                    _objCrossTrackList.Add(_objCrossPosition);

                    _obj.OwnTrackList = _objThisTrackList;
                    _objCross.OwnTrackList = _objCrossTrackList;
                }
            }

            for (int i = 0; i < _dimY / 2; i++)
            {
                for (int j = i; j < _dimX - 1 - i; j++)
                {
                    var _objThisTrackList = new List<Point>();
                    var _objCrossTrackList = new List<Point>();

                    var _objThisPosition = new Point(_dimX - 1 - j, i);
                    var _objCrossPosition = new Point(j, _dimY - 1 - i);

                    PuzzleGameObject _obj = _objectsStorage.GetGameObjectNotAtMovingByPosition(_objThisPosition);
                    PuzzleGameObject _objCross = _objectsStorage.GetGameObjectNotAtMovingByPosition(_objCrossPosition);

                    // The row pairs use the same four corners, with the start rotated to (i, i)
                    // and its mirror.
                    _objThisTrackList.Add(new Point(i, i));
                    _objThisTrackList.Add(new Point(i, _dimY - 1 - i));
                    _objThisTrackList.Add(new Point(_dimX - 1 - i, _dimY - 1 - i));
                    _objThisTrackList.Add(new Point(_dimX - 1 - i, i));
                    _objThisTrackList.Add(_objThisPosition);

                    _objCrossTrackList.Add(new Point(_dimX - 1 - i, _dimY - 1 - i));
                    _objCrossTrackList.Add(new Point(_dimX - 1 - i, i));
                    _objCrossTrackList.Add(new Point(i, i));
                    _objCrossTrackList.Add(new Point(i, _dimY - 1 - i));
                    _objCrossTrackList.Add(_objCrossPosition);

                    _obj.OwnTrackList = _objThisTrackList;
                    _objCross.OwnTrackList = _objCrossTrackList;

                }
            }
        }

        void MoveObjects()
        {
            _cellSuperVisor.StartCoroutine(MoveObjectsCoroutine());
        }

        /// <summary>
        /// Starts every object on its track and opens CustomUpdate so moving objects get per-frame
        /// updates. It then waits for track movement and, after that, for falling, before
        /// UnblockMouse runs. Objects are reached by index from 0 to Count-1.
        /// </summary>
        private IEnumerator MoveObjectsCoroutine()
        {
            for (int i = 0; i < _objectsStorage.Count; i++)
            {
                _objectsStorage[i].MoveByOwnTrackList();
            }
            _flagIsClosedUpdate = false;
            _cellSuperVisor.StartCoroutine(Helper.WaitWhileMovementOwnTrack(StartWaitingFallDown, _objectsStorage));
            yield return null;
        }

        private void StartWaitingFallDown()
        {
            _cellSuperVisor.StartCoroutine(Helper.WaitWhileFallDown(UnblockMouse, _objectsStorage));
        }
    }
}
