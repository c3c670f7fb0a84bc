using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    /// <summary>
    /// Class for all CommandPacks
    /// </summary>
    public abstract class BaseFlashCommandPack : IBaseCommand, IFlashCommand, IFlashCommandPack
    {
        #region Public Methods

        /// <summary>
        /// Represent an execution action
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Method which should return situation which current instance include all commands are able to execute
        /// </summary>
        /// <returns>Result of the operation. Will be <c>false</c> if none of the commands is able to execute</returns>
        public bool CanExecute()
        {
            // Find all none Valid commands in _ListOfCommands
            var disableCommands = _ListOfCommands.FindAll(o => { return o.CanExecute() == false; });
            // If number of Invalid of commands equal the number of all commands - current instance FlashCommandPack is Disable.
            if (disableCommands.Count == _ListOfCommands.Count) return false;
            // Else - FlashCommandPack is Valid
            return true;
        }

        public virtual void Clear()
        {
            foreach (var flashCommand in _ListOfOriginalCommands)
            {
                flashCommand.Clear();
                flashCommand.EndCommandEvent -= CallBackCommand;
            }
            _ListOfCommands.Clear();
            _ListOfOriginalCommands.Clear();
        } 
        #endregion
        #region Fields and Properties

        /// <summary>
        /// Current FlashCommandPack context property
        /// </summary>
        public BaseContext Context
        {
            get { return _context; }
        }

        public Point StartPoint
        {
            get { return _startPoint; }
            set
            {
                _startPoint = value;
                foreach (var flashCommand in _ListOfCommands)
                {
                    flashCommand.StartPoint = value;                    
                }
            }
        }

        /// <summary>
        /// Point of effect end
        /// </summary>
        public Point EndPoint { get; set; }

        /// <summary>
        /// Type of the flash effect
        /// </summary>
        public ObjectTypeEnum FlashType { get; set; }

        /// <summary>
        /// Method to add FlashCommand object into current FlashCommandPack
        /// </summary>
        /// <param name="flashCommand">FlashCommang which should add into current instance</param>
        public void AddCommand(IFlashCommand flashCommand)
        {
            _ListOfCommands.Add(flashCommand);
            _ListOfOriginalCommands.Add(flashCommand);
            flashCommand.EndCommandEvent += CallBackCommand;
        } 
        #endregion
        #region Events
        //Event to talk like End Task in Command System
        public event EventHandler<EventArgsGeneric<object>> EndCommandEvent;
        #endregion
        #region Pre-Init Methods

        /// <summary>
        /// Init new instance of current class
        /// </summary>
        /// <param name="context">Context of current oject</param>
        protected BaseFlashCommandPack(BaseContext context)
        {
            _ListOfCommands = new List<IFlashCommand>();
            _ListOfOriginalCommands = new List<IFlashCommand>();
            _context = context;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Method which going to call when any command finish someone action (Call if command delegate)
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected abstract void CallBackCommand(object sender, EventArgsGeneric<object> e);

        /// <summary>
        /// Method like delegate for an Event EndCommand. Called when we want iformation that end of current Command
        /// </summary>
        /// <param name="eventInfo">Event Info</param>
        /// <param name="someObject">any Object you want to use as additive info</param>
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
        #region Fields and Properties

        private readonly BaseContext _context;

        //List for a Commands, which we should execute (If some of checks remove command from that list!!!)
        protected List<IFlashCommand> _ListOfCommands;

        // Full List of IFlashCommands
        protected List<IFlashCommand> _ListOfOriginalCommands;

        // Current FlashCommand which we are executing
        protected IFlashCommand _ActiveFlashCommand;

        private Point _startPoint;
        #endregion
    }
}
