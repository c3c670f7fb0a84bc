/*
 * Names one texture resource of a puzzle object: its object type with a colour, a location, or a
 * background texture with a frame index (and a colour). Fields not given stay Undefined.
 * Used as a dictionary key for texture paths.
 */
using System;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Equality and the hash cover all five fields, including the frame index. Two textures of the
    /// same background and object differ only if their index differs.
    /// </summary>
    public struct TextureIdentifier : IEquatable<TextureIdentifier>
    {
        private readonly ObjectTypeEnum _objectType;
        private readonly ColorEnum _color;
        private readonly LocationTypeEnum _location;
        private readonly BackgroundTextureEnum _backgroundTexture;
        private readonly int _index;

        /// <summary>
        /// Every public constructor takes an object type. The fields a constructor does not take
        /// stay Undefined, and the index stays 0.
        /// </summary>
        private TextureIdentifier(ObjectTypeEnum objectType, ColorEnum color, LocationTypeEnum location,
            BackgroundTextureEnum backgroundTexture, int index)
        {
            _objectType = objectType;
            _color = color;
            _location = location;
            _backgroundTexture = backgroundTexture;
            _index = index;
        }

        /// <summary>
        /// The colour form and the location form both fix the index at 0. These keys therefore
        /// never depend on an index.
        /// </summary>
        public TextureIdentifier(ObjectTypeEnum objectType, ColorEnum color)
            : this(objectType, color, LocationTypeEnum.Undefined, BackgroundTextureEnum.Undefined, 0)
        {
        }

        public TextureIdentifier(ObjectTypeEnum objectType, LocationTypeEnum location)
            : this(objectType, ColorEnum.Undefined, location, BackgroundTextureEnum.Undefined, 0)
        {
        }

        /// <summary>
        /// The colour is left Undefined here. This key equals the four-argument form given
        /// ColorEnum.Undefined with the same object type, texture and index.
        /// </summary>
        public TextureIdentifier(ObjectTypeEnum objectType, BackgroundTextureEnum backgroundTexture, int index)
            : this(objectType, ColorEnum.Undefined, LocationTypeEnum.Undefined, backgroundTexture, index)
        {
        }

        public TextureIdentifier(ObjectTypeEnum objectType, BackgroundTextureEnum backgroundTexture, int index,
            ColorEnum color)
            : this(objectType, color, LocationTypeEnum.Undefined, backgroundTexture, index)
        {
        }

        /// <summary>
        /// All five fields must match, so a colour-only key never equals a location-only key for
        /// the same object type.
        /// </summary>
        public static bool operator ==(TextureIdentifier a, TextureIdentifier b)
        {
            return a._objectType == b._objectType && a._color == b._color && a._location == b._location &&
                   a._backgroundTexture == b._backgroundTexture && a._index == b._index;
        }

        public static bool operator !=(TextureIdentifier a, TextureIdentifier b)
        {
            return !(a == b);
        }

        public bool Equals(TextureIdentifier other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is TextureIdentifier && this == (TextureIdentifier)obj;
        }

        public override int GetHashCode()
        {
            // Each step computes (hash * 397) ^ field. With an object type of 1 and all else 0,
            // the steps give 397, 157609, 62570773 and then 24840596881. That last value wraps to
            // -929206895 in the default unchecked context instead of throwing.
            int hash = (int)_objectType;
            hash = hash * 397 ^ (int)_color;
            hash = hash * 397 ^ (int)_location;
            hash = hash * 397 ^ (int)_backgroundTexture;
            hash = hash * 397 ^ _index;
            return hash;
        }
    }
}
