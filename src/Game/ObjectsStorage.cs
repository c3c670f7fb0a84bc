/*
 * The single storage of every piece on the puzzle board and in the battle area. It instantiates
 * the prefabs, lets the Configurator configure the new objects, places them, registers them and
 * reports each addition and removal through Changed; it also answers the board queries.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration;
using Assets.Scripts.Configuration.Classes;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using UnityEngine;
using Area = Assets.Scripts.Shared.Area;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Game
{
    /// <summary>
    /// A per-T singleton that keeps three separate collections: board pieces, animated players and
    /// mannequins. Only board pieces are counted, indexed and enumerated.
    /// </summary>
    public class ObjectsStorage<T> : IObjectStorage<T> where T : PuzzleGameObject
    {
        /// <summary>
        /// InitInstance sets it and DestroyInstance clears it. Each closed generic type has its own
        /// copy.
        /// </summary>
        private static ObjectsStorage<T> _instance;

        /// <summary>
        /// Board pieces in the order they were registered. This is the order returned by the
        /// indexer, the enumerator and every Find-based query.
        /// </summary>
        private readonly List<T> _objects = new List<T>();
        /// <summary>
        /// Living players. GetPlayers picks between this list and _mannequins by the isMannequin
        /// flag.
        /// </summary>
        private readonly List<ActionAreaGameObject> _players = new List<ActionAreaGameObject>();
        private readonly List<ActionAreaGameObject> _mannequins = new List<ActionAreaGameObject>();
        /// <summary>
        /// The constructor gives every feature an entry set to false, so a lookup by any enum value
        /// never misses.
        /// </summary>
        private readonly Dictionary<GameFeatureTypeEnum, bool> _dictionaryParamArray = new Dictionary<GameFeatureTypeEnum, bool>();
        private readonly IConfigurator<T> _configurator;
        private GridDimension _dimension;
        private Area _area;
        /// <summary>
        /// Kept outside _objects, so the collapse object never appears in queries and never raises
        /// Changed.
        /// </summary>
        private T _collapseObject;

        /// <summary>
        /// Info carries EventAddGameObject or EventRemoveGameObject, and SomeObject carries the
        /// piece or player concerned.
        /// </summary>
        public event EventHandler<EventArgsGeneric<object>> Changed;

        private ObjectsStorage(IManagementMediator mediator)
        {
            foreach (GameFeatureTypeEnum feature in Enum.GetValues(typeof(GameFeatureTypeEnum)))
            {
                _dictionaryParamArray[feature] = false;
            }
            // The configurator receives this storage, so it can reach the board while configuring
            // new objects.
            _configurator = new Configurator<T>(this, mediator);
        }

        public static ObjectsStorage<T> Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Thrown when InitInstance has not run yet or DestroyInstance has run since.
                    throw new UnityException(ErrorMessages.ErrorInitObjectsStorage);
                }
                return _instance;
            }
        }

        public static ObjectsStorage<T> InitInstance(IManagementMediator mediator)
        {
            // Replaces any earlier instance without clearing it; its objects are left as they are.
            _instance = new ObjectsStorage<T>(mediator);
            return _instance;
        }

        public void DestroyInstance()
        {
            // Removals run while subscribers are still attached, so each one raises Changed before
            // it is destroyed. The order is pieces, then players, then mannequins, then the
            // collapse object.
            Clear();
            ClearAllAnimatedPlayers();
            ClearAllAnimatedPlayers(true);
            RemoveCollapseObject();
            _instance = null;
        }

        #region Adding puzzle objects

        public void AddGameObject(T gemGameObject)
        {
            // Registers the object without configuring it and raises Changed.
            Register(gemGameObject, true);
        }

        public void AddGameObject(GameObject gameObject)
        {
            Register(gameObject.GetComponent<T>(), true);
        }

        public void AddGameObject(ObjectTypeEnum objectType)
        {
            T baseGameObject;
            // Uses a default-constructed Point and the zero value of FlashAreaEnum; the overloads
            // without a flag pass true for subscribeToSuperVisor.
            AddGameObject(objectType, new Point(), out baseGameObject, default(FlashAreaEnum), true);
        }

        public void AddGameObject(ObjectTypeEnum objectType, Point point, out T baseGameObject)
        {
            AddGameObject(objectType, point, out baseGameObject, default(FlashAreaEnum), true);
        }

        public void AddGameObject(ObjectTypeEnum objectType, Point point, out T baseGameObject, FlashAreaEnum flashArea)
        {
            AddGameObject(objectType, point, out baseGameObject, flashArea, true);
        }

        public void AddGameObject(ObjectTypeEnum objectType, Point point, FlashAreaEnum flashArea)
        {
            T baseGameObject;
            AddGameObject(objectType, point, out baseGameObject, flashArea, true);
        }

        public void AddGameObject(ObjectTypeEnum objectType, Point point, FlashAreaEnum flashArea, bool subscribeToSuperVisor)
        {
            T baseGameObject;
            AddGameObject(objectType, point, out baseGameObject, flashArea, subscribeToSuperVisor);
        }

        /// <summary>
        /// The main creation path: instantiate the pooled prefab, configure it, place it, then
        /// register it. The coordinates are set after configuration, so the given point is the one
        /// the object keeps.
        /// </summary>
        public void AddGameObject(ObjectTypeEnum objectType, Point point, out T baseGameObject, FlashAreaEnum flashArea, bool subscribeToSuperVisor)
        {
            baseGameObject = CreatePuzzleObject(objectType);
            _configurator.SetConfiguration(baseGameObject, objectType, flashArea);
            baseGameObject.Coordinates = point;
            Register(baseGameObject, subscribeToSuperVisor);
        }

        public void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, Point point, out T baseObject)
        {
            AddGameObject(playActUnit, objectTypeEnum, point, out baseObject, default(FlashAreaEnum), true);
        }

        public void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, Point point, out T baseObject, FlashAreaEnum flashArea)
        {
            AddGameObject(playActUnit, objectTypeEnum, point, out baseObject, flashArea, true);
        }

        public void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, Point point, out T baseGameObject, FlashAreaEnum flashArea, bool subscribeToSuperVisor)
        {
            baseGameObject = CreatePuzzleObject(objectTypeEnum);
            // Same path as above, but the configuration also receives the play act unit.
            _configurator.SetConfiguration(playActUnit, baseGameObject, objectTypeEnum, flashArea);
            baseGameObject.Coordinates = point;
            Register(baseGameObject, subscribeToSuperVisor);
        }

        public void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, FloatPoint point, out T baseObject, FlashAreaEnum flashArea, bool subscribeToSuperVisor)
        {
            baseObject = CreatePuzzleObject(objectTypeEnum);
            _configurator.SetConfiguration(playActUnit, baseObject, objectTypeEnum, flashArea);
            // Places the object by float coordinates instead of grid coordinates.
            baseObject.CoordinatesFloat = point;
            Register(baseObject, subscribeToSuperVisor);
        }

        public void AddGameObject(ObjectTypeEnum objectTypeEnum, Point point, out T baseObject, ObjectTypeEnum flashBase, FlashAreaEnum flashArea)
        {
            AddGameObject(objectTypeEnum, point, out baseObject, flashBase, flashArea, true);
        }

        public void AddGameObject(ObjectTypeEnum objectTypeEnum, Point point, out T baseObject, ObjectTypeEnum flashBase, FlashAreaEnum flashArea, bool subscribeToSuperVisor)
        {
            baseObject = CreatePuzzleObject(objectTypeEnum);
            // Configured as a flash on the flashBase type instead of through the regular
            // configuration.
            _configurator.SetFlashConfiguration(baseObject, objectTypeEnum, flashBase, flashArea);
            baseObject.Coordinates = point;
            Register(baseObject, subscribeToSuperVisor);
        }

        public void AddGameObject(ObjectTypeEnum objectType, FloatPoint point, out T baseGameObject, FlashAreaEnum flashArea)
        {
            baseGameObject = CreatePuzzleObject(objectType);
            _configurator.SetConfiguration(baseGameObject, objectType, flashArea);
            baseGameObject.CoordinatesFloat = point;
            Register(baseGameObject, true);
        }

        public void AddGameObject(ObjectTypeEnum objectType, out T baseGameObject, FlashAreaEnum flashArea)
        {
            // No coordinates are set here; the object keeps whatever position the prefab or
            // configuration gives it.
            baseGameObject = CreatePuzzleObject(objectType);
            _configurator.SetConfiguration(baseGameObject, objectType, flashArea);
            Register(baseGameObject, true);
        }

        /// <summary>
        /// One pane per colour, laid out in a row from the start point.
        /// </summary>
        public void AddMixFillBarPanes(FloatPoint startPoint, ColorEnum[] colorsArray)
        {
            // Example: a start of (2, 5) with three colours gives panes at (2, 5), (3, 5) and (4,
            // 5). Each pane is loaded from its own resource instead of PoolManager, and each
            // raises Changed.
            for (int i = 0; i < colorsArray.Length; i++)
            {
                T pane = Instantiate(Strings.UriResourceMixFillBar).GetComponent<T>();
                _configurator.SetConfiguration(pane, ObjectTypeEnum.MixFill);
                pane.CoordinatesFloat = new FloatPoint(startPoint.X + i, startPoint.Y);
                pane.Color = colorsArray[i];
                Register(pane, true);
            }
        }

        #endregion

        #region Animated players and the battle area

        public void AddGameObject(PlayerRoleEnum playerRole, out ActionAreaGameObject playerObject, bool isMannequin = false)
        {
            // Players come from the animated-objects table and are never added to _objects, but
            // Changed is always raised for them.
            playerObject = Instantiate(Strings.UriResourceDictionaryAnimatedObjects[playerRole])
                .GetComponent<ActionAreaGameObject>();
            _configurator.SetConfiguration(playerObject, playerRole, isMannequin);
            GetPlayers(isMannequin).Add(playerObject);
            RaiseChanged(EventMessages.EventAddGameObject, playerObject);
        }

        public ActionAreaGameObject GetAnimatedPlayerObject(PlayerRoleEnum playerRole, bool isMannequin = false)
        {
            // The null check skips destroyed entries. The first player of the role in list order
            // is returned, or null when there is none.
            return GetPlayers(isMannequin).Find(o => o != null && o.PlayerRole == playerRole);
        }

        public void ClearAllAnimatedPlayers(bool isMannequin = false)
        {
            var players = GetPlayers(isMannequin);
            // Iterates over a copy, because RemoveGameObject removes from the same list.
            foreach (var player in players.ToArray())
            {
                RemoveGameObject(player);
            }
        }

        public void RemoveGameObject(ActionAreaGameObject playerObject)
        {
            // Tries _players first and then _mannequins. Changed is raised and the object
            // destroyed even when it is in neither list.
            if (!_players.Remove(playerObject))
            {
                _mannequins.Remove(playerObject);
            }
            RaiseChanged(EventMessages.EventRemoveGameObject, playerObject);
            Object.Destroy(playerObject.gameObject);
        }

        public ActionAreaGameObject[] GetEnemyRoleObjects()
        {
            // Only _players is searched, so mannequins are never returned as enemies or as main
            // roles.
            return _players.FindAll(o => Helper.IsEnemyType(o.PlayerRole)).ToArray();
        }

        public ActionAreaGameObject[] GetMainRoleObjects()
        {
            return _players.FindAll(o => Helper.IsMainRoleType(o.PlayerRole)).ToArray();
        }

        public void AddBackGroundScroller(out IBackScroller backScroller)
        {
            // The scroller is configured but not stored here and raises no Changed.
            backScroller = Instantiate(Strings.UriResourceBackGroundScroller).GetComponent<IBackScroller>();
            _configurator.SetBackgroundScrollerConfiguration(backScroller);
        }

        /// <summary>
        /// One row of relief objects for each relief type of the location.
        /// </summary>
        public void AddLocationPack(LocationTypeEnum locationType, out BaseReliefObject[][] locationPack)
        {
            // One row per entry of Strings.UriResourceLocation that matches the location, in the
            // table's order. For example, two matching entries with 3 and 5 prefabs give rows of
            // length 3 and 5.
            var rows = new List<BaseReliefObject[]>();
            foreach (var pair in Strings.UriResourceLocation)
            {
                if (pair.Key.LocationType != locationType) continue;

                var row = new BaseReliefObject[pair.Value.Length];
                for (int i = 0; i < row.Length; i++)
                {
                    row[i] = Instantiate(pair.Value[i]).GetComponent<BaseReliefObject>();
                    // Every relief object starts at the shared background scroller speed.
                    row[i].Speed = Animation.Commands.AnimationConstants.BackgroundScrollerSpeed;
                }
                rows.Add(row);
            }
            locationPack = rows.ToArray();
        }

        private List<ActionAreaGameObject> GetPlayers(bool isMannequin)
        {
            return isMannequin ? _mannequins : _players;
        }

        #endregion

        #region Removal and collapse

        public void RemoveGameObject(T baseObject)
        {
            // Even when the object is not in the list, Changed is raised and the object is
            // destroyed.
            _objects.Remove(baseObject);
            RaiseChanged(EventMessages.EventRemoveGameObject, baseObject);
            Object.Destroy(baseObject.gameObject);
        }

        public void Clear()
        {
            // Iterates over a copy, because each removal changes _objects.
            foreach (var baseObject in _objects.ToArray())
            {
                RemoveGameObject(baseObject);
            }
        }

        public T CollapseObject
        {
            get { return _collapseObject; }
        }

        public void AddCollapseObject(Point point, out T baseGameObject)
        {
            // Not registered and raises no Changed. A previous collapse object is only dropped
            // from the field, not destroyed.
            baseGameObject = Instantiate(Strings.UriResourceCollapse).GetComponent<T>();
            _configurator.SetConfiguration(baseGameObject, ObjectTypeEnum.Collapse);
            baseGameObject.Coordinates = point;
            _collapseObject = baseGameObject;
        }

        public void RemoveCollapseObject()
        {
            // Does nothing when no collapse object exists, so calling it repeatedly is harmless.
            if (_collapseObject == null) return;

            Object.Destroy(_collapseObject.gameObject);
            _collapseObject = null;
        }

        #endregion

        #region Queries

        public T GetGameObjectNotAtMovingByPosition(Point point)
        {
            // Returns the first piece at the point that is not moving, or null.
            return _objects.Find(o => o.Coordinates == point && !o.IsAtMoving);
        }

        public T GetGameObjectByPosition(Point point, ObjectGroupEnum restrictionGroup = ObjectGroupEnum.AddedComponent)
        {
            // Pieces in the restricted group, AddedComponent by default, are skipped; the first
            // other match in registration order is returned.
            return _objects.Find(o => o.Coordinates == point && o.ObjectGroup != restrictionGroup);
        }

        public List<T> GetListOfObjectsByType(ObjectTypeEnum requiredType)
        {
            return _objects.FindAll(o => o.ObjectType == requiredType);
        }

        public List<Point> GetListOfPositionsByType(ObjectTypeEnum requiredType)
        {
            // Positions come out in the same order as the objects.
            return GetListOfObjectsByType(requiredType).ConvertAll(o => o.Coordinates);
        }

        public List<T> GetGameObjectsByPredicate(Predicate<T> predicate)
        {
            return _objects.FindAll(predicate);
        }

        public bool IsObjectsAtMoveAndAtScaleDown()
        {
            // True if any piece is moving or scaling down; false on an empty board.
            return _objects.Exists(o => o.IsAtMoving || o.IsAtScaleDown);
        }

        public bool IsObjectsAtMoveOwnTrack()
        {
            return _objects.Exists(o => o.IsAtOwnTrackList || o.IsAtOwnTrackListFloat);
        }

        public bool IsObjectsAtFallDown()
        {
            return _objects.Exists(o => o.IsAtFallEffect);
        }

        public int Count
        {
            get { return _objects.Count; }
        }

        public T this[int index]
        {
            get { return _objects[index]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        #endregion

        public GridDimension Dimension
        {
            get { return _dimension; }
        }

        public Area Area
        {
            get { return _area; }
        }

        public Dictionary<GameFeatureTypeEnum, bool> DictionaryParamArray
        {
            get { return _dictionaryParamArray; }
        }

        public IConfigurator<T> Configurator
        {
            get { return _configurator; }
        }

        public void SetWorkingArea(Area area)
        {
            _area = area;
            // Dimension and Area keep their default values until this is called. The configurator
            // receives the same area.
            _dimension = new GridDimension(area.RangeX, area.RangeY);
            _configurator.SetWorkingArea(area);
        }

        private T CreatePuzzleObject(ObjectTypeEnum objectType)
        {
            // The prefab comes from the PoolManager cache, and each call creates a new copy.
            var gameObject = (GameObject)Object.Instantiate(PoolManager.GetPrefab(objectType));
            return gameObject.GetComponent<T>();
        }

        private static GameObject Instantiate(string uri)
        {
            // Loads through Resources.Load on every call, outside the PoolManager cache.
            return (GameObject)Object.Instantiate(Resources.Load(uri));
        }

        private void Register(T baseObject, bool subscribeToSuperVisor)
        {
            // Every piece joins _objects; Changed is raised only when subscribeToSuperVisor is
            // true.
            _objects.Add(baseObject);
            if (subscribeToSuperVisor)
            {
                RaiseChanged(EventMessages.EventAddGameObject, baseObject);
            }
        }

        private void RaiseChanged(string info, object someObject)
        {
            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave it null.
            var handler = Changed;
            if (handler != null)
            {
                handler(this, new EventArgsGeneric<object> { Info = info, SomeObject = someObject });
            }
        }
    }//class ObjectsStorage
}//namespace
