/*
 * Supplies unit specs for tests by making a TestGameUnitSpec per requested type and keeping only
 * the latest one. Repeated requests for the same type get the same instance.
 */
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using System;
using Object=UnityEngine.Object;

namespace Assets.Scripts.Configuration.UnitAbilities
{
    public class TestGameUnitProvider : IGameUnitSpecsProvider
    {
        /// <summary>
        /// ссылка на самый последний созданный объект TestGameUnitSpec
        /// </summary>
        private TestGameUnitSpec _commonSpec;
        private GameUnitStruct _unitType;

        public TestGameUnitProvider()
        {
        }

        public IGameUnitSpec GetGameUnitSpec(GameUnitStruct gameUnitType)
        {
            // Requests for A, A, B, A create three specs, because switching type discards the
            // cached one.
            if (_commonSpec == null || gameUnitType != _unitType)
            {
                _commonSpec = new TestGameUnitSpec(gameUnitType);
                _unitType = gameUnitType;
            }

            return _commonSpec;
        }
    }
}
