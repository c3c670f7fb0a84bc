using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Animation.Timer;
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.Animation.Commands.ConcreteCommands
{
    /// <summary>
    ///     Concrete command that trigger hero to beginning super damaging
    /// </summary>
    public class CommandPlayerSuperDamage : BasePlayerCommand
    {
        #region Constructors and Destructors

        public CommandPlayerSuperDamage(ICoroutine updater, ActionAreaGameObject basePlayerObject)
            : base(updater, basePlayerObject)
        {
            _Duration = AnimationConstants.GetSuperDamageTime(basePlayerObject.PlayerRole);
        }

        #endregion Constructors and Destructors

        #region ICommand Members

        /// <summary>
        ///     This method call by broker for command executing
        /// </summary>
        public override void Execute()
        {
            InitCommandTimer(_Duration);
            _IsAtExecution = true;
            _Timer.Start();
            _PlayerObject.IsSuperDamage = true;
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
            _Timer.StopTimerEvent += OnStopTimer;
        }

        /// <summary>
        ///     Reset the state flag, or not
        /// </summary>
        protected override void SetDefaultState()
        {
        }

        #endregion ICommand Members
    }
}
