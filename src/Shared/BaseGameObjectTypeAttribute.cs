/*
 * The name of the base game object that an object type is built on. Read with GetAttribute<T>().
 */
using System;

namespace Assets.Scripts.Shared
{
    [AttributeUsage(AttributeTargets.Field)]
    public class BaseGameObjectTypeAttribute : Attribute
    {
        public readonly string TypeName;

        public BaseGameObjectTypeAttribute(string typeName)
        {
            TypeName = typeName;
        }
    }
}
