/*
 * Currency kinds; only Soft (1) and Hard (2) carry InfoAttribute display labels.
 */
namespace Assets.Scripts.Shared
{
    public enum CurrencyTypeEnum
    {
        Undefined = 0x00,
        [InfoAttribute("Coins")]
        Soft,
        [InfoAttribute("Gold")]
        Hard,
        Dollars,
        Euros,
        Rubles,
    }
}
