using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.GamePlay;

namespace Assets.Scripts.Game.Effects
{
    /// <summary>
    /// Creator of all different FlashEffects
    /// </summary>
    public class FlashEffectsBuilder
    {
        /// <summary>
        /// Type of commands, which you could create in this Effect Builder
        /// </summary>
        private enum ExplosionCommandsTypes
        {
            ExplosionTimed,
            ExplosionDestroyTimed,
            ExplosionDestroyFramedTimed,
        }

        #region Public API
        /// <summary>
        /// First we should call StartNewEffect for an Effect, because we create it stepByStep. First we create Pack of command, and than after put command into it. As well 
        /// </summary>
        public void StartNewEffect()
        {
            _packStack = new Stack<BaseFlashCommandPack>();   
            _editedPack = null;         
        }

        /// <summary>
        /// Create new Parallel Pack of an effects - all commands in this pack will be executing in the same time.
        /// </summary>
        /// <param name="context">Context for this command pack</param>
        /// <param name="cellSuperVisor">CellSuperVisor</param>
        public void CreateNewParallelPack(ICellSuperVisor cellSuperVisor, BaseContext context)
        {
            // Create new instance of FlashCommandParallelPack
            var parallelPack = new FlashCommandParallelPack(cellSuperVisor,context);

            // If current pack not constructed yet - it still us EditPack - put it into stack 
            if (_editedPack != null)
            {
                _editedPack.AddCommand(parallelPack);
                _packStack.Push(_editedPack);
            } 

            //Set Current object instance as EditPack instance
            _editedPack = parallelPack;
        }

        /// <summary>
        /// Create new Continued/Consistent Pack of an effects - all commands in this pack will be executing one by one. End of current command should call execution of next one.
        /// </summary>
        /// <param name="context">Context for this command pack</param>
        public void CreateNewContinuedPack(BaseContext context)
        {
            // Create new instance of FlashCommandContinuedPack
            var continuedPack = new FlashCommandContinuedPack(context);

            // If current pack not constructed yet - it still us EditPack - put it into stack 
            if (_editedPack != null)
            {
                _editedPack.AddCommand(continuedPack);
                _packStack.Push(_editedPack);
            }

            //Set Current object instance as EditPack instance
            _editedPack = continuedPack;
        }

        /// <summary>
        /// Method for close current EditPack, becose we built commands pack tree.
        /// </summary>
        public void CloseCurrentPack()
        {
            if (_packStack.Count > 0) _editedPack = _packStack.Pop();            
        }

        /// <summary>
        /// Manual stop of building Execute Pack
        /// </summary>
        public void StopEditEffect()
        {   // CloseEndEffect actually
            while (_packStack.Count > 0) _editedPack = _packStack.Pop();            
        }

        /// <summary>
        /// Method to receive final pack of a build
        /// </summary>
        /// <returns>Builded Pack</returns>
        public BaseFlashCommandPack GetResultPack()
        {
            return _editedPack;
        }

        /// <summary>
        /// Create  explosion timed command - return FlashCommandExplosionTimed
        /// </summary>
        /// <param name="explosionContext">ExplosionContext instance</param>
        /// <param name="cellSuperVisor">CellSuperVisor instance</param>
        /// <param name="dimension">GridDimension</param>
        /// <param name="point">Start point of explosion</param>
        /// <param name="neighboursAmount">Range of explosion affect</param>
        /// <param name="effectType">Type of explosion effect</param>
        /// <param name="flashArea">FlashArea</param>
        /// <returns>FlashCommandExplosionTimed instance</returns>
        public IFlashCommand CreateExplosionTimedEffect(ExplosionContext explosionContext, ICellSuperVisor cellSuperVisor, GridDimension dimension, Point point, int neighboursAmount, ObjectTypeEnum effectType, FlashAreaEnum flashArea)
        {
            var commandExplosion = CreateExplosionCommand(explosionContext, cellSuperVisor, point, neighboursAmount, effectType, ExplosionCommandsTypes.ExplosionTimed);
            return commandExplosion;
        }

        /// <summary>
        /// Create explosion destroy timed command - return FlashCommandExplosionTimed with Destroy flag
        /// </summary>
        /// <param name="explosionContext">ExplosionContext instance</param>
        /// <param name="cellSuperVisor">CellSuperVisor instance</param>
        /// <param name="dimension">GridDimension</param>
        /// <param name="point">Start point of explosion</param>
        /// <param name="neighboursAmount">Range of explosion affect</param>
        /// <param name="effectType">Type of explosion effect</param>
        /// <param name="flashArea">FlashArea</param>
        /// <returns>FlashCommandExplosionTimed instance</returns>
        public IFlashCommand CreateExplosionDestroyTimedEffect(ExplosionContext explosionContext, ICellSuperVisor cellSuperVisor, GridDimension dimension, Point point, int neighboursAmount, ObjectTypeEnum effectType, FlashAreaEnum flashArea)
        {
            var commandExplosion = CreateExplosionCommand(explosionContext, cellSuperVisor, point, neighboursAmount, effectType, ExplosionCommandsTypes.ExplosionDestroyTimed);
            return commandExplosion;
        }

