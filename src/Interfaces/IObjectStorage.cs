/*
 * Holds every object on the puzzle board and in the battle area. It creates them through many
 * AddGameObject overloads, keeps them indexable and enumerable, answers lookups by position, type
 * or predicate, and reports motion state to the game cycle. It also spawns animated player objects
 * per role, the background scroller and location relief packs, and holds one separate collapse
 * object. Changed reports storage changes to subscribers, and Clear and DestroyInstance release
 * the contents.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;
using Area = Assets.Scripts.Shared.Area;

namespace Assets.Scripts.Interfaces
{
    public interface IObjectStorage<T> where T : PuzzleGameObject
    {
        event EventHandler<EventArgsGeneric<object>> Changed;

        /// <summary>
        /// These overloads take an existing puzzle object, a raw Unity GameObject, or only an
        /// object type.
        /// </summary>
        void AddGameObject(T gemGameObject);
        void AddGameObject(GameObject gameObject);
        void AddGameObject(ObjectTypeEnum objectType);

        /// <summary>
        /// The created player object comes back through the out parameter; isMannequin is the same
        /// flag that GetAnimatedPlayerObject and ClearAllAnimatedPlayers take.
        /// </summary>
        void AddGameObject(PlayerRoleEnum playerRole, out ActionAreaGameObject playerObject, bool isMannequin = false);
        void AddBackGroundScroller(out IBackScroller backScroller);
        /// <summary>
        /// The out parameter returns the created object. Point overloads place it on grid cells,
        /// while FloatPoint overloads take fractional coordinates.
        /// </summary>
        void AddGameObject(ObjectTypeEnum objectType, Point point, out T baseGameObject, FlashAreaEnum flashArea, bool subscribeToSuperVisor);
        void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, Point point, out T baseGameObject, FlashAreaEnum flashArea, bool subscribeToSuperVisor);
        void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, FloatPoint point, out T baseObject, FlashAreaEnum flashArea, bool subscribeToSuperVisor);
        void AddGameObject(ObjectTypeEnum objectTypeEnum, Point point, out T baseObject, ObjectTypeEnum flashBase, FlashAreaEnum flashArea, bool subscribeToSuperVisor);
        /// <summary>
        /// Unlike its neighbours, this overload returns nothing, so the caller can reach the new
        /// object only through later lookups.
        /// </summary>
        void AddGameObject(ObjectTypeEnum objectType, Point point, FlashAreaEnum flashArea, bool subscribeToSuperVisor);
        
        void AddGameObject(ObjectTypeEnum objectType, FloatPoint point, out T baseGameObject, FlashAreaEnum flashArea);
        void AddGameObject(ObjectTypeEnum objectType, out T baseGameObject, FlashAreaEnum flashArea);
        void AddGameObject(ObjectTypeEnum objectType, Point point, out T baseGameObject);
        void AddGameObject(ObjectTypeEnum objectType, Point point, out T baseGameObject, FlashAreaEnum flashArea);
        void AddGameObject(ObjectTypeEnum objectType, Point point, FlashAreaEnum flashArea);
        void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, Point point, out T baseObject);
        void AddGameObject(GamePlayActUnit playActUnit, ObjectTypeEnum objectTypeEnum, Point point, out T baseObject, FlashAreaEnum flashArea);
        void AddGameObject(ObjectTypeEnum objectTypeEnum, Point point, out T baseObject, ObjectTypeEnum flashBase, FlashAreaEnum flashArea);
        ActionAreaGameObject GetAnimatedPlayerObject(PlayerRoleEnum playerRole, bool isMannequin = false);
        void AddMixFillBarPanes(FloatPoint startPoint, ColorEnum[] colorsArray);
        void ClearAllAnimatedPlayers(bool isMannequin = false);
        void RemoveGameObject(T baseObject);
        void RemoveGameObject(ActionAreaGameObject playerObject);
        T GetGameObjectNotAtMovingByPosition(Point point);
        /// <summary>
        /// Unlike GetGameObjectNotAtMovingByPosition, this lookup takes a restriction group, which
        /// is AddedComponent when omitted.
        /// </summary>
        T GetGameObjectByPosition(Point point, ObjectGroupEnum restrictionGroup = ObjectGroupEnum.AddedComponent);
        int Count { get; }
        void DestroyInstance();
        List<T> GetListOfObjectsByType(ObjectTypeEnum requiredType);
        List<Point> GetListOfPositionsByType(ObjectTypeEnum requiredType);
        /// <summary>
        /// These three queries report the motion state of the stored objects, one query for each
        /// kind of motion.
        /// </summary>
        bool IsObjectsAtMoveAndAtScaleDown();
        bool IsObjectsAtMoveOwnTrack();
        bool IsObjectsAtFallDown();
        GridDimension Dimension { get; }
        Dictionary<GameFeatureTypeEnum, bool> DictionaryParamArray { get; }
        IConfigurator<T> Configurator { get; }
        Area Area { get; }
        void Clear();
        /// <summary>
        /// Even without IEnumerable&lt;T&gt;, foreach works over the storage, because C# foreach
        /// binds to this method by pattern.
        /// </summary>
        IEnumerator<T> GetEnumerator();
        T this[int index] { get; }

        ActionAreaGameObject[] GetEnemyRoleObjects();
        ActionAreaGameObject[] GetMainRoleObjects();

        void AddLocationPack(LocationTypeEnum locationType, out BaseReliefObject[][] locationPack);
        void SetWorkingArea(Area area);

        /// <summary>
        /// A single collapse object is handled through these three members: it is added at a point
        /// and removed with no argument.
        /// </summary>
        T CollapseObject { get; }
        void AddCollapseObject(Point point, out T baseGameObject);
        void RemoveCollapseObject();
        List<T> GetGameObjectsByPredicate(Predicate<T> predicate);
    }//interface IObjectStorage
}//namespace
