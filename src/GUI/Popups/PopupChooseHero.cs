/*
 * Popup where the player views the current hero's stats, edits its name and sees the hero as an
 * equipped mannequin in the PopupChooseHero view area. On fill it writes armor, health and damage
 * from the hero's full stats, and the name, into the UI. On close it stores the edited name and
 * syncs the gear repositories, and only then runs the base close, which clears the mannequin.
 */
namespace Assets.Scripts.GUI.Popups
{
	using System.Collections.Generic;
	using System.Globalization;

	using AppEngine.Helpers;
	using AppEngine.Infrascructure.Storages;
	using AppEngine.Infrascructure.Storages.Base;
	using AppEngine.Infrascructure.User;

	using Extensions;

	using Game;

	using Interfaces;

	using GameObjects.BaseGameObjects;

	using Shared;

	using UnityEngine;

	using Animation.PlayerObjects;

	/// <summary>
	/// The popup choose hero.
	/// </summary>
	public class PopupChooseHero : PopupBaseHasMannequin
	{
		public UIButton       _BtnAccept;
		public UIButton       _BtnNextHero;
		public UIButton       _BtnPrevHero;
		public UILabel        _LblArmor;
		public UILabel        _LblAttack;
		public UILabel        _LblHealth;
		public UILabel        _LblPlayerRole;
		public UISprite       _SpriteHero;
		public UIInput        _TbxHeroName;

		private PlayerRoleEnum _currentRole;

		private IServiceHeroes        _storageHeroes;

		private PopupChooseHero(): base()
		{
			_MannequinViewArea = MannequinViewArea.PopupChooseHero;
		}

		#region Member Methods (2) 

		protected override void InitUIHandlers ()
		{
			base.InitUIHandlers ();
		}

		protected override void PreInitAndSubscribe ()
		{
			base.PreInitAndSubscribe ();

			_storageHeroes 	= RepositoryHeroes.Instance;
		}

		public override void Close ()
		{
			_storageHeroes.CurrentHero.Name = _TbxHeroName.value;
			HelperDataSync.SyncAllGearableRepositories();

			base.Close ();
		}

		protected override void FillUIElementsInfo ()
		{
			// заполнение инфы для текущих объектов попапа
			base.FillUIElementsInfo();

			_LblArmor.text = _storageHeroes.CurrentHero.FullStats.Armor.ToString(CultureInfo.InvariantCulture);
			_LblHealth.text = _storageHeroes.CurrentHero.FullStats.Health.ToString(CultureInfo.InvariantCulture);
			_LblAttack.text = _storageHeroes.CurrentHero.FullStats.Damage.ToString(CultureInfo.InvariantCulture);
			_TbxHeroName.value = _storageHeroes.CurrentHero.Name;
		}

		protected override void TurnOnActivePlayer(IObjectStorage<PuzzleGameObject> objectStorage, PlayerRoleEnum playerRole, MannequinViewArea viewArea)
		{
			base.TurnOnActivePlayer(objectStorage, playerRole, viewArea);

			var playerEquipment = _storageHeroes.CurrentHero.GearSet.ToEquipmentIdentifierStructCollection();

			// Rangers are dressed without head gear: the first Head-slot item found is dropped
			// from the list before the equipment is applied.
			if (playerRole == PlayerRoleEnum.MainRoleRanger)
			{
				var headIdentifier = playerEquipment.Find(o => o.GearSlotType == GearSlotTypeEnum.Head);
				playerEquipment.Remove(headIdentifier);
			}


			// Fetched again because the base method keeps its object local; after the base call an
			// object exists for this role.
			var animatedPlayerObject = objectStorage.GetAnimatedPlayerObject(
				playerRole,
				true);
			animatedPlayerObject.SetTestEquipmentIdentifiers (playerEquipment);
		}

		protected override void RefreshMannequin(PlayerRoleEnum playerRole)
		{
			// Refreshes only when the requested role differs from _currentRole; an equal role
			// leaves the mannequin as it is.
			if (playerRole != _currentRole)
			{
				base.RefreshMannequin(playerRole);
			}
		}

		#endregion Member Methods 
	}
}
