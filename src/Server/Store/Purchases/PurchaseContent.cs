/*
 * One item inside a purchase, as the catalogue gives it: a type name and an amount (currency,
 * energy, moves, percent of health, or one gear item). The old amount is the one shown struck out
 * in an offer; without one it equals the amount.
 */
using System;

namespace Assets.Scripts.Server.Store.Purchases
{
    public class PurchaseContent : IPurchaseContent
    {
        public PurchaseContent(string type, int value, int oldValue)
        {
            Type = type;
            Value = value;
            OldValue = oldValue;
        }

        public int Value { get; private set; }

        public int OldValue { get; private set; }

        public string Type { get; private set; }

        /// <summary>
        /// The type name is a PurchaseInternalTypeEnum member name; an unknown name gives Undefined.
        /// </summary>
        public PurchaseInternalTypeEnum TypeAsEnum()
        {
            PurchaseInternalTypeEnum result;
            return Enum.TryParse(Type, out result) ? result : PurchaseInternalTypeEnum.Undefined;
        }
    }
}
