/*
 * Lets listeners subscribe to three log notifications, all carrying LogEventArgs, and read FullLog
 * as one string.
 */
using System;

namespace Assets.Scripts.Shared.DebugTools
{
    public interface IDebugHandler
    {
        event EventHandler<LogEventArgs> OnAnyLogHandled;
        event EventHandler<LogEventArgs> OnErrorHandled;
        event EventHandler<LogEventArgs> OnExceptionHandled;

        string FullLog { get; }
    }
}
