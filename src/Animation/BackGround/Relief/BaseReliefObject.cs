/*
 * Base for a background element that scrolls along x. Assigning Configuration sets a default speed
 * of -3 and a default position and scale for the element's relief type, and Start then writes that
 * position to the transform. The Coordinates and per-axis properties keep the transform, the
 * _Coordinates vector and the per-axis fields in step. Go takes the current x as the scroll start,
 * and each CustomUpdate call hands off to the subclass's UpdateGo, which advances that position.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Animation.BackGround.Relief
{
    public abstract class BaseReliefObject : MonoBehaviour, ICustomUpdatable
    {
        #region fields
        private float _coordinateXFloat;
        private float _coordinateYFloat;
        private float _coordinateZFloat;
        private IStrategyConfigurationForRelief<BaseReliefObject> _configuration;
        /// <summary>
        /// State shared with subclasses: _GoFlag gates movement, _CurrentPosition is the running x
        /// that UpdateGo advances, and _Speed is in units per second.
        /// </summary>
        protected bool _GoFlag;
        protected Vector3 _Coordinates = Vector3.zero;
        protected float _Speed;
        protected float _CurrentPosition;

        #endregion

        // Use this for initialization
        protected void Start()
        {
            // Writes the stored coordinates to the transform; if Configuration was assigned before
            // Start, this applies its default position.
            Coordinates = _Coordinates;
        }

        public ReliefObjectTypeEnum ReliefType
        {
            get { return _configuration.ReliefObjectType; }
        }

        public LocationTypeEnum LocationType
        {
            get { return _configuration.LocationType; }
        }

        public IStrategyConfigurationForRelief<BaseReliefObject> Configuration
        {
            get { return _configuration; }
            // The setter reads ReliefType through the new value, so assigning null throws a
            // NullReferenceException.
            set { _configuration = value; SetDefaultPositioning(); }
        }

        private void SetDefaultPositioning()
        {
            // A negative speed moves elements toward lower x on every update.
            _Speed = -3f;
            _Coordinates = Helper.GetDefaultPositionForReliefObject(ReliefType);
            transform.localScale = Helper.GetDefaultScaleForReliefObject(ReliefType);
        }

        public float CoordinateXFloat
        {
            get { return _coordinateXFloat; }
            set
            {
                _coordinateXFloat = value;
                // Only x changes; y and z are kept from the live transform.
                var position = transform.position;
                transform.position = new Vector3(_coordinateXFloat, position.y, position.z);
                _Coordinates.x = _coordinateXFloat;
            }
        }

        public float CoordinateYFloat
        {
            get { return _coordinateYFloat; }
            set
            {
                _coordinateYFloat = value;
                var position = transform.position;
                transform.position = new Vector3(position.x, _coordinateYFloat, position.z);
                _Coordinates.y = _coordinateYFloat;
            }
        }

        public float CoordinateZFloat
        {
            get { return _coordinateZFloat; }
            set
            {
                _coordinateZFloat = value;
                var position = transform.position;
                transform.position = new Vector3(position.x, position.y, _coordinateZFloat);
                _Coordinates.z = _coordinateZFloat;
            }
        }

        public Vector3 Coordinates
        {
            get { return _Coordinates; }
            set
            {
                _Coordinates = value;
                transform.position = new Vector3(_Coordinates.x, _Coordinates.y, _Coordinates.z);
                // Keeps the per-axis fields in step so their getters return the values just set.
                _coordinateXFloat = _Coordinates.x;
                _coordinateYFloat = _Coordinates.y;
                _coordinateZFloat = _Coordinates.z;
            }
        }

        public float Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        public void Go()
        {
            _GoFlag = true;
            // Scrolling restarts from the stored x, which UpdateGo keeps current, so a Stop
            // followed by Go continues from where the element was.
            _CurrentPosition = _Coordinates.x;
        }

        public void Stop()
        {
            _GoFlag = false;
        }

        public void CustomUpdate()
        {
            UpdateGo();
        }

        /// <summary>
        /// Runs on every CustomUpdate call; implementations check _GoFlag themselves.
        /// </summary>
        protected abstract void UpdateGo();
    }
}
