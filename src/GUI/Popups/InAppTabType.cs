/*
 * In-app shop tab, soft or hard currency, with Undefined as the zero default.
 */
namespace Assets.Scripts.GUI.Popups
{
    public enum InAppTabType
    {
        Undefined,
        CurrencySoft,
        CurrencyHard
    }
}
