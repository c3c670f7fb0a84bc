using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Animation.Timer;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Commands.ConcreteCommands
{
    /// <summary>
    ///     Concrete command that trigger hero to beginning destruction
    /// </summary>
    public class CommandPlayerDestruction : BasePlayerCommand
    {
        #region Constructors and Destructors

        public CommandPlayerDestruction(ICoroutine updater, ActionAreaGameObject basePlayerObject)
            : base(updater, basePlayerObject)
        {
            _Duration = AnimationConstants.GetDestructionTime(basePlayerObject.PlayerRole);
            basePlayerObject.Changed += OnDeathCallBack;
        }

        #endregion Constructors and Destructors

        #region Methods

        private void OnDeathCallBack(object sender, EventArgsSimple e)
        {
            if (e.Info == EventMessages.EventTransparencyZero)
            {
                OnStopTimer(sender, new EventArgsSimple { Info = e.Info });
            }
        }

        /// <summary>
        ///     Reset the state flag, or not
        /// </summary>
        protected override void SetDefaultState()
        {
        }

        /// <summary>
        ///     Initialize the Timer for this command, if it is necessarily
        /// </summary>
        /// <param name="concreteCommandDuration">the duration for concrete command</param>
        protected override void InitCommandTimer(int concreteCommandDuration)
        {
            if (_Timer != null)
            {
                return;
            }
            _Timer = new AnimationWaiter(_Updater, _PlayerObject.GetComponent<UnityEngine.Animator>());
            _Timer.StopTimerEvent += OnSpecialStopTimer;
        }

        private void OnSpecialStopTimer(object sender, EventArgsSimple e)
        {
            _IsAtExecution = false;
            _PlayerObject.UpdateMode = UpdateModeEnum.ObjectStorage;
            _PlayerObject.TransparencyGrow();
        }

        #endregion Methods

        #region ICommand Members

        /// <summary>
        ///     This method call by broker for command executing
        /// </summary>
        public override void Execute()
        {
            InitCommandTimer(_Duration);
            _IsAtExecution = true;
            _Timer.Start();
            _PlayerObject.IsDestruction = true;
        }

        #endregion ICommand Members
    }
}
