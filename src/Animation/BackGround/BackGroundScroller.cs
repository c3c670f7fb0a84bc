/*
 * Scrolls a background built from relief objects parented under this GameObject. Setting
 * LocationType removes the current children, asks the data provider for that location's pack of
 * relief objects, reparents them here and collects them again. Go and Stop set a moving flag and
 * pass the call to every collected relief object. CustomUpdate passes per-frame updates on to them
 * only while that flag is set, and LocationTypeChanged lets an event source switch the location.
 */
using System;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Data;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;
using Object = UnityEngine.Object;


namespace Assets.Scripts.Animation.BackGround
{
    public class BackGroundScroller : MonoBehaviour, IBackScroller, ICustomUpdatable
    {
        private bool _isAtMovingFlag;
        private readonly float _speed = 0.0009f;
        private IReliefConfiguration<BaseReliefObject> _configuration;
        private IDataProvider dataProvider;
        private LocationTypeEnum _locationType;
        /// <summary>
        /// Cached child relief objects; every loop in this class walks this array, so it is
        /// refreshed after each location change.
        /// </summary>
        private BaseReliefObject[] _reliefComponents;

        // Use this for initialization
        private void Start()
        {
            // Collects relief objects already placed under this object in the scene, so Go and
            // Stop act on them before any location is set.
            _reliefComponents = GetComponentsInChildren<BaseReliefObject>();
        }

        public IReliefConfiguration<BaseReliefObject> Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        public IDataProvider DataProvider
        {
            get
            {
                // Reading the provider before one is assigned fails with a UnityException instead
                // of a later null reference.
                if (dataProvider == null)
                    throw new UnityException(ErrorMessages.ErrorNullDataProvider);
                return dataProvider;
            } 
            set { dataProvider = value; }
        }

        public LocationTypeEnum LocationType
        {
            get { return _locationType; }
            set
            {
                // Undefined is ignored and keeps the current location; setting the same value
                // again skips the rebuild.
                if (value == LocationTypeEnum.Undefined) return;
                if (_locationType != value)
                {
                    // Rebuilds before storing the new value, so if loading throws, LocationType
                    // still reports the old location.
                    SetLocation(value);
                    _locationType = value;
                }
            }
        }

        private void SetLocation(LocationTypeEnum locationType)
        {
            ClearLocationPack();
            // The pack is a jagged array that is flattened here, so every object in every inner
            // array becomes a child of this transform.
            var pack = dataProvider.GetLocationPack(locationType);
            for (var i = 0; i < pack.Length; i++)
            {
                for (var j = 0; j < pack[i].Length; j++)
                    SetTreeParentTransform(pack[i][j]);
            }
            // Collecting again picks up the new children; the old ones were destroyed immediately,
            // so they are not found here.
            _reliefComponents = GetComponentsInChildren<BaseReliefObject>();
        }

        private void ClearLocationPack()
        {
            _reliefComponents = GetComponentsInChildren<BaseReliefObject>();
            var l = _reliefComponents.Length;
            for (var i = 0; i < l; i++)
            {
                // Detaches each object, then destroys it; DestroyImmediate removes it at once
                // rather than at the end of the frame, so the later GetComponentsInChildren in
                // SetLocation sees only the new pack.
                _reliefComponents[i].transform.parent = null;
                Object.DestroyImmediate(_reliefComponents[i].gameObject);
            }
        }

        #region methods

        public void Go()
        {
            _isAtMovingFlag = true;
            // Go Relief Components
            foreach (var reliefComponent in _reliefComponents)
                reliefComponent.Go();
        }

        public void Stop()
        {
            _isAtMovingFlag = false;
            // Stop Relief Components
            foreach (var reliefComponent in _reliefComponents)
                reliefComponent.Stop();
        }

        public void LocationTypeChanged(object sender, EventArgsGeneric<object> e)
        {
            // Only the location-changed message is handled; its payload is unboxed as an int and
            // then cast to the enum.
            if (e.Info == EventMessages.EventLocationTypeChanged)
                LocationType = (LocationTypeEnum) (int) e.SomeObject;
        }

        #endregion

        private void SetTreeParentTransform(BaseReliefObject reliefObject)
        {
            reliefObject.transform.parent = transform;
        }

        public void CustomUpdate()
        {
            // While stopped nothing is passed on, so relief objects keep their positions.
            if (!_isAtMovingFlag) return;
        foreach (var reliefComponent in _reliefComponents)
                reliefComponent.CustomUpdate();
        }
    }
}
