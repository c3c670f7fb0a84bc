/*
 * Event arguments that carry a message (one of EventMessages) and an object.
 */
using System;

namespace Assets.Scripts.Shared
{
    public class EventArgsGeneric<T> : EventArgs
    {
        public string Info { get; set; }
        public T SomeObject { get; set; }
    }
}
