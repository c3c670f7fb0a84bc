/*
 * Restores the player's energy over time. Each second while energy is below the maximum, it
 * measures the time since the stored restore start, shows a countdown, and grants one unit per
 * full restore period. A singleton created by InitInstance first catches up on time spent while
 * the game was closed. It then listens to UserProfileManager's energy events to turn per-frame
 * checking on or off. The user profile must be initialised first, because its Instance throws
 * otherwise.
 */
using System;

using Assets.Scripts.Game.Managers;
using Assets.Scripts.Interfaces;

using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.User
{
    public class EnergyRestoreTimer : ICustomUpdatable
    {
        public float SecondsForRestore { get; private set; }
        static EnergyRestoreTimer _instance;
        /// <summary>
        /// True only while energy is below MaxEnergy. CustomUpdate does nothing while it is false.
        /// </summary>
        bool _flagUpdateEnergyTime;
        readonly IUpdateManager _updateManager;

        EnergyRestoreTimer()
        {
            Refresh();
            UserProfileManager.Instance.EnergyChanged += UserStorage_EnergyChanged;
            //init update manager - for update by frame
            _updateManager = new GameObject(GetType() + "_updatemanager").AddComponent<UpdateManager>();
            _updateManager.AddUpdatableComponent(this);
            _updateManager.IsClosedUpdate = false;
            // do not destroy update manager gameobject
            UnityEngine.Object.DontDestroyOnLoad(_updateManager.GameObject);
        }

        public void CustomUpdate()
        {
            if (_flagUpdateEnergyTime)
            {
                DateTime oldDT = UserProfileManager.Instance.EnergyRestoringStartTime;
                // For example, 1900 s passed gives SecondsForRestore = max(900 - 1900, 0) = 0 and
                // a restore count of 2. With 300 s passed, SecondsForRestore is 600 and nothing is
                // restored.
                int secondPassed = (int)(DateTime.Now - oldDT).TotalSeconds;
                SecondsForRestore = Math.Max(UserProfileManager.EnergyRestoreSeconds - secondPassed, 0);
                int restoreEnergyCount = (int)(secondPassed / UserProfileManager.EnergyRestoreSeconds);
                if (SecondsForRestore <= 0)
                {
                    Debug.Log("Restored energy: " + restoreEnergyCount);
                    // RestoreEnergy resets the start time to now, so the next frame counts from
                    // zero again.
                    UserProfileManager.Instance.RestoreEnergy(restoreEnergyCount);
                }
            }
        }

        public override string ToString()
        {
            TimeSpan ts = TimeSpan.FromSeconds(SecondsForRestore);
            // Only minutes and seconds are shown, which covers the 900-second period. For example,
            // 600 s shows "+1 in 10:00".
            return String.Format("+1 in {0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// Returns the current instance of Energy restore
        /// </summary>
        public static EnergyRestoreTimer Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new UnityException(" Energy restore timer instance is null");
                }
                return _instance;
            }
        }

        /// <summary>
        /// Initializes the current instance of Energy restore timer.
        /// </summary>
        /// <returns></returns>
        public static EnergyRestoreTimer InitInstance()
        {
            return _instance ?? (_instance = new EnergyRestoreTimer());
        }

        /// <summary>
        /// Re-evaluated on every energy change, so reaching the maximum stops the per-frame check
        /// and spending energy starts it.
        /// </summary>
        void UserStorage_EnergyChanged()
        {
            if (UserProfileManager.Instance.Energy.TotalValue < UserProfileManager.MaxEnergy)
            {
                _flagUpdateEnergyTime = true;
            }
            else
            {
                _flagUpdateEnergyTime = false;
            }
        }

        void Refresh()
        {
            // проверка, надо ли обновлять.
            if (UserProfileManager.Instance.Energy.TotalValue >= UserProfileManager.MaxEnergy)
            {
                return;
            }

            Debug.Log("Refresh Energy Timer Script");
            _flagUpdateEnergyTime = true;

            // время пришло. просчитываем нужное количество и обновлять.
            if (PlayerPrefs.HasKey("energy_time"))
            {
                DateTime oldDt = UserProfileManager.Instance.EnergyRestoringStartTime;
                // Whole periods elapsed since the stored start time. For example, 2000 s / 900
                // gives 2 units; under 900 s gives 0 and nothing changes.
                int restoreEnergyCount = (int)((float)(DateTime.Now - oldDt).TotalSeconds / UserProfileManager.EnergyRestoreSeconds);
                if (restoreEnergyCount > 0)
                {
                    Debug.Log("Restored energy: " + restoreEnergyCount);
                    UserProfileManager.Instance.RestoreEnergy(restoreEnergyCount);
                }
            }
        }
    }
}
