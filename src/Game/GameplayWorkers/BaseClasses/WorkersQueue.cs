/*
 * Runs a fixed sequence of gameplay workers one after another and raises WorkersQueueFinish when
 * the sequence ends. FormWorkersQueue fills the shared queue in a set order and sets each worker's
 * mode. Start then calls IndependentStart on every queued worker and listens for the head worker's
 * end event. Each end event dequeues the next worker and sends it to its own flash start point.
 * The WorkersManager's last-tracked-point event also dequeues a worker, sending it to the point
 * carried by that event. FormWorkersQueue must run before Start, which throws on an empty queue.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup;
using Assets.Scripts.Interfaces;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
	public class WorkersQueue : IWorkersQueue
	{
		#region Private fields

		/// <summary>
		/// WorkersManager instance
		/// </summary>
		private readonly WorkersManager _workersManager;
		
		/// <summary>
		/// Queue of workers
		/// </summary>
		private readonly Queue<BaseWorker> _queueWorkers;

		/// <summary>
		/// AI players 
		/// </summary>
		private IAnimatedPlayersAI _players;

		/// <summary>
		/// Cell supervisor
		/// </summary>
		private ICellSuperVisor _cellSuperVisor;

		#endregion Private fields
		
		#region Public events

		/// <summary>
		/// Workers queue finish event
		/// </summary>
		public event EventHandler<EventArgsGeneric<object>> WorkersQueueFinish;

		#endregion Public events
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workersManager">WorkersManager instance</param>
		public WorkersQueue(WorkersManager workersManager)
		{
			_workersManager = workersManager;
			_cellSuperVisor = workersManager.CellSuperVisor; 
			_queueWorkers = new Queue<BaseWorker>();
			_players = _cellSuperVisor.PlayersAI;
			// The handler is attached once, here, so every Changed event that carries the
			// last-tracked-point message takes one worker off the shared queue.
			_workersManager.Changed += MeetTrackedPointCallBack;
		}
		
		/// <summary>
		/// Wait until WorkersManager will complete all tracked points
		/// </summary>
		/// <param name="sender">An object which caused the change</param>
		/// <param name="e">Event args</param>
		private void MeetTrackedPointCallBack(object sender, EventArgsGeneric<object> e)
		{
			if (e.Info == EventMessages.EventMeetLastTrackedPoint)
			{
				if (IsEmpty)
				{
					// The event needs a queued worker, so an empty queue is an error here rather
					// than a no-op.
					throw new UnityException(ErrorMessages.ErrorEmptyWorkersQueue);
				}

				var worker = _queueWorkers.Dequeue();
				// For this message SomeObject must box a Point; any other type makes the cast
				// throw InvalidCastException.
				var point = (Point) e.SomeObject;
				
				var message = worker.MessageMeetSpecificPoint;
				worker.MeetSpecificPoint(message, point);
			}
		}

		/// <summary>
		/// Form workers queue
		/// </summary>
		/// <param name="trackedPoints">Tracked points</param>
		public void FormWorkersQueue(List<Point> trackedPoints)
		{
			// Clearing first lets the method be called again without queuing the same workers
			// twice; the order of the Enqueue calls below is the order in which the workers run.
			_queueWorkers.Clear();
		
			var aggregatorWorker = _cellSuperVisor.GetWorkerByType<WorkerWarriorParent>();
			var comboModeWorker = _cellSuperVisor.GetWorkerByType<WorkerWarriorParentCombo>();

			//Combo mode movement
			var knifeBashWorker = comboModeWorker.GetWorkerByType<WorkerKnifeBash>();
			knifeBashWorker.ModeWorker = WorkerModeEnum.Short;
			// Only the first worker gets ModeWorkerPrevious set here, because no worker runs
			// before it; every later worker receives it from the finishing worker in
			// OnEndWorkerWork.
			knifeBashWorker.ModeWorkerPrevious = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(knifeBashWorker);

			var wildSwingWorker = comboModeWorker.GetWorkerByType<WorkerWildSwing>();
			wildSwingWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(wildSwingWorker);

			var swordThrowWorker = comboModeWorker.GetWorkerByType<WorkerSwordThrow>();
			swordThrowWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(swordThrowWorker);
			
			var swordBashWorker = comboModeWorker.GetWorkerByType<WorkerSwordBash>();
			swordBashWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(swordBashWorker);
			
			var doubleThrowWorker = comboModeWorker.GetWorkerByType<WorkerDoubleThrow>();
			doubleThrowWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(doubleThrowWorker);
			
			//Group mode movement
			var knifeThrowWorker = aggregatorWorker.GetWorkerByType<WorkerKnifeThrow>();
			knifeThrowWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(knifeThrowWorker);
			
			var swipeWorker = aggregatorWorker.GetWorkerByType<WorkerSwipe>();
			swipeWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(swipeWorker);

			var rangerWorker = _cellSuperVisor.GetWorkerByType<WorkerRangerParent>();
			rangerWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(rangerWorker);

			var slimesWorker = _cellSuperVisor.GetWorkerByType<WorkerSlimes>();
			slimesWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(slimesWorker);

			var collectMatchWorker = _cellSuperVisor.GetWorkerByType<WorkerCollectMatch>();
			collectMatchWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(collectMatchWorker);

			var thrpeePartsBreakableObstacleWorker = _cellSuperVisor.GetWorkerByType<WorkerThreePartsBreakableObstacle>();
			thrpeePartsBreakableObstacleWorker.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(thrpeePartsBreakableObstacleWorker);
			
			var workerHumanoidIced = _cellSuperVisor.GetWorkerByType<WorkerHumanoidIced>();
			workerHumanoidIced.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(workerHumanoidIced);
			
			var workerRunicDoor = _cellSuperVisor.GetWorkerByType<WorkerRunicDoor>();
			workerRunicDoor.ModeWorker = WorkerModeEnum.Short;
			_queueWorkers.Enqueue(workerRunicDoor);
			
			var shieldBashWorker = aggregatorWorker.GetWorkerByType<WorkerShieldBash>();
			// From here on workers run in Long mode, and every Short worker is queued before them.
			// For example, shieldBash receives Short as its previous mode from runicDoor, and
			// doubleBash receives Long from shieldBash.
			shieldBashWorker.ModeWorker = WorkerModeEnum.Long;
			_queueWorkers.Enqueue(shieldBashWorker);

			var doubleBashWorker = comboModeWorker.GetWorkerByType<WorkerDoubleBash>();
			doubleBashWorker.ModeWorker = WorkerModeEnum.Long;
			_queueWorkers.Enqueue(doubleBashWorker);
			
			var magicCrystalWorker    = _cellSuperVisor.GetWorkerByType<WorkerCreatorPowerUp>();
			magicCrystalWorker.ModeWorker = WorkerModeEnum.Long;
			_queueWorkers.Enqueue(magicCrystalWorker);

			var workerPlayers = _cellSuperVisor.GetWorkerByType<WorkerPlayers>();
			workerPlayers.ModeWorker = WorkerModeEnum.Long;
			_queueWorkers.Enqueue(workerPlayers);

			var workerDirt = _cellSuperVisor.GetWorkerByType<WorkerDiggings>();
			workerDirt.ModeWorker = WorkerModeEnum.Long;
			_queueWorkers.Enqueue(workerDirt);
		}

		/// <summary>
		/// Is workers queue is empty
		/// </summary>
		private bool IsEmpty
		{
			get { return _queueWorkers.Count == 0; }
		}

		/// <summary>
		/// Start workers queue
		/// </summary>
		public void Start()
		{
			// An empty queue means FormWorkersQueue was not called, or the queue has already been
			// used up.
			if (IsEmpty)
			{
				throw new UnityException(ErrorMessages.ErrorEmptyWorkersQueue);
			}
			
			var trackedPoints = _workersManager.CellSuperVisor.TrackedPoints;
			
			// Every queued worker gets its independent start before any of them runs in the chain.
			GoIndependentStart(trackedPoints);
			
			// Peek leaves the head in the queue, so the next Dequeue, whether here in
			// OnEndWorkerWork or in MeetTrackedPointCallBack, returns this same worker.
			var worker = _queueWorkers.Peek();
			
			worker.WorkerEndEvent += OnEndWorkerWork;
		}

		/// <summary>
		/// Go independent start 
		/// </summary>
		/// <param name="trackedPoints">Tracked points</param>
		private void GoIndependentStart(List<Point> trackedPoints)
		{
			// Iterating a copy means a change to the queue made while IndependentStart runs cannot
			// break the enumeration with InvalidOperationException.
			var workers = _queueWorkers.ToArray();
			foreach (var worker in workers)
			{
				worker.IndependentStart(trackedPoints);
			}
		}

		/// <summary>
		/// OnEndWork callBack event
		/// </summary>
		/// <param name="sender">An event sender</param>
		/// <param name="e">Event args</param>
		private void OnEndWorkerWork(object sender, EventArgsGeneric<object> e)
		{
			var previousWorker = (BaseWorker) sender;
			// Detaching here means each worker advances the queue at most once, even if it raises
			// its end event again.
			previousWorker.WorkerEndEvent -= OnEndWorkerWork;
			// The finished worker's mode is read before the next worker starts, so that mode can
			// be passed on to the next worker as ModeWorkerPrevious.
			var modePrevious = previousWorker.ModeWorker;

			if (!IsEmpty)
			{
				var worker = _queueWorkers.Dequeue();
				// The handler moves to the new worker, so only the worker that is currently
				// running can advance the chain.
				worker.WorkerEndEvent += OnEndWorkerWork;

				var message = worker.MessageMeetSpecificPoint;
				
				_cellSuperVisor.IsClosedUpdate = true; // block any events input for a while
				worker.ModeWorkerPrevious = modePrevious;
				// Workers dequeued here start from their own FlashStartPoint; the point carried by
				// the event is used only in MeetTrackedPointCallBack.
				worker.MeetSpecificPoint(message,worker.FlashStartPoint);
			}
			else // status queue == empty
			{
				if (_players.Scenarios.IsAtExecution) 
				{
					// While a destruction or appearing scenario is running, the finish event is
					// held back until FinishScenarioCallBack sees that scenario stop. Any other
					// running scenario, or none at all, finishes the queue at once.
					if (_players.Scenarios.CurrentScenario.IsDestructionScenario() ||
					    _players.Scenarios.CurrentScenario.IsAppearingScenario())
					{
						_players.AnimationAIEvent += FinishScenarioCallBack;
					}
					else
					{
						OnWorkersQueueFinish(EventMessages.EventWorkersQueueFinish,this); // finish workers queue work
					}
				}
				else
				{
					OnWorkersQueueFinish(EventMessages.EventWorkersQueueFinish,this); // finish workers queue work
				}
			}
		}

		/// <summary>
		/// Finish scenario call back
		/// </summary>
		/// <param name="sender">An event sender</param>
		/// <param name="e">Event arguments</param>
		private void FinishScenarioCallBack(object sender, EventArgsGeneric<object> e)
		{
			// AnimationAIEvent carries other messages too; only a stop message for a destruction
			// or appearing scenario completes the queue.
			if (e.Info == EventMessages.EventStopAnimationScenario)
			{
				var scenario = (AnimationScenario) e.SomeObject;
				if (scenario.IsDestructionScenario() ||
				    scenario.IsAppearingScenario())
				{
					// Detaching before raising the finish event means a later scenario stop cannot
					// raise WorkersQueueFinish a second time.
					_players.AnimationAIEvent -= FinishScenarioCallBack;
					OnWorkersQueueFinish(EventMessages.EventWorkersQueueFinish,this); // finish workers queue work
				}
			}
		}
		
		/// <summary>
		/// On workers queue finish callback
		/// </summary>
		/// <param name="eventInfo">Event info</param>
		/// <param name="someObject">Object</param>
		private void OnWorkersQueueFinish(string eventInfo, object someObject)
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a null invocation. The event's SomeObject is this queue.
			var handler = WorkersQueueFinish;
			if (handler != null)
			{
				var args = new EventArgsGeneric<object>
				{
					Info = eventInfo,
					SomeObject = someObject
				};
				handler(this, args);
			}
		}
	}
}