        /// <summary>
        /// Create explosion destroy Framed timed command - return FlashCommandExplosionFramedTimed
        /// </summary>
        /// <param name="explosionContext">ExplosionContext instance</param>
        /// <param name="cellSuperVisor">CellSuperVisor instance</param>
        /// <param name="dimension">GridDimension</param>
        /// <param name="point">Start point of explosion</param>
        /// <param name="neighboursAmount">Range of explosion affect</param>
        /// <param name="effectType">Type of explosion effect</param>
        /// <param name="flashArea">FlashArea</param>
        /// <returns>Framed flag destroy timed explosion command</returns>
        public IFlashCommand CreateExplosionDestroyFramedTimedEffect(ExplosionContext explosionContext, ICellSuperVisor cellSuperVisor, GridDimension dimension, Point point, int neighboursAmount, ObjectTypeEnum effectType, FlashAreaEnum flashArea)
        {
            var commandExplosion = CreateExplosionCommand(explosionContext, cellSuperVisor, point, neighboursAmount, effectType, ExplosionCommandsTypes.ExplosionDestroyFramedTimed);
            return commandExplosion;
        }
       
        /// <summary>
        /// Core Method to create all commands related to the Explosion type 
        /// </summary>
        /// <param name="explosionContext">Explosion CommandContext instance</param>
        /// <param name="cellSuperVisor">ICellSuperVisor instance</param>
        /// <param name="point">Point which is center of explosion</param>
        /// <param name="neighboursAmount">amount of neighbour</param>
        /// <param name="effectType">Obj that currently used</param>
        /// <param name="typeOfCommand">The type of Explosion command</param>
        /// <returns></returns>
        private IFlashCommand CreateExplosionCommand(ExplosionContext explosionContext, ICellSuperVisor cellSuperVisor, Point point, int neighboursAmount, ObjectTypeEnum effectType, ExplosionCommandsTypes typeOfCommand)
        {
            IFlashCommand commandExplosion;
            switch (typeOfCommand)
            {
                case ExplosionCommandsTypes.ExplosionTimed:
                    commandExplosion = new CommandExplosionTimed(explosionContext, point, neighboursAmount, cellSuperVisor, FlashMode.Multiple);
                    break;
                case ExplosionCommandsTypes.ExplosionDestroyTimed:
                    commandExplosion = new CommandExplosionDestroyTimed(explosionContext, point, neighboursAmount, cellSuperVisor, FlashMode.Multiple);
                    break;
                case ExplosionCommandsTypes.ExplosionDestroyFramedTimed:
                    commandExplosion = new CommandExplosionFramedTimed(explosionContext, point, neighboursAmount, cellSuperVisor, FlashMode.Multiple);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format(ErrorMessages.ErrorOutOfRangeEnumeFormat, "ExplosionCommandsTypes", "typeOfCommand"), typeOfCommand, null);
            }         
            
            commandExplosion.FlashType = effectType;

            // Add current command into EditPack if exist
            if (_editedPack != null)
            {
                _editedPack.AddCommand(commandExplosion);
            }

            return commandExplosion;
        }

        /// <summary>
        /// Build a particle "type" effect effect 
        /// </summary>
        /// <param name="particleContext"></param>
        /// <param name="cellSuperVisor"></param>
        /// <param name="area">Area</param>
        /// <param name="flashDirectionEnum">Flash direction</param>
        /// <param name="startPoint">start point</param>
        /// <param name="objectTypeEnum">the bug energy type</param>
        /// <returns>particle effect command instance <c>CommandParticle</c></returns>
        public IFlashCommand CreateParticleEffect(ParticleContext particleContext, ICellSuperVisor cellSuperVisor, Area area, FlashDirectionEnum flashDirectionEnum, Point startPoint, ObjectTypeEnum objectTypeEnum)
        {

            CommandParticle commandParticle = new CommandParticle(particleContext, startPoint, cellSuperVisor, FlashMode.Custom, ParticleCollectorMode.Area)
            {
                FlashType = objectTypeEnum
            };

            // Add current command into EditPack if exist
            if (_editedPack != null)
            {
                _editedPack.AddCommand(commandParticle);
            }

            return commandParticle;
        }

        /// <summary>
        /// Build a particle destroy effect
        /// </summary>
        /// <param name="particleContext"></param>
        /// <param name="cellSuperVisor"></param>
        /// <param name="startPoint">start point</param>
        /// <param name="objectTypeEnum">the bug energy type</param>
        /// <returns>particle effect command instance <c>CommandParticleDestroy</c></returns>
        public IFlashCommand CreateParticleDestroyEffect(ParticleContext particleContext, ICellSuperVisor cellSuperVisor, Point startPoint, ObjectTypeEnum objectTypeEnum)
        {

            CommandParticleDestroy commandParticle = new CommandParticleDestroy(particleContext, startPoint, cellSuperVisor);

            commandParticle.FlashType = objectTypeEnum;

            // Add current command into EditPack if exist
            if (_editedPack != null)
            {
                _editedPack.AddCommand(commandParticle);
            }

            return commandParticle;
        }

        #endregion
        #region Fields and Properties

        private Stack<BaseFlashCommandPack> _packStack;

        /// <summary>
        /// In this field we store current editable command
        /// </summary>
        private BaseFlashCommandPack _editedPack;
        #endregion
    }
}
