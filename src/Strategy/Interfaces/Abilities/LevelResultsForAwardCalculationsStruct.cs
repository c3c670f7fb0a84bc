/*
 * A finished level's results as the award calculator reads them: won or not, enemies killed, moves kept, and the
 * hero's average level.
 */
namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public struct LevelResultsForAwardCalculationsStruct
    {
        public readonly bool PlayerHasWon;
        public readonly int EnemyRoleUnitsKilled;
        public readonly int KeptMoves;
        public readonly float AveargeHeroLevel;

        public LevelResultsForAwardCalculationsStruct(bool playerHasWon, int enemyRoleUnitsKilled, int keptMoves, float aveargeHeroLevel)
        {
            PlayerHasWon = playerHasWon;
            EnemyRoleUnitsKilled = enemyRoleUnitsKilled;
            KeptMoves = keptMoves;
            AveargeHeroLevel = aveargeHeroLevel;
        }
    }
}
