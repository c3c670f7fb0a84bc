/*
 * Purchase of a single inventory item, adding its server-side Guid;
 * IPurchaseStorage.GetPurchaseById returns this type.
 */
using System;

namespace Assets.Scripts.Server.Store.Purchases
{
    public interface ISingleInventoryItemPurchase : IPurchase
    {
        /// <summary>
        /// Идентификатор единичного экземпляра персонажа на сервере, в инвентаре
        /// </summary>
        Guid GlobalGearItemID { get; }
    }
}
