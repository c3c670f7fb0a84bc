/*
 * The gear a hero wears, one item a slot. Equipping swaps the slot's item back to the player's
 * gear; try-on mode only replaces it.
 */
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public interface IGearSet
    {
        IEnumerable<EntityGear> AsEnumebable();
        IGearInfo Get(GearSlotTypeEnum typeEnum);
        int GetLevelTotal();
        List<EquipmentIdentifierStruct> ToEquipmentIdentifierStructCollection();

        void Add(EntityGear item);
        void UpdateGearItem(IGearInfo newInfo);
        void UpdateGearItemTryOnMode(IGearInfo newInfo);
    }
}
