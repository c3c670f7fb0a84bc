/*
 * Flurry access: session start and end, events with or without string-valued parameters, and error
 * logging without a stack-trace argument.
 */
using System.Collections.Generic;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// Flurry.cs
    /// </summary>
    public interface IFlurryAdaptor
    {
        void StartFlurrySession();
        void EndFlurrySession();
        void FlurryLogEvent(string eventName, Dictionary<string, string> paramsDictionary);
        void FlurryLogEvent(string eventName);
        void FlurryLogError(string errorId, string message, object target);
    }
}
