/*
 * Catalog of store purchases, looked up by Guid, by store window or by product SKU. GetIdentifiers
 * lists the product identifiers.
 */
using System;
using System.Collections.ObjectModel;
using Assets.Scripts.Server.Interfaces;
using Assets.Scripts.Server.Store.Purchases;

namespace Assets.Scripts.Server.Store
{
    public interface IPurchaseStorage
    {   
        /// <summary>
        ///Магазин обновился, возможно инвентарь, возможно покупка
        /// </summary>
        event EventHandler<EventArgs> Updated;
        ISingleInventoryItemPurchase GetPurchaseById(Guid id);
        ReadOnlyCollection<IPurchase> GetPurchasesByWindow(PurchaseWindowEnum window);
        string[] GetIdentifiers();
        IPurchase GetPurchasesByProductId(string sku);
    }
}
