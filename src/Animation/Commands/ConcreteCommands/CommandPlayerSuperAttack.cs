using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Animation.Timer;
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.Animation.Commands.ConcreteCommands
{
    /// <summary>
    ///     Concrete command that trigger hero to beginning super attacking
    /// </summary>
    public class CommandPlayerSuperAttack : BasePlayerCommand
    {
        #region Fields

        private readonly bool _willReturnBack;

        #endregion Fields

        #region Constructors and Destructors

        public CommandPlayerSuperAttack(
            ICoroutine updater, ActionAreaGameObject basePlayerObject, bool willReturnBack = false)
            : base(updater, basePlayerObject)
        {
            _willReturnBack = willReturnBack;
            _Duration = AnimationConstants.GetSuperAttackTime(basePlayerObject.PlayerRole);
        }

        #endregion Constructors and Destructors

        #region Methods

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
            _PlayerObject.IsSuperAttack = true;
        }

        /// <summary>
        ///     Reset the state flag, or not
        /// </summary>
        protected override void SetDefaultState()
        {
            if (_willReturnBack)
            {
                _PlayerObject.IsSuperAttack = false;
            }
        }

        #endregion ICommand Members
    }
}
