/*
 * A boost as the level editor gives it: its name, the kind of object it is, and its price in the game
 * and in the loadout.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Items
{
    public interface ILevelBoostInfo
    {
        String Name { get; }
        ObjectTypeEnum TypeObject { get; }
        Int32 CurrencyAmountInGame { get; }
        CurrencyTypeEnum CurrencyTypeInGame { get; }
        Int32 CurrencyAmountLoadout { get; }
        CurrencyTypeEnum CurrencyTypeLoadout { get; }
    }
}
