/*
 * Prices an item as an amount together with the currency it is paid in.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface ITradable
    {
         int CurrencyCount { get; }
         CurrencyTypeEnum CurrencyType { get; }
    }
}
