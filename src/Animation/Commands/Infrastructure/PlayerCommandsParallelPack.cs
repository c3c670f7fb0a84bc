/*
 * Starts all currently executable commands together, or one at a time with a fixed pause between
 * starts. The pack finishes once it has received as many end callbacks as it started commands.
 * That number is fixed in Execute, and commands that could not execute are neither started nor
 * counted.
 */
using System.Collections;
using System.Collections.Generic;


using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Animation.Commands.Infrastructure
{
    /// <summary>
    /// This class is wrapper for sending commands pack.
    /// It execute commands at the same time, or with delay.
    /// </summary>
    public class PlayerCommandsParallelPack : BasePlayerCommandsPack
    {
        #region Fields

        private int _amountOfValidCommands;
        private int _counter;

        private readonly ICoroutine _coroutineHelper;
        private readonly bool _isWithDelayExecute;
        private readonly float _delayTime;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// With this constructor the delay flag stays false, so Execute starts all commands
        /// together.
        /// </summary>
        public PlayerCommandsParallelPack()
        {
        }

        public PlayerCommandsParallelPack(ICoroutine coroutineHelper, bool isWithDelayExecute = false, float delayTime = 0)
        {
            _coroutineHelper = coroutineHelper;
            _isWithDelayExecute = isWithDelayExecute;
            _delayTime = delayTime;
        }

        #endregion Constructors and Destructors

        #region ICommand methods

        protected override void CallBackCommand(object sender, EventArgsGeneric<object> e)
        {
            // Each finished command counts once; with three started commands, the third callback
            // makes _counter equal _amountOfValidCommands and ends the pack.
            ++_counter;
            _ListOfCommands.RemoveAt(0);
            if (_amountOfValidCommands == _counter)
            {
                SetDefaultStateAndNotifyAboutFinishing();
            }
        }

        /// <summary>
        /// Execute in the same time
        /// </summary>
        public override void Execute()
        {
            if (_IsAtExecution)
            {
                return;
            }
            _counter = 0;
            List<IBaseCommand> validCommands = _ListOfCommands.FindAll(o => o.CanExecute());
            _amountOfValidCommands = validCommands.Count;
            if (_amountOfValidCommands > 0)
            {
                _IsAtExecution = true;
                if (!_isWithDelayExecute)
                {
                    ExecuteCommandsAtSameMoment(validCommands);
                }
                else
                {
                    ExecuteCommandsWithDelay(validCommands);
                }
            }
            else
            {
                SetDefaultStateAndNotifyAboutFinishing();
            }
        }

        #endregion ICommand methods

        #region auxiliary methods

        private void ExecuteCommandsWithDelay(IEnumerable<IBaseCommand> commands)
        {
            // Delays below 0.001 seconds are treated as none, and all commands start in the same
            // call.
            if (_delayTime < 0.001f)
            {
                ExecuteCommandsAtSameMoment(commands);
                return;
            }
            _coroutineHelper.StartCoroutine(ExecuteCommandsWithDelayIEnumerator(commands));
        }

        /// <summary>
        /// Example with a delay of 0.5 and three commands: the first starts at once, the second
        /// after 0.5 seconds and the third after 1.0 seconds. _ActivePlayerCommand ends up as the
        /// last one started.
        /// </summary>
        private IEnumerator ExecuteCommandsWithDelayIEnumerator(IEnumerable<IBaseCommand> commands)
        {
            foreach (IBaseCommand command in commands)
            {
                _ActivePlayerCommand = command;
                command.Execute();
                yield return new WaitForSeconds(_delayTime);
            }
        }

        protected override void Clear()
        {
            // The counter is reset together with the lists, so a refilled pack starts counting
            // from zero.
            base.Clear();
            _counter = 0;
        }

        private void ExecuteCommandsAtSameMoment(IEnumerable<IBaseCommand> commands)
        {
            foreach (IBaseCommand command in commands)
            {
                _ActivePlayerCommand = command;
                command.Execute();
            }
        }

        #endregion auxiliary methods
    }
}
