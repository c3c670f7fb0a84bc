/*
 * Facebook logging: an event name with optional object-valued parameters, an overload adding a
 * value to sum, and a purchase amount with currency.
 */
using System.Collections.Generic;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// Facebook.cs
    /// </summary>
    public interface IFacebookAnalyticsAdaptor
    {
        /// <summary>
        /// parameters defaults to null, so an event can be logged by name alone.
        /// </summary>
        void FacebookLogEvent(string eventName, Dictionary<string, object> parameters = null);
        void FacebookLogEvent(string eventName, double valueToSum, Dictionary<string, object> parameters = null);
        void FacebookLogPurchaseEvent(double ammount, string currency);

    }
}
