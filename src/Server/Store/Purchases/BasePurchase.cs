/*
 * What all store purchases share: identifiers, window, price, name, description and contents.
 * Purchases sort by price. Apply grants the currency contents on their own, as a purchase restored
 * from the billing service is granted; how a purchase is paid is up to the subclass.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.User;

namespace Assets.Scripts.Server.Store.Purchases
{
    public abstract class BasePurchase : IPurchase
    {
        protected BasePurchase(string itemId, string sku, PurchaseWindowEnum window,
            PurchaseSpecificTypeEnum specificType, string name, string description, IItemPrice price,
            IPurchaseContent[] content)
        {
            ItemId = itemId;
            Sku = sku;
            Window = window;
            SpecificType = specificType;
            Name = name;
            Description = description;
            Price = price;
            Content = content;
        }

        public string ItemId { get; private set; }

        public string Sku { get; private set; }

        public PurchaseWindowEnum Window { get; private set; }

        /// <summary>
        /// Unlike the other members, Price can be replaced after construction; sorting and
        /// CompareTo use whatever price is current.
        /// </summary>
        public IItemPrice Price { get; set; }

        public PurchaseSpecificTypeEnum SpecificType { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public IPurchaseContent[] Content { get; private set; }

        public abstract bool CanBuy();

        /// <summary>
        /// The handler is what grants the purchase; each subclass decides when it is called.
        /// </summary>
        public abstract void Buy(Func<bool> onPaymentPassedSuccesfully);

        /// <summary>
        /// Each content is granted by its own type and Value, e.g. hard 100 then soft 500 adds 100
        /// gold and 500 coins. Any other type throws ArgumentOutOfRangeException, such as the Guid
        /// content of a GearPurchase; contents handled before the throw stay granted.
        /// </summary>
        public void Apply()
        {
            foreach (var content in Content)
            {
                switch (content.TypeAsEnum())
                {
                    case PurchaseInternalTypeEnum.PITHardCurrency:
                        UserProfileManager.Instance.ModifyHardCurrencyValue(content.Value);
                        break;
                    case PurchaseInternalTypeEnum.PITSoftCurrency:
                        UserProfileManager.Instance.ModifySoftCurrencyValue(content.Value);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an IPurchase.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((IPurchase) obj);
        }

        public int CompareTo(IPurchase other)
        {
            // The order is entirely IItemPrice's; PurchaseStorage.GetPurchasesByWindow sorts with
            // it to list packs cheapest first.
            return Price.CompareTo(other.Price);
        }
    }
}
