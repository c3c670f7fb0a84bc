/*
 * Names one set of action-area scenery: a location with one kind of relief object.
 * Used as a dictionary key for the scenery prefab paths.
 */
using System;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Two identifiers are equal exactly when both the location and the relief type match. Equals,
    /// == and the hash all rest on these two fields.
    /// </summary>
    public struct LocationIdentifier : IEquatable<LocationIdentifier>
    {
        private readonly LocationTypeEnum _locationType;
        private readonly ReliefObjectTypeEnum _reliefObjectType;

        public LocationIdentifier(LocationTypeEnum locationType, ReliefObjectTypeEnum reliefObjectType)
        {
            _locationType = locationType;
            _reliefObjectType = reliefObjectType;
        }

        public LocationTypeEnum LocationType
        {
            get { return _locationType; }
        }

        public ReliefObjectTypeEnum ReliefObjectType
        {
            get { return _reliefObjectType; }
        }

        public static bool operator ==(LocationIdentifier a, LocationIdentifier b)
        {
            return a._locationType == b._locationType && a._reliefObjectType == b._reliefObjectType;
        }

        public static bool operator !=(LocationIdentifier a, LocationIdentifier b)
        {
            return !(a == b);
        }

        public bool Equals(LocationIdentifier other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // A null or a value of another type gives false instead of throwing on the unbox.
            return obj is LocationIdentifier && this == (LocationIdentifier)obj;
        }

        public override int GetHashCode()
        {
            // The value is computed as (location * 397) ^ relief. For example, location 1 and
            // relief 2 give 397 ^ 2 = 399.
            return (int)_locationType * 397 ^ (int)_reliefObjectType;
        }
    }
}
