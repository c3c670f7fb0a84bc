/*
 * Names where a boost is bought, with zero reserved for Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum BoostBuyPlaceEnum
    {
        Undefined = 0x00,
        InGame = 0x01,
        Loadout = 0x02,
    }
}
