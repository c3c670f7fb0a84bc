/*
 * Stand-in for the Facebook SDK's app events (FB.AppEvents): each event and purchase is printed with
 * its parameters. Partial, so the sign-in part of the SDK's stand-in can sit in its own file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static partial class FB
{
    public static class AppEvents
    {
        public static void LogEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
            var text = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            var value = valueToSum.HasValue ? " " + valueToSum.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
            Debug.Log(string.Format("[Facebook] {0}{1} {{{2}}}", logEvent, value, text));
        }

        public static void LogPurchase(float logPurchase, string currency)
        {
            Debug.Log(string.Format("[Facebook] purchase {0} {1}", logPurchase.ToString(CultureInfo.InvariantCulture), currency));
        }
    }
}
