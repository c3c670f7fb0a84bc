/*
 * A finished level's results as the experience calculator reads them: won or not, enemies killed, moves kept, and the
 * hero's average level.
 */
namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public struct LevelResultsForExpCalcStruct
    {
        public readonly bool PlayerHasWon;
        public readonly int EnemyRoleUnitsKilled;
        public readonly int KeptMoves;
        public readonly float AveargeHeroLevel;

        public LevelResultsForExpCalcStruct(bool playerHasWon, int enemyRoleUnitsKilled, int keptMoves, float aveargeHeroLevel)
        {
            PlayerHasWon = playerHasWon;
            EnemyRoleUnitsKilled = enemyRoleUnitsKilled;
            KeptMoves = keptMoves;
            AveargeHeroLevel = aveargeHeroLevel;
        }
    }
}
