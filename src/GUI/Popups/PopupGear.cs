/*
 * Drives a gear popup with an Inventory tab and a Shop tab, a grid of gear cards filtered by four
 * category toggles, a stats preview panel and a mannequin that shows the chosen item tried on. Tab
 * toggles rebuild the grid from a source repository stored in _currentRepositoryGear, and each
 * category toggle adds or removes that slot's cards from it. Clicking a card sets _active, which
 * then drives the buttons, the stat differences against the hero's current gear and the
 * mannequin's equipment identifiers. Equip, buy and sell all act on _active, so a card must have
 * been clicked first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Audio;
using Assets.Scripts.Extensions;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Elements;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Helpers;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;
using Assets.Scripts.Interfaces;
using UnityEngine;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupGear : PopupBaseHasMannequin
    {
        /// <summary>
        /// Which tab is showing; SetChangableUiState reads it to decide between buy controls and
        /// equip/sell controls.
        /// </summary>
        private enum TabGearShowEnum
        {
            Undefined,
            Inventory,
            Shop,
        }

        /// <summary>
        /// Local Y position the scroll view is moved back to whenever the grid contents are reset.
        /// </summary>
        private const int OffsetVerticalForScrollView = 440;

        public UIToggle _BtnAnotherArmItems;
        public UIButton _BtnBuy;
        public UIToggle _BtnChestItems;
        public UIButton _BtnEquip;
        public UIToggle _BtnHelmetItems;
        public UIButton _BtnSell;
        public UIToggle _BtnSwitchToInventory;
        public UIToggle _BtnSwitchToShop;
        public UIToggle _BtnWeaponItems;
        public UIGrid _GridGearItems;
        public UILabel _LblActiveGearArmor;
        public UILabel _LblActiveGearDamage;
        public UILabel _LblActiveGearDiffArmor;
        public UILabel _LblActiveGearDiffDamage;
        public UILabel _LblActiveGearDiffHealth;
        public UILabel _LblActiveGearHealth;
        public UILabel _LblActiveGearName;
        public UILabel _LblCost;
        public UILabel _LblHeroArmor;
        public UILabel _LblHeroDamage;
        public UILabel _LblHeroExp;
        public UILabel _LblHeroHealth;
        public UILabel _LblHeroLevel;
        public UILabel _LblTitle;
        public AudioClip _SoundGearClick;
        public UISprite _SpriteCurrency;
        public UIProgressBar _pbHeroExp;

        /// <summary>
        /// Every card currently in the grid, so they can be unsubscribed and destroyed together or
        /// by slot.
        /// </summary>
        private readonly List<EQUIGearItem> _gearItemsUI = new List<EQUIGearItem>();
        /// <summary>
        /// Gear picked by the last card click; Equip, Buy, Sell and the stats panel all read it and
        /// assume it is set.
        /// </summary>
        private IGearInfo _active;
        /// <summary>
        /// Source for category cards: the player's owned gear on the Inventory tab, or a temporary
        /// set of purchasable gear on the Shop tab.
        /// </summary>
        private IRepositoryGeneric<EntityGear> _currentRepositoryGear;
        private IGameBalanceDataService _gameBalanceDataService;
        private IHeroInfo _hero;
        /// <summary>
        /// Equipment the mannequin shows; it starts as the hero's worn gear and is replaced by a
        /// try-on set on each card click.
        /// </summary>
        private List<EquipmentIdentifierStruct> _equipmentIdentifiers = new List<EquipmentIdentifierStruct>();
        /// <summary>
        /// True until the first Inventory build has switched all four category toggles on.
        /// </summary>
        private bool _isFirstFilling = true;
        private IPurchaseStorage _purchaseStorage;
        private IRepositoryGeneric<EntityGear> _repositoryGearGlobal;
        private IRepositoryGeneric<EntityGear> _repositoryGearPlayer;
        private IServiceHeroes _storageHeroes;
        private TabGearShowEnum _tabActive;

        /// <summary>
        /// Tells the mannequin base class which view area this popup renders into.
        /// </summary>
        private PopupGear()
        {
            _MannequinViewArea = MannequinViewArea.PopupGearStorage;
        }

        private void MakeTestLevelUp()
        {
            _hero.IncreaseExp(10000);
            HelperDataSync.SyncRepositoryHero();
        }

        /// <summary>
        /// Looks up the store entry for the active gear; a missing entry throws rather than failing
        /// silently, and a completed purchase equips the item through OnPurchaseSuccess.
        /// </summary>
        private void BuyGear()
        {
            var purchase = _purchaseStorage.GetPurchaseById(_active.ID);
            if (purchase == null)
                throw new UnityException("Purchase is null");
            purchase.Buy(OnPurchaseSuccess);
        }

        /// <summary>
        /// Opens a child sell popup for the active gear, handing it the player's gear repository
        /// cast to the server-synced base type it requires.
        /// </summary>
        private void SellGear()
        {
            var sellWindow = UIManager.Instance.CreateNewUIElement<PopupSellGear>(UIElementTypeEnum.PopupGearSell, this);
            sellWindow.InitParams(_active, (BaseRepositoryServerSynced<EntityGear>) _repositoryGearPlayer);
        }

        /// <summary>
        ///     This called when user clicked buy for gear and delegate is called when purchase is success.
        /// </summary>
        /// <returns>Success of operation?</returns>
        private bool OnPurchaseSuccess()
        {
            // A bought item is equipped right away, which also refreshes the grid, the hero stats
            // and the synced repositories.
            ApplyItemToHeroInventory();

            return true;
        }

        /// <summary>
        /// Adds one card per gear item of the given slot group whose role matches the hero's role
        /// or is None, ordered by ascending level.
        /// </summary>
        private void AddGearToGridBySlotType(GearSlotTypeEnum typeSlot, IRepositoryGeneric<EntityGear> repository)
        {
            var gearsWhereRequestSlot = repository.GetMany(w => (w.DependencyRole == _hero.Role || w.DependencyRole == PlayerRoleEnum.None ) && w.TypeGear.GetAttribute<GearGroupAttribute>().Value == typeSlot);
            gearsWhereRequestSlot = gearsWhereRequestSlot.OrderBy(o => o.Level);

            // On the very first display the tracked list is emptied without destroying any
            // objects, and the stored flag is cleared so this happens once.
            if (StaticUserUiDataStorage.IsFirstTimeShowGear.Value)
            {
                _gearItemsUI.Clear();
                StaticUserUiDataStorage.IsFirstTimeShowGear.Value = false;
            }


            var arrGearsReq = gearsWhereRequestSlot.ToList();
            
            foreach (var item in arrGearsReq)
            {
                
                // The gear item matching the currently active free skin (same role and resource
                // path) gets no card.
                if (StaticUserUiDataStorage.FreeSkinIsOn.Value && StaticUserUiDataStorage.FreeSkinPlayerRole == item.DependencyRole &&
                    StaticUserUiDataStorage.FreeSkinSkinResourcePath == item.Name)
                {
                    continue;
                }
                
                var eqi = UIManager.Instance.CreateNewUiItem<EQUIGearItem>(UIElementTypeEnum.ItemGear, item);

                eqi.SetUIDependenciesByItem(item);
                
                _GridGearItems.AddChild(eqi.transform);
                // Items above the hero's level get a red label; for example a level 7 item shown
                // to a level 5 hero.
                if (item.Level > _hero.Level)
                    eqi.GetComponentInChildren<UILabel>().color = Color.red;


                // Hiding the toggle marks this as a category card; the slot removal below uses
                // that mark to tell these cards apart from equipped-gear cards.
                NGUITools.SetActive(eqi.GetComponentInChildren<UIToggle>().gameObject, false);


                // Every card's Activate event goes to the same handler, which looks the gear up by
                // the ID it carries.
                eqi.Activate += OnActivateEQUIGearItem;
                _gearItemsUI.Add(eqi);
            }
        }

        /// <summary>
        ///     Remove all items
        /// </summary>
        /// <param name="typeSlot"></param>
        private void RemoveItemsFromGridBySlotType(GearSlotTypeEnum typeSlot)
        {
            // Undefinied acts as "everything": every card is unsubscribed, detached from the grid
            // and destroyed.
            if (typeSlot == GearSlotTypeEnum.Undefinied)
            {
                foreach (var item in _gearItemsUI)
                {
                    item.Activate -= OnActivateEQUIGearItem;
                    _GridGearItems.RemoveChild(item.transform);
                    NGUITools.Destroy(item.gameObject);
                }
                _gearItemsUI.Clear();
            }
            else
            {
                // GetComponentInChildren skips inactive objects, so cards whose toggle was hidden
                // return null here and are removed, while equipped-gear cards with an active
                // toggle stay when a category is switched off.
                foreach (var item in _gearItemsUI)
                    if (item.Item.TypeGear.GetAttribute<GearGroupAttribute>().Value == typeSlot && item.GetComponentInChildren<UIToggle>() == null)
                    {
                        item.Activate -= OnActivateEQUIGearItem;
                        _GridGearItems.RemoveChild(item.transform);
                        NGUITools.Destroy(item.gameObject);
                    }
                // Applies the same condition as the loop so the list drops exactly the cards that
                // were destroyed.
                _gearItemsUI.RemoveAll(r => r.Item.TypeGear.GetAttribute<GearGroupAttribute>().Value == typeSlot && r.GetComponentInChildren<UIToggle>() == null);
            }
        }

        /// <summary>
        /// Each of these four handlers follows its toggle: on adds that slot's cards from the
        /// current source and makes them draggable; off removes them and scrolls back to the top.
        /// </summary>
        private void SetAppearanceOfAnotherArmItems()
        {
            if (_BtnAnotherArmItems.value)
            {
                AddGearToGridBySlotType(GearSlotTypeEnum.ArmAnother, _currentRepositoryGear);
                AttachDragPanelToUiGearItems();
            }
            else if (!_BtnAnotherArmItems.value)
            {
                RemoveItemsFromGridBySlotType(GearSlotTypeEnum.ArmAnother);
                ResetScrollView();
            }
        }

        private void SetAppearanceOfWeapons()
        {
            if (_BtnWeaponItems.value)
            {
                AddGearToGridBySlotType(GearSlotTypeEnum.ArmWeapon, _currentRepositoryGear);
                AttachDragPanelToUiGearItems();
            }
            else if (!_BtnWeaponItems.value)
            {
                RemoveItemsFromGridBySlotType(GearSlotTypeEnum.ArmWeapon);
                ResetScrollView();
            }
        }

        private void SetAppearanceOfChests()
        {
            if (_BtnChestItems.value)
            {
                AddGearToGridBySlotType(GearSlotTypeEnum.Body, _currentRepositoryGear);
                AttachDragPanelToUiGearItems();
            }
            else if (!_BtnChestItems.value)
            {
                RemoveItemsFromGridBySlotType(GearSlotTypeEnum.Body);
                ResetScrollView();
            }
        }

        private void SetAppearanceOfHelmets()
        {
            if (_BtnHelmetItems.value)
            {
                AddGearToGridBySlotType(GearSlotTypeEnum.Head, _currentRepositoryGear);
                AttachDragPanelToUiGearItems();
            }
            else if (!_BtnHelmetItems.value)
            {
                RemoveItemsFromGridBySlotType(GearSlotTypeEnum.Head);
                ResetScrollView();
            }
        }

        /// <summary>
        /// Moves the scroll view back to its start position and clears the panel clip offset, so a
        /// shorter list is not left scrolled past its end.
        /// </summary>
        private void ResetScrollView()
        {
            var scrollView = GetComponentInChildren<UIScrollView>();
            scrollView.transform.localPosition = new Vector3(0f, OffsetVerticalForScrollView, 0f);
            scrollView.panel.clipOffset = new Vector2(0f, 0f);
        }

        /// <summary>
        ///     Hero gear is changed to current choosed item
        /// </summary>
        private void ApplyItemToHeroInventory()
        {
            // Puts the active item into the hero's gear set; later steps rebuild the UI from the
            // updated set.
            _hero.GearSet.UpdateGearItem(_active);

            // Assigning true to a toggle that is already true raises no change event, so in that
            // case the inventory rebuild is called directly.
            if (!_BtnSwitchToInventory.value)
                _BtnSwitchToInventory.value = true;
            else 
                SwitchToInventoryUI();

            FillHeroStatsUi();
            // Pushes the changed gear state to every gear repository after the local UI is
            // updated.
            HelperDataSync.SyncAllGearableRepositories();

        }

        /// <summary>
        ///     Drag scroll content by every instance of  UI gear item (I don't know whats when panel has multiple dragscrols).
        /// </summary>
        private void AttachDragPanelToUiGearItems()
        {
            // Adds a UIDragScrollView only to cards that lack one, so repeated calls after each
            // category toggle do not stack components.
            foreach (var item in _gearItemsUI)
            {
                var dragPanel = item.gameObject.GetComponent<UIDragScrollView>();

                if (dragPanel == null)
                {
                    dragPanel = item.gameObject.AddComponent<UIDragScrollView>();
                    dragPanel.scrollView = GetComponent<UIScrollView>();
                }
            }
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
            // Buttons are dispatched by their GameObject name, so each of the three buttons needs
            // a distinct name.
            _ClickActions.Add(_BtnEquip.name, ApplyItemToHeroInventory);
            _ClickActions.Add(_BtnBuy.name, BuyGear);
            _ClickActions.Add(_BtnSell.name, SellGear);


            // NGUI toggles call these handlers on each value change, both on and off; each handler
            // checks the value itself.
            _BtnHelmetItems.onChange.Add(new EventDelegate(SetAppearanceOfHelmets));
            _BtnChestItems.onChange.Add(new EventDelegate(SetAppearanceOfChests));
            _BtnWeaponItems.onChange.Add(new EventDelegate(SetAppearanceOfWeapons));
            _BtnAnotherArmItems.onChange.Add(new EventDelegate(SetAppearanceOfAnotherArmItems));
            _BtnSwitchToInventory.onChange.Add(new EventDelegate(SwitchToInventoryUI));
            _BtnSwitchToShop.onChange.Add(new EventDelegate(SwitchToShopUI));
        }

        protected override void FillUIElementsInfo()
        {
            base.FillUIElementsInfo();
            
            FillHeroStatsUi();

            // Invariant culture keeps numbers free of locale-specific formatting.
            _LblHeroLevel.text = _hero.Level.ToString(CultureInfo.InvariantCulture);

            // Experience needed for the hero's current level; when the lookup returns 0 the label
            // shows only the current XP, for example "1,500" rather than "1,500/3,000".
            var expCountCurrent = _gameBalanceDataService.GetExpCountToNextLevel(_hero.Level);
            if (expCountCurrent != 0)
                _LblHeroExp.text = _hero.Xp.ToCommaString() + "/" + expCountCurrent.ToCommaString();
            else
                _LblHeroExp.text = _hero.Xp.ToCommaString();

            _pbHeroExp.value = _hero.Xp/(float)expCountCurrent;
        }

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            // Resolves the shared singletons once per popup; everything below depends on _hero, so
            // this must run before the other setup methods.
            _storageHeroes = RepositoryHeroes.Instance;
            _hero = _storageHeroes.CurrentHero;
            _repositoryGearPlayer = RepositoryGearPlayer.Instance;
            _repositoryGearGlobal = RepositoryGearGlobal.Instance;
            _purchaseStorage = PurchaseStorage.Instance;
            _gameBalanceDataService = GameBalanceManager.Instance;
            
            // The mannequin first shows exactly what the hero is wearing, before any card is
            // clicked.
            _equipmentIdentifiers = _hero.GearSet.ToEquipmentIdentifierStructCollection();
        }

        public override void Close()
        {
            base.Close();


            if (Parent.ObjectType == UIElementTypeEnum.PopupPause)
            {
            }
        }

        /// <summary>
        /// Card click handler: resolves the gear from the global repository by the event's ID,
        /// moves the glow highlight to that card, then refreshes buttons, the stats preview and the
        /// mannequin in that order.
        /// </summary>
        private void OnActivateEQUIGearItem(object sender, EventArgsGeneric<Guid> eventArgsGeneric)
        {
            SoundManager.Instance.PlaySoundOneShot(_SoundGearClick);
            // The hero's gear set doubles as a repository, which lets the worn-gear checks below
            // look items up by ID.
            var repositoryGearHero = (IRepositoryGeneric<EntityGear>)_hero.GearSet;
            _active = _repositoryGearGlobal.GetItemById(eventArgsGeneric.SomeObject);

            // A missing ID stops the handler here, so the buttons, stats and mannequin keep
            // showing the previous selection.
            if (_active == null)
            {
                UnityEngine.Debug.LogError("Active gear item is null after init");
                return;
            }

            var sender1 = _gearItemsUI.FirstOrDefault(f => f.Item.ID == eventArgsGeneric.SomeObject);
            if (sender1 != null)
            {
                NGUITools.SetActive(sender1._SpriteGlow.gameObject, true);
            }

            // Turns off the glow on every other card so only the clicked one stays highlighted.
            foreach (var item in _gearItemsUI)
            {
                if (item._SpriteGlow.enabled && item.Item.ID != _active.ID)
                {
                    NGUITools.SetActive(item._SpriteGlow.gameObject, false);
                }
            }

            SetChangableUiState(repositoryGearHero);

            FillUiStatsPanel();

            RefreshMannequinGear(repositoryGearHero);
        }

        /// <summary>
        /// Shows the action controls that fit the current tab for the active gear.
        /// </summary>
        private void SetChangableUiState(IRepositoryGeneric<EntityGear> repositoryGearHero)
        {
            if (_tabActive == TabGearShowEnum.Shop)
            {
                NGUITools.SetActive(_LblCost.gameObject, true);
                NGUITools.SetActive(_SpriteCurrency.gameObject, true);
                NGUITools.SetActive(_BtnBuy.gameObject, true);
                var purchase = _purchaseStorage.GetPurchaseById(_active.ID);
                // Shop tab: price text and currency sprite come from the item's store entry, so
                // every shop item must have a purchase entry.
                _LblCost.text = purchase.Price.Value.ToString(CultureInfo.InvariantCulture);
                _SpriteCurrency.spriteName = UiConstants.UiCurrencySprites[purchase.Price.Currency];
                HelperNGUI.SetButtonActiveState(_BtnBuy, true);


                // Buy is disabled if the hero already wears the item, the player already owns it,
                // or its level is above the hero's level.
                if (repositoryGearHero.GetItemById(_active.ID) != null || _repositoryGearPlayer.GetItemById(_active.ID) != null || _active.Level > _hero.Level)
                {
                    _BtnBuy.isEnabled = false;
                }
            }
            else if (_tabActive == TabGearShowEnum.Inventory)
            {
                NGUITools.SetActive(_BtnSell.gameObject, true);
                NGUITools.SetActive(_BtnEquip.gameObject, true);
                _BtnEquip.isEnabled = true;

                // Gear already worn has nothing to equip or sell, so both buttons are hidden for
                // it.
                if (repositoryGearHero.GetItemById(_active.ID) != null)
                {
                    NGUITools.SetActive(_BtnSell.gameObject, false);
                    NGUITools.SetActive(_BtnEquip.gameObject, false);
                }

                // Over-level gear stays visible but cannot be equipped.
                if (_active.Level > _hero.Level)
                    _BtnEquip.isEnabled = false;
            }
        }

        /// <summary>
        /// Builds a throwaway gear set copied from the hero's worn gear, applies the active item in
        /// try-on mode and stores the result for the mannequin, so the real gear set is untouched.
        /// </summary>
        private void RefreshMannequinGear(IRepositoryGeneric<EntityGear> repositoryGearHero)
        {
            IGearSet gearSetFake = new RepositoryGearHero();

            foreach (var item in repositoryGearHero.GetAll())
            {
                gearSetFake.Add(item);
            }

            gearSetFake.UpdateGearItemTryOnMode(_active);
  
            // TurnOnActivePlayer later hands these identifiers to the animated player object.
            _equipmentIdentifiers = gearSetFake.ToEquipmentIdentifierStructCollection();
           
            
            RefreshMannequin(_storageHeroes.CurrentHero.Role);
        }

        /// <summary>
        /// Resets the preview panel to an empty name and zero stats in the neutral colour, used
        /// whenever the tab changes.
        /// </summary>
        private void ClearUiActiveGearStatsPanel()
        {
            _LblActiveGearName.text = string.Empty;
            _LblActiveGearArmor.text = "0";
            _LblActiveGearHealth.text = "0";
            _LblActiveGearDamage.text = "0";

            SetDiffLabel(0, _LblActiveGearDiffHealth);
            SetDiffLabel(0, _LblActiveGearDiffArmor);
            SetDiffLabel(0, _LblActiveGearDiffDamage);
        }

        /// <summary>
        /// Shows the hero's total stats, which include equipped gear.
        /// </summary>
        private void FillHeroStatsUi()
        {
            _LblHeroArmor.text = _hero.FullStats.Armor.ToString(CultureInfo.InvariantCulture);
            _LblHeroHealth.text = _hero.FullStats.Health.ToString(CultureInfo.InvariantCulture);
            _LblHeroDamage.text = _hero.FullStats.Damage.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///     Filling active stats panel.
        /// </summary>
        private void FillUiStatsPanel()
        {
            // Preview stats swap the active item into its slot. Example: hero armor 50 with an
            // equipped helmet of armor 10 and an active helmet of armor 15 gives 50 - 10 + 15 =
            // 55, so the difference is +5; with an empty slot the item's stats are simply added.
            var heroFullStats = _hero.FullStats;
            var itemAbstract =
                _hero.GearSet.Get(_active.TypeGear.GetAttribute<GearGroupAttribute>().Value);
            var activeHeroFullStats = itemAbstract != null
                ? _hero.FullStats
                              - _hero.GearSet.Get(
                                   _active.TypeGear.GetAttribute<GearGroupAttribute>().Value).Stats +
                              _active.Stats
                : _hero.FullStats + _active.Stats;

            _LblActiveGearName.text = _active.Name;
            _LblActiveGearArmor.text = _active.Stats.Armor.ToString(CultureInfo.InvariantCulture);
            _LblActiveGearHealth.text = _active.Stats.Health.ToString(CultureInfo.InvariantCulture);
            _LblActiveGearDamage.text = _active.Stats.Damage.ToString(CultureInfo.InvariantCulture);

            var diffHealth = activeHeroFullStats.Health - heroFullStats.Health;
            var diffArmor = activeHeroFullStats.Armor - heroFullStats.Armor;
            var diffDamage = activeHeroFullStats.Damage - heroFullStats.Damage;
            SetDiffLabel(diffHealth, _LblActiveGearDiffHealth);
            SetDiffLabel(diffArmor, _LblActiveGearDiffArmor);
            SetDiffLabel(diffDamage, _LblActiveGearDiffDamage);
        }

        /// <summary>
        /// Shows a stat change: negative values in red with their minus sign, positive values in
        /// green with a leading plus (for example "+5"), and zero as "0" in a neutral blue-grey.
        /// </summary>
        private void SetDiffLabel(int diff, UILabel label)
        {
            label.text = 0.ToString(CultureInfo.InvariantCulture);
            if (diff < 0)
            {
                label.color = new Color(0.9f, 0f, 0f);
                label.text = diff.ToString(CultureInfo.InvariantCulture);
            }
            else if (diff > 0)
            {
                label.color = new Color(35f/255, 145f/255, 0f);
                label.text = "+" + diff.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                label.color = new Color(48f / 255, 67f / 255, 80f / 255);
            }
        }

        /// <summary>
        /// After the base class enables the player object, applies the current equipment
        /// identifiers so the mannequin shows worn or tried-on gear.
        /// </summary>
        protected override void TurnOnActivePlayer(IObjectStorage<PuzzleGameObject> objectStorage, PlayerRoleEnum playerRole, MannequinViewArea viewArea)
        {
            base.TurnOnActivePlayer(objectStorage, playerRole, viewArea);
            var gameObject = objectStorage.GetAnimatedPlayerObject(playerRole, true);
            gameObject.SetTestEquipmentIdentifiers(_equipmentIdentifiers);
        }


        /// <summary>
        /// Public entry points only set the toggle; the toggle's change handler performs the actual
        /// switch.
        /// </summary>
        public void PickTabInventory()
        {
            _BtnSwitchToInventory.value = true;
        }

        public void PickTabShop()
        {
            _BtnSwitchToShop.value = true;
        }

        /// <summary>
        /// Both tab toggles fire on every change, so this returns early when the shop toggle is
        /// being switched off.
        /// </summary>
        private void SwitchToShopUI()
        {
            if (!_BtnSwitchToShop.value) return;

            // Disabling the active tab's collider keeps it from being clicked again while it is
            // already showing.
            _BtnSwitchToInventory.GetComponent<BoxCollider>().enabled = true;
            _BtnSwitchToShop.GetComponent<BoxCollider>().enabled = false;

            ClearUiActiveGearStatsPanel();

            _tabActive = TabGearShowEnum.Shop;

            // Builds the shop list from global gear that has a store entry, so gear without a
            // purchase never appears in the shop.
            IRepositoryGeneric<EntityGear> repositoryGearTemp = new RepositoryGearTemp();

            foreach (var gear in _repositoryGearGlobal.GetAll())
            {
                if (_purchaseStorage.GetPurchaseById(gear.ID) != null)
                    repositoryGearTemp.Add(gear);
            }

            _currentRepositoryGear = repositoryGearTemp;

            _LblTitle.text = UiConstants.UiPopupGearTitles[PopupGearStateEnum.Shop];
            // Clears every card, including equipped-gear cards, before the categories are refilled
            // from the shop source.
            RemoveItemsFromGridBySlotType(GearSlotTypeEnum.Undefinied);

            // Category toggles keep their current state across tab switches; each handler adds
            // cards only for the toggles that are on.
            SetAppearanceOfAnotherArmItems();
            SetAppearanceOfChests();
            SetAppearanceOfHelmets();
            SetAppearanceOfWeapons();

            // Action buttons stay hidden until a card is clicked, since nothing is selected after
            // a switch.
            NGUITools.SetActive(_BtnEquip.gameObject, false);
            NGUITools.SetActive(_BtnSell.gameObject, false);
            NGUITools.SetActive(_BtnBuy.gameObject, false);
            NGUITools.SetActive(_SpriteCurrency.gameObject, false);
            NGUITools.SetActive(_LblCost.gameObject, false);
        }

        /// <summary>
        /// Rebuilds the Inventory tab: worn gear first, shown with an active toggle, then the
        /// player's owned gear for each enabled category.
        /// </summary>
        public void SwitchToInventoryUI()
        {
            if (!_BtnSwitchToInventory.value) return;

            _BtnSwitchToInventory.GetComponent<BoxCollider>().enabled = false;
            _BtnSwitchToShop.GetComponent<BoxCollider>().enabled = true;
            ClearUiActiveGearStatsPanel();


            _tabActive = TabGearShowEnum.Inventory;

            _currentRepositoryGear = _repositoryGearPlayer;

            _LblTitle.text = UiConstants.UiPopupGearTitles[PopupGearStateEnum.Inventory];
            RemoveItemsFromGridBySlotType(GearSlotTypeEnum.Undefinied);

            foreach (var gear in _hero.GearSet.AsEnumebable())
            {
                var item = UIManager.Instance.CreateNewUiItem<EQUIGearItem>(UIElementTypeEnum.ItemGear, gear);
                item.SetUIDependenciesByItem(gear);
                // These cards keep their toggle active and checked, which marks them as worn gear
                // and protects them from category removal.
                item.GetComponentInChildren<UIToggle>().value = true;
                item.GetComponentInChildren<BoxCollider>().enabled = true;
                
                _gearItemsUI.Add(item);
                _GridGearItems.AddChild(item.transform);
                // Scale is reset after parenting so the card keeps its intended size inside the
                // grid.
                item.transform.localScale = Vector3.one;
                item.Activate += OnActivateEQUIGearItem;
            }


            // On the first build, switching each toggle on fires its change handler, which adds
            // that category; on later builds the toggles are already on and would raise no event,
            // so the handlers are called directly.
            if (_isFirstFilling)
            {
                _BtnWeaponItems.value = true;
                _BtnAnotherArmItems.value = true;
                _BtnHelmetItems.value = true;
                _BtnChestItems.value = true;
                _isFirstFilling = false;
            }
            else
            {
                SetAppearanceOfAnotherArmItems();
                SetAppearanceOfChests();
                SetAppearanceOfHelmets();
                SetAppearanceOfWeapons();
            }

            NGUITools.SetActive(_BtnEquip.gameObject, false);
            NGUITools.SetActive(_BtnSell.gameObject, false);
            NGUITools.SetActive(_BtnBuy.gameObject, false);
            NGUITools.SetActive(_SpriteCurrency.gameObject, false);
            NGUITools.SetActive(_LblCost.gameObject, false);

            // Starts the rebuilt list from the top.
            ResetScrollView();
        }
    }
}
