/*
 * Reads the attribute set on an enum member, such as its Info text or gear group.
 */
using System;
using System.Linq;

namespace Assets.Scripts.Extensions
{
    public static class EnumExtensions
    {
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var member = value.GetType().GetField(value.ToString());
            return member == null ? null : member.GetCustomAttributes(typeof(T), false).Cast<T>().FirstOrDefault();
        }
    }
}
