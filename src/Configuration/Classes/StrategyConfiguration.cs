/*
 * Bundles the strategies that configure a puzzle game object: text, score, color, grouping,
 * texturing, borders, power-up flashing, kicking and life management. The constructor stores the
 * passed collaborators and fills kicking and background texturing with fixed defaults. It also
 * subscribes to the life manager's Changed event, so that health drops are written as text onto
 * the added component. Setting Location reloads the main object's texture from Resources, and
 * StartOffset reports the stored offset only when the flash area is Mainback.
 */
using System.Globalization;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Strategy.Animation.RunicDoor;
using Assets.Scripts.Strategy.Classes.BackgroundTexturable;
using Assets.Scripts.Strategy.Classes.Kickable;
using Assets.Scripts.Strategy.Classes.PowerUpFlashable;
using Assets.Scripts.Strategy.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Configuration.Classes
{
	public class StrategyConfiguration<T> : IStrategyConfiguration<T>
		where T : PuzzleGameObject
	{
		private LocationTypeEnum _location;
		private Point _startOffset;

		public StrategyConfiguration(T mainObject,
			ITextable textable,
			IScorable scorable,
			IColorable<T> colorable,
			IObjectGroupable groupable,
			ITexturingStatable statable,
			IBorderable<T> borderable,
			IPowerUpFlashable powerUpFlashable,
			T addedComponent,
			IManagementLife managementLife,
			Point startOffset,
			FlashAreaEnum flashArea,
			GridDimension dimension
			)
		{
			IsDestroyableInTrack = false;
			ComponentMain = mainObject;
			Textable = textable;
			Scorable = scorable;
			Colorable = colorable;
			Groupable = groupable;
			TexturingStatable = statable;
			Borderable = borderable;
			PowerUpFlashable = powerUpFlashable;
			ComponentCustom = addedComponent;
			IsSoundActive = false;
			Kickable = new SimpleKickable();
			BackgroundTexturable = new NoBackgroundTexturable();
			ManagementLife = managementLife;
			// managementLife must not be null, or this line throws before mainObject is checked;
			// from here on this instance receives every Changed message the life manager raises.
			ManagementLife.Changed += OnAbilityChanged;
			_startOffset = startOffset;
			FlashArea = flashArea;
			DimY = dimension.DimY;

			if (mainObject == null) throw new UnityException(ErrorMessages.ErrorNullPuzzleGameObject);
		}

		public bool IsTracked { get; set; }
		public bool IsDestroyableInTrack { get; set; }
		public ITextable Textable { get; set; }
		public IScorable Scorable { get; set; }
		public IColorable<T> Colorable { get; set; }
		public IObjectGroupable Groupable { get; set; }
		public ITexturingStatable TexturingStatable { get; set; }
		public IKickable Kickable { get; set; }
		public IMovable Movable { get; set; }
		public IMoveEffectable MoveEffectable { get; set; }
		public IBorderable<T> Borderable { get; set; }
		public IPowerUpFlashable PowerUpFlashable { get; set; }
		public IManagementLife ManagementLife { get; private set; }
		public Point StartOffset
		{
			get
			{
				// For any flash area other than Mainback the offset is reported as (0, 0); a
				// stored offset of (3, 2) comes back as (3, 2) only under Mainback.
				return FlashArea == FlashAreaEnum.Mainback ? _startOffset : new Point(0, 0);
			}
		}
		public IBackgroundTexturable BackgroundTexturable { get; set; }
		public bool IsSoundActive { get; set; }
		public FlashAreaEnum FlashArea { get; private set; }
		public int DimY { get; private set; }
		public IKeyable Keyable { get; set; }
		public T ComponentCustom { get; private set; }

		private void OnAbilityChanged(object sender, EventArgsGeneric<object> e)
		{
			// Only the health-decreased message is handled here, and any other Info string is
			// ignored; the sender is cast to IManagementLife, so the event must come from a life
			// manager whose Abilities expose AbilityHealthable.
			if (e.Info == EventMessages.EventPuzzleEnemyHealthDecreased)
			{
				var m = (IManagementLife)sender;
				var health = m.Abilities.AbilityHealthable;
				// Without an added component the health is not shown; the invariant culture keeps
				// the digits independent of the device locale.
				if (ComponentCustom != null)
					ComponentCustom.Text = health.CurrentHealth.ToString(CultureInfo.InvariantCulture);
			}
		}


		public LocationTypeEnum Location
		{
			get { return _location; }
			set
			{
				// The value is stored before the object-type check, so a rejected location still
				// stays in _location and is returned by the getter.
				_location = value;

				// Only objects grouped as ObstacleSpaceTextured may take a location; any other
				// object type throws.
				if (Groupable.ObjectType != ObjectTypeEnum.ObstacleSpaceTextured)
					throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeForLocationSetting);

				SetLocation(_location);
			}
		}

		public T ComponentMain { get; private set; }

		private void SetLocation(LocationTypeEnum location)
		{
			// The resource path is built from the group's object type together with the location,
			// so each pair maps to its own texture asset.
			var uri = Strings.GetUriTextureResourceForGameObjectType(Groupable.ObjectType, location);
			// If the asset is missing or is not a Texture, the as-cast yields null, and null is
			// then assigned as the main texture.
			var scas = Resources.Load(uri) as Texture;
			var component = ComponentMain;
			if (component == null)
				throw new UnityException(ErrorMessages.ErrorNullPuzzleGameObject);
			// Reading renderer.material gives this renderer its own material instance, so only
			// this object's texture changes.
			component.renderer.material.mainTexture = scas;
		}
	}
}
