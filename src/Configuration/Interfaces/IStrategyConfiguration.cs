/*
 * Declares the configuration a strategy reads for one puzzle object type T, which must be a
 * PuzzleGameObject. It groups two read-only T components, settable behaviour slots (text, score,
 * colour, grouping, kick, movement, borders, flash, keys, background), and flags for tracking,
 * destruction in a track and sound.
 */
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.RunicDoor;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Configuration.Interfaces
{
    public interface IStrategyConfiguration<T> where T:PuzzleGameObject
    {
        T ComponentCustom { get; }
        T ComponentMain { get; }
        LocationTypeEnum Location { get; set; }
        bool IsTracked { get; set; }
        bool IsDestroyableInTrack { get; set; }
        ITextable Textable { get; set; }
        IScorable Scorable { get; set; }
        IColorable<T> Colorable { get; set; }
        IObjectGroupable Groupable { get; set; }
        ITexturingStatable TexturingStatable { get; set; }
        IKickable Kickable { get; set; }
        IMovable Movable { get; set; }
        IMoveEffectable MoveEffectable { get; set; }
        IBorderable<T> Borderable { get; set; }
        IPowerUpFlashable PowerUpFlashable { get; set; }
        IKeyable Keyable { get; set; }

        /// <summary>
        /// ManagementLife, StartOffset, FlashArea and DimY have no setter in this interface, so
        /// callers holding it can read them but not replace them.
        /// </summary>
        IManagementLife ManagementLife { get; }
        Point StartOffset { get; }
        IBackgroundTexturable BackgroundTexturable { get; set; }
        bool IsSoundActive { get; set; }

        FlashAreaEnum FlashArea { get; }
        int DimY { get; }
    }
}
