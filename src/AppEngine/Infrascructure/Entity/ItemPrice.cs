/*
 * Stores a price as an amount and a currency, writes it to and reads it back from JSON under the
 * same two keys, and orders prices by currency before amount.
 */
using System;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    /// <summary>
    ///     Самодостаточный класс для работы с ценами на предметы.
    /// </summary>
    public struct ItemPrice : IItemPrice
    {
        /// <summary>
        /// Both keys are shared by ConvertToJSON and UpdateFromJSON, so a record written here reads
        /// back unchanged.
        /// </summary>
        private const string JSONStringValue = "price";
        private const string JSONStringCurrency = "currency_type";

        #region Constructor

        public ItemPrice(float value, CurrencyTypeEnum currency)
            : this()
        {
            Value = value;
            Currency = currency;
        }

        public ItemPrice(JSONObject value)
            : this()
        {
            UpdateFromJSON(value);
        }

        #endregion

        #region IItemPrice Members

        public float Value { get; set; }
        public CurrencyTypeEnum Currency { get; set; }

        #endregion

        #region IJsonConvertible Members

        public JSONObject ConvertToJSON()
        {
            var result = new JSONObject();
            result.AddField(JSONStringValue, Value);
            result.AddField(JSONStringCurrency, Currency.ToString());
            return result;
        }

        #endregion

        #region IJsonRestorable Members

        public void UpdateFromJSON(JSONObject obj)
        {
            // If either field is missing, the price is left as it was; through the JSON
            // constructor that means a zero amount and the default currency.
            if (obj == null || !obj.HasField(JSONStringValue) || !obj.HasField(JSONStringCurrency))
                return;

            Value = obj[JSONStringValue].n;
            // The currency name written by ToString is parsed back, and Enum.Parse throws on a
            // name the enum lacks.
            Currency =
                (CurrencyTypeEnum) Enum.Parse(typeof (CurrencyTypeEnum), obj[JSONStringCurrency].str);
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return CompareTo((IItemPrice) obj);
        }

        #endregion

        #region IComparable<IItemPrice> Members

        public int CompareTo(IItemPrice other)
        {
            if (other.Currency == Currency)
                return Value.CompareTo(other.Value);
            // Currencies are compared by their underlying integers, so a smaller amount in a
            // higher-numbered currency still sorts after.
            return ((int) Currency).CompareTo((int) other.Currency);
        }

        #endregion

        public override string ToString()
        {
            // For example, 3.5 prints as "3.50" followed by the currency name.
            return string.Format("{0:f2} {1}", Value, Currency);
        }
    }
}
