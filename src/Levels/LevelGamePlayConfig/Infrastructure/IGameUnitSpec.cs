/*
 * Combat and reward stats of one unit. Current damage, health and armor come from methods, while
 * equipment, score, score multiplier, entity level and entity armor are properties.
 */
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
    public interface IGameUnitSpec
    {
        int GetCurrentDamageForUnit();
        int GetCurrentHealthForUnit();
        int GetCurrentArmorForUnit();
        List<EquipmentIdentifierStruct> Equipments { get; }
        int Score { get; }
        int ScoreMultiplier { get; }
        int EntityLevel { get; }
        int EntityArmor { get; }
    }
}
