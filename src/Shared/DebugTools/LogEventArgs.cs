/*
 * Event arguments of a log message handled by an IDebugHandler.
 */
using System;

namespace Assets.Scripts.Shared.DebugTools
{
    public class LogEventArgs : EventArgs
    {
    }
}
