/*
 * Identifies a battle participant by its unique ID, its role and its game area.
 */
using Assets.Scripts.Shared;
namespace Assets.Scripts.Interfaces
{
    public interface IPlayerObjectIdentification:IUniqueID
    {
        PlayerRoleEnum PlayerRole { get; }
        GameAreaEnum GameArea { get; }
    }
}
