/*
 * Lets a player-appearing command sit in a flash command pack next to explosion commands by adding
 * the flash-command members to CommandApearPlayerObject. The constructor hands the object to the
 * base and sets no flash object type; Context and EndPoint can only be set inside this class.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    public class AdapterAppearingCommandToFlashCommand : CommandApearPlayerObject, IFlashCommand
    {
        #region Ctor.


        public AdapterAppearingCommandToFlashCommand(ActionAreaGameObject playerObject):base(playerObject)
        {
            // Undefined because this command shows the player object rather than a flash effect.
            FlashType = ObjectTypeEnum.Undefined;
        }
        #endregion


        #region Implementation of IFlashCommand

        public BaseContext Context { get; private set; }

        public Point StartPoint { get; set; }

        public Point EndPoint { get; private set; }
        public ObjectTypeEnum FlashType { get; set; }

        public void Clear()
        {
            
        }
        #endregion
    }
}
