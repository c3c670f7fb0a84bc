/*
 * Base of PlatformServices: wraps the analytics and ads SDKs (Flurry, the in-house "MD" event
 * collector, Infinario, Facebook app events, AppsFlyer and Appodeal) in one call each, so the event
 * methods of PlatformServices only build their parameters. Initialize starts the analytics sessions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AppodealAds.Unity.Api;
using Assets.Scripts.PlatformServices.AnalyticEvents;
using UnityEngine;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    public class PlatformServicesHelper
    {
        public static PlatformServicesHelper Instance { get; private set; }

        /// <summary>
        /// Starts the Flurry and Infinario sessions and reports the launch to AppsFlyer.
        /// </summary>
        protected void Initialize()
        {
            Instance = this;
            Flurry.StartSession();
            Infinario.Infinario.GetInstance().Initialize();
            AppsFlyer.trackAppLaunch();
        }

        /// <summary>
        /// Puts the value under the key as text; numbers are written with the invariant culture.
        /// </summary>
        protected void AddArg(Dictionary<string, string> args, string key, object value)
        {
            args[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        protected void AddArg(Dictionary<string, object> args, string key, object value)
        {
            args[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #region Flurry

        protected void FlurryLogEvent(string eventName, Dictionary<string, string> parameters = null)
        {
            Flurry.LogEvent(eventName, parameters);
        }

        protected void EndFlurrySession()
        {
            Flurry.EndSession();
        }

        #endregion

        #region MD

        protected void MDLogEvent(BaseEvent analyticEvent)
        {
            MDEventCollector.Send(analyticEvent.JsonStr);
        }

        #endregion

        #region Infinario

        protected void InfinarioLogEvent(string eventName, Dictionary<string, string> parameters)
        {
            var properties = parameters == null ? null : parameters.ToDictionary(p => p.Key, p => (object)p.Value);
            Infinario.Infinario.GetInstance().Track(eventName, properties);
        }

        protected void EndInfinarioSession()
        {
            Infinario.Infinario.GetInstance().TrackSessionEnd();
        }

        protected void InfinarioLogPurchaseEvent(float amount, string currency, string purchaseName, string purchaseType)
        {
            Infinario.Infinario.GetInstance().TrackVirtualPayment(currency, amount, purchaseName, purchaseType);
        }

        protected void InfinarioUpdateUserProfile(Dictionary<string, object> fields)
        {
            Infinario.Infinario.GetInstance().Update(fields);
        }

        #endregion

        #region Facebook

        protected void FbLogEvent(string eventName, Dictionary<string, object> parameters)
        {
            FB.AppEvents.LogEvent(eventName, null, parameters);
        }

        protected void FbLogPurchaseEvent(float amount, string currency)
        {
            FB.AppEvents.LogPurchase(amount, currency);
        }

        #endregion

        #region AppsFlyer

        protected void AppsFlyerTrackEvent(string eventName, string value)
        {
            AppsFlyer.trackEvent(eventName, value);
        }

        #endregion

        protected string GetPlatformName()
        {
            return Application.platform.ToString();
        }

        #region Appodeal

        /// <summary>
        /// Initialises Appodeal for banners and fullscreen ads; no ad shows before this.
        /// </summary>
        protected void AppodealActivate()
        {
            Appodeal.initialize(Appodeal.INTERSTITIAL | Appodeal.BANNER);
        }

        protected void AppodealShowBanner()
        {
            Appodeal.show(Appodeal.BANNER_BOTTOM);
        }

        protected void AppodealHideBanner()
        {
            Appodeal.hide(Appodeal.BANNER);
        }

        /// <summary>
        /// Shows a fullscreen ad and, once it is shown, tells the caller through args.
        /// </summary>
        protected void AppodealShowFullscreenAd(IShowFullscreenAdArgs args)
        {
            if (Appodeal.show(Appodeal.INTERSTITIAL))
            {
                args.OnFullscreenAdShown();
            }
        }

        protected void AppodealHideFullscreenAd()
        {
            Appodeal.hide(Appodeal.INTERSTITIAL);
        }

        protected bool AppodealIsInited()
        {
            return Appodeal.IsInitialized;
        }

        #endregion
    }
}
