/*
 * Builds the table of score and score multiplier per game unit from
 * LevelInfo.GlobalSpecificationsConfig. FillDictionaryWithScore first adds a fixed list of enemy
 * roles, each mapped through PlayerRoleEnumToObjectTypeEnum to the object type its values are
 * looked up under. It then adds a fixed list of board objects, and finally any other object type
 * the score specification names that has no entry yet. Both AddSpecToDictionary overloads fall
 * back to score 0 and multiplier 1 for types the configuration lacks, so every listed unit gets an
 * entry.
 */
using static Assets.Scripts.Levels.GameData;
using Assets.Scripts.Levels.LevelGamePlayConfig.Classes;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using System.Collections.Generic;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public static class ScoreProvider
    {
        /// <summary>
        /// Maps each enemy role to the object type with the same name, which is the key the score
        /// specifications use; all fifteen roles that FillDictionaryWithScore adds have a case
        /// here.
        /// </summary>
        private static ObjectTypeEnum PlayerRoleEnumToObjectTypeEnum(PlayerRoleEnum type)
        {
            switch (type)
            {
                case PlayerRoleEnum.EnemySkeleton:
                    {
                        return ObjectTypeEnum.EnemySkeleton;
                    }
                case PlayerRoleEnum.EnemySkeletonArcher:
                    {
                        return ObjectTypeEnum.EnemySkeletonArcher;
                    }
                case PlayerRoleEnum.EnemyForestGoblin:
                    {
                        return ObjectTypeEnum.EnemyForestGoblin;
                    }
                case PlayerRoleEnum.EnemyUndead:
                    {
                        return ObjectTypeEnum.EnemyUndead;
                    }
                case PlayerRoleEnum.EnemyUndeadBrute:
                    {
                        return ObjectTypeEnum.EnemyUndeadBrute;
                    }
                case PlayerRoleEnum.EnemyBrigandArcher:
                    {
                        return ObjectTypeEnum.EnemyBrigandArcher;
                    }
                case PlayerRoleEnum.EnemyGhost:
                    {
                        return ObjectTypeEnum.EnemyGhost;
                    }
                case PlayerRoleEnum.EnemyImp:
                    {
                        return ObjectTypeEnum.EnemyImp;
                    }
                case PlayerRoleEnum.EnemySkeletonSoldier:
                    {
                        return ObjectTypeEnum.EnemySkeletonSoldier;
                    }
                case PlayerRoleEnum.EnemyCaveTroll:
                    {
                        return ObjectTypeEnum.EnemyCaveTroll;
                    }
                case PlayerRoleEnum.EnemyDesertOrcArcher:
                    {
                        return ObjectTypeEnum.EnemyDesertOrcArcher;
                    }
                case PlayerRoleEnum.EnemyForestElfArcher:
                    {
                        return ObjectTypeEnum.EnemyForestElfArcher;
                    }
                case PlayerRoleEnum.EnemyOgre:
                    {
                        return ObjectTypeEnum.EnemyOgre;
                    }
                case PlayerRoleEnum.EnemyRockMonster:
                    {
                        return ObjectTypeEnum.EnemyRockMonster;
                    }
                case PlayerRoleEnum.EnemyFireDragon:
                    {
                        return ObjectTypeEnum.EnemyFireDragon;
                    }
                default:
                    {
                        // Any other role is logged as an error and falls back to EnemyAbstract, so
                        // its score is whatever the specifications hold for that type, or the
                        // defaults.
                        UnityEngine.Debug.LogError("Error getting ObjectTypeEnum for the PlayerRole " + type);
                        return ObjectTypeEnum.EnemyAbstract;
                    }
            }
        }

        /// <summary>
        /// Keys the entry by the role while reading the values under the mapped object type;
        /// Dictionary.Add throws if an equal key is already present, so the dictionary passed in
        /// must not already hold it.
        /// </summary>
        private static void AddSpecToDictionary(
            Dictionary<GameUnitStruct, IGameUnitSpec> result,
            PlayerRoleEnum playerRoleEnum)
        {
            var objectTypeEnum = PlayerRoleEnumToObjectTypeEnum(playerRoleEnum);
            // Defaults used when the configuration has no value for the type: 0 points and a
            // multiplier of 1.
            var score = 0;
            var scoreMultiplier = 1;

            // Получаем score для объекта
            if (LevelInfo.GlobalSpecificationsConfig.ScoreSpecification.ContainsKey(objectTypeEnum))
            {
                // Read only when present, so a missing type keeps the default.
                score = LevelInfo.GlobalSpecificationsConfig.ScoreSpecification[objectTypeEnum];
            }

            // Получаем score multiplier для объекта
            if (LevelInfo.GlobalSpecificationsConfig.ScoreMultiplierSpecification.ContainsKey(objectTypeEnum))
            {
                // The multiplier is looked up independently, so a type may have a score without a
                // multiplier or the reverse.
                scoreMultiplier = LevelInfo.GlobalSpecificationsConfig.ScoreMultiplierSpecification[objectTypeEnum];
            }

            //Возвращаем найденные значения
            result.Add(
                new GameUnitStruct(playerRoleEnum),
                new GameUnitSpec(score, scoreMultiplier));
        }

        /// <summary>
        /// Same lookup for units that are not enemy roles, keyed by the object type itself.
        /// </summary>
        private static void AddSpecToDictionary(
            Dictionary<GameUnitStruct, IGameUnitSpec> result,
            ObjectTypeEnum objectTypeEnum)
        {
            var score = 0;
            var scoreMultiplier = 1;

            // Получаем score для объекта
            if (LevelInfo.GlobalSpecificationsConfig.ScoreSpecification.ContainsKey(objectTypeEnum))
            {
                score = LevelInfo.GlobalSpecificationsConfig.ScoreSpecification[objectTypeEnum];
            }

            // Получаем score multiplier для объекта
            if (LevelInfo.GlobalSpecificationsConfig.ScoreMultiplierSpecification.ContainsKey(objectTypeEnum))
            {
                scoreMultiplier = LevelInfo.GlobalSpecificationsConfig.ScoreMultiplierSpecification[objectTypeEnum];
            }

            //Возвращаем найденные значения
            result.Add(
                new GameUnitStruct(objectTypeEnum),
                new GameUnitSpec(score, scoreMultiplier));
        }

        /// <summary>
        /// The dictionary should arrive without these keys, because each entry goes through
        /// Dictionary.Add. The final loop over ScoreSpecification.Keys skips types already present,
        /// so configured types outside the fixed lists are added once, while types found only in
        /// the multiplier specification are not added.
        /// </summary>
        public static void FillDictionaryWithScore(Dictionary<GameUnitStruct, IGameUnitSpec> result)
        {
            // Перебираем всех врагов по очереди и добавляем по объекту в словарь
            AddSpecToDictionary(result, PlayerRoleEnum.EnemySkeleton);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemySkeletonArcher);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyForestGoblin);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyUndead);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyUndeadBrute);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyBrigandArcher);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyGhost);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyImp);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemySkeletonSoldier);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyCaveTroll);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyDesertOrcArcher);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyForestElfArcher);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyOgre);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyRockMonster);
            AddSpecToDictionary(result, PlayerRoleEnum.EnemyFireDragon);

            // Добавляем в словарь такие объекты как бомбы и т.п.
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectBomb);
            // Board objects are keyed by object type rather than by role.
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectDynamite);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectMoney);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectTntSmall);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectSunDial);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectTableClock);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectLongarmClock);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectRain);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantShield);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantShieldCritic);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantHp);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantHpCritic);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantMana);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectHpGoldSpecial);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantXP);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectInstantXPCritic);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectPuzzleBuffIceBlock);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectPuzzleBuffFlameSword);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectPuzzleBuffGoldArmor);
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectPuzzleBuffGoldChest);
            // Last fixed entry; after it, types named only in the score specification are added
            // with the same lookup.
            AddSpecToDictionary(result, ObjectTypeEnum.GameObjectBuffAntiAbsorbtion);

            // The other pieces that the specifications score (runes, specials, puzzle enemies)
            foreach (var objectType in LevelInfo.GlobalSpecificationsConfig.ScoreSpecification.Keys)
                if (!result.ContainsKey(new GameUnitStruct(objectType))) AddSpecToDictionary(result, objectType);
        }
    }
}
