/*
 * Runs the Ranger's precise-shot act after a chain is tracked. PreUpdateManageWorker must be
 * called first. It resets state, takes direction and colour from the chain's last point, and keeps
 * the diggings next to the chain that lie off the shot's ray. When MeetSpecificPoint later
 * receives its own message, those off-ray diggings get their texture set. A single precise
 * particle command then runs inside a parallel pack from the given point. The pack's end event
 * clears the worker's flags and raises its ending event.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Point = Assets.Scripts.Shared.Point;
using Vector = Assets.Scripts.Shared.Vector;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup
{
    public class WorkerPreciseShot : BaseWorker
    {
        /// <summary>
        /// Colour read from the object at the chain's last point and given to the particle context.
        /// </summary>
        private ColorEnum _activeColor;
        private List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
        /// <summary>
        /// Diggings next to the chain that the shot's ray does not reach; MeetSpecificPoint sets
        /// their texture before firing.
        /// </summary>
        private List<Point> _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone;
        
        
        public WorkerPreciseShot(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            kf = cellSuperVisor.PlayHelper;
            _totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
            _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point>();
        }
        
        /// <summary>
        /// Valid only for the Ranger role, outside combo mode, and while the current act is the
        /// precise shot.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (PlayerRole != PlayerRoleEnum.MainRoleRanger) return false;
            if (!_CellSuperVisor.IsComboMode && _CellSuperVisor.PlayActUnit == GamePlayActUnit.RangerPreciseShot) return true;
            return false;
        }
        
        protected override void Manage()
        {
        }
        
        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            // State from the previous chain is dropped before any field is set again.
            SetDefaultState();
            
            _totalListOfDiggingsAreNeighboursForTrackedObjects.Clear();
            _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Clear();
            IsInWork = true;
            //SET WORKER FIELDS
            var directionVector = Helper.GetDirectionVectorByLastPoints(trackedPoints);
            FlashDirection = Helper.GetFlashDirectionType(directionVector);
            // Starting point is the chain's last point, so an empty trackedPoints list throws
            // here.
            FlashStartPoint = trackedPoints[trackedPoints.Count - 1];
            // The shot takes the colour of the object it starts from.
            _activeColor = kf.GetGameObjectByPoint(FlashStartPoint).Color;
            _totalListOfDiggingsAreNeighboursForTrackedObjects = kf.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);
            var candidatesToDestructionByPowerUp = new List<Point>();
            Point tempStubPoint;
            // Collects the ray's points into the buffer, starting at the last point and heading in
            // the chain's direction.
            kf.AddOneDirectionRayPointsToBuffer(candidatesToDestructionByPowerUp, ColorEnum.Empty, FlashStartPoint, directionVector, kf.CommonValidationRule, out tempStubPoint);
            if (candidatesToDestructionByPowerUp.Count > 0)
            {
                // Example: neighbours P, Q, R with Q on the ray leave P and R.
                _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll(o => !candidatesToDestructionByPowerUp.Contains(o));
            }
            else
            {
                // No ray points means no digging is covered, so all bordering diggings are kept,
                // as a separate copy.
                _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point>(_totalListOfDiggingsAreNeighboursForTrackedObjects);
            }
        }
    
        public override void MeetSpecificPoint(string message, Point point)
        {
            // Ignores other workers' messages and any call made after role or act has changed.
            if (message == EventMessages.EventMeetLastTrackedPointAtPreciseShot && PlayerRole == PlayerRoleEnum.MainRoleRanger && _CellSuperVisor.PlayActUnit == GamePlayActUnit.RangerPreciseShot)
            {
                UnityEngine.Debug.Log("PreciseShot callback: " + message);
                if (_listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Count > 0)
                {
                    kf.SetTexturesDiggings(_listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone);
                }
                ConfigureAndRunCommands(point);
            }
        }

        private void ConfigureAndRunCommands(Point keyPoint)
        {
            // ParticleMode.Precise is the only setting that differs from the explosive arrow's
            // particle context.
            var particleContext = new ParticleContext(_GridDimension, Helper.GetDirectionVectorByFlashDirectionType(FlashDirection), _activeColor,
                CommonParticleValidationForPreciseShot, FlashAreaEnum.InitialRayDirection, ParticleMode.Precise, true);
            IFlashCommand command1 = new CommandParticleDestroy(particleContext, keyPoint, _CellSuperVisor);

            var baseContext = new BaseContext(_GridDimension, ColorEnum.Empty, false, false);
            // The pack holds just the one particle command.
            IFlashCommandPack flashCommandPack = new FlashCommandParallelPack(_CellSuperVisor, baseContext);
            flashCommandPack.AddCommand(command1);
            // The handler is attached before Execute so a pack that ends during Execute still
            // reaches CallBackFinishCommand.
            flashCommandPack.EndCommandEvent += CallBackFinishCommand;
            flashCommandPack.Execute();
        }
        
        /// <summary>
        /// Every object passes regardless of colour.
        /// </summary>
        private bool CommonParticleValidationForPreciseShot(PuzzleGameObject puzzleObject, ColorEnum color)
        {
            return true;
        }
        
        /// <summary>
        /// Flags are cleared first, then the ending event is raised with the precise-shot message.
        /// </summary>
        private void NotifyWorkerScoreFinal()
        {
            IsActive = false;
            IsInWork = false;
            UnityEngine.Debug.Log("Precise Shot mode: Require CustomUpdate");
            OnWorkerEnding(EventMessages.EventRequireOpenUpdateAtPreciseShot, null);
        }
        
        private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
        { 
            NotifyWorkerScoreFinal();
        }    
    }
}
