/*
 * Names what a level objective counts: a primary objective type, an object type, an object group,
 * a colour, an enemy role or a background texture (optionally with a colour). Fields not given stay
 * Undefined. Used as the key of objective conditions and score counters.
 */
using System;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Equality and the hash both use all six fields, so the struct works as a dictionary key. A
    /// default(LevelObjectiveIdentifier) holds each enum's zero value in every field.
    /// </summary>
    public struct LevelObjectiveIdentifier : IEquatable<LevelObjectiveIdentifier>
    {
        private readonly LevelPrimaryObjectiveEnum _primaryObjectiveType;
        private readonly ObjectTypeEnum _objectType;
        private readonly ObjectGroupEnum _objectGroup;
        private readonly PlayerRoleEnum _playerRole;
        private readonly ColorEnum _color;
        private readonly BackgroundTextureEnum _backgroundTexture;

        /// <summary>
        /// Each public constructor goes through this one. Every form sets one category and leaves
        /// the rest Undefined, except the texture-with-colour form, which sets two.
        /// </summary>
        private LevelObjectiveIdentifier(LevelPrimaryObjectiveEnum primaryObjectiveType, ObjectTypeEnum objectType,
            ObjectGroupEnum objectGroup, PlayerRoleEnum playerRole, ColorEnum color,
            BackgroundTextureEnum backgroundTexture)
        {
            _primaryObjectiveType = primaryObjectiveType;
            _objectType = objectType;
            _objectGroup = objectGroup;
            _playerRole = playerRole;
            _color = color;
            _backgroundTexture = backgroundTexture;
        }

        public LevelObjectiveIdentifier(LevelPrimaryObjectiveEnum primaryObjectiveType)
            : this(primaryObjectiveType, ObjectTypeEnum.Undefined, ObjectGroupEnum.Undefined,
                PlayerRoleEnum.Undefined, ColorEnum.Undefined, BackgroundTextureEnum.Undefined)
        {
        }

        public LevelObjectiveIdentifier(ObjectTypeEnum objectType)
            : this(LevelPrimaryObjectiveEnum.Undefined, objectType, ObjectGroupEnum.Undefined,
                PlayerRoleEnum.Undefined, ColorEnum.Undefined, BackgroundTextureEnum.Undefined)
        {
        }

        public LevelObjectiveIdentifier(ObjectGroupEnum objectGroup)
            : this(LevelPrimaryObjectiveEnum.Undefined, ObjectTypeEnum.Undefined, objectGroup,
                PlayerRoleEnum.Undefined, ColorEnum.Undefined, BackgroundTextureEnum.Undefined)
        {
        }

        public LevelObjectiveIdentifier(PlayerRoleEnum playerRole)
            : this(LevelPrimaryObjectiveEnum.Undefined, ObjectTypeEnum.Undefined, ObjectGroupEnum.Undefined,
                playerRole, ColorEnum.Undefined, BackgroundTextureEnum.Undefined)
        {
        }

        public LevelObjectiveIdentifier(ColorEnum color)
            : this(LevelPrimaryObjectiveEnum.Undefined, ObjectTypeEnum.Undefined, ObjectGroupEnum.Undefined,
                PlayerRoleEnum.Undefined, color, BackgroundTextureEnum.Undefined)
        {
        }

        /// <summary>
        /// This forwards with ColorEnum.Undefined, so for any texture t, new
        /// LevelObjectiveIdentifier(t) equals new LevelObjectiveIdentifier(t, ColorEnum.Undefined)
        /// and falls in the same dictionary slot.
        /// </summary>
        public LevelObjectiveIdentifier(BackgroundTextureEnum backgroundTexture)
            : this(backgroundTexture, ColorEnum.Undefined)
        {
        }

        public LevelObjectiveIdentifier(BackgroundTextureEnum backgroundTexture, ColorEnum color)
            : this(LevelPrimaryObjectiveEnum.Undefined, ObjectTypeEnum.Undefined, ObjectGroupEnum.Undefined,
                PlayerRoleEnum.Undefined, color, backgroundTexture)
        {
        }

        /// <summary>
        /// Only three of the six fields are exposed. Object type, object group and player role can
        /// be told apart only through equality.
        /// </summary>
        public LevelPrimaryObjectiveEnum PrimaryObjectiveType
        {
            get { return _primaryObjectiveType; }
        }

        public ColorEnum Color
        {
            get { return _color; }
        }

        public BackgroundTextureEnum BackgroundTexture
        {
            get { return _backgroundTexture; }
        }

        /// <summary>
        /// Fields are compared one by one. An identifier built from colour c alone differs from one
        /// built from texture t with colour c unless t is BackgroundTextureEnum.Undefined. In that
        /// case both hold the same six values and are equal.
        /// </summary>
        public static bool operator ==(LevelObjectiveIdentifier a, LevelObjectiveIdentifier b)
        {
            return a._primaryObjectiveType == b._primaryObjectiveType && a._objectType == b._objectType &&
                   a._objectGroup == b._objectGroup && a._playerRole == b._playerRole &&
                   a._color == b._color && a._backgroundTexture == b._backgroundTexture;
        }

        public static bool operator !=(LevelObjectiveIdentifier a, LevelObjectiveIdentifier b)
        {
            return !(a == b);
        }

        public bool Equals(LevelObjectiveIdentifier other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // A null or any object that is not a boxed LevelObjectiveIdentifier gives false.
            // Otherwise the value is unboxed and compared with ==.
            return obj is LevelObjectiveIdentifier && this == (LevelObjectiveIdentifier)obj;
        }

        public override int GetHashCode()
        {
            // Each step computes (hash * 397) ^ field, because * binds tighter than ^. With every
            // field 0 except a colour of 2, the hash is 0 up to the colour step, which gives 2.
            // The texture step then gives 2 * 397 ^ 0 = 794. Large values wrap in the default
            // unchecked context instead of throwing.
            int hash = (int)_primaryObjectiveType;
            hash = hash * 397 ^ (int)_objectType;
            hash = hash * 397 ^ (int)_objectGroup;
            hash = hash * 397 ^ (int)_playerRole;
            hash = hash * 397 ^ (int)_color;
            hash = hash * 397 ^ (int)_backgroundTexture;
            return hash;
        }
    }
}
