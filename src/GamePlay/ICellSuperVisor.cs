/*
 * Central grid supervisor. It holds the Cell container and an indexer over it, the object storage,
 * tracked points, workers manager, scorer, data provider, players AI and play helper, along with
 * the gameplay mode flags. It extends ICoroutine so it can run the helper's enumerators. It
 * exposes Changed and ScoreChanged, and drives role setup, digging, runic door activation and win
 * or lose checks.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Data;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Game.PostGamePlayActs;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using UnityEngine;

namespace Assets.Scripts.GamePlay
{
    public interface ICellSuperVisor:ICoroutine
    {
        event EventHandler<EventArgsGeneric<object>> Changed;
        event EventHandler<EventArgsGeneric<object>> ScoreChanged;

        void DestroyInstance();
        /// <summary>
        /// Takes a message and an arbitrary object, the same object payload type that Changed and
        /// ScoreChanged carry.
        /// </summary>
        void OnChanged(string message, object someObject);
        IVisualCellState VisualCellStateViewer { get; }
        GridDimension Dimension { get; }
        void PreUpdateManage();
        FlashQualityMode FlashQualityMode { get; set; }
        WorkersManager WorkersManager { get; }
        void Subscribe();
        void Unsubscribe();
        bool IsGameFeatureParticipate(GameFeatureTypeEnum featureType);

        List<Point> TrackedPoints { get; set; }
        Cell[,] Container { get;  }
        IObjectStorage<PuzzleGameObject> ObjectsStorage  { get; }
        /// <summary>
        /// isWaitingMovement defaults to false, so callers may omit it.
        /// </summary>
        void OpenObservationForMovementPuzzleObjects(bool isWaitingMovement = false);

        IDataProvider DataProvider { get; }

        IScorer<PuzzleGameObject, ActionAreaGameObject> Scorer { get; }

        /// <summary>
        /// Worker lookup comes in two forms, a runtime Type or a generic argument. The generic T
        /// here has no constraint.
        /// </summary>
        BaseWorker GetWorkerByType(Type type);

        BaseWorker GetWorkerByType<T>();


        PlayerRoleEnum PlayerRole { get; set; }
        bool IsClosedUpdate { get; set; }

        IAnimatedPlayersAI PlayersAI { get; }

        List<PostWorkerContext> PostContexts { get; set; }

        bool IsComboMode { get; set; }

        void BlockMouse();

        void UnBlockMouse();

        IGamePlayHelper<PuzzleGameObject> PlayHelper { get; }

        GamePlayActUnit PlayActUnit { get; }

        void SetTestActMode();

        UpdateModeEnum UpdateMode { get; set; }

        LocationTypeEnum LocationType { get; set; }
        ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> LevelGamePlayInfo { get; }

        void InitMainRoleFirstTime(List<EquipmentIdentifierStruct> equipmentIdentifierStructs);
        void InitEnemyRoleFirstTime();
        void ActivateRunicDoor();
        void RefreshObstacleSpaceBordered();
        /// <summary>
        /// Returns a bool, and its flag says whether to notify while checking.
        /// </summary>
        bool CheckLevelObjectiveWinOrLose(bool isWithNotification);
        void ActivateDigging();
        int InitialDiggingsInStotage { get; }
        void FinalizeGamePlayUnit();
        void SetGamePlayUnit(GamePlayActUnit playActUnit);

        Cell this[int i, int j] { get; }
    }
}
