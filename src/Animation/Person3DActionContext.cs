/*
 * Pairs a player role with a 3D action, both fixed in the constructor; the private setters keep
 * them unchanged afterwards.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation
{
    /// <summary>
    /// Contains information for animation context
    /// </summary>
    public class Person3DActionContext
    {
        public Person3DActionContext(PlayerRoleEnum playerRole, Person3DActionEnum person3DAction)
        {
            PlayerRole = playerRole;
            Person3DAction = person3DAction;
        }

        public PlayerRoleEnum PlayerRole { get; private set; }
        public Person3DActionEnum Person3DAction { get; private set; }
    }
}
