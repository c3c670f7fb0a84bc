/*
 * Stand-ins for the engine's attributes on scripts and their fields; the stand-in only carries them.
 */
using System;

namespace UnityEngine
{
    /// <summary>The component types a script needs on its object.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    /// <summary>Marks a private field that a view binds, as it does public fields.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
