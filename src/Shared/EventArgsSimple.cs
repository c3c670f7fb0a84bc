/*
 * Event arguments that carry a message, one of EventMessages.
 */
using System;

namespace Assets.Scripts.Shared
{
    public class EventArgsSimple : EventArgs
    {
        public string Info { get; set; }
    }
}
