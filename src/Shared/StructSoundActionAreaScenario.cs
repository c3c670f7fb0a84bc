/*
 * Names a sound of the action area: the role that acts and its 3D action. The sound path is built
 * from both.
 */
namespace Assets.Scripts.Shared
{
    public struct StructSoundActionAreaScenario
    {
        private readonly PlayerRoleEnum _playerRole;
        private readonly Person3DActionEnum _person3DAction;

        public StructSoundActionAreaScenario(PlayerRoleEnum playerRole, Person3DActionEnum person3DAction)
        {
            _playerRole = playerRole;
            _person3DAction = person3DAction;
        }

        public PlayerRoleEnum PlayerRole
        {
            get { return _playerRole; }
        }

        public Person3DActionEnum Person3DAction
        {
            get { return _person3DAction; }
        }
    }
}
