/*
 * A piece of gear: its name, gradation, type, the role that can wear it, level, kind and power
 * stats. It has an id and a selling price.
 */
using System;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public interface IGearInfo : IUniqueID, ITradable
    {
        String Name { get; }
        EquipmentGradationEnum Gradation { get; }
        GearTypeEnum TypeGear { get; }
        PlayerRoleEnum DependencyRole { get; }
        Int32 Level { get; }
        GearKindEnum Kind { get; }
        StructGamePowerStats Stats { get; }
    }
}
