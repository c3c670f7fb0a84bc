/*
 * Exposes a settable list of EquipmentIdentifierStruct entries for ability equipment.
 */
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IAbilitiEquipmentable
    {
        List<EquipmentIdentifierStruct> EquipmentIdentifiers { get; set; }
    }
}
