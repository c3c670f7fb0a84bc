/*
 * The gear slot that a gear type goes in. Read with GetAttribute<T>().
 */
using System;

namespace Assets.Scripts.Shared
{
    [AttributeUsage(AttributeTargets.Field)]
    public class GearGroupAttribute : Attribute
    {
        public readonly GearSlotTypeEnum Value;

        public GearGroupAttribute(GearSlotTypeEnum value)
        {
            Value = value;
        }
    }
}
