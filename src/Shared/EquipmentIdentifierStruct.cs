/*
 * Names one piece of equipment by the role that wears it, its gradation, the slot it fills and its
 * gear type. Used as a dictionary key for equipment textures and meshes.
 */
using System;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Equality and hashing both use all four fields and nothing else. Two identifiers built from
    /// the same role, gradation, slot and gear type therefore find the same texture or mesh entry
    /// in a dictionary.
    /// </summary>
    public struct EquipmentIdentifierStruct : IEquatable<EquipmentIdentifierStruct>
    {
        public PlayerRoleEnum PlayerRole;
        public EquipmentGradationEnum EquipmentGradation;
        public GearSlotTypeEnum GearSlotType;
        public GearTypeEnum GearType;

        public EquipmentIdentifierStruct(PlayerRoleEnum playerRole, EquipmentGradationEnum equipmentGradation,
            GearSlotTypeEnum gearSlotType, GearTypeEnum gearType)
        {
            PlayerRole = playerRole;
            EquipmentGradation = equipmentGradation;
            GearSlotType = gearSlotType;
            GearType = gearType;
        }

        public static bool operator ==(EquipmentIdentifierStruct a, EquipmentIdentifierStruct b)
        {
            return a.PlayerRole == b.PlayerRole && a.EquipmentGradation == b.EquipmentGradation &&
                   a.GearSlotType == b.GearSlotType && a.GearType == b.GearType;
        }

        public static bool operator !=(EquipmentIdentifierStruct a, EquipmentIdentifierStruct b)
        {
            return !(a == b);
        }

        public bool Equals(EquipmentIdentifierStruct other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // Returns false for null and for a boxed value of any other type, such as a
            // GearTypeEnum on its own.
            return obj is EquipmentIdentifierStruct && this == (EquipmentIdentifierStruct)obj;
        }

        public override int GetHashCode()
        {
            // Fields are mixed in order, and each multiplication runs before its XOR. With enum
            // values 1, 2, 3, 4 the hash runs 1, then 397 ^ 2 = 399, then 158403 ^ 3 = 158400,
            // then 62884800 ^ 4 = 62884804.
            int hash = (int)PlayerRole;
            hash = hash * 397 ^ (int)EquipmentGradation;
            hash = hash * 397 ^ (int)GearSlotType;
            hash = hash * 397 ^ (int)GearType;
            return hash;
        }
    }
}
