/*
 * Singleton factory whose CreateInApp returns null for any purchase, so callers receive no
 * BaseInApp from it.
 */
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.InApps
{
    public class InAppsFactory : UnitySingleton<InAppsFactory> {


        public BaseInApp CreateInApp(IPurchase purchase)
        {
            
            return null;
        }
    }
}
