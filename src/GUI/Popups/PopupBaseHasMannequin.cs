/*
 * Base for popups that show the current hero as a 3D mannequin. PreInitAndSubscribe takes the hero
 * repository, and FillUIElementsInfo then reads the current hero's role and calls
 * RefreshMannequin. That call hides every main-role player object in the shared object storage and
 * shows only the one for that role, placed for the subclass's view area. Close removes all
 * animated players and, when the parent popup is also a mannequin popup, asks it to redisplay the
 * current hero.
 */
namespace Assets.Scripts.GUI.Popups
{
	using AppEngine.Infrascructure.Storages;
	using AppEngine.Infrascructure.Storages.Base;
	using AppEngine.Infrascructure.User;

	using Extensions;

	using Game;

	using GameObjects;

	using Animation.PlayerObjects;

	using Interfaces;

	using GameObjects.BaseGameObjects;

	using Shared;

	using UnityEngine;

	/// <summary>
	/// The popup that shows the current hero as a mannequin.
	/// </summary>
	public abstract class PopupBaseHasMannequin : PopupBase
	{
		/// <summary>
		/// Selects the placement Helper uses for position, rotation and scale; PopupChooseHero sets
		/// it in its constructor.
		/// </summary>
		protected MannequinViewArea _MannequinViewArea;

		private IServiceHeroes        _storageHeroes;

		protected PopupBaseHasMannequin (): base()
		{
		}

		protected virtual void RefreshMannequin(PlayerRoleEnum playerRole)
		{
			IObjectStorage<PuzzleGameObject> objectsStorage = Game.ObjectsStorage<PuzzleGameObject>.Instance;
			TurnOffPlayers(objectsStorage);
			TurnOnActivePlayer(objectsStorage, playerRole, _MannequinViewArea);
		}

		protected virtual void TurnOnActivePlayer(
			IObjectStorage<PuzzleGameObject> objectStorage,
			PlayerRoleEnum playerRole,
			MannequinViewArea viewArea)
		{
			var playerGameObject = objectStorage.GetAnimatedPlayerObject(
				playerRole,
				true);
			// If no mannequin exists for the role yet, one is created through the out parameter,
			// so the placement below has an object to act on.
			if (playerGameObject == null)
			{
				objectStorage.AddGameObject(
					playerRole,
					out playerGameObject,
					true);
			}

			var playerPosition = Helper.GetDefaultPositionForPlayer(
				playerRole,
				true,
				viewArea);
			playerGameObject.CoordinatesFloat = new FloatPoint(playerPosition.x, playerPosition.y);
			playerGameObject.FixedZPosition = playerPosition.z;
			playerGameObject.transform.rotation = Helper.GetMannequinPlayerDefaultRotation(playerRole, viewArea);
			playerGameObject.transform.localScale = Helper.GetDefaultScaleForPlayer(
				playerRole,
				true,
				viewArea);
			playerGameObject.IsVisible = true;
			// Applies the layer to every child object, not only the root.
			playerGameObject.gameObject.SetLayerRecursively(LayerMask.NameToLayer("Mannequin"));
		}

		protected void TurnOffPlayers(IObjectStorage<PuzzleGameObject> objectStorage)
		{
			var mainPlayersTypes = Helper.GetMainRolesTypes();
			foreach (var playerType in mainPlayersTypes)
			{
				var playerObject = objectStorage.GetAnimatedPlayerObject(
					playerType,
					true);
				if (playerObject!=null)
				{
					playerObject.IsVisible = false;
				}

			}
		}

		public void RemoveMannequins()
		{
			IObjectStorage<PuzzleGameObject> objectStorage = Game.ObjectsStorage<PuzzleGameObject>.Instance;
			objectStorage.ClearAllAnimatedPlayers(true);
		}

		public override void Close()
		{
			base.Close();
			RemoveMannequins();
			// RemoveMannequins cleared all animated players, so a parent mannequin popup must
			// rebuild its own hero or it would show none.
			if(Parent is PopupBaseHasMannequin)
			{
				(Parent as PopupBaseHasMannequin).RefreshMannequin(_storageHeroes.CurrentHero.Role);
			}
		}

		protected override void FillUIElementsInfo ()
		{
			// заполнение инфы для текущих объектов попапа
			base.FillUIElementsInfo();

			PlayerRoleEnum playerRole = _storageHeroes.CurrentHero.Role;
			RefreshMannequin(playerRole);
		}


		#region Member Methods (2) 


		protected override void PreInitAndSubscribe ()
		{
			base.PreInitAndSubscribe ();

			_storageHeroes   = RepositoryHeroes.Instance;
		}

		#endregion Member Methods 
	}
}
