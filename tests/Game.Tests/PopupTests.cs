/*
 * Drives popups through click commands on named UI objects, then checks the labels shown and the
 * state they change: settings sliders, hero name, sign-in button, gear inventory, shop and sale.
 * Gear tests find a listed EQUIGearItem by item name and send OnClick to its main texture. A frame
 * then passes so the popup's labels update before they are read. Several tests start TestPlayer
 * again on the same data folder to check that a change was saved.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Audio;
using Assets.Scripts.GUI.Elements;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Facebook;

using Player;

using Xunit;

using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class PopupTests
    {
        [Fact]
        public void SettingsSlidersSwitchMusicAndSoundOffAndStayOffAfterARestart()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnSettings");
            // One click on each slider turns music and sound off.
            host.Execute("click SliderMusic");
            host.Execute("click SliderSound");
            Assert.False(SoundManager.Instance.StateMusic);

            // Restarts and reopens settings, so the sliders are built from the saved state and
            // must all show 0.
            TestPlayer.Start(TestPlayer.DataFolder).Execute("click BtnSettings");

            Assert.False(SoundManager.Instance.StateMusic);
            Assert.False(SoundManager.Instance.StateSound);
            Assert.All(Object.FindObjectsOfType<UISlider>(), s => Assert.Equal(0f, s.value));
        }

        [Fact]
        public void HeroNameTypedInTheSettingsIsSaved()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnSettings");
            // FindObjectOfType returns the first UIInput in the scene, here the name box of the
            // open settings popup.
            var nameBox = Object.FindObjectOfType<UIInput>();
            nameBox.value = "Conan";
            nameBox.Submit();
            host.Execute("click btnClose");

            TestPlayer.Start(TestPlayer.DataFolder);

            Assert.Equal("Conan", RepositoryHeroes.Instance.CurrentHero.Name);
        }

        [Fact]
        public void FacebookButtonLogsInAndOut()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnSettings");
            // The logout in finally runs even when an assertion fails, so later tests start signed
            // out.
            try
            {
                host.Execute("click Profile/BtnFacebook");
                // Sign-in completes over several frames. The two extra frames let the status label
                // refresh.
                host.FramesUntil(() => ServerTools.Instance.IsLogged);
                host.Frames(2);
                Assert.Contains("UI PopupSettings: LblStatusLogin \"Logout\"", host.Show());

                host.Execute("click Profile/BtnFacebook");
                // Logout is checked at once, with no frames in between.
                Assert.False(ServerTools.Instance.IsLogged);
                Assert.Contains("UI PopupSettings: LblStatusLogin \"Login\"", host.Show());
            }
            finally
            {
                FbManager.Instance.FbLogout();
            }
        }

        [Fact]
        public void ChosenGearShowsItsStatDifferencesAndIsEquippedUnlessItsLevelIsTooHigh()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnGear");

            Choose(host, "Primitive Sword");
            // The sword shows 5 damage, +1 over the current gear. Zero health and armour
            // differences show it changes neither.
            Assert.Contains("LblActiveGearName \"Primitive Sword\", LblActiveGearHealth \"0\", LblActiveGearDiffHealth \"0\", LblActiveGearArmor \"0\", LblActiveGearDiffArmor \"0\", LblActiveGearDamage \"5\", LblActiveGearDiffDamage \"+1\"", host.Show());
            host.Execute("click BtnEquip");
            Assert.Contains(RepositoryHeroes.Instance.CurrentHero.GearSet.AsEnumebable(), g => g.Name == "Primitive Sword");

            Choose(host, "Battered Helmet");
            // No equip button is shown for the helmet.
            Assert.DoesNotContain("BtnEquip", host.Show());
        }

        [Fact]
        public void GearBoughtWithEnoughCoinsIsPaidAndEquipped()
        {
            // A fresh start holds 0 coins (see the sale test), so the hero has exactly 500.
            var host = StartLevelTwoHeroInTheShop(500);

            Choose(host, "Battered Sword");
            host.Execute("click BtnBuy");

            // 500 - 350 = 150, the Battered Sword's price.
            Assert.Equal(350, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.Contains(RepositoryHeroes.Instance.CurrentHero.GearSet.AsEnumebable(), g => g.Name == "Battered Sword");
        }

        [Fact]
        public void GearWithTooFewCoinsIsNotBoughtAndTheNotEnoughPopupOpens()
        {
            var host = StartLevelTwoHeroInTheShop(100);

            Choose(host, "Battered Sword");
            host.Execute("click BtnBuy");

            // 100 coins fall short of 150, so the balance is unchanged.
            Assert.Equal(100, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.DoesNotContain(RepositoryHeroes.Instance.CurrentHero.GearSet.AsEnumebable(), g => g.Name == "Battered Sword");
            Assert.Contains("UI PopupNotEnough: LblTitle \"Not enough Coins!\"", host.Show());
        }

        [Fact]
        public void SoldGearIsConfirmedAndPaysItsPrice()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnGear");

            Choose(host, "Primitive Sword");
            host.Execute("click BtnSell");
            Assert.Contains("UI PopupSellGear: LblQuestion \"Sell this item for\", LblCurrencyCount \"50\"", host.Show());
            host.Execute("click BtnYes");

            // Starting from 0 coins, the 50 offered in the confirmation popup becomes the whole
            // balance.
            Assert.Equal(50, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.DoesNotContain(RepositoryGearPlayer.Instance.GetAll(), g => g.Name == "Primitive Sword");
        }

        [Fact]
        public void GearListsEachItemOnceFromItsFirstOpening()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnGear");
            var inventory = Listed();
            host.Execute("click BtnSwitchToShop");
            var shop = Listed();
            host.Execute("click BtnSwitchToInventory");

            // Distinct keeps the first of each name in order, so any repeated name makes the list
            // differ from itself.
            Assert.Equal(inventory.Distinct(), inventory);
            Assert.Equal(shop.Distinct(), shop);
            // Switching back to the inventory must list the same items as the first opening.
            Assert.Equal(inventory, Listed());
        }

        private static PlayerHost StartLevelTwoHeroInTheShop(int coins)
        {
            var host = TestPlayer.Start();
            // As in the level-up test, 100 exp takes a fresh hero to level 2.
            RepositoryHeroes.Instance.CurrentHero.IncreaseExp(100);
            UserProfileManager.Instance.ModifySoftCurrencyValue(coins);
            host.Execute("click BtnGear");
            host.Execute("click BtnSwitchToShop");
            return host;
        }

        /// <summary>The names of the gear items listed in the gear popup, in order.</summary>
        private static List<string> Listed()
        {
            // Names are sorted, so the order of objects in the scene does not matter, and
            // duplicates stay in the list.
            return Object.FindObjectsOfType<EQUIGearItem>().Select(i => i.Item.Name).OrderBy(n => n).ToList();
        }

        /// <summary>Clicks the picture of the listed gear item of that name, as the player would.</summary>
        private static void Choose(PlayerHost host, string gearName)
        {
            // First throws if no listed item has that name.
            var item = Object.FindObjectsOfType<EQUIGearItem>().First(i => i.Item.Name == gearName);
            // SendMessage calls OnClick on the texture object's components, as a real click would.
            item._TextureMain.SendMessage("OnClick");
            host.Frames(1);
        }
    }
}
