/*
 * Computes a game unit's damage and health from the roles in the GameUnitStruct passed to the
 * constructor. The player role is checked first and the puzzle role second, and each value is
 * looked up in GameConstants. Score, level and armor are fixed constants rather than lookups. A
 * UnityException is thrown when neither role is set or when the set role is not one the lookups
 * handle.
 */
using System.Collections.Generic;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Configuration.UnitAbilities
{
    public class TestGameUnitSpec : IGameUnitSpec
    {
        /// <summary>
        /// Every damage and health lookup reads its roles from this value; nothing here changes it
        /// after construction.
        /// </summary>
        private readonly GameUnitStruct _gameUnitType;

        public TestGameUnitSpec(GameUnitStruct gameUnitType)
        {
            _gameUnitType = gameUnitType;
        }

        /// <summary>
        /// These stats are fixed: score 0, multiplier 1, level 0 and armor 0, whatever the unit's
        /// roles are.
        /// </summary>
        public int Score { get { return 0; } }
        public int ScoreMultiplier { get { return 1; } }
        public int EntityLevel { get { return 0; } }
        public int EntityArmor { get { return 0; } }
        public List<EquipmentIdentifierStruct> Equipments { get; private set; }

        public int GetCurrentDamageForUnit()
        {
            var playerRole = _gameUnitType.PlayerRole;
            var puzzleRole = _gameUnitType.PuzzleRole;

            // The player role takes precedence, so a unit with both roles set is resolved through
            // the player tables and its puzzle role is ignored.
            if (playerRole != PlayerRoleEnum.Empty)
            {
                var result = GetPlayerDamage();
                return result;
            }

            if (puzzleRole != ObjectTypeEnum.None)
            {
                var result = GetPuzzleDamage();
                return result;
            }

            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        private int GetPuzzleDamage()
        {
            // Only enemy puzzle roles have a damage value; the puzzle role is converted to an
            // enemy role and then looked up in the puzzle-enemy table.
            if (_gameUnitType.PuzzleRole.IsEnemyType())
            {
                var playerRole = _gameUnitType.PuzzleRole.ConvertToEnemyRole();
                return GameConstants.GetDamagePuzzleEnemy(playerRole);
            }
            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        private int GetPlayerDamage()
        {
            var playerRoleType = _gameUnitType.PlayerRole;

            // Enemy is tested before main role, so a role that passes both checks gets enemy
            // damage.
            if (playerRoleType.IsEnemyType())
                return GameConstants.GetDamageEnemy(playerRoleType);

            if (playerRoleType.IsMainRoleType())
                return GameConstants.GetDamageMainRole(playerRoleType);

            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        /// <summary>
        /// Uses the same precedence and failure rules as GetCurrentDamageForUnit, with the health
        /// tables in place of the damage tables.
        /// </summary>
        public int GetCurrentHealthForUnit()
        {
            var playerRole = _gameUnitType.PlayerRole;
            var puzzleRole = _gameUnitType.PuzzleRole;

            if (playerRole != PlayerRoleEnum.Empty)
            {
                var result = GetPlayerHealth();
                return result;
            }

            if (puzzleRole != ObjectTypeEnum.None)
            {
                var result = GetPuzzleHealth();
                return result;
            }
            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        /// <summary>
        /// Always 0, the same value as EntityArmor.
        /// </summary>
        public int GetCurrentArmorForUnit()
        {
            return 0;
        }

        private int GetPuzzleHealth()
        {
            var objectType = _gameUnitType.PuzzleRole;

            // Any puzzle role that is not an enemy type reaches the throw below, even though it is
            // not None.
            if (objectType.IsEnemyType())
            {
                var playerRole = objectType.ConvertToEnemyRole();
                return GameConstants.GetHealthPuzzleEnemy(playerRole);
            }

            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        private int GetPlayerHealth()
        {
            var playerRoleType = _gameUnitType.PlayerRole;

            // Enemy is again tested before main role, matching the order used in GetPlayerDamage.
            if (playerRoleType.IsEnemyType())
                return GameConstants.GetHealthEnemy(playerRoleType);

            if (playerRoleType.IsMainRoleType())
                return GameConstants.GetHealthMainRole(playerRoleType);

            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }
    }
}
