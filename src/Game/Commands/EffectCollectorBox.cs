/*
 * Builds flash-effect command packs that make a player object appear, plus a one-shot destruction
 * explosion and a test grid of particles, and reports progress through EffectEvent.
 * Appear(ActionAreaGameObject) stores the object in _appearingObject, builds an enemy or main-role
 * pack, raises a sound event and executes the pack. When the pack ends, the mouse is unblocked,
 * _isBusy is cleared and a scenario-end event is raised. While _isBusy is set, a movement-stop
 * message from the cell supervisor blocks the mouse and closes updates. The pack builders read
 * _appearingObject, so it must be set before a main-role pack is requested, or building throws.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Data;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.Commands
{
    public class EffectCollectorBox : IEffectCollectorBox
    {
        /// <summary>
        /// Shared with every command built here; it supplies the Changed event, the grid dimension
        /// and the mouse and update switches.
        /// </summary>
        private readonly ICellSuperVisor _cellSuperVisor;
        /// <summary>
        /// Read once in the constructor and handed to every explosion context built by this class.
        /// </summary>
        private GridDimension _dimension;
        public EffectCollectorBox(ICellSuperVisor cellSuperVisor)
        {
            _cellSuperVisor = cellSuperVisor;
            // Events adjusting.
            _cellSuperVisor.Changed += CallBackStopInternalMovement; 
            _dimension = _cellSuperVisor.Dimension;
        }

        #region Own Events.

        /// <summary>
        /// Carries two kinds of notice, told apart by Info: sound requests with a
        /// Person3DActionContext and scenario ends with an AnimationScenario in SomeObject.
        /// </summary>
        public event EventHandler<EventArgsGeneric<object>> EffectEvent;

        #endregion

        #region Some logic test.


        /// <summary>
        /// Set at the start of Appear(PlayerRoleEnum) and cleared only when that pack's
        /// EndCommandEvent fires.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Only the EventMovementStopInternalUsing message matters, and only during an appearance;
        /// the mouse is unblocked again in CallBackFinishAppearEffectsCommands, while
        /// IsClosedUpdate is not reset there.
        /// </summary>
        private void CallBackStopInternalMovement(object sender, EventArgsGeneric<object> e)
        {
            if(!_isBusy)
                return;
            if (e.Info == EventMessages.EventMovementStopInternalUsing)
            {
                _cellSuperVisor.BlockMouse();
                _cellSuperVisor.IsClosedUpdate = true;
            }
        }
        #endregion

        #region Effects packs.

        /// <summary>
        /// Last object passed to Appear; it is not cleared after the effects finish, so later packs
        /// and unlock callbacks keep acting on it.
        /// </summary>
        private ActionAreaGameObject _appearingObject;
        /// <summary>
        /// An object that has already appeared is ignored, with no state change and no event;
        /// otherwise its scale is reset to the role default before the effects start.
        /// </summary>
        public void Appear(ActionAreaGameObject animatedPlayerObject)
        {
            if (animatedPlayerObject.IsAppeared)
                return;
            _appearingObject = animatedPlayerObject;
            var playerRole = animatedPlayerObject.PlayerRole;
            _appearingObject.transform.localScale = Helper.GetDefaultScaleForPlayer(playerRole);
            Appear(playerRole);
        }

        private void RaiseEventForSoundManager(Person3DActionContext person3DActionContext)
        {
            OnChanged(EventMessages.EventSoundInvokeForPlayer, person3DActionContext);
        }

        /// <summary>
        /// _isBusy is set before the pack is built, and the finish handler is attached before
        /// Execute, so the end of the pack is reported even if it ends during Execute.
        /// </summary>
        private void Appear(PlayerRoleEnum playerRole)
        {
            _isBusy = true;
            var effectCommandPack = GetAppearingEffectsCommandPack(playerRole);
            // The lambda captures playerRole, so the finish callback picks the scenario for the
            // role that started this pack.
            effectCommandPack.EndCommandEvent += (o, e) => CallBackFinishAppearEffectsCommands(playerRole); ;

            // Event for SoundManager
            var abstractPlayer = Helper.GetAbstractPlayerRole(playerRole);
            // The sound request goes out before Execute, so listeners hear of the appearance as it
            // starts.
            RaiseEventForSoundManager(new Person3DActionContext(abstractPlayer, Person3DActionEnum.Appearing));

            effectCommandPack.Execute();
        }

        /// <summary>
        /// Every role that is not a main role, enemies included, is reported as EnemyRoleAppearing.
        /// </summary>
        private void CallBackFinishAppearEffectsCommands(PlayerRoleEnum playerRole)
        {	
            _cellSuperVisor.UnBlockMouse();
            _isBusy = false;
            AnimationScenario animationScenario;
            var isMainRole = Helper.IsMainRoleType(playerRole);
            if (isMainRole)
                animationScenario = AnimationScenario.MainRoleAppearing;
            else
                animationScenario = AnimationScenario.EnemyRoleAppearing;
            OnChanged(EventMessages.EventScenariosAddedEffectEnd, animationScenario);
        }

        /// <summary>
        /// Collector used by every appearing and destruction explosion: it yields a one-element
        /// list holding the key point and ignores amount.
        /// </summary>
        private List<Point> CollectorFunctionForAppear(Point keyPoint, int amount)
        {
            var notCastingPoints = new List<Point> { keyPoint };
            return notCastingPoints;
        }

        #region Effects.

        /// <summary>
        /// Fills a parallel pack with one timed explosion per point of the area from (0,0) to
        /// (7,12), visited in random non-repeating order, each with a randomly chosen single-flash
        /// type.
        /// </summary>
        private IFlashCommand GetCommandPack_02()
        {
            var area = Helper.GetAreaPoints(new Point(0,0), new Point(7, 12));
            var rndAreaPoints = RandomProvider.GetRandomExclusiveSequenceByArray(area);
            var singleFlashObjectTypes = Helper.GetSingleFlashObjectTypes();
            var baseContext = new BaseContext(_dimension, ColorEnum.Blue);
            IFlashCommandPack commandPack = new FlashCommandParallelPack(_cellSuperVisor, baseContext);
            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunctionForAppear,
                FlashAreaEnum.Free, ExplosionMode.ExplosionInside);
            for (var i = 0; i < rndAreaPoints.Length; i++)
            {
                IFlashCommand command = new CommandExplosionTimed(0.7f, explosionContext, rndAreaPoints[i], 8,_cellSuperVisor, FlashMode.FadeOff);
                command.FlashType = RandomProvider.GetRandomInArray(singleFlashObjectTypes);
                commandPack.AddCommand(command);
            }
            return commandPack;
        }

        /// <summary>
        /// Enemy roles are checked first, so a role matching both checks gets the enemy pack; a
        /// role matching neither throws UnityException.
        /// </summary>
        public  IFlashCommand GetAppearingEffectsCommandPack(PlayerRoleEnum playerRole, bool isRandom = false)
        {
            
            if (Helper.IsEnemyType(playerRole))
                return GetAppearingCommandPackEnemy_1(playerRole, isRandom);
            if (Helper.IsMainRoleType(playerRole))
                return GetAppearingCommandPackMainRole_1(playerRole, isRandom);
            throw  new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        /// <summary>
        /// Same as GetAppearingCommandPackMainRole_1 except that the explosion lasts 1 second and
        /// sits on the start cell itself rather than one row lower.
        /// </summary>
        private IFlashCommand GetAppearingCommandPackMainRole(PlayerRoleEnum mainRole, bool isRandom = false)
        {
            var appearingContext = Helper.GetAnimatedPlayerAppearingContext(mainRole);

            // First: Summary effect;
            var firstEffectPoint = new FloatPoint(appearingContext.EndPoint.X, appearingContext.EndPoint.Y + 1.5f);
            var firstIntEffectPoint = Helper.ConvertToIntPoint(firstEffectPoint);
            var normFirstEffectPoint = Helper.ConvertToFloatPoint(firstIntEffectPoint);

            var playerArea = Helper.GetAnimatedPlayerArea(mainRole, normFirstEffectPoint);
            var baseContext = new BaseContext(playerArea, ColorEnum.Blue);
            // The pack holds the explosion first and the appearing adapter second.
            IFlashCommandPack commandPack = new FlashCommandContinuedPack(baseContext);

            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunctionForAppear,
                FlashAreaEnum.Free, ExplosionMode.ExplosionInside);
            // x and y give the explosion cell; z is kept for the appearing object's fixed depth.
            var startPoint = Helper.GetDefaultPositionForPlayer(mainRole);
            var floatStartPoint = new FloatPoint(startPoint.x, startPoint.y);
            var httStartPoint = Helper.ConvertToIntPoint(floatStartPoint);
            var effectCommand = new CommandExplosionTimed(1f, explosionContext, httStartPoint, 1,
                _cellSuperVisor, FlashMode.FadeOff);
            effectCommand.FlashType = ObjectTypeEnum.CFXM3_ResurrectionLight_Circle;
            // When the explosion ends, the appearing object switches to ObjectStorage updates and
            // is made visible.
            effectCommand.EndCommandEvent += UnlockUpdaterForAppearingObject;
            commandPack.AddCommand(effectCommand);
            // Second. Appearing *

            if (_appearingObject != null)
            {
                _appearingObject.FixedZPosition = startPoint.z;
                IFlashCommand appearingCommand = new AdapterAppearingCommandToFlashCommand(_appearingObject);
                commandPack.AddCommand(appearingCommand);
            }
            else
                throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            return commandPack;
        }

        private IFlashCommand GetAppearingCommandPackMainRole_1(PlayerRoleEnum mainRole, bool isRandom = false)
        {
            var appearingContext = Helper.GetAnimatedPlayerAppearingContext(mainRole);

            // First: Summary effect;
            var firstEffectPoint = new FloatPoint(appearingContext.EndPoint.X, appearingContext.EndPoint.Y + 1.5f);
            var firstIntEffectPoint = Helper.ConvertToIntPoint(firstEffectPoint);
            var normFirstEffectPoint = Helper.ConvertToFloatPoint(firstIntEffectPoint);

            var playerArea = Helper.GetAnimatedPlayerArea(mainRole, normFirstEffectPoint);
            var baseContext = new BaseContext(playerArea, ColorEnum.Blue);
            IFlashCommandPack commandPack = new FlashCommandContinuedPack(baseContext);

            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunctionForAppear,
                FlashAreaEnum.Free, ExplosionMode.ExplosionInside);
            // x and y give the explosion cell; z is kept for the appearing object's fixed depth.
            var startPoint = Helper.GetDefaultPositionForPlayer(mainRole);
            var floatStartPoint = new FloatPoint(startPoint.x, startPoint.y);
            var httStartPoint = Helper.ConvertToIntPoint(floatStartPoint);
            // The explosion is moved one row down: a start cell of (4,10) gives (4,9).
            var adjustedHttStartPoint = new Point(httStartPoint.X, httStartPoint.Y - 1);
            var effectCommand = new CommandExplosionTimed(0.5f, explosionContext, adjustedHttStartPoint, 1, _cellSuperVisor, FlashMode.FadeOff);
            effectCommand.FlashType = ObjectTypeEnum.CFXM3_ResurrectionLight_Circle;
            effectCommand.EndCommandEvent += UnlockUpdaterForAppearingObject;
            commandPack.AddCommand(effectCommand);
            // Second. Appearing *

            if (_appearingObject != null)
            {
                // Pins the object's depth to the z of the role's default position.
                _appearingObject.FixedZPosition = startPoint.z;
                IFlashCommand appearingCommand = new AdapterAppearingCommandToFlashCommand(_appearingObject);
                commandPack.AddCommand(appearingCommand);
            }
            else
                throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            return commandPack;
        }


        /// <summary>
        /// Acts on whatever _appearingObject holds when the explosion ends, not necessarily the
        /// object the pack was built for.
        /// </summary>
        private void UnlockUpdaterForAppearingObject(object sender, EventArgsGeneric<object> e)
        {
            if (_appearingObject != null)
            {
                _appearingObject.UpdateMode = UpdateModeEnum.ObjectStorage;
                _appearingObject.IsVisible = true;
            }
        }

        /// <summary>
        /// Picks 2 distinct random cells among the square neighbours of startPoint; amount is
        /// ignored.
        /// </summary>
        private List<Point> CollectorFunction(Point startPoint, int amount)
        {
            var stockPoints = Helper.GetSquareNeighboursAroundPoint(startPoint);
            var notCastingPoints = RandomProvider.GetRandomExclusiveSequenceByArray(2, stockPoints);
            return Helper.ConvertArrayToList(notCastingPoints);
        }

        /// <summary>
        /// Yields only the start point; amount is ignored.
        /// </summary>
        private List<Point> CollectorFunction_Effect_1(Point startPoint, int amount)
        {
            var notCastingPoints = new List<Point>() {startPoint};
            return notCastingPoints;
        }


        /// <summary>
        /// Picks 2 distinct random cells among the square neighbours of startPoint, just as
        /// CollectorFunction does; amount is ignored.
        /// </summary>
        private List<Point> CollectorFunctionForComandPack_01(Point startPoint, int amount)
        {
            var stockPoints = Helper.GetSquareNeighboursAroundPoint(startPoint);
            var notCastingPoints = RandomProvider.GetRandomExclusiveSequenceByArray(2, stockPoints);
            return Helper.ConvertArrayToList(notCastingPoints);
        }

        /// <summary>
        /// Accepts every point, so no cell is filtered out of the particle path in GetEffect_1.
        /// </summary>
        private bool ValidationPointFunction(Point point)
        {
            return true;
        }

        /// <summary>
        /// Unlike the main-role builder, the point is raised 2 units, the circle is purple, depth
        /// is not pinned, and a missing appearing object leaves a pack holding only the explosion
        /// instead of throwing.
        /// </summary>
        private IFlashCommand GetAppearingCommandPackEnemy_1(PlayerRoleEnum enemyRole, bool isRandom = false)
        {
            var appearingContext = Helper.GetAnimatedPlayerAppearingContext(enemyRole);

            var firstEffectPoint = new FloatPoint(appearingContext.EndPoint.X, appearingContext.EndPoint.Y + 2f);
            var firstIntEffectPoint = Helper.ConvertToIntPoint(firstEffectPoint);
            var normFirstEffectPoint = Helper.ConvertToFloatPoint(firstIntEffectPoint);

            var playerArea = Helper.GetAnimatedPlayerArea(enemyRole, normFirstEffectPoint);
            var baseContext = new BaseContext(playerArea, ColorEnum.Blue);
            IFlashCommandPack commandPack = new FlashCommandContinuedPack(baseContext);

            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunctionForAppear,
                FlashAreaEnum.Free, ExplosionMode.ExplosionInside);


            var startPoint = Helper.GetDefaultPositionForPlayer(enemyRole);
            var floatStartPoint = new FloatPoint(startPoint.x, startPoint.y);
            var httStartPoint = Helper.ConvertToIntPoint(floatStartPoint);
            IFlashCommand effectCommand = new CommandExplosionTimed(0.5f, explosionContext, httStartPoint, 1, _cellSuperVisor, FlashMode.FadeOff);
            effectCommand.FlashType = ObjectTypeEnum.CFXM3_ResurrectionLight_Circle_Purple;
            effectCommand.EndCommandEvent += UnlockUpdaterForAppearingObject;
            commandPack.AddCommand(effectCommand);

            
            // Second. Appearing *
            

            if (_appearingObject != null)
            {
                IFlashCommand appearingCommand = new AdapterAppearingCommandToFlashCommand(_appearingObject);
                commandPack.AddCommand(appearingCommand);
            }

            return commandPack;
        }


        /// <summary>
        /// Same as GetAppearingCommandPackEnemy_1 but uses the CommandExplosionTimed overload that
        /// takes no duration.
        /// </summary>
        private IFlashCommand GetAppearingCommandPackEnemy(PlayerRoleEnum enemyRole, bool isRandom = false)
        {
            var appearingContext = Helper.GetAnimatedPlayerAppearingContext(enemyRole);

            var firstEffectPoint = new FloatPoint(appearingContext.EndPoint.X, appearingContext.EndPoint.Y + 2f);
            var firstIntEffectPoint = Helper.ConvertToIntPoint(firstEffectPoint);
            var normFirstEffectPoint = Helper.ConvertToFloatPoint(firstIntEffectPoint);

            var playerArea = Helper.GetAnimatedPlayerArea(enemyRole, normFirstEffectPoint);
            var baseContext = new BaseContext(playerArea, ColorEnum.Blue);
            IFlashCommandPack commandPack = new FlashCommandContinuedPack(baseContext);

            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunctionForAppear,
                FlashAreaEnum.Free, ExplosionMode.ExplosionInside);


            var startPoint = Helper.GetDefaultPositionForPlayer(enemyRole);
            var floatStartPoint = new FloatPoint(startPoint.x, startPoint.y);
            var httStartPoint = Helper.ConvertToIntPoint(floatStartPoint);
            IFlashCommand effectCommand = new CommandExplosionTimed(explosionContext, httStartPoint, 1, _cellSuperVisor, FlashMode.FadeOff);
            effectCommand.FlashType = ObjectTypeEnum.CFXM3_ResurrectionLight_Circle_Purple;
            effectCommand.EndCommandEvent += UnlockUpdaterForAppearingObject;
            commandPack.AddCommand(effectCommand);


            // Second. Appearing *


            if (_appearingObject != null)
            {
                IFlashCommand appearingCommand = new AdapterAppearingCommandToFlashCommand(_appearingObject);
                commandPack.AddCommand(appearingCommand);
            }

            return commandPack;
        }


        #region Tests.
        /// <summary>
        /// Test layout: for each single-flash type, a column pack holds a vertical particle and
        /// then an explosion at the particle's end point; all column packs sit in one pack nested
        /// inside the main pack.
        /// </summary>
        public IFlashCommand GetEffect_1()
        {
            var explosionArea = new Area(0, 0, 9, 9);

            var pContext = new ParticleContext(explosionArea, Vector.Default, ColorEnum.Violet,
                ValidationPointFunction, FlashAreaEnum.Free, ParticleMode.Round);
            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunction_Effect_1,
                FlashAreaEnum.Free, ExplosionMode.ExplosionOutside);

            var baseContext = new BaseContext(explosionArea, ColorEnum.Blue);
            IFlashCommandPack mainCommandPack = new FlashCommandContinuedPack(baseContext);
            IFlashCommandPack additionalCommandPack = new FlashCommandContinuedPack(baseContext);

            var singleFlashObjectTypes = Helper.GetSingleFlashObjectTypes();
            // columnIndex steps up each time tempIndex reaches the next multiple of 8, so X =
            // tempIndex mod 8; for example, tempIndex 9 gives columnIndex 1 and X = 1.
            var columnIndex = 0;
            for (var tempIndex = 0; tempIndex < singleFlashObjectTypes.Length; tempIndex++)
            {
                // Only X is set, so Y keeps its default and every particle starts on the same row.
                var startPointParticle = new Point();
                if (tempIndex >= (columnIndex + 1) * 8)
                    columnIndex++;
                startPointParticle.X = tempIndex - columnIndex * 8;

                IFlashCommandPack columnCommandPack = new FlashCommandContinuedLinkedPack(baseContext);

                // Adding the falling particle.
                var localPContext = pContext.Clone();
                localPContext.Direction = Helper.GetDirectionVectorByFlashDirectionType(FlashDirectionEnum.ParticleVerticalTop);
                IFlashCommand command = new CommandParticle(localPContext, startPointParticle, _cellSuperVisor, FlashMode.Custom, ParticleCollectorMode.Area);
                command.FlashType = RandomProvider.GetRandomInArray(singleFlashObjectTypes);
                columnCommandPack.AddCommand(command);

                // Adding the explosion at the end of the particle.

                var localExplosionContext = explosionContext.Clone();

                // The particle's EndPoint is read when the column is built, so the explosion is
                // placed where that command reports its end.
                IFlashCommand commandExplosion = new CommandExplosionFramedTimed(90, localExplosionContext, command.EndPoint, 1, _cellSuperVisor, FlashMode.FadeOff);
                // The explosion reuses its particle's flash type, so each column shows one effect.
                commandExplosion.FlashType = command.FlashType;
                columnCommandPack.AddCommand(commandExplosion);
                additionalCommandPack.AddCommand(columnCommandPack);
            }

            mainCommandPack.AddCommand(additionalCommandPack);
            return mainCommandPack;
        }
        #endregion
        #endregion
        #endregion

        #region Destruction.

        /// <summary>
        /// Returns a single 5-second explosion two units above the role's appearing end point, with
        /// a random destruction type for the role; it is not executed here and does not touch
        /// _isBusy or the mouse.
        /// </summary>
        public IFlashCommand GetDestructionEffectsCommandPack(PlayerRoleEnum playerRole)
        {
            var appearingContext = Helper.GetAnimatedPlayerAppearingContext(playerRole);
            var explosionPoint = new FloatPoint(appearingContext.EndPoint.X, appearingContext.EndPoint.Y + 2f);
            var intExplosionPoint = Helper.ConvertToIntPoint(explosionPoint);
            var explosionContext = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunctionForAppear,
                FlashAreaEnum.Free,
                ExplosionMode.ExplosionInside);
            IFlashCommand effectCommand = new CommandExplosionTimed(5f, explosionContext, intExplosionPoint, 1, _cellSuperVisor, FlashMode.FadeOff);
            effectCommand.FlashType = AnimationEffects.GetRandomPlayerDestructionExplosionType(playerRole);
            return effectCommand;
        }
        #endregion

        #region Additional Events raiser.


        /// <summary>
        /// The handler is copied to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null call; with no listeners nothing is raised.
        /// </summary>
        private void OnChanged(string eventInfo, object someObject)
        {
            var handler = EffectEvent;
            if (handler != null)
            {
                var e = new EventArgsGeneric<object>
                {
                    Info = eventInfo,
                    SomeObject = someObject
                };
                handler(this, e);
            }
        }
        #endregion
    }
}
