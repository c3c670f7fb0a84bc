/*
 * A gear item of the global catalogue offered in the gear shop, priced in coins or gold by its
 * gradation. Its content is the one item; the caller equips it once paid.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Server.Store.Purchases
{
    public class GearPurchase : CurrencyPurchase, ISingleInventoryItemPurchase
    {
        public GearPurchase(IPurchaseStorage purchaseStorage, IGearInfo gear, IItemPrice price)
            : base(purchaseStorage, gear.ID.ToString(), gear.ID.ToString(), PurchaseWindowEnum.PTInventory,
                PurchaseSpecificTypeEnum.NonConsumable, gear.Name, string.Empty, price,
                new IPurchaseContent[] { new PurchaseContent(PurchaseInternalTypeEnum.Guid.ToString(), 1, 1) })
        {
            GlobalGearItemID = gear.ID;
        }

        public Guid GlobalGearItemID { get; private set; }
    }
}
