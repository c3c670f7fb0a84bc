/*
 * Object groups where Rune is zero and the default, Undefined sits at 5 mid-list, and values run
 * to 14 without aliases.
 */
namespace Assets.Scripts.Shared
{
    public enum ObjectGroupEnum
    {
        Rune = 0x00,
        PowerUps = 0x01,
        HumanoidIced = 0x02,
        Obstacle = 0x03,
        Boss = 0x04,
        Undefined = 0x05,
        Flash = 0x06,
        FlashSystem = 0x07,
        Enemy = 0x08,
        CorsairEnemy = 0x09,
        AddedComponent = 0x0a,
        Special = 0x0b,
        RunicDoorKey = 0x0c,
        CorsairGroup = 0x0d,
        Humanoid = 0x0e,
    }
}
