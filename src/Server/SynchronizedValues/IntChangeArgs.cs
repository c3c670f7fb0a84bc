/*
 * Event arguments for a changed whole number: its value before and after.
 */
using System;

namespace Assets.Scripts.Server.SynchronizedValues
{
    public class IntChangeArgs : EventArgs
    {
        public readonly int OldValue;
        public readonly int NewValue;

        public IntChangeArgs(int oldValue, int newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
