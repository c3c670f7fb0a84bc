/*
 * A price: an amount in a currency. Prices compare by currency, then by amount.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public interface IItemPrice : IComparable, IComparable<IItemPrice>
    {
        float Value { get; }
        CurrencyTypeEnum Currency { get; }
    }
}
