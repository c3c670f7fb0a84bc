using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    /// <summary>
    /// CommandPack which executing it's commands one by one consistently
    /// </summary>
    public class FlashCommandContinuedLinkedPack : BaseFlashCommandPack
    {
        /// <summary>
        /// Class init
        /// </summary>
        /// <param name="context">Context for FlashCommandContinuedLinkedPack as GemContext</param>
        public FlashCommandContinuedLinkedPack(BaseContext context) : base(context)
        {           
        }

        /// <summary>
        /// Method execute current instance
        /// </summary>
        protected override void CallBackCommand(object sender, EventArgsGeneric<object> e)
        {
            if (e.SomeObject == null) throw new UnityException("Event argument is NULL");
            // When any of effect realise task, it should call this method by Event. 

            var endDataResult = (Point)e.SomeObject;
            _ActiveFlashCommand.Clear();
            _ListOfCommands.Remove(_ActiveFlashCommand);
            RefreshContext(endDataResult);
            // Find first VALID command in current command pack
            var nextCommand = _ListOfCommands.Find(o => { var result = true; return o.CanExecute() == result; });
            if (nextCommand != null)
            {
                // If Valid command exist - start it
                _ActiveFlashCommand = nextCommand;
                nextCommand.Execute();                
            }
            else
            {
                // If there is no able command, we should clear all command we have and call EndCommand Event
                Clear();
                OnChanged("End Command Manager", endDataResult);
            }
        }

        private void RefreshContext(Point keyPoint)
        {
            // Refresh Context by user selected Gem point 
            foreach (var command in _ListOfCommands)
            {
                var contextSelectedGem = command.Context;
                if (contextSelectedGem != null)
                {
                    StartPoint = keyPoint;
                }
                else
                {
                    Debug.Log("Context is NULL: " + _ListOfCommands.IndexOf(command));
                }
            }
        }

        public override void Execute()
        {
            // find first active command and execute it
            var nextCommand = _ListOfCommands.Find(o => { var result = true; return o.CanExecute() == result; });
            if (nextCommand != null)
            {
                _ActiveFlashCommand = nextCommand;
                // If Valid command exist - start it
                nextCommand.Execute();
            }
            else
            {
                // If there is no able command, we should clear all command we have and call EndCommand Event
                _ActiveFlashCommand = null;
                Clear();
                OnChanged("End Command Manager", null);
            }
        }
    }
}
