/*
 * Unity component that stands for one player model in the scene. Animation flags, movement,
 * appearance, health, damage and equipment are forwarded to a strategy configuration assigned
 * through the internal Configuration property, and the cached Animator is passed along for the
 * flags. Grid and float coordinates are turned into world positions by a fixed scale and offset,
 * with Z taken from FixedZPosition. The Changed event carries simple string messages to listeners
 * such as the destruction command. Update drives movement itself only while UpdateMode is
 * ObjectStorage.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;

using UnityEngine;

namespace Assets.Scripts.Animation.PlayerObjects
{
    /// <summary>
    /// Class for game objects about all active player's model.
    /// </summary>
    public class ActionAreaGameObject : MonoBehaviour, ICustomUpdatable
    {
        /// <summary>
        /// A world position is the coordinate times the ratio plus the delta: grid point (10, 5)
        /// maps to x = 10 * 0.99 + 0.044 = 9.944 and y = 5 * 1.02 + 0.1 = 5.2.
        /// </summary>
        private const float ratioPositioningX = 0.99f;
        private const float ratioPositioningY = 1.02f;
        private const float deltaPositioningX = 0.044f;
        /// <summary>
        /// deltaPositioningY is also the smallest change that FixedZPosition accepts.
        /// </summary>
        private const float deltaPositioningY = 0.1f;

        #region Fields

        /// <summary>
        /// The integer and float coordinates are separate mirrors; each property below notes which
        /// of them its setter updates.
        /// </summary>
        private Point _Coordinates = Point.Default;
        private float _CoordinateXFloat;
        private float _CoordinateYFloat;
        private FloatPoint _CoordinatesFloat;
        private int _CoordinateX;
        private int _CoordinateY = 0;

        /// <summary>
        /// Starting Z, used for every position update until FixedZPosition changes it.
        /// </summary>
        private float _fixedZPosition = -1;
        private float _speed = 0.2f;

        /// <summary>
        /// Cached in Awake and handed to the configuration accessors; the flag properties do not
        /// look it up again.
        /// </summary>
        private Animator _animator;
        /// <summary>
        /// Assigned through the internal Configuration property, and nearly every member reads
        /// through it.
        /// </summary>
        private IStrategyConfigurationForPlayer<ActionAreaGameObject> _configuration;

        /// <summary>
        /// False at start, so Awake hides the object until IsVisible is set.
        /// </summary>
        private bool _isVisible = false;
        private UpdateModeEnum _updateMode;

        #endregion Fields

        #region Constructors and Destructors

        public ActionAreaGameObject()
        {
        }

        #endregion Constructors and Destructors

        #region Public events

        /// <summary>
        /// This event is about changed somesin in the game.
        /// </summary>
        public event EventHandler<EventArgsSimple> Changed;

        #endregion Public event

        #region Public methods

        /// <summary>
        /// The attack and victory commands call this when they are told to return back; it does
        /// nothing while no configuration is assigned.
        /// </summary>
        public void SetDefaultState()
        {
            if (_configuration == null)
            {
                return;
            }
            _configuration.DefaultStater.SetDefaultState();
        }

        /// <summary>
        /// Move helper to a particular point using next algorithm
        /// </summary>
        /// <param name="point">destination point</param>
        /// <param name="movementCharacter">algorithm for moving</param>
        public void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter = MovementCharacterEnum.Classic)
        {
            // Needs a configuration; unlike the flag setters, this method has no null check.
            _configuration.Movable.MoveToPosition(point, movementCharacter);
        }

        /// <summary>
        /// Move helper to a particular point using next algorithm
        /// </summary>
        /// <param name="point">destination point</param>
        /// <param name="movementCharacter">algorithm for moving</param>
        public void MoveToPosition(Point point, MovementCharacterEnum movementCharacter = MovementCharacterEnum.Classic)
        {
            _configuration.Movable.MoveToPosition(point, movementCharacter);
        }

        /// <summary>
        /// Allows player's model to grow up change it's transparency automatically.
        /// </summary>
        public void TransparencyGrow()
        {
            // The destruction command calls this when its animation wait ends; it is skipped
            // without a configuration.
            if (_configuration != null)
            {
                _configuration.Movable.TransparencyGrow();
            }
        }

        /// <summary>
        /// Primitive event about some type of player state.
        /// </summary>
        /// <param name="eventInfo">string description</param>
        public void OnChanged(string eventInfo)
        {
            // Raised only when someone is subscribed; the destruction command listens here for
            // EventTransparencyZero to finish.
            if (Changed != null)
            {
                var evntArgs = new EventArgsSimple { Info = eventInfo };
                Changed(this, evntArgs);
            }
        }

        /// <summary>
        /// It's a strategy point of our player's model.
        /// The main idea is to move the player's model using calculated step by step every time when the game is updating.
        /// </summary>
        public void CustomUpdate()
        {
            // Forwards the per-frame step to the movable strategy; Update calls this itself only
            // in ObjectStorage mode with a configuration present.
            _configuration.Movable.CustomUpdate();
        }

        #endregion Public methods

        #region Private methods

        protected void Awake()
        {
            // Caches the Animator that every flag property passes to the configuration, and
            // applies the initial invisible state by deactivating the object.
            IsIncreaseSpeed = false;
            _animator = GetComponent<Animator>();
            gameObject.SetActive(_isVisible);
        }

        #endregion

        #region Properties

        #region Flags of state for model

        /// <summary>
        /// Each flag property below follows one rule: the setter is ignored while no configuration
        /// is assigned, but the getter reads through the configuration and needs one.
        /// </summary>
        public bool IsWalking
        {
            get
            {
                return _configuration.WalkableAP.GetIsWalking(_animator);
            }
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.WalkableAP.SetIsWalking(_animator, value);
            }
        }

        public bool IsRunning
        {
            get
            {
                return _configuration.RunnableAP.GetIsRunning(_animator);
            }
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.RunnableAP.SetIsRunning(_animator, value);
            }
        }

        /// <summary>
        /// and - player is beginning to attack (run animation)
        /// </summary>
        public bool IsAttack
        {
            get
            {
                return _configuration.AttackableAP.GetIsAttack(_animator);
            }
            // The attack command sets this flag; when it returns back, it resets through
            // SetDefaultState rather than clearing this flag directly.
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.AttackableAP.SetIsAttack(_animator, value);
            }
        }

        /// <summary>
        /// and - player is beginning to super attack (run animation)
        /// </summary>
        public bool IsSuperAttack
        {
            get
            {
                return _configuration.SuperAttackableAP.GetIsSuperAttack(_animator);
            }
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.SuperAttackableAP.SetIsSuperAttack(_animator, value);
            }
        }

        /// <summary>
        /// and - player is beginning to victory (run animation)
        /// </summary>
        public bool IsVictory
        {
            get
            {
                return _configuration.VictorableAP.GetIsVictory(_animator);
            }
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.VictorableAP.SetIsVictory(_animator, value);
            }
        }

        /// <summary>
        /// and - player is beginning to damage (run animation)
        /// </summary>
        public bool IsDamage
        {
            get
            {
                return _configuration.DamagableAP.GetIsDamage(_animator);
            }
            // When told to return back, the damage command clears this flag itself instead of
            // resetting all state through SetDefaultState.
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.DamagableAP.SetIsDamage(_animator, value);
            }
        }

        /// <summary>
        /// The destruction command sets this flag and never clears it.
        /// </summary>
        public bool IsDestruction
        {
            get
            {
                return _configuration.DestructionableAP.GetIsDestruction(_animator);
            }
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.DestructionableAP.SetIsDestruction(_animator, value);
            }
        }

        /// <summary>
        ///  and - player is beginning to super damage (run animation)
        /// </summary>
        public bool IsSuperDamage
        {
            get
            {
                return _configuration.SuperDamagableAP.GetIsSuperDamage(_animator);
            }
            set
            {
                if (_configuration == null)
                {
                    return;
                }
                _configuration.SuperDamagableAP.SetIsSuperDamage(_animator, value);
            }
        }

        public void Appear()
        {
            // Needs a configuration; forwards to its appearance strategy.
            _configuration.AppearableAP.Appear();
        }

        public bool IsAtTransparencyGrow
        {
            get
            {
                // Reports whether the movable strategy is currently running its transparency
                // change.
                return _configuration.Movable.IsAtTransparencyGrow;
            }
        }

        #endregion

        /// <summary>
        /// Health, damage and equipment below read straight through the configuration's management
        /// abilities, so each needs a configuration.
        /// </summary>
        public int CurrentHealth
        {
            get
            {
                return _configuration.Management.Abilities.AbilityHealthable.CurrentHealth;
            }
        }

        public int Damage
        {
            get
            {
                return _configuration.Management.Abilities.AbilityAttackable.Damage;
            }
        }

        public int BaseHealth
        {
            get
            {
                return _configuration.Management.Abilities.AbilityHealthable.BaseHealth;
            }
        }

        public bool IsAlive
        {
            get
            {
                // Health of zero or below counts as not alive.
                return _configuration.Management.Abilities.AbilityHealthable.CurrentHealth > 0;
            }
        }

        public List<EquipmentIdentifierStruct> EquipmentIdentifiers
        {
            get
            {
                return _configuration.Management.Abilities.AbilitiEquipmentable.EquipmentIdentifiers;
            }
        }

        /// <summary>
        /// Used only for tests.
        /// </summary>
        /// <param name="equipmentIdentifiers">List[EquipmentIdentifierStruct]</param>
        public void SetTestEquipmentIdentifiers(List<EquipmentIdentifierStruct> equipmentIdentifiers)
        {
            // Every identifier is validated before anything is assigned, so one invalid set leaves
            // the current list unchanged; an empty list passes and is assigned.
            if (equipmentIdentifiers == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullEquipmentIdentifiersList);
            }
            foreach (EquipmentIdentifierStruct identifier in equipmentIdentifiers)
            {
                if (!Helper.IsValidEquipmentSet(identifier))
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidEquipmentSet);
                }
            }
            _configuration.Management.Abilities.AbilitiEquipmentable.EquipmentIdentifiers = equipmentIdentifiers;
        }

        public void Attack(AttackTypeEnum attackType, FilteringSet filteringSet = default(FilteringSet))
        {
            IManagementLife managementLife = _configuration.Management;
            // A filtering set is installed on the mediator only when it is present and has a
            // positive AmountInTrack; otherwise the mediator keeps whatever filtering it had, and
            // then the attack runs.
            if (filteringSet != null && filteringSet.AmountInTrack > 0)
            {
                IManagementMediator mediator = managementLife.Mediator;
                mediator.Filtering = filteringSet;
            }
            managementLife.Abilities.AbilityAttackable.Attack(attackType);
        }

        /// <summary>
        /// Each command's constructor reads this to pick the role-specific animation duration, so a
        /// configuration must be assigned before commands are built.
        /// </summary>
        public PlayerRoleEnum PlayerRole
        {
            get
            {
                return _configuration.PlayerRole;
            }
        }

        public bool IsWithFallEffect
        {
            get;
            set;
        }

        public float FixedZPosition
        {
            get
            {
                return _fixedZPosition;
            }
            set
            {
                // Changes of 0.1 or less are ignored: from -1, setting -1.05 does nothing, while
                // -1.2 moves the transform to Z = -1.2.
                if (Mathf.Abs(_fixedZPosition - value) > deltaPositioningY)
                {
                    _fixedZPosition = value;
                    Vector3 position = transform.position;
                    // Only Z changes here; X and Y keep their current world values.
                    transform.position = new Vector3(position.x, position.y, _fixedZPosition);
                }
            }
        }

        public IMoveEffectable MoveEffect
        {
            get
            {
                return _configuration.MoveEffectable;
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                // The value is stored even when the game object is gone, so the getter still
                // reports it.
                _isVisible = value;
                if (gameObject != null)
                {
                    gameObject.SetActive(_isVisible);
                }
            }
        }

        public UpdateModeEnum UpdateMode
        {
            get
            {
                return _updateMode;
            }
            set
            {
                // Takes effect at the next Update call; setting it has no other side effect.
                _updateMode = value;
            }
        }

        public FloatPoint CoordinatesFloat
        {
            get
            {
                return _CoordinatesFloat;
            }
            set
            {
                // Updates the float mirrors and the world position but leaves the integer
                // Coordinates as they were.
                _CoordinatesFloat = value;
                transform.position = new Vector3(_CoordinatesFloat.X * ratioPositioningX + deltaPositioningX, _CoordinatesFloat.Y * ratioPositioningY + deltaPositioningY, FixedZPosition);
                _CoordinateXFloat = _CoordinatesFloat.X;
                _CoordinateYFloat = _CoordinatesFloat.Y;
            }
        }

        public float CoordinateXFloat
        {
            get
            {
                return _CoordinateXFloat;
            }
            set
            {
                // Moves only along X, keeping the current world Y, and updates only the X of
                // CoordinatesFloat.
                _CoordinateXFloat = value;
                Vector3 position = transform.position;
                transform.position = new Vector3(_CoordinateXFloat * ratioPositioningX + deltaPositioningX, position.y, FixedZPosition);
                _CoordinatesFloat.X = _CoordinateXFloat;
            }
        }

        public float CoordinateYFloat
        {
            get
            {
                return _CoordinateYFloat;
            }
            set
            {
                // Moves only along Y, keeping the current world X; the integer coordinates stay
                // unchanged.
                _CoordinateYFloat = value;
                Vector3 position = transform.position;
                transform.position = new Vector3(position.x, _CoordinateYFloat * ratioPositioningY + deltaPositioningY, FixedZPosition);
                _CoordinatesFloat.Y = _CoordinateYFloat;
            }
        }

        public virtual Point Coordinates
        {
            get
            {
                return _Coordinates;
            }
            set
            {
                // This is the only setter that refreshes every mirror: it sets the integer fields
                // directly and the float ones through Helper.AdeptPosition. The world position is
                // computed from the integer point.
                _Coordinates = value;
                transform.position = new Vector3(_Coordinates.X * ratioPositioningX + deltaPositioningX, _Coordinates.Y * ratioPositioningY + deltaPositioningY, FixedZPosition);
                _CoordinateX = _Coordinates.X;
                _CoordinateY = _Coordinates.Y;
                _CoordinatesFloat = Helper.AdeptPosition(_Coordinates);
                _CoordinateXFloat = _CoordinatesFloat.X;
                _CoordinateYFloat = _CoordinatesFloat.Y;
            }
        }

        public float Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                _speed = value;
            }
        }

        public List<Point> OwnTrackList
        {
            get
            {
                return Configuration.Movable.OwnTrackList;
            }
            set
            {
                // The track's start position is taken from Coordinates at this moment, so the
                // coordinates should be set before the track.
                Configuration.Movable.OwnTrackList = value;
                Configuration.Movable.StartPosition = Coordinates;
            }
        }

        internal IStrategyConfigurationForPlayer<ActionAreaGameObject> Configuration
        {
            get
            {
                return _configuration;
            }
            set
            {
                _configuration = value;
            }
        }

        public List<FloatPoint> OwnTrackListFloat
        {
            get
            {
                return Configuration.Movable.OwnTrackListFloat;
            }
            set
            {
                // Same as OwnTrackList, but with the float track, starting from CoordinatesFloat
                // at the time of assignment.
                Configuration.Movable.OwnTrackListFloat = value;
                Configuration.Movable.StartPositionFloat = CoordinatesFloat;
            }
        }

        public virtual int CoordinateX
        {
            get
            {
                return _CoordinateX;
            }
            set
            {
                // Updates only the X of Coordinates and the world X; the float coordinates keep
                // their old values.
                _CoordinateX = value;
                Vector3 position = transform.position;
                transform.position = new Vector3(_CoordinateX * ratioPositioningX + deltaPositioningX, position.y, FixedZPosition);
                _Coordinates.X = _CoordinateX;
            }
        }

        public virtual int CoordinateY
        {
            get
            {
                return _CoordinateY;
            }
            set
            {
                // Y counterpart of CoordinateX, with the same partial update.
                _CoordinateY = value;
                Vector3 position = transform.position;
                transform.position = new Vector3(position.x, _CoordinateY * ratioPositioningY + deltaPositioningY, FixedZPosition);
                _Coordinates.Y = _CoordinateY;
            }
        }

        public bool IsIncreaseSpeed
        {
            get;
            set;
        }

        public bool IsAppeared
        {
            get;
            set;
        }

        #endregion Properties

        /// <summary>
        /// Destruct player model
        /// </summary>
        public void DestroyPlayerObject()
        {
            // The configuration is dropped first, so Update stops driving movement and the flag
            // setters become no-ops while Unity destroys the object after the current frame's
            // update.
            _configuration = null;
            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }

        protected void Update()
        {
            // The destruction command switches a model into ObjectStorage when its animation wait
            // ends; from then on, this component drives its own movement each frame.
            if (_updateMode == UpdateModeEnum.ObjectStorage && _configuration != null)
            {
                CustomUpdate();
            }
        }
    }
}
