/*
 * Shared core for command groups. AddCommand subscribes the pack to each command's
 * EndCommandEvent, and subclasses decide in Execute and CallBackCommand how the commands run. When
 * a subclass decides the group is done, it calls SetDefaultStateAndNotifyAboutFinishing, which
 * unsubscribes, empties the pack and raises the pack's own EndCommandEvent. Because the pack is
 * itself an IBaseCommand, it can be added to another pack.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Commands.Infrastructure
{
    /// <summary>
    /// The class presentation of Composite pattern.
    /// It not only provide composite command, but also implement all command's fields and methods !!!
    /// </summary>
    public abstract class BasePlayerCommandsPack : IBaseCommand, IBaseCommandPack
    {
        #region Fields

        protected List<IBaseCommand> _ListOfCommands;
        /// <summary>
        /// Keeps every added command even after subclasses remove finished ones from
        /// _ListOfCommands, so Clear can unsubscribe from all of them.
        /// </summary>
        private List<IBaseCommand> _ListOfOriginalCommands;

        protected IBaseCommand _ActivePlayerCommand;

        protected bool _IsAtExecution;

        #endregion Fields

        #region Constructors

        protected BasePlayerCommandsPack()
        {
            _ListOfCommands = new List<IBaseCommand>();
            _ListOfOriginalCommands = new List<IBaseCommand>();
        }

        #endregion Constructors

        #region Public events

        public event EventHandler<EventArgsGeneric<object>> EndCommandEvent;

        #endregion Public events

        #region Public methods

        public bool CanExecute()
        {
            // The pack is executable when at least one command is; an empty pack gives 0 == 0 and
            // so returns false.
            List<IBaseCommand> find = _ListOfCommands.FindAll(o => !o.CanExecute());
            if (find.Count == _ListOfCommands.Count)
            {
                return false;
            }
            return true;
        }

        public abstract void Execute();

        public void AddCommand(IBaseCommand playerCommand)
        {
            _ListOfCommands.Add(playerCommand);
            _ListOfOriginalCommands.Add(playerCommand);
            playerCommand.EndCommandEvent += CallBackCommand;
        }

        #endregion Public methods

        #region Protected methods

        protected abstract void CallBackCommand(object sender, EventArgsGeneric<object> e);

        protected virtual void Clear()
        {
            foreach (IBaseCommand command in _ListOfOriginalCommands)
            {
                command.EndCommandEvent -= CallBackCommand;
            }
            _ListOfCommands.Clear();
            _ListOfOriginalCommands.Clear();
        }

        protected void SetDefaultStateAndNotifyAboutFinishing()
        {
            // After this the pack holds no commands, so executing it again finishes at once unless
            // new commands are added first.
            _ActivePlayerCommand = null;
            Clear();
            _IsAtExecution = false;
            OnChanged("Player Pack is Finished", null);
        }

        protected void OnChanged(string eventInfo, object someObject)
        {
            if (EndCommandEvent != null)
            {
                var evntArgs = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject };
                EndCommandEvent(this, evntArgs);
            }
        }

        #endregion Protected methods
    }
}
