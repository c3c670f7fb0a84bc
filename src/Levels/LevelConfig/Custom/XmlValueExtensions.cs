/*
 * Reads and writes the simple values of configuration XML: a value is the text of an element,
 * usually a child element named after the member. Enums are written by member name, numbers in
 * invariant form, booleans as True/False and time spans as hh:mm:ss.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public static class XmlValueExtensions
    {
        /// <summary>The element's text as a value of type T.</summary>
        public static T ReadValue<T>(this XmlNode element)
        {
            var type = typeof(T);
            var text = element.InnerText.Trim();
            if (type.IsEnum)
            {
                return (T)Enum.Parse(type, text);
            }
            if (type == typeof(TimeSpan))
            {
                return (T)(object)TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            }
            return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value of the child element with the name, or defaultValue when there is no such
        /// element.
        /// </summary>
        public static T ReadValue<T>(this XmlNode node, string name, T defaultValue)
        {
            var element = node.Element(name);
            return element == null ? defaultValue : element.ReadValue<T>();
        }

        public static void WriteValue(this XmlNode element, object value)
        {
            element.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Appends a child element holding the value and returns it.</summary>
        public static XmlNode AddNewValue(this XmlNode node, string name, object value)
        {
            var element = node.AddNewElement(name);
            element.WriteValue(value);
            return element;
        }
    }
}
