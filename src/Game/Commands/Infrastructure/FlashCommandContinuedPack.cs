using System.Collections.Generic;
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    /// <summary>
    /// CommandPack which executing it's commands one by one consistently
    /// </summary>
    public class FlashCommandContinuedPack : BaseFlashCommandPack
    {
        /// <summary>
        /// Class init
        /// </summary>
        /// <param name="context">Context for FlashCommandContinuedPack</param>
        public FlashCommandContinuedPack(BaseContext context) : base(context)
        {           
        }

        /// <summary>
        /// Method execute current instance.
        /// </summary>
        protected override void CallBackCommand(object sender, EventArgsGeneric<object> e)
        {
            // When any of effect realise task, it should call this method by Event. 
            
            _ListOfCommands.Remove(_ActiveFlashCommand);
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
                OnChanged("ContinuedPack is Finished", null);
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
