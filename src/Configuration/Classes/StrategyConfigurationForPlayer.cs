/*
 * Holds the movement and animation strategies of the player character, keeps the Animator's speed
 * in step, and swaps equipment meshes and textures when the life manager reports an equipment
 * change. The constructor stores the strategies before setting PlayerObject, because that setter
 * passes the object on to Movable, DefaultStater and AppearableAP; it then requires an Animator on
 * the object. On an equipment-changed message, each equipment entry is matched by its gear slot
 * name to a child renderer, and the new mesh and texture come from PoolManager. Clone returns a
 * shallow copy that shares every strategy reference and the animator.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Strategy.Animation.Interfaces;
using Assets.Scripts.Strategy.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;
using Object = System.Object;

namespace Assets.Scripts.Configuration.Classes
{
	public class StrategyConfigurationForPlayer : IStrategyConfigurationForPlayer<ActionAreaGameObject>
	{
		private ActionAreaGameObject _playerObject;
		private IManagementLife _management;
		private Animator _animator;
		private float _animatorSpeed;

		public StrategyConfigurationForPlayer(ActionAreaGameObject playerObject, PlayerRoleEnum playerRole, IMovable movable, IWalkableAP walkableAP,
			IRunnableAP runnableAP, IAttackableAP attackableAp, ISuperAttackableAP superAttackableAP, IVictorableAP victorableAP,
			IDamagableAP damagableAP, IDestructionableAP destructionableAP, ISuperDamagableAP superDamagableAP, IAppearableAP appearableAP, IDefaultAP defaultStaterAP, IManagementLife management)
		{
			PlayerRole = playerRole;
			RunnableAP = runnableAP;
			WalkableAP = walkableAP;
			AttackableAP = attackableAp;
			SuperAttackableAP = superAttackableAP;
			VictorableAP = victorableAP;
			DamagableAP = damagableAP;
			DestructionableAP = destructionableAP;
			SuperDamagableAP = superDamagableAP;

			DefaultStater = defaultStaterAP;
			AppearableAP = appearableAP;
			Movable = movable;
			IsSoundActive = false;
			_management = management;
			// This goes through the Management getter, so a null management throws that getter's
			// UnityException here.
			Management.Changed += OnAbilityChanged;

			// PlayerObject is set only after Movable, DefaultStater and AppearableAP are assigned,
			// since its setter writes the object into those three; setting it earlier would hit
			// null references.
			PlayerObject = playerObject;
			// Reading PlayerObject back throws if a null object was passed, so the Animator lookup
			// never runs on a null player.
			_animator = PlayerObject.GetComponent<Animator>();
			if (_animator == null)
				throw new UnityException(ErrorMessages.ErrorNoValidAnimator);

			// This goes through the setter, so the Animator starts at normal playback speed 1.
			AnimatorSpeed = 1f;
		}

		public ActionAreaGameObject PlayerObject
		{
			get
			{
				if (_playerObject == null)
					throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);
				return _playerObject;
			}
			set
			{
				_playerObject = value;
				// Assigning the object rebinds only the movement, default and appear strategies;
				// the other animation strategies are left as they were.
				Movable.PlayerObject = _playerObject;
				DefaultStater.PlayerObject = _playerObject;
				AppearableAP.PlayerObject = _playerObject;
			}
		}

		public IMovable Movable { get; set; }
		public IMoveEffectable MoveEffectable { get; set; }
		public IWalkableAP WalkableAP { get; set; }
		public IRunnableAP RunnableAP { get; set; }
		public IAttackableAP AttackableAP { get; set; }
		public ISuperAttackableAP SuperAttackableAP { get; set; }
		public IVictorableAP VictorableAP { get; set; }
		public IDamagableAP DamagableAP { get; set; }
		public ISuperDamagableAP SuperDamagableAP { get; set; }
		public IDestructionableAP DestructionableAP { get; set; }
		public IAppearableAP AppearableAP { get; set; }
		public IDefaultAP DefaultStater { get; set; }
		public PlayerRoleEnum PlayerRole { get; set; }
		public IManagementLife Management
		{
			get
			{
				if (_management == null)
					throw new UnityException(ErrorMessages.ErrorNullManagementStrategy);
				return _management;
			}
			set { _management = value; }
		}

		public bool IsSoundActive { get; set; }

		public float AnimatorSpeed
		{
			get { return _animatorSpeed; }
			set
			{
				_animatorSpeed = value;
				// The value goes straight to the Animator; for example, 0.5 plays animations at
				// half speed.
				_animator.speed = _animatorSpeed;
			}
		}

		private void OnAbilityChanged(object sender, EventArgsGeneric<object> e)
		{
			// Only equipment-change messages are handled; their SomeObject must be a
			// List<EquipmentIdentifierStruct>, or the cast throws InvalidCastException.
			if (e.Info == EventMessages.EventBasePlayerObjectEquipmentChanged)
			{
				var equipmentIdentifierList = (List<EquipmentIdentifierStruct>) e.SomeObject;
				foreach (var equipmentIdentifier in equipmentIdentifierList)
				{
					SetNewEquipment(equipmentIdentifier);
				}
			}
		}

		private void SetNewEquipment(EquipmentIdentifierStruct equipmentIdentifier)
		{
			// The gear slot enum member's name must equal the name of the child object that
			// carries that piece's renderer.
			var gearSlotName = equipmentIdentifier.GearSlotType.ToString();
			var meshRendererList = _playerObject.gameObject.GetComponentsInChildren<MeshRenderer>();
			// GetComponentsInChildren also searches the player object itself; finding no
			// MeshRenderer at all is treated as an error.
			if(meshRendererList.Length == 0)
				throw new UnityException(ErrorMessages.ErrorNullMeshRenderers);

			//Usual mesh renderer
			var meshRenderer = System.Array.Find(meshRendererList, o => o.name == gearSlotName);

			//Usual mesh
			var meshFilterList = _playerObject.gameObject.GetComponentsInChildren<MeshFilter>();
			// The MeshFilter with the same name is used only when a plain MeshRenderer matched the
			// slot.
			var meshFilter = System.Array.Find(meshFilterList, o => o.name == gearSlotName);

			//Skinned mesh renderer
			SkinnedMeshRenderer skinnedMeshRenderer = null;
			// When no plain MeshRenderer has the slot's name, the slot is treated as skinned and
			// its sharedMesh is replaced; if no skinned renderer matches either, Array.Find
			// returns null and the assignment throws.
			if (meshRenderer == null)
			{
				var skinnedMeshRendererList = _playerObject.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
				skinnedMeshRenderer = System.Array.Find(skinnedMeshRendererList, o => o.name == gearSlotName);
				skinnedMeshRenderer.sharedMesh = PoolManager.GetMainRoleEquipmentMesh(equipmentIdentifier, MeshTypeEnum.Skinned);
			}
			else
			{
				meshFilter.mesh = PoolManager.GetMainRoleEquipmentMesh(equipmentIdentifier, MeshTypeEnum.Usual);
			}

			// The texture goes to the same renderer chosen above, skinned or plain, through its
			// per-object material.
			var texture = PoolManager.GetMainRoleEquipmentTexture(equipmentIdentifier);
			if (meshRenderer == null)
			{
				(skinnedMeshRenderer).material.mainTexture = texture;
			}
			else
			{
				meshRenderer.material.mainTexture = texture;
			}
		}

		public IStrategyConfigurationForPlayer<ActionAreaGameObject> Clone()
		{
			// MemberwiseClone copies fields shallowly, so the clone shares strategies, management
			// and animator; only the original stays subscribed to Changed.
			return (IStrategyConfigurationForPlayer<ActionAreaGameObject>) MemberwiseClone();
		}
	}
}
