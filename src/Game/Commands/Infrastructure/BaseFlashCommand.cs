using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    /// <summary>
    /// Base FlashCommand. Any other FlashCommand will be subclasses of this one.
    /// </summary>
    public abstract class BaseFlashCommand : IBaseCommand, IFlashCommand
    {
        private const ObjectTypeEnum DefaultFlashType = ObjectTypeEnum.CFXM3_Fireball_A;

        #region Public API
     
        /// <summary>
        /// Abstract method which show are we able to execute current Command. If true - Method Excute and Clear should be works right.
        /// </summary>
        /// <returns></returns>
        public abstract bool CanExecute();

        /// <summary>
        /// Execute Command
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Method return object to all End tasks event initial values, Clear command's values
        /// </summary>
        public abstract void Clear();

        public Point StartPoint { get; set; }       

        public ObjectTypeEnum FlashType { get; set; }
        #endregion
        #region Events
        //Event to talk like End Task in Command System
        public event EventHandler<EventArgsGeneric<object>> EndCommandEvent;
        #endregion

        #region Pre-Init API

        /// <summary>
        /// Ctor of current class instance
        /// </summary>
        /// <param name="cellSuperVisor">CellSuperVisor where we are going to work with current command</param>
        /// <param name="flashMode">flash mode - see <c>FlashMode</c></param>
        protected BaseFlashCommand(ICellSuperVisor cellSuperVisor, FlashMode flashMode = default(FlashMode))
        {
            _CellSuperVisor = cellSuperVisor;
            _FlashMode = flashMode;
            FlashType = ObjectTypeEnum.CFXM3_Fireball_A;
            _Helper = _CellSuperVisor.PlayHelper;
            _WorkersManager = cellSuperVisor.WorkersManager;
        }
        #endregion
        #region Protected Methods

        /// <summary>
        /// Method which remove formed by us commands
        /// </summary>
        /// <param name="candidatesToRemove">Points with objects, which need to remove</param>
        /// <param name="workersManager">Instance of WorkersManager</param>
        /// <param name="isDiggingFilter">Whether Digging objects are turned to framed ones instead of being removed</param>
        /// <returns>Use yield</returns>
        protected virtual IEnumerator RemoveNewFormedObjects(List<Point> candidatesToRemove, WorkersManager workersManager, bool isDiggingFilter = false)
        {
            // Iterate over all candidates in our point, get cell with this point and remove object
            foreach (var point in candidatesToRemove)
            {
                var tmpContainer = _CellSuperVisor.Container;
                var cell = tmpContainer[point.X, point.Y];

                if (!isDiggingFilter)
                {
                    workersManager.ShowScoreAndRemoveSingleObject(cell);
                }
                else
                {                    
                    var cellObject = cell.GamePlayObject;
                    if (cellObject != null)
                    {
                        // Check if object in point is Digging
                        var isDiggingInPoint = cellObject.ObjectType == ObjectTypeEnum.ObstacleDigging;
                        if (isDiggingInPoint)
                        {
                            _Helper.SetTexturesDigging(point);
                            // one object was turned to framed object so we have to decrease DiggingsCount 
                            _DiggingsCount--;
                        }
                        else
                        {
                            workersManager.ShowScoreAndRemoveSingleObject(cell);
                        }
                    }
                }
                yield return new WaitForSeconds(0.2f);
            }
        }
        /// <summary>
        /// Returns Point of effect end
        /// </summary>
        public Point EndPoint
        {
            get
            {
                CanExecute();
                return _EndPoint;
            }
        }

        /// <summary>
        /// Trigger events
        /// </summary>
        /// <param name="eventInfo">string with event info</param>
        /// <param name="someObject">event object info</param>
        protected void OnChanged(string eventInfo, object someObject)
        {
            var unityEventHandler = EndCommandEvent;
            if (unityEventHandler != null)
            {
                var argsGeneric = new EventArgsGeneric<object>
                {
                    Info = eventInfo,
                    SomeObject = someObject
                };

                unityEventHandler(this, argsGeneric);
            }
        }
        #endregion
        #region Protected Fields and Properties

        /// <summary>
        /// CellSuperVisor of a board where current command some command acting
        /// </summary>  
        protected readonly ICellSuperVisor _CellSuperVisor;

        /// <summary>
        /// Flash mode
        /// </summary>
        protected readonly FlashMode _FlashMode;

        /// <summary>
        /// Current Point - end point of effect
        /// </summary>
        protected Point _EndPoint;

        /// <summary>
        /// Instance of WorkersManager field
        /// </summary>
        protected readonly WorkersManager _WorkersManager;

        /// <summary>
        /// GamePlayHelper
        /// </summary>
        protected IGamePlayHelper<PuzzleGameObject> _Helper;

        /// <summary>
        /// Current amount of Digging(empty texture) objects. Method RemoveNewFormedObjects decrease it's value if destory in some point Digging texture.
        /// </summary>
        protected int _DiggingsCount;
        #endregion
        #region Public Fields and Properties

        /// <summary>
        /// Instance of Context object (property)
        /// </summary>
        public abstract BaseContext Context { get; }
        #endregion

    }
}
