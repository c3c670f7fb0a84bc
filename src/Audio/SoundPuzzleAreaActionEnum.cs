/*
 * Puzzle-area events that can carry a sound; Undefined comes first, so it is the default value 0.
 */
using System;

namespace Assets.Scripts.Audio
{
    /// <summary>
    /// Values are numbered by position, so inserting or reordering members changes the numbers of
    /// later members, including any already serialized.
    /// </summary>
    [Serializable]
    public enum SoundPuzzleAreaActionEnum
    {
        Undefined,
        Explosion,
        Particle,
        DoorFirstKeyOpened,
        DoorSecondKeyOpened,
        DoorOpened,
        BarrelDamaged,
        BarrelDestructed,
        CrateDamaged,
        CrateDestructed,
        DiggingDamaged,
        DiggingDestructed,
        SlimeMoved,
        SlimeReplaced,
        SlimeDestructed,
        DroppingMoved,
        DroppingResqued,
        PersonMatch,
        PersonFree,
        PuzzleDestructionSimple
    }
}
