/*
 * Runs the warrior's sword-throw combo: after the tracked chain ends on its last point, it finds a
 * marked match-5 or match-6 power-up and destroys the removable cells in its column and the two
 * neighbouring columns. PreUpdateManageWorker must run first. It records the start point and
 * colour, collects the cells on those vertical rays, and splits the diggings beside the tracked
 * chain into those inside and outside the rays. When the matching message arrives,
 * MeetSpecificPoint calls Manage. Manage retextures the outside diggings, adds score, and runs a
 * command pack: an explosion, then parallel up and down particle commands. The pack's end event
 * takes the worker out of its play unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Effects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode
{
    public class WorkerSwordThrow : BasePowerUpWorker
    {
        
        /// <summary>
        /// Colour of the first marked power-up, set in PreUpdateManageWorker and read only by
        /// SetHorizontalCommands.
        /// </summary>
        private ColorEnum _activeColor;
        /// <summary>
        /// Points of diggings next to the tracked points, rebuilt on each pre-update.
        /// </summary>
        List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
        /// <summary>
        /// Subset of the ray candidates whose cell holds a digging, i.e. diggings the particles
        /// will reach.
        /// </summary>
        List<Point> _totalListOfDiggingsAtParticleZone;
        /// <summary>
        /// Neighbouring diggings not covered by the rays; Manage retextures only these, so a
        /// digging is never both retextured and hit by a particle.
        /// </summary>
        List<Point> _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone;

        public WorkerSwordThrow(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            _totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
            _totalListOfDiggingsAtParticleZone = new List<Point>();
            _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point>();
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtSwordThrow;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtSwordThrow;
            PlayUnit = GamePlayActUnit.WarriorComboSwordThrow;
        }

        /// <summary>
        /// Precondition once the worker is actual: trackedPoints and the marked power-up list must
        /// each be non-empty, since index 0 and Count - 1 are read without checks.
        /// </summary>
        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            // The base call decides _IsActual; an inactive worker leaves all lists and fields from
            // the previous run untouched.
            if (!_IsActual) return;
            _CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorComboSwordThrow);
            _totalListOfDiggingsAreNeighboursForTrackedObjects.Clear();
            _totalListOfDiggingsAtParticleZone.Clear();
            _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Clear();
            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
            // Marks every tracked power-up of either warrior match type; the first one becomes the
            // origin of the throw.
            List<PuzzleGameObject> markedGameObjects = SetMarkedObjects(o => ( o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5 || o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6));
            FlashStartPoint = markedGameObjects[0].Coordinates;
            _activeColor = markedGameObjects[0].Color;
            _totalListOfDiggingsAreNeighboursForTrackedObjects = kf.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);
            _candidatesToDestructionByPowerUp = GetCandidatesToDestructionByPowerUp();
            _totalListOfDiggingsAtParticleZone =
                    _candidatesToDestructionByPowerUp
                    .FindAll(o => kf.GetGameObjectByPoint(o).ObjectType == ObjectTypeEnum.ObstacleDigging);
            // With no candidates there can be no digging in the zone, so the else branch keeps
            // every neighbouring digging, the same result the filter would give.
            if (_candidatesToDestructionByPowerUp.Count > 0)
            {
                _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll(o => !_totalListOfDiggingsAtParticleZone.Contains(o));
            }
            else
            {
                _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point>(_totalListOfDiggingsAreNeighboursForTrackedObjects);
            }
        }

        /// <summary>
        /// Valid only for the warrior role and when the shared warrior power-up check classifies
        /// the tracked objects as the sword-throw combo; any other combo unit from that check is
        /// rejected.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior) return false;
            List<PuzzleGameObject> trackedGameObjects = kf.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
            GamePlayActUnit currentPlayComboActUnit;
            bool isFireforcePrimaryMode = kf.IsValidWarriorPowerUpWorker(trackedGameObjects, out currentPlayComboActUnit);
            if (isFireforcePrimaryMode)
            {
                if (currentPlayComboActUnit == GamePlayActUnit.WarriorComboSwordThrow)
                {
                    return true;
                }

            }
            return false;

        }

        protected override void Manage()
        {
            // Retexturing is gated on role and current play unit, but scoring and the command pack
            // below always run.
            if (PlayerRole == PlayerRoleEnum.MainRoleWarrior && _CellSuperVisor.PlayActUnit == GamePlayActUnit.WarriorComboSwordThrow)
            {
                if (_listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Count > 0)
                {
                    kf.SetTexturesDiggings(_listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone);
                }
            }
            IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch5);
            Point[] powerUps;
            // Collects the objects marked in PreUpdateManageWorker; their positions feed both the
            // explosion and, through the first entry, the particle columns.
            kf.GetGameObjectsByRule(o => o.IsMarked == true, out powerUps);
            ConfigureAndRunCommands(powerUps);
            
        }
        /// <summary>
        /// Casts rays up and down from the origin and from the cells one column left and right,
        /// filling one list through AddOneDirectionRayPointsToBuffer with cells that pass the
        /// power-up removal test. For example, with the origin at X = 0 the left column is skipped
        /// and only two columns are scanned. At X = DimX - 1 the right column is skipped. The end
        /// points returned in pointOut are ignored.
        /// </summary>
        private List<Point> GetCandidatesToDestructionByPowerUp()
        {
            List<Point> candidates = new List<Point>();
            Vector vectorUp = new Vector(0, 1);
            Vector vectorDown = new Vector(0, -1);
            Point pointOut;
            // main powerUp
            kf.AddOneDirectionRayPointsToBuffer
                (candidates, ColorEnum.Unknown, FlashStartPoint, Vector.ToVector3(vectorUp), Helper.IsValidToRemoveByPowerUp, out pointOut);
            kf.AddOneDirectionRayPointsToBuffer
               (candidates, ColorEnum.Unknown, FlashStartPoint, Vector.ToVector3(vectorDown), Helper.IsValidToRemoveByPowerUp, out pointOut);
            // left powerUp
            Point pLeft = new Point(FlashStartPoint.X - 1, FlashStartPoint.Y);
            if (pLeft.X > -1)
            {
                kf.AddOneDirectionRayPointsToBuffer
                    (candidates, ColorEnum.Unknown, pLeft, Vector.ToVector3(vectorUp), Helper.IsValidToRemoveByPowerUp, out pointOut);
                kf.AddOneDirectionRayPointsToBuffer
                   (candidates, ColorEnum.Unknown, pLeft, Vector.ToVector3(vectorDown), Helper.IsValidToRemoveByPowerUp, out pointOut);
            }
            // right powerUp
            Point pRight = new Point(FlashStartPoint.X + 1, FlashStartPoint.Y);
            if (pRight.X < _GridDimension.DimX)
            {
                kf.AddOneDirectionRayPointsToBuffer
                    (candidates, ColorEnum.Unknown, pRight, Vector.ToVector3(vectorUp), Helper.IsValidToRemoveByPowerUp, out pointOut);
                kf.AddOneDirectionRayPointsToBuffer
                   (candidates, ColorEnum.Unknown, pRight, Vector.ToVector3(vectorDown), Helper.IsValidToRemoveByPowerUp, out pointOut);
            }
            
            return candidates;
        }

        /// <summary>
        /// While not actual, the message goes to the base class; when actual, only the sword-throw
        /// message triggers status update then Manage, and other messages are dropped.
        /// </summary>
        public override void MeetSpecificPoint(string message, Point point)
        {
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }

        /// <summary>
        /// Builds a sequential-style pack holding the explosion and then the parallel pack of
        /// particle commands. The finish handler is attached before Execute so completion is
        /// observed even if the pack ends during that call.
        /// </summary>
        private void ConfigureAndRunCommands(Point[] powerUpsPositions)
        {
            BaseContext mainBaseCtx = new BaseContext(_GridDimension, ColorEnum.Unknown);
            IFlashCommandPack commandMainPack = new FlashCommandParallelPack(_CellSuperVisor, mainBaseCtx);
            FlashEffectsProvider provider = _CellSuperVisor.WorkersManager.EffectsProvider;
            IFlashCommand effect = provider.GetSingleExplosionEffect(powerUpsPositions, FlashAreaEnum.Grid);
            IFlashCommandPack pack = new FlashCommandContinuedPack(mainBaseCtx);
            pack.AddCommand(effect);
            ParticleContext particleCtx = new ParticleContext(_GridDimension, Vector.Default, ColorEnum.White, 
                CommonParticleValidationForSwordThrow, FlashAreaEnum.Grid);
            // Only the first power-up position keys the columns, matching the origin used for
            // GetCandidatesToDestructionByPowerUp.
            SetVerticalCommands(particleCtx, powerUpsPositions[0], commandMainPack);
            pack.AddCommand(commandMainPack);
            pack.EndCommandEvent += CallBackFinishCommand;
            pack.Execute();
            
        }

        /// <summary>
        /// Adds two commands, up and down, per column for the key column and each in-grid
        /// neighbour: six at most, four at a grid edge. The bounds tests match those in the
        /// candidate scan. The two cloned contexts are shared by all commands of the same
        /// direction.
        /// </summary>
        private void SetVerticalCommands(ParticleContext templateContext, Point keyPoint, IFlashCommandPack commandMainPack)
        {
            ParticleContext particleCtxUp = templateContext.Clone();
            particleCtxUp.Direction = new Vector(0, 1);
            ParticleContext particleCtxDown = templateContext.Clone();
            particleCtxDown.Direction = new Vector(0, -1);
            IFlashCommand mainCommandUp = new CommandParticleDestroy(particleCtxUp, keyPoint, _CellSuperVisor);
            IFlashCommand mainCommandDown = new CommandParticleDestroy(particleCtxDown, keyPoint, _CellSuperVisor);
            commandMainPack.AddCommand(mainCommandUp);
            commandMainPack.AddCommand(mainCommandDown);
            if (keyPoint.X + 1 < _GridDimension.DimX)
            {
                Point pRight = new Point(keyPoint.X + 1, keyPoint.Y);
                IFlashCommand rightCommandUp = new CommandParticleDestroy(particleCtxUp, pRight, _CellSuperVisor);
                IFlashCommand rightCommandDown = new CommandParticleDestroy(particleCtxDown, pRight, _CellSuperVisor);
                commandMainPack.AddCommand(rightCommandUp);
                commandMainPack.AddCommand(rightCommandDown);
            }
            if (keyPoint.X - 1 > -1)
            {
                Point pLeft = new Point(keyPoint.X - 1, keyPoint.Y);
                IFlashCommand leftCommandUp = new CommandParticleDestroy(particleCtxUp, pLeft, _CellSuperVisor);
                IFlashCommand leftCommandDown = new CommandParticleDestroy(particleCtxDown, pLeft, _CellSuperVisor);
                commandMainPack.AddCommand(leftCommandUp);
                commandMainPack.AddCommand(leftCommandDown);
            }
        }

        /// <summary>
        /// Row counterpart of SetVerticalCommands: two commands each for the key row and the rows
        /// above and below when inside DimY. Here the context named Right moves by (-1, 0) and the
        /// one named Left by (1, 0). Both carry _activeColor instead of the template colour.
        /// </summary>
        private void SetHorizontalCommands(ParticleContext templateContext, Point keyPoint, IFlashCommandPack commandMainPack)
        {
            ParticleContext particleCtxRight = templateContext.Clone();
            particleCtxRight.Direction = new Vector(-1, 0);
            particleCtxRight.Color = _activeColor;
            ParticleContext particleCtxLeft = particleCtxRight.Clone();
            particleCtxLeft.Direction = new Vector(1, 0);

            IFlashCommand mainCommandLeft = new CommandParticleDestroy(particleCtxRight, keyPoint, _CellSuperVisor);
            IFlashCommand mainCommandRight = new CommandParticleDestroy(particleCtxLeft, keyPoint, _CellSuperVisor);
            commandMainPack.AddCommand(mainCommandLeft);
            commandMainPack.AddCommand(mainCommandRight);
            if (keyPoint.Y + 1 < _GridDimension.DimY)
            {
                Point pUp = new Point(keyPoint.X, keyPoint.Y + 1);
                IFlashCommand upCommandLeft = new CommandParticleDestroy(particleCtxRight, pUp, _CellSuperVisor);
                IFlashCommand upCommandRight = new CommandParticleDestroy(particleCtxLeft, pUp, _CellSuperVisor);
                commandMainPack.AddCommand(upCommandLeft);
                commandMainPack.AddCommand(upCommandRight);
            }
            if (keyPoint.Y - 1 > -1)
            {
                Point pDown = new Point(keyPoint.X, keyPoint.Y - 1);
                IFlashCommand downCommandLeft = new CommandParticleDestroy(particleCtxRight, pDown, _CellSuperVisor);
                IFlashCommand downCommandRight = new CommandParticleDestroy(particleCtxLeft, pDown, _CellSuperVisor);
                commandMainPack.AddCommand(downCommandLeft);
                commandMainPack.AddCommand(downCommandRight);
            }
        }

        /// <summary>
        /// Ignores the colour argument and decides only from the object's group, so particles
        /// remove the same kinds of cells regardless of colour.
        /// </summary>
        private bool CommonParticleValidationForSwordThrow(PuzzleGameObject puzzleObject, ColorEnum color)
        {
            return Helper.IsValidToRemoveByPowerUp(puzzleObject.ObjectGroup);
        }

        /// <summary>
        /// Raised when the whole pack ends; leaving the play unit here keeps the worker in
        /// sword-throw mode for the full animation.
        /// </summary>
        private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
        {
            OutOfPlayUnit();
        }



    }
}
