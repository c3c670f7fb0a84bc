/*
 * The player's profile: energy and the two currencies, each kept in step with the server, the time
 * energy started to restore, and events raised when any of them changes.
 */
using System;
using Assets.Scripts.Server.SynchronizedValues;

namespace Assets.Scripts.AppEngine.Infrascructure.User
{
    public interface IUserProfile
    {
        event Action EnergyChanged;
        event Action SoftCurChanged;
        event Action HardCurChanged;

        SynchronizedInt Energy { get; }
        SynchronizedInt CurrencySoft { get; }
        SynchronizedInt CurrencyHard { get; }
        DateTime EnergyRestoringStartTime { get; }

        void RestoreEnergy(int energyCount, bool useLimitCheck = true);
        void ModifyEnergy(int energyCount, bool useLimitCheck = true);
        void ModifySoftCurrencyValue(int value);
        void ModifyHardCurrencyValue(int value);
    }
}
