/*
 * Stand-in for the Infinario Unity SDK: the session, each tracked event, each payment and each update
 * of the player's profile are printed with their properties.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Infinario
{
    /// <summary>
    /// Each call only writes a line to the Unity log; GetInstance creates one shared instance on
    /// first use, and properties are written as key=value pairs, empty when null.
    /// </summary>
    public class Infinario
    {
        private static Infinario _instance;

        public static Infinario GetInstance()
        {
            return _instance ?? (_instance = new Infinario());
        }

        public void Initialize()
        {
            Debug.Log("[Infinario] session started");
        }

        public void Track(string type, Dictionary<string, object> properties)
        {
            Debug.Log(string.Format("[Infinario] {0} {{{1}}}", type, Format(properties)));
        }

        public void TrackVirtualPayment(string currency, float amount, string itemName, string itemType)
        {
            Debug.Log(string.Format("[Infinario] payment {0} {1} for {2} ({3})", amount.ToString(CultureInfo.InvariantCulture), currency, itemName, itemType));
        }

        public void Update(Dictionary<string, object> properties)
        {
            Debug.Log(string.Format("[Infinario] profile {{{0}}}", Format(properties)));
        }

        public void TrackSessionEnd()
        {
            Debug.Log("[Infinario] session ended");
        }

        private static string Format(Dictionary<string, object> properties)
        {
            return properties == null ? string.Empty : string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
        }
    }
}
