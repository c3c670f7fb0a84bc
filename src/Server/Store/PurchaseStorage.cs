/*
 * The store catalogue. Its fixed purchases (energy refill, continues, currency packs) and the gear
 * prices by gradation are read from the shipped Resources/Storages/PurchaseStorage.json. Every
 * gear item of the global gear repository whose gradation has a price is for sale, looked up by
 * the item's id when asked. Purchases priced in dollars go through billing; their SKUs are the
 * product identifiers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Server.Store
{
    public class PurchaseStorage : IPurchaseStorage
    {
        private const string JSONStringPurchases = "purchases";
        private const string JSONStringGear = "gear";
        private const string JSONStringItemId = "item_id";
        private const string JSONStringSku = "sku";
        private const string JSONStringWindow = "window";
        private const string JSONStringSpecificType = "specific_type";
        private const string JSONStringName = "name";
        private const string JSONStringDescription = "description";
        private const string JSONStringPrice = "price";
        private const string JSONStringContent = "content";
        private const string JSONStringContentType = "type";
        private const string JSONStringContentValue = "value";
        private const string JSONStringContentOldValue = "old_value";
        private const string JSONStringGradation = "gradation";

        private static PurchaseStorage _instance;

        private readonly List<IPurchase> _purchases = new List<IPurchase>();
        private readonly Dictionary<EquipmentGradationEnum, ItemPrice> _gearPrices = new Dictionary<EquipmentGradationEnum, ItemPrice>();
        private readonly IRepositoryGeneric<EntityGear> _repositoryGearGlobal;

        /// <summary>
        /// The catalogue is read once, at construction, so it never raises this.
        /// </summary>
        public event EventHandler<EventArgs> Updated;

        private PurchaseStorage(IRepositoryGeneric<EntityGear> repositoryGearGlobal)
        {
            _repositoryGearGlobal = repositoryGearGlobal;

            string strJsonText;
            if (!FileExtensions.TryLoadFromResources(GetType().Name, out strJsonText))
            {
                throw new UnityException("Error loading from resources" + GetType().Name);
            }
            UpdateFromJSON(new JSONObject(strJsonText));
        }

        public static PurchaseStorage Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullInstance);
                }
                return _instance;
            }
        }

        public static PurchaseStorage InitInstance(IRepositoryGeneric<EntityGear> repositoryGearGlobal)
        {
            _instance = new PurchaseStorage(repositoryGearGlobal);
            return _instance;
        }

        private void UpdateFromJSON(JSONObject obj)
        {
            foreach (JSONObject jsonPurchase in obj[JSONStringPurchases].list)
            {
                _purchases.Add(CreatePurchase(jsonPurchase));
            }

            foreach (JSONObject jsonGearPrice in obj[JSONStringGear].list)
            {
                var gradation = (EquipmentGradationEnum) Enum.Parse(typeof (EquipmentGradationEnum), jsonGearPrice[JSONStringGradation].str);
                _gearPrices[gradation] = new ItemPrice(jsonGearPrice[JSONStringPrice]);
            }
        }

        private IPurchase CreatePurchase(JSONObject obj)
        {
            string itemId = obj[JSONStringItemId].str;
            string sku = obj[JSONStringSku].str;
            var window = (PurchaseWindowEnum) Enum.Parse(typeof (PurchaseWindowEnum), obj[JSONStringWindow].str);
            var specificType = (PurchaseSpecificTypeEnum) Enum.Parse(typeof (PurchaseSpecificTypeEnum), obj[JSONStringSpecificType].str);
            string name = obj[JSONStringName].str;
            string description = obj[JSONStringDescription].str;
            var price = new ItemPrice(obj[JSONStringPrice]);
            var content = obj[JSONStringContent].list.Select(c => (IPurchaseContent) CreateContent(c)).ToArray();

            if (price.Currency == CurrencyTypeEnum.Dollars)
            {
                return new InAppPurchase(itemId, sku, window, specificType, name, description, price, content);
            }
            return new CurrencyPurchase(this, itemId, sku, window, specificType, name, description, price, content);
        }

        private static PurchaseContent CreateContent(JSONObject obj)
        {
            var value = (int) obj[JSONStringContentValue].n;
            var oldValue = obj.HasField(JSONStringContentOldValue) ? (int) obj[JSONStringContentOldValue].n : value;
            return new PurchaseContent(obj[JSONStringContentType].str, value, oldValue);
        }

        /// <summary>
        /// The purchase of the gear item with this id, priced by its gradation; null when the item is
        /// not in the global gear repository or its gradation has no price.
        /// </summary>
        public ISingleInventoryItemPurchase GetPurchaseById(Guid id)
        {
            var gear = _repositoryGearGlobal.GetItemById(id);
            ItemPrice price;
            if (gear == null || !_gearPrices.TryGetValue(gear.Gradation, out price))
            {
                return null;
            }
            return new GearPurchase(this, gear, price);
        }

        /// <summary>
        /// The fixed purchases of a window, cheapest first.
        /// </summary>
        public ReadOnlyCollection<IPurchase> GetPurchasesByWindow(PurchaseWindowEnum window)
        {
            var result = _purchases.Where(p => p.Window == window).ToList();
            result.Sort();
            return result.AsReadOnly();
        }

        /// <summary>
        /// The SKUs of the purchases sold for real money, the products billing knows.
        /// </summary>
        public string[] GetIdentifiers()
        {
            return _purchases.Where(p => p.Price.Currency == CurrencyTypeEnum.Dollars).Select(p => p.Sku).ToArray();
        }

        public IPurchase GetPurchasesByProductId(string sku)
        {
            return _purchases.FirstOrDefault(p => p.Sku == sku);
        }
    }
}
