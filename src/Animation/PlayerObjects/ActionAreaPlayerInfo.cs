/*
 * Payload of EventRefreshLabelForPlayer: the role and the battle figure whose labels
 * (health, level, armor, damage) are to be refreshed. The figure may be null.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.PlayerObjects
{
    public class ActionAreaPlayerInfo
    {
        public ActionAreaPlayerInfo(PlayerRoleEnum playerRole, ActionAreaGameObject playerObject)
        {
            PlayerRole = playerRole;
            PlayerObject = playerObject;
        }

        public PlayerRoleEnum PlayerRole { get; private set; }

        public ActionAreaGameObject PlayerObject { get; private set; }
    }
}
