/*
 * Read-only totals gathered during a level: counters for tracker acts, kills, droppings, diggings,
 * iced humanoids, prisons and other goals, plus elapsed time, total score, kept moves and
 * collected runes per colour.
 */
using System;

namespace Assets.Scripts.Interfaces
{
    public interface IScorerAggregator
    {
        int TotalTrackerActs { get; }
        int KilledEnemies { get; }
        int Droppings { get; }
        int Diggings { get; }
        int IcedHumanoids { get; }
        int Prisons { get; }
        int CollectMatch { get; }
        int ThreePartsBreakables { get; }
        TimeSpan CurrentTime { get; }
        int TotalScoreCount { get; }
        int KeptMoves { get; }

        int AmountTotalRuneBlue { get; }
        int AmountTotalRuneGreen { get; }
        int AmountTotalRunePurple { get; }
        int AmountTotalRuneRed { get; }
        int AmountTotalRuneYellow { get; }

    }
}
