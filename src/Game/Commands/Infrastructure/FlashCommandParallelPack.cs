/*
 * Starts every executable child command of a pack, either all at once or one every 0.1 s through a
 * coroutine on the cell supervisor when the context asks for delayed execution, and raises the end
 * event once all of them have reported back. Execute fixes how many children can run, and
 * CallBackCommand counts finish events until that number is reached, then clears the pack and
 * passes on the last finished command's point.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    public class FlashCommandParallelPack : BaseFlashCommandPack
    {        
        // amount of CAN EXECUTE commands (!!!) in this Scenario
        private int _amountOfValidCommands;
        // amount of commands done
        private int _counter;
        private readonly bool _isWithDelayExecute;
        private readonly ICellSuperVisor _cellSuperVisor;

        public FlashCommandParallelPack(ICellSuperVisor cellSuperVisor, BaseContext context) : base(context)
        {
            _cellSuperVisor = cellSuperVisor;
            _isWithDelayExecute = context.IsWithDelayExecute;
        }

        /// <summary>
        /// This constructor leaves _cellSuperVisor null and _isWithDelayExecute false, so such a
        /// pack always takes the immediate path.
        /// </summary>
        public FlashCommandParallelPack(BaseContext context) : base(context)
        {
        }

        protected override void CallBackCommand(object sender, EventArgsGeneric<object> e)
        {            
            // Add counter
            _counter++;

            // Drops one entry per finish event; which child sent the event is not looked at.
            _ListOfCommands.RemoveAt(0);
            
            // With 3 executable children, the pack ends on the third callback.
            if (_amountOfValidCommands == _counter)
            {               
                // if all commands are done - call the end of article
                Clear();

                // Nullable so a finish event that carries no point still ends the pack; a non-null
                // SomeObject must be a Point or the cast throws.
                Point? endDataResult = null;
                if (e.SomeObject != null)
                {
                    endDataResult = (Point)e.SomeObject;
                }

                OnChanged("End Command Manager", endDataResult);
            }
        }

        /// <summary>
        /// Executes the parallel pack
        /// at the same time if _isWithDelayExecute param is false
        /// with delay if it is true
        /// </summary>
        public override void Execute()
        {
            // Reset so a second Execute counts finishes from zero.
            _counter = 0;
            // CanExecute is checked once here, and this count is what callbacks are compared
            // against.
            var commands = _ListOfCommands.FindAll(o => o.CanExecute());
            _amountOfValidCommands = commands.Count;
            if(_amountOfValidCommands > 0)
            {
                if(!_isWithDelayExecute)
                {
                    ExecuteCommandsAtSameMoment(commands);
                }
                else
                {
                    ExecuteCommandsWithDelay(commands);
                }
            }
            else
            {
                // If there is no able command, we should clear all command we have and call EndCommand Event
                _ActiveFlashCommand = null;
                // With no executable child the pack ends immediately with a null point.
                Clear();
                OnChanged("End Command Manager", null);
            }
        }

        public override void Clear()
        {
            // The base Clear unsubscribes from every child and empties both lists.
            base.Clear();
            _counter = 0;
        }

        private void ExecuteCommandsWithDelay(IEnumerable<IFlashCommand> commands)
        {
            _cellSuperVisor.StartCoroutine(ExecuteCommandsWithDelayIEnumerator(commands));
        }

        private IEnumerator ExecuteCommandsWithDelayIEnumerator(IEnumerable<IFlashCommand> commands)
        {
            foreach (var command in commands)
            {
                _ActiveFlashCommand = command;
                command.Execute();
                // The delay only staggers starts and does not wait for the previous command to
                // finish.
                yield return new WaitForSeconds(0.1f);
            }
        }

        private void ExecuteCommandsAtSameMoment(IEnumerable<IFlashCommand> commands)
        {
            foreach (var commandToExecute in commands)
            {
                _ActiveFlashCommand = commandToExecute;
                commandToExecute.Execute();
            }
        }

    }
}
