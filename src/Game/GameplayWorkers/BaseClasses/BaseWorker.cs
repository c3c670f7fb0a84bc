/*
 * Base lifecycle for gameplay workers that act on the grid through a cell supervisor. The
 * constructor caches the supervisor's play helper, player role and grid dimension, then clears the
 * activity flags. IndependentStart(trackedPoints) runs PreUpdateManageWorker, which sets _IsActual
 * from the subclass's CheckWorkerValidation. SetWorkerStatus then marks an actual worker as in
 * work and blocks the mouse. Finishing goes through NotifyWorkerFinish, which clears the flags and
 * raises WorkerEndEvent, either at once or after the supervisor reports the fall-down effects have
 * stopped. BaseWorkerCompositor groups child workers from a repository, passes its player role
 * down to them and reports activity if any child is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
public abstract class BaseWorker
{
    /// <summary>
    /// Guarantees SpecialPoints exists; the supervisor constructor chains here through this().
    /// </summary>
    protected BaseWorker()
    {
        SpecialPoints = new List<Point>();
    }

    public event EventHandler<EventArgsGeneric<object>> WorkerEndEvent;

    protected ICellSuperVisor _CellSuperVisor { get; set; }

    public virtual WorkerModeEnum ModeWorkerPrevious { get; set; }
    public virtual WorkerModeEnum ModeWorker { get; set; }

    /// <summary>
    /// _CellSuperVisor must be set before PlayHelper is read from it. _GridDimension is readonly,
    /// so it can only be assigned here.
    /// </summary>
    protected BaseWorker(ICellSuperVisor cellSuperVisor)
        : this()
    {
        _CellSuperVisor = cellSuperVisor;
        _PlayHelper = _CellSuperVisor.PlayHelper;
        _PlayerRole = cellSuperVisor.PlayerRole;
        _GridDimension = cellSuperVisor.Dimension;
        SetDefaultState();
    }

    public FlashDirectionEnum FlashDirection { get { return _flashDirection; } set { _flashDirection = value; } }

    public string MessageMeetSpecificPoint { get { return _MessageMeetSpecificPoint; } }

    public List<Point> SpecialPoints { get; protected set; }


    public Point FlashStartPoint { get; set; }
    public Point FlashEndPoint { get; set; }
    public virtual bool IsActive { get { return isActive; } protected set { isActive = value; } }
    public virtual bool IsInWork { get { return isInWork; } protected set { isInWork = value; } }
    public virtual PlayerRoleEnum PlayerRole { get { return _PlayerRole; } set { _PlayerRole = value; } }

    protected Point LastTrackedPoint { get; set; }


    public GamePlayActUnit PlayUnit { get; protected set; }

    public bool IsActual { get { return _IsActual; } }

    /// <summary>
    /// OutOfGrid marks both flash points as not set for this grid.
    /// </summary>
    private void SetDefaultPoints()
    {
        FlashStartPoint = Point.OutOfGrid(_GridDimension);
        FlashEndPoint = Point.OutOfGrid(_GridDimension);
        if (SpecialPoints != null)
        {
            SpecialPoints.Clear();
        }
    }

    protected void SetDefaultState()
    {
        IsActive = false;
        IsInWork = false;
    }

    /// <summary>
    /// Throws if the worker is actual and its PlayUnit is not Standard. A previous mode of Short or
    /// Long is copied back into ModeWorker, and any other value leaves ModeWorker as it is. The
    /// worker then finishes with _RequireOpeningUpdateMessage.
    /// </summary>
    public virtual void MeetSpecificPoint(string message, Point point)
    {
        if (_IsActual && PlayUnit != GamePlayActUnit.Standard)
        {
            throw new UnityException("MUST BE NON ACTUAL");
        }
        if (ModeWorkerPrevious == WorkerModeEnum.Short)
        {
            ModeWorker = WorkerModeEnum.Short;
        }
        if (ModeWorkerPrevious == WorkerModeEnum.Long)
        {
            ModeWorker = WorkerModeEnum.Long;
        }
        NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
    }

    /// <summary>
    /// Subscribes before opening, so a stop message raised while opening is still caught. The
    /// finish notification is then delayed until that message arrives.
    /// </summary>
    protected void OpenEngineFinally()
    {
        _CellSuperVisor.Changed += CallBackStopMovementsFinally;
        OpenEngine();
    }

    /// <summary>
    /// Coroutine: waits delay seconds, then opens observation. It does not subscribe, so no finish
    /// notification follows.
    /// </summary>
    protected IEnumerator WaitAndOpenEngine(float delay)
    {
        yield return new WaitForSeconds(delay);
        _CellSuperVisor.OpenObservationForMovementPuzzleObjects();
    }

    private void OpenEngine()
    {
        _CellSuperVisor.OpenObservationForMovementPuzzleObjects();
    }

    /// <summary>
    /// Unsubscribes on the matching message, so one OpenEngineFinally yields one finish. Other
    /// messages are ignored.
    /// </summary>
    private void CallBackStopMovementsFinally(object sender, EventArgsGeneric<object> e)
    {
        if (e.Info == EventMessages.EventFallDownEffectsStopInternalUsing)
        {
            _CellSuperVisor.Changed -= CallBackStopMovementsFinally;
            NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
        }
    }

    /// <summary>
    /// Marks the tracked objects that satisfy rule and returns them.
    /// </summary>
    protected List<PuzzleGameObject> SetMarkedObjects(Func<PuzzleGameObject, bool> rule)
    {
        var trackedGameObjects = _PlayHelper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
        var selectedObjects = trackedGameObjects.FindAll(o => rule(o));
        selectedObjects.SelectPuzzleObjectsAsMarked();
        return selectedObjects;
    }

    /// <summary>
    /// Finds objects that are marked and satisfy rule, clears their marks and returns them, undoing
    /// SetMarkedObjects. The found points are discarded.
    /// </summary>
    protected List<PuzzleGameObject> GetMarkedObjects(Func<PuzzleGameObject, bool> rule)
    {
        List<Point> points;
        var selectedObjects = _PlayHelper.GetGameObjectsByRule(o => o.IsMarked && rule(o), out points);
        selectedObjects.SelectPuzzleObjectsAsNonMarked();
        return selectedObjects;
    }

    /// <summary>
    /// Resets flash and special points on every call, whether or not validation passes.
    /// </summary>
    protected virtual void PreUpdateManageWorker(List<Point> trackedPoints)
    {
        
        _IsActual = CheckWorkerValidation();

        SetDefaultPoints();
    }

    /// <summary>
    /// Does nothing for a non-actual worker. For an actual one, IsInWork becomes true and IsActive
    /// stays false.
    /// </summary>
    protected void SetWorkerStatus()
    {
        if (_IsActual)
        {
            SetDefaultState();
            IsInWork = true;
            _CellSuperVisor.BlockMouse();
        }
    }

    /// <summary>
    /// A switch from Short to Long delays the finish until fall-down effects stop; every other mode
    /// pair finishes at once.
    /// </summary>
    protected void OutOfPlayUnit()
    {
        if (ModeWorkerPrevious == WorkerModeEnum.Short && ModeWorker == WorkerModeEnum.Long)
        {
            OpenEngineFinally();
        }
        else
        {
            NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
        }
    }


    public virtual void IndependentStart()
    {
    }

    public virtual void IndependentStart(List<Point> trackedPoints)
    {
        PreUpdateManageWorker(trackedPoints);
    }


    /// <summary>
    /// Flags are cleared before the event, so handlers already see the worker idle.
    /// </summary>
    protected void NotifyWorkerFinish(string eventMessage, object someObject)
    {
        SetDefaultState();
        OnWorkerEnding(eventMessage, someObject);
    }


    /// <summary>
    /// Returns null here; compositors look up their children instead.
    /// </summary>
    public virtual BaseWorker GetWorkerByType(Type type)
    {
        return null;
    }

    public virtual BaseWorker GetWorkerByType<T>()
    {
        return null;
    }


    protected abstract bool CheckWorkerValidation();
    protected abstract void Manage();

    #region PARAMETERS

    protected Point _StartPoint;
    protected Point _EndPoint;

    protected PlayerRoleEnum _PlayerRole;

    private FlashDirectionEnum _flashDirection;
    protected readonly GridDimension _GridDimension;


    protected string _MessageMeetSpecificPoint;
    protected string _RequireOpeningUpdateMessage;

    private bool isInWork = false;
    private bool isActive = false;

    /// <summary>
    /// Set by PreUpdateManageWorker and read by SetWorkerStatus and MeetSpecificPoint.
    /// </summary>
    protected bool _IsActual;

    protected IGamePlayHelper<PuzzleGameObject> _PlayHelper;
    protected IGamePlayHelper<PuzzleGameObject> kf { get { return _PlayHelper; } set { _PlayHelper = value; } }

    #endregion

    #region EVENTS

    protected void OnWorkerEnding(string eventInfo, object someObject)
    {
        // Copies the handler so that an unsubscribe between the null check and the call cannot
        // cause a null invoke.
        var handler = WorkerEndEvent;
        if (handler != null)
        {
            var e = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject };
            handler(this, e);
        }
    }

    #endregion
}

public abstract class BaseWorkerCompositor : BaseWorker
{
    protected WorkersRepository<BaseWorker> _WorkerLocalRepository;

    protected bool _IsActive = false;

    protected BaseWorkerCompositor(ICellSuperVisor cellSuperVisor)
        : base(cellSuperVisor)
    {
        _WorkerLocalRepository = new WorkersRepository<BaseWorker>();
    }

    /// <summary>
    /// Setting the role also sets it on each child in the repository.
    /// </summary>
    public override PlayerRoleEnum PlayerRole
    {
        get { return _PlayerRole; }
        set
        {
            _PlayerRole = value;
            IEnumerable<BaseWorker> workers = _WorkerLocalRepository.GetAll();
            foreach (var worker in workers)
            {
                worker.PlayerRole = value;
            }
        }
    }

    public override bool IsActive
    {
        // True as soon as any child is active; an empty repository gives false.
        get
        {
            var workers = _WorkerLocalRepository.GetAll();
            foreach (var baseWorker in workers)
            {
                if (baseWorker.IsActive)
                {
                    return true;
                }
            }
            return false;
        }
        protected set { _IsActive = value; }
    }

    public override bool IsInWork
    {
        // True if any child is in work; an empty repository gives false.
        get
        {
            var workers = _WorkerLocalRepository.GetAll();
            foreach (var baseWorker in workers)
            {
                if (baseWorker.IsInWork)
                {
                    return true;
                }
            }
            return false;
        }
        protected set { _IsActive = value; }
    }

    public override BaseWorker GetWorkerByType(Type type)
    {
        return _WorkerLocalRepository.GetByType(type);
    }

    public override BaseWorker GetWorkerByType<T>()
    {
        return _WorkerLocalRepository.GetByType(typeof(T));
    }
}
}
