/*
 * Names a game unit for its specs: either a player role (a hero or an action-area enemy) or a
 * puzzle object type, which may be narrowed by colour. Used as a dictionary key.
 */
using System;

namespace Assets.Scripts.Shared
{
    public struct GameUnitStruct : IEquatable<GameUnitStruct>
    {
        private readonly PlayerRoleEnum _playerRole;
        private readonly ObjectTypeEnum _puzzleRole;
        private readonly ColorEnum _color;

        public GameUnitStruct(PlayerRoleEnum playerRole)
        {
            _playerRole = playerRole;
            _puzzleRole = ObjectTypeEnum.None;
            _color = ColorEnum.Undefined;
        }

        public GameUnitStruct(ObjectTypeEnum puzzleRole)
            : this(puzzleRole, ColorEnum.Undefined)
        {
        }

        public GameUnitStruct(ObjectTypeEnum puzzleRole, ColorEnum color)
        {
            _playerRole = PlayerRoleEnum.Empty;
            _puzzleRole = puzzleRole;
            _color = color;
        }

        /// <summary>The role, or PlayerRoleEnum.Empty for a puzzle unit.</summary>
        public PlayerRoleEnum PlayerRole
        {
            get { return _playerRole; }
        }

        /// <summary>The puzzle object type, or ObjectTypeEnum.None for a player unit.</summary>
        public ObjectTypeEnum PuzzleRole
        {
            get { return _puzzleRole; }
        }

        public static bool operator ==(GameUnitStruct a, GameUnitStruct b)
        {
            return a._playerRole == b._playerRole && a._puzzleRole == b._puzzleRole && a._color == b._color;
        }

        public static bool operator !=(GameUnitStruct a, GameUnitStruct b)
        {
            return !(a == b);
        }

        public bool Equals(GameUnitStruct other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is GameUnitStruct && this == (GameUnitStruct)obj;
        }

        public override int GetHashCode()
        {
            return ((int)_playerRole * 397 ^ (int)_puzzleRole) * 397 ^ (int)_color;
        }
    }
}
