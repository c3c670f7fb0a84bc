/*
 * The group of an animation scenario. Read with GetAttribute<T>().
 */
using System;

namespace Assets.Scripts.Shared
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ScenarioAttribute : Attribute
    {
        public readonly ScenarioGroupEnum Group;

        public ScenarioAttribute(ScenarioGroupEnum group)
        {
            Group = group;
        }
    }
}
