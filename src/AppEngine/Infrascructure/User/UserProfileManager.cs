/*
 * Holds the player's energy, soft currency, hard currency and name as a singleton. It persists
 * them to PlayerPrefs and reconciles them with the server through UserStorageRequest. Each value
 * is a SynchronizedInt stored as a synchronised base plus a local difference. Save writes them and
 * then tries a server sync, and the server's answer flows back through Synchronize(result), which
 * saves again. Value changes are re-raised as the EnergyChanged, SoftCurChanged and HardCurChanged
 * events, and energy changes also move the restore start time that EnergyRestoreTimer counts from.
 */
using System;
using System.Globalization;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Requests;
using Assets.Scripts.Server.SynchronizedValues;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.User
{
    class UserProfileManager : IUserProfile
    {
        /// <summary>
        /// One energy unit is restored per 900 seconds, and energy is capped at 5 by the restore
        /// and modify methods.
        /// </summary>
        public const float EnergyRestoreSeconds = 900f;
        public const int MaxEnergy = 5;

        private const int DefaultSoftCurrency = 0;
        private const int DefaultHardCurrency = 0;
        private const string DefaultUserName = "Your name";

        readonly UserStorageRequest _syncRequest;
        
        SynchronizedInt _currencyHard;
        SynchronizedInt _currencySoft;
        string _userName;

        public event Action EnergyChanged;
        public event Action SoftCurChanged;
        public event Action HardCurChanged;

        public DateTime EnergyRestoringStartTime { get; set; }
        public SynchronizedInt Energy { get; private set; }
        public SynchronizedInt CurrencySoft
        {
            get { return _currencySoft; }
            private set
            {
                _currencySoft = value;
                OnSoftCurChanged();
            }
        }
        public SynchronizedInt CurrencyHard
        {
            get { return _currencyHard; }
            private set
            {
                _currencyHard = value;
                OnHardCurChanged();
            }
        }
        
        static UserProfileManager _instance;

        protected void OnEnergyChanged()
        {
            var handler = EnergyChanged;
            if (handler != null) handler();
        }

        protected void OnHardCurChanged()
        {
            var handler = HardCurChanged;
            if (handler != null) handler();
        }

        protected void OnSoftCurChanged()
        {
            var handler = SoftCurChanged;
            if (handler != null) handler();
        }

        /// <summary>
        /// Returns the current instance of User profile manager.
        /// </summary>
        public static IUserProfile Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new UnityException(" User profile manager instance is null");
                }
                return _instance;
            }
        }

        /// <summary>
        /// Initializes the current instance of User profile manager.
        /// </summary>
        /// <returns></returns>
        public static IUserProfile InitInstance()
        {
            return _instance ?? (_instance = new UserProfileManager());
        }

        private UserProfileManager()
        {
            // Defaults are used when PlayerPrefs has no saved value: full energy, zero currency
            // and a placeholder name.
            Energy = new SynchronizedInt(MaxEnergy);
            _userName = DefaultUserName;
            _currencySoft = new SynchronizedInt(DefaultSoftCurrency);
            _currencyHard = new SynchronizedInt(DefaultHardCurrency);
            _syncRequest = new UserStorageRequest();
            _syncRequest.Completed += OnUserStorageRequestCompleted;
            Load();
            // Subscribed after Load because Load may replace these objects. Handlers attached
            // earlier would sit on the discarded defaults.
            Energy.Changed += OnEnergyValueChanged;
            CurrencySoft.Changed += OnSoftCurValueChanged;
            CurrencyHard.Changed += OnHardCurValueChanged;
        }
       
        void OnSoftCurValueChanged(object sender, IntChangeArgs e)
        {
            OnSoftCurChanged();
        }

        void OnHardCurValueChanged(object sender, IntChangeArgs e)
        {
            OnHardCurChanged();
        }

        void OnEnergyValueChanged(object sender, IntChangeArgs args)
        {
            // A negative result is offset by its own total, so energy does not stay below zero.
            if (args.NewValue < 0)
            {
                Energy.Modify(-Energy.TotalValue);
                OnEnergyChanged();
                return;
            }
            UpdateEnergyRestoringTime(args.OldValue, args.NewValue);
            OnEnergyChanged();
        }

        private void UpdateEnergyRestoringTime(int oldValue, int newValue)
        {
            // The timer restarts only when energy drops from full to below full. For example, 5→4
            // sets the start to now, while 4→3 keeps the running start.
            if (oldValue >= MaxEnergy && newValue < MaxEnergy)
            {
                EnergyRestoringStartTime = DateTime.Now;
            }
        }

        void OnUserStorageRequestCompleted(object sender, UserStorageRequestData result)
        {
            Synchronize(result);
        }

        private void Synchronize()
        {
            // Sends a request only when logged in, authorised, not already busy, and at least one
            // value is still unsynchronised.
            if (ServerTools.Instance.IsLogged && ServerTools.Instance.IsAuthorizationCompleted && !_syncRequest.IsBusy && !Synchronized)
            {
                _syncRequest.RunAsync();
                Debug.Log("Synchronize().Run sync request" + GetType().Name);
            }
        }

        private bool Synchronized
        {
            get { return CurrencySoft.Synchronized && CurrencyHard.Synchronized && Energy.Synchronized; }
        }

        public void RestoreEnergy(int energyCount, bool useLimitCheck = true)
        {
            // With the limit check, the amount is trimmed to fill exactly to MaxEnergy. For
            // example, energy 4 plus 3 becomes +1. The start time always resets afterwards.
            if (useLimitCheck && (Energy.TotalValue + energyCount) > MaxEnergy)
            {
                energyCount = MaxEnergy - Energy.TotalValue;
            }
            Energy.Modify(energyCount);
            EnergyRestoringStartTime = DateTime.Now;
            Save();
        }

        public void ModifyEnergy(int energyCount, bool useLimitCheck = true)
        {
            if (energyCount == 0) return;

            int possibleEnergyAmount = Energy.TotalValue + energyCount;
            // Only increases are clamped, so spending energy passes through unchanged. For
            // example, energy 3 plus 4 becomes +2. The restore start time changes only via
            // OnEnergyValueChanged.
            if (useLimitCheck && possibleEnergyAmount > MaxEnergy &&
                possibleEnergyAmount > Energy.TotalValue)
            {
                energyCount = MaxEnergy - Energy.TotalValue;
            }
            Energy.Modify(energyCount);
            Save();
        }

        public void ModifySoftCurrencyValue(int value)
        {
            if (value == 0) return;
            Debug.Log("ModifySoftCurrencyValue");
            CurrencySoft.Modify(value);
           
            Save();
        }

        public void SetSoftCurrencyValue(int value)
        {
            // The old object is unhooked and a fresh one is hooked, so handlers follow the
            // replaced value. The setter raises the change event. No Save happens here.
            CurrencySoft.Changed -= OnSoftCurValueChanged;
            CurrencySoft = new SynchronizedInt(value);
            CurrencySoft.Changed += OnSoftCurValueChanged;
        }

        public void ModifyHardCurrencyValue(int value)
        {
            if (value == 0) return;
            Debug.Log("ModifyHardCurrencyValue");
            CurrencyHard.Modify(value);
            
            Save();
        }

        public void SetHardCurrencyValue(int value)
        {
            CurrencyHard.Changed -= OnHardCurValueChanged;
            CurrencyHard = new SynchronizedInt(value);
            CurrencyHard.Changed += OnHardCurValueChanged;
        }

        public void Synchronize(UserStorageRequestData result)
        {

            // A null server answer is only logged, and local values stay as they are.
            if (result == null)
            {
                Debug.LogError("result from server is null for UserStorageRequestData");
                return;
            }
            Debug.Log("UserStorageRequestData result = " + result);
            Debug.Log("energy=" + Energy.TotalValue);
            Debug.Log("currency soft=" + CurrencySoft.TotalValue);
            Debug.Log("currency hard=" + CurrencyHard.TotalValue);
            Energy.Synchronize(result.Energy);
            CurrencySoft.Synchronize(result.Coins);
            CurrencyHard.Synchronize(result.Gold);
            
            // Saving may start another request if some value is still unsynchronised after
            // merging.
            Save();

           


        }

        void Load()
        {
            if (PlayerPrefs.HasKey("energy"))
            {
                int savedEnergy = PlayerPrefs.GetInt("energy");
                // A missing difference key means no local change over the stored base.
                int energyDifference = 0;
                if (PlayerPrefs.HasKey("energy_difference"))
                {
                    energyDifference = PlayerPrefs.GetInt("energy_difference");
                }
                Energy = new SynchronizedInt(savedEnergy, energyDifference);
                OnEnergyChanged();
            }
            if (PlayerPrefs.HasKey("coins"))
            {
                int savedValue = PlayerPrefs.GetInt("coins");
                int valueDifference = 0;
                if (PlayerPrefs.HasKey("coins_difference"))
                {
                    valueDifference = PlayerPrefs.GetInt("coins_difference");
                }
                CurrencySoft = new SynchronizedInt(savedValue,valueDifference);
            }
             if (PlayerPrefs.HasKey("gold"))
            {
                int savedValue = PlayerPrefs.GetInt("gold");
                int valueDifference = 0;
                if (PlayerPrefs.HasKey("gold_difference"))
                {
                    valueDifference = PlayerPrefs.GetInt("gold_difference");
                }
                CurrencyHard = new SynchronizedInt(savedValue,valueDifference);
            }
            if (PlayerPrefs.HasKey("NickName"))
            {
                _userName = PlayerPrefs.GetString("NickName");
            }
            if (PlayerPrefs.HasKey("energy_time"))
            {
                string savedTime = PlayerPrefs.GetString("energy_time");
                DateTime energyTime;
                // The invariant culture is tried first, matching Save's format, then the current
                // culture. If both fail, the previous start time is kept.
                if (DateTime.TryParse(savedTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out energyTime) ||
                    DateTime.TryParse(savedTime, out energyTime))
                {
                    EnergyRestoringStartTime = energyTime;
                }
            }
        }

        public void Save()
        {
            // Each value is stored as its synchronised base plus difference, which Load passes
            // back into the two-argument SynchronizedInt constructor.
            PlayerPrefs.SetInt("energy", Energy.SynchronizedValue);
            PlayerPrefs.SetInt("energy_difference", Energy.DifferenceValue);
                
            PlayerPrefs.SetInt("coins", CurrencySoft.SynchronizedValue);
            PlayerPrefs.SetInt("coins_difference",CurrencySoft.DifferenceValue);

            PlayerPrefs.SetInt("gold", CurrencyHard.SynchronizedValue);
            PlayerPrefs.SetInt("gold_difference", CurrencyHard.DifferenceValue);
                
            PlayerPrefs.SetString("energy_time", EnergyRestoringStartTime.ToString(CultureInfo.InvariantCulture));
              
            PlayerPrefs.Save();
            Synchronize();
        }
    }
}
