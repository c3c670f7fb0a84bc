/*
 * A text shown for an enum member. Read with GetAttribute<T>().
 */
using System;

namespace Assets.Scripts.Shared
{
    [AttributeUsage(AttributeTargets.Field)]
    public class InfoAttribute : Attribute
    {
        public readonly string Text;

        public InfoAttribute(string text)
        {
            Text = text;
        }
    }
}
