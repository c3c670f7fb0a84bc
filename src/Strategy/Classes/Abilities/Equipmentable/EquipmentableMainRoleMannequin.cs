/*
 * Equipment ability for the mannequin display: at construction it copies the current hero's gear
 * from the hero repository. Later replacements through the setter are announced via the management
 * object.
 */
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.Equipmentable
{
    public class EquipmentableMainRoleMannequin : IAbilitiEquipmentable
    {
        private readonly IManagementLife _management;
        private List<EquipmentIdentifierStruct> _equipmentIdentifiers;

        public EquipmentableMainRoleMannequin(IManagementLife management)
        {
            _management = management;
	        // A current hero must be present when this is built, since its gear set is read
	        // immediately.
	        var activeHero = RepositoryHeroes.Instance.CurrentHero;
	        ApplyEquipment(activeHero);
        }

		void ApplyEquipment(IHeroInfo activeHero)
		{
			var gearSet = activeHero.GearSet.ToEquipmentIdentifierStructCollection();
			// Direct field write, so the initial gear raises no equipment-changed event.
			_equipmentIdentifiers = gearSet;
		}

        public List<EquipmentIdentifierStruct> EquipmentIdentifiers
        {
            get { return _equipmentIdentifiers; }
            set
            {
                _equipmentIdentifiers = value;
                // The new list is passed as the event payload.
                _management.OnChanged(EventMessages.EventBasePlayerObjectEquipmentChanged, value);
            }
        }
    }
}
