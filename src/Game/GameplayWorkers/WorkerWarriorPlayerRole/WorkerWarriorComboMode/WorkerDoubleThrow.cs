/*
 * Runs the warrior Double Throw combo built around a Match5 power-up. When the tracked chain
 * resolves to this combo, it switches the supervisor into combo mode, marks the power-up and takes
 * its colour. It also works out which cells the four straight rays from the power-up can destroy,
 * and drops any neighbouring digging on those rays from the retexture list. When the last tracked
 * point is reached, it retextures the remaining diggings, adds the power-up score and runs a
 * command pack: an explosion at the power-up followed by four particle branches in parallel along
 * both X and both Y directions. The pack's end event takes the worker out of its play unit.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Data;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.Effects;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Point = Assets.Scripts.Shared.Point;
using Vector = Assets.Scripts.Shared.Vector;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode
{
    public class WorkerDoubleThrow : BasePowerUpWorker
    {
        /// <summary>
        /// Colour of the first marked power-up, given to all four particle branches.
        /// </summary>
        private ColorEnum _activeColor;
        /// <summary>
        /// Diggings next to the tracked chain, minus those the power-up rays will reach.
        /// </summary>
        private List<Point> _listOfNeighboursDiggings;

        public WorkerDoubleThrow(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _listOfNeighboursDiggings = new List<Point>();
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtDoubleThrow;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtDoubleThrow;

            PlayUnit = GamePlayActUnit.WarriorComboDoubleThrow;
        }

        /// <summary>
        /// Same check as the other warrior combos, but only a Double Throw classification passes.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior) return false;

            List<PuzzleGameObject> list = StaticWorkerHelper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
            GamePlayActUnit selected;
            bool isValid = StaticWorkerHelper.IsValidWarriorPowerUpWorker(list, out selected);
            if (isValid && selected == GamePlayActUnit.WarriorComboDoubleThrow)
                return true;
            return false;
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            if (!_IsActual) return;

            _CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorComboDoubleThrow);

            _listOfNeighboursDiggings.Clear();

            _CellSuperVisor.IsComboMode = true;

            LastTrackedPoint = trackedPoints.Last();
            List<PuzzleGameObject> list = SetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5);
            // Relies on at least one marked Match5 object; the first one supplies both the colour
            // and the ray origin.
            _activeColor = list[0].Color;
            _listOfNeighboursDiggings = StaticWorkerHelper.GetNeighboursByTrackedObjects(_CellSuperVisor.TrackedPoints,
                ObjectTypeEnum.ObstacleDigging);

            _candidatesToDestructionByPowerUp = GetCandidatesToDestructionByPowerUp(list[0].Coordinates);

            // For example, a digging that both borders the chain and lies on a ray from the
            // power-up is dropped here, so Manage retextures only diggings the rays will not
            // reach.
            if (_candidatesToDestructionByPowerUp.Count > 0)
                _listOfNeighboursDiggings = _listOfNeighboursDiggings
                    .FindAll(o => !_candidatesToDestructionByPowerUp.Contains(o));
        }

        /// <summary>
        /// Casts rays along +Y, -Y, +X and -X from keyPoint into one shared list, each keeping
        /// points that pass IsValidToRemoveByPowerUp; the Default colour is passed and the ray end
        /// points are discarded.
        /// </summary>
        private List<Point> GetCandidatesToDestructionByPowerUp(Point keyPoint)
        {
            List<Point> candidates = new List<Point>();
            Vector direction = new Vector(0, 1);
            Vector opposite = new Vector(0, -1);
            Point tempFinishPoint;
            StaticWorkerHelper.AddOneDirectionRayPointsToBuffer(candidates, ColorEnum.Default, keyPoint,
                Vector.ToVector3(direction), Helper.IsValidToRemoveByPowerUp, out tempFinishPoint);
            StaticWorkerHelper.AddOneDirectionRayPointsToBuffer(candidates, ColorEnum.Default, keyPoint,
                Vector.ToVector3(opposite), Helper.IsValidToRemoveByPowerUp, out tempFinishPoint);

            Vector direction2 = new Vector(1, 0);
            Vector opposite2 = new Vector(-1, 0);
            StaticWorkerHelper.AddOneDirectionRayPointsToBuffer(candidates, ColorEnum.Default, keyPoint,
                Vector.ToVector3(direction2), Helper.IsValidToRemoveByPowerUp, out tempFinishPoint);
            StaticWorkerHelper.AddOneDirectionRayPointsToBuffer(candidates, ColorEnum.Default, keyPoint,
                Vector.ToVector3(opposite2), Helper.IsValidToRemoveByPowerUp, out tempFinishPoint);

            return candidates;
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            // A non-actual worker passes the call to the base; an actual one reacts only to its
            // own message.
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

        protected override void Manage()
        {
            if (_listOfNeighboursDiggings.Count > 0)
                StaticWorkerHelper.SetTexturesDiggings(_listOfNeighboursDiggings);

            // Score is added before the commands run.
            IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch5);
            List<PuzzleGameObject> listPowerUpObjects = GetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5);
            Point[] powerUpPoints = StaticWorkerHelper.GetPointsArrayByGameObjects(listPowerUpObjects);
            ConfigureAndRunCommands(powerUpPoints);
        }

        private void ConfigureAndRunCommands(Point[] keyPoints)
        {
            // Only the first key point is used as the origin of the four branches, although the
            // explosion covers every key point.
            Point keyPoint = keyPoints[0];
            // The Red colour and default direction of this template are replaced in every clone,
            // so only the grid, validation and area carry over.
            ParticleContext context = new ParticleContext(_GridDimension, Vector.Default, ColorEnum.Red,
                CommonParticleValidationForDoubleThrow, FlashAreaEnum.Grid);

            ParticleContext contextFirst = context.Clone();
            contextFirst.Direction = new Vector(-1, 0);
            contextFirst.Color = _activeColor;
            ParticleContext contextSecond = contextFirst.Clone();
            contextSecond.Direction = new Vector(1, 0);
            ParticleContext contextThird = contextFirst.Clone();
            contextThird.Direction = new Vector(0, 1);
            ParticleContext contextFourth = contextFirst.Clone();
            contextFourth.Direction = new Vector(0, -1);

            IFlashCommand firstBranch = new CommandParticleDestroy(contextFirst, keyPoint, _CellSuperVisor);
            IFlashCommand secondBranch = new CommandParticleDestroy(contextSecond, keyPoint, _CellSuperVisor);
            IFlashCommand thirdBranch = new CommandParticleDestroy(contextThird, keyPoint, _CellSuperVisor);
            IFlashCommand fourthBranch = new CommandParticleDestroy(contextFourth, keyPoint, _CellSuperVisor);

            // The continued pack runs the explosion first and then the parallel pack, whose four
            // branches run together.
            BaseContext baseContext = new BaseContext(_GridDimension, ColorEnum.Default, false, false);
            FlashEffectsProvider effectsProvider = _CellSuperVisor.WorkersManager.EffectsProvider;
            IFlashCommand mainEffect = effectsProvider.GetSingleExplosionEffect(keyPoints, FlashAreaEnum.Grid);
            IFlashCommandPack continuedPack = new FlashCommandContinuedPack(baseContext);

            continuedPack.AddCommand(mainEffect);

            IFlashCommandPack internalParallelPack = new FlashCommandParallelPack(_CellSuperVisor, baseContext);

            internalParallelPack.AddCommand(firstBranch);
            internalParallelPack.AddCommand(secondBranch);
            internalParallelPack.AddCommand(thirdBranch);
            internalParallelPack.AddCommand(fourthBranch);

            continuedPack.AddCommand(internalParallelPack);

            continuedPack.EndCommandEvent += CallBackFinishCommand;

            continuedPack.Execute();
        }

        private bool CommonParticleValidationForDoubleThrow(PuzzleGameObject puzzleObject, ColorEnum color)
        {
            // The colour argument is ignored, so the branches destroy anything removable by a
            // power-up whatever its colour.
            return Helper.IsValidToRemoveByPowerUp(puzzleObject.ObjectGroup);
        }

        private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
        {
            // Reached only when the whole pack, including all four branches, has ended.
            OutOfPlayUnit();
        }
    }
}
