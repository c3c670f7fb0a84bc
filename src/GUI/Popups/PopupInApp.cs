/*
 * Shows the in-app store with a soft-currency tab and a hard-currency tab. The title follows
 * whichever tab is selected. PreInitAndSubscribe finds both tab toggles by scene object name and
 * hooks their onChange to OnTabChanged. FillUIElementsInfo binds each prepared purchase item to
 * the purchase at the same index in its window's list. OpenTab lets callers switch tabs through
 * the same toggle path.
 */
using System.Collections.Generic;
using Assets.Scripts.GUI.Elements;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using UnityEngine;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupInApp : PopupBase
    {
        public const string EQStringInAppTabSoftCur = "tpBuySoftCur";
        public const string EQStringInAppTabHardCur = "tpBuyHardCur";

        public EQUIPurchaseCurrencyItem[] _CollectionUiPurchasesHardCur;
        public EQUIPurchaseCurrencyItem[] _CollectionUiPurchasesSoftCur;
        public UILabel _LblTitle;

        public GameObject _TabBuyHardCur;
        public GameObject _TabBuySoftCur;
        private IPurchaseStorage _inAppStorage;
        /// <summary>
        /// Maps each tab type to its toggle; each key is added once in PreInitAndSubscribe.
        /// </summary>
        private readonly Dictionary<InAppTabType, UIToggle> _tabs = new Dictionary<InAppTabType, UIToggle>();

        private InAppTabType _typeActiveTab;

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            // Needs scene objects with exactly these names; the toggles are looked up globally
            // rather than under this popup.
            _tabs.Add(InAppTabType.CurrencySoft, GameObject.Find(EQStringInAppTabSoftCur).GetComponent<UIToggle>());
            _tabs.Add(InAppTabType.CurrencyHard, GameObject.Find(EQStringInAppTabHardCur).GetComponent<UIToggle>());
            _inAppStorage = Assets.Scripts.Server.Store.PurchaseStorage.Instance;

            foreach (KeyValuePair<InAppTabType, UIToggle> item in _tabs)
            {
                item.Value.onChange.Add(new EventDelegate(OnTabChanged));
            }
        }

        private void OnTabChanged()
        {
            // Soft is checked last, so if both toggles report true the soft tab wins the title.
            if (_tabs[InAppTabType.CurrencyHard].value)
            {
                _typeActiveTab = InAppTabType.CurrencyHard;
            }
            if (_tabs[InAppTabType.CurrencySoft].value)
            {
                _typeActiveTab = InAppTabType.CurrencySoft;
            }

            _LblTitle.text = UiConstants.UiInAppTitles[_typeActiveTab];
        }

        protected override void FillUIElementsInfo()
        {
            base.FillUIElementsInfo();
            InitItemsUI();
        }

        /// <summary>
        /// Slot i gets purchase i. Each window must return at least as many purchases as there are
        /// UI items, and any extra purchases are not shown.
        /// </summary>
        private void InitItemsUI()
        {
            var inAppPurchases = _inAppStorage.GetPurchasesByWindow(PurchaseWindowEnum.PTHardCurrency);
            for (int i = 0; i < _CollectionUiPurchasesHardCur.Length; i++)
            {
                _CollectionUiPurchasesHardCur[i].SetPurchaseDependencies(inAppPurchases[i]);
            }

            var softCurPurchases = _inAppStorage.GetPurchasesByWindow(PurchaseWindowEnum.PTSoftCurrency);
            for (int i = 0; i < _CollectionUiPurchasesSoftCur.Length; i++)
            {
                _CollectionUiPurchasesSoftCur[i].SetPurchaseDependencies(softCurPurchases[i]);
            }
        }
        public void OpenTab(InAppTabType tabType)
        {
            foreach (KeyValuePair<InAppTabType, UIToggle> item in _tabs)
            {
                if (item.Key == tabType)
                {
                    // Setting value fires the toggle's onChange, which runs OnTabChanged and
                    // updates the title.
                    item.Value.value = true;
                }
            }
        }
    }
}
