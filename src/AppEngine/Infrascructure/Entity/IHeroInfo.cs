/*
 * A hero as the game sees it: name, role, experience and the level it gives, the average level of
 * hero and gear, full power stats with gear, and the equipped gear set.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public interface IHeroInfo
    {
        String Name { get; set; }
        PlayerRoleEnum Role { get; }
        Int32 Xp { get; }
        Int32 Level { get; }
        Single LevelAverage { get; }
        StructGamePowerStats FullStats { get; }
        IGearSet GearSet { get; }

        void IncreaseExp(Int32 pointCountExp);
    }
}
