using System.Collections.Generic;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;
using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Configuration.UnitAbilities
{
    /**
     * Класс содержит общее хранилище спецификаций, а также реализует метод, который вернет вам спецификацию привязанного к юниту.
     * Само хранилище состоит из двух частей. Первая часть содержит спецификацию героя.
     * Вторая часть содержит спецификации всех юнитов противника.
     */
    public class CombinedGameUnitProvider : IGameUnitSpecsProvider
    {
        private Dictionary<GameUnitStruct, IGameUnitSpec> _combinedStorage;
        /**
         * Конструктор инициализирует внутреннее общее хранилище,
         * а также добавляет в общее хранилище элемент, содержащий данные по герою. 
         */
        public CombinedGameUnitProvider(IHeroInfo heroInfo,IGameUnitSpecsProvider enemiesProvider, IDictionary<GameUnitStruct, IGameUnitSpec> scoresConstants)
        {
            _combinedStorage = new Dictionary<GameUnitStruct, IGameUnitSpec>();
            InitCombinedStorage(heroInfo, enemiesProvider, scoresConstants);
        }

        /**
         * Внутренний метод 
         */
        private void InitCombinedStorage(IHeroInfo heroInfo, IGameUnitSpecsProvider enemiesProvider, IDictionary<GameUnitStruct, IGameUnitSpec> scoresConstants)
        {
            IGameUnitSpec heroSpec = new HeroSpecAdapter(heroInfo, scoresConstants);
            GameUnitStruct key = new GameUnitStruct(heroInfo.Role);
            _combinedStorage.Add(key,heroSpec);
            ObjectTypeEnum[] puzzleTypes = Helper.GetEnemyPuzzleTypes();
            PlayerRoleEnum[] playerTypes = Helper.GetEnemyRolesTypes();
            foreach (ObjectTypeEnum puzzleType in puzzleTypes)
            {
                GameUnitStruct enemyKey = new GameUnitStruct(puzzleType);
                _combinedStorage.Add(enemyKey, enemiesProvider.GetGameUnitSpec(enemyKey));
            }
            foreach (PlayerRoleEnum playerType in playerTypes)
            {
                GameUnitStruct enemyKey = new GameUnitStruct(playerType);
                _combinedStorage.Add(enemyKey, enemiesProvider.GetGameUnitSpec(enemyKey));
            }

        }
        public IGameUnitSpec GetGameUnitSpec(GameUnitStruct gameUnitType)
        {
            if(_combinedStorage!=null && _combinedStorage.ContainsKey(gameUnitType))
            {
                return _combinedStorage[gameUnitType];
            }
            throw new UnityException(ErrorMessages.ErrorNoValidGameUnitIdentifier);
        }
    }
}
