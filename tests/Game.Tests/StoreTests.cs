/*
 * Drives the coin and energy store by clicks on a fresh player whose profile is set directly
 * through UserProfileManager. The energy tests read back energy and coins after a refill. The
 * in-app tests check popup titles, log lines caught from Console, and the GoogleIAB flag that
 * decides whether a purchase is paid.
 */
using System;
using System.IO;

using Assets.Scripts.AppEngine.Infrascructure.User;

using Prime31;

using Xunit;

namespace Game.Tests
{
    public class StoreTests
    {
        /// <summary>
        /// Path of the first pack's buy button on the coins tab of the in-app popup.
        /// </summary>
        private const string BuySmallCoinsPack = "click CollectionUiPurchasesSoftCur/SoftPack1/BtnBuy";

        [Fact]
        public void EnergyRefillDebitsItsCoinsAndRefills()
        {
            var host = TestPlayer.Start();
            // With these changes energy is 2 (it reads 5 once refilled) and coins 500; the refill
            // takes 300, leaving 200.
            UserProfileManager.Instance.ModifySoftCurrencyValue(500);
            UserProfileManager.Instance.ModifyEnergy(-3);

            host.Execute("click BtnGetEnergy");
            host.Execute("click BtnRefill");

            Assert.Equal(5, UserProfileManager.Instance.Energy.TotalValue);
            Assert.Equal(200, UserProfileManager.Instance.CurrencySoft.TotalValue);
        }

        [Fact]
        public void WithTooFewCoinsNothingIsDebitedAndTheNotEnoughPopupOffersAPack()
        {
            var host = TestPlayer.Start();
            // 100 coins is below the 300 a refill takes, so the click changes nothing and opens
            // the not-enough popup.
            UserProfileManager.Instance.ModifySoftCurrencyValue(100);
            UserProfileManager.Instance.ModifyEnergy(-3);

            host.Execute("click BtnGetEnergy");
            host.Execute("click BtnRefill");

            Assert.Equal(2, UserProfileManager.Instance.Energy.TotalValue);
            Assert.Equal(100, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.Contains("UI PopupNotEnough: LblTitle \"Not enough Coins!\"", host.Show());
        }

        [Fact]
        public void InAppTabsSwitchEachWayAndTheMapsButtonsOpenTheirTab()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnAddSoftCur");
            Assert.Contains("UI PopupInApp: LblTitle \"Buy Coins!\"", host.Show());

            host.Execute("click tpBuyHardCur");
            Assert.Contains("UI PopupInApp: LblTitle \"Buy Gold!\"", host.Show());
            host.Execute("click tpBuySoftCur");
            Assert.Contains("UI PopupInApp: LblTitle \"Buy Coins!\"", host.Show());
            host.Execute("click _EQUIInApp(Clone)/btnClose");
            host.Execute("click BtnAddHardCur");
            Assert.Contains("UI PopupInApp: LblTitle \"Buy Gold!\"", host.Show());
        }

        [Fact]
        public void UnpaidCurrencyPackGrantsNothingAndItsFailureIsLogged()
        {
            var host = TestPlayer.Start();
            host.Execute("click BtnAddSoftCur");

            var output = new StringWriter();
            var standardOutput = Console.Out;
            // The purchase logs to Console; the log is captured here, and the real writer is put
            // back in finally even if the click throws.
            Console.SetOut(output);
            try
            {
                host.Execute(BuySmallCoinsPack);
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            Assert.Equal(0, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.Contains("Fill ui element info PopupLoading", output.ToString());
            Assert.Contains("Purchase Result=Failed", output.ToString());
            Assert.DoesNotContain("PopupLoading", host.Show());
        }

        [Fact]
        public void PaidCurrencyPackIsGranted()
        {
            var host = TestPlayer.Start();
            // A static flag every later test would see, so it is reset in finally; the assembly
            // runs tests one at a time.
            GoogleIAB.PurchasesPaid = true;
            try
            {
                host.Execute("click BtnAddSoftCur");
                host.Execute(BuySmallCoinsPack);
                // A few frames let the paid purchase finish and credit 1000 coins.
                host.Frames(5);
            }
            finally
            {
                GoogleIAB.PurchasesPaid = false;
            }

            Assert.Equal(1000, UserProfileManager.Instance.CurrencySoft.TotalValue);
        }
    }
}
