using System;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Commands.Contexts
{
    /// <summary>
    /// Contains Information for particle operation
    /// </summary>
    public class ParticleContext : BaseContext
    {
        /// <summary>
        /// Variables
        /// </summary>
        private readonly ParticleMode _mode;

        /// <summary>
        /// Create new context for particle command
        /// </summary>
        /// <param name="dimension">the grid dimension for particle work</param>
        /// <param name="direction">particle direction</param>
        /// <param name="color">color of flash object</param>
        /// <param name="validationObjectFunction">validation function for gamePlayObjects</param>
        /// <param name="flashArea">flash area</param>
        /// <param name="mode">particle mode</param>
        /// <param name="isSmartDigging">in this mode the number of flashing will be equal to the number of digging textures for the object</param>
        public ParticleContext(GridDimension dimension, Vector direction, ColorEnum color, Func<PuzzleGameObject, ColorEnum, bool> validationObjectFunction, FlashAreaEnum flashArea, ParticleMode mode = ParticleMode.MultipleMoving, bool isSmartDigging = false) : base(dimension, color, false, isSmartDigging)
        {
            Direction = direction;
            ValidationObjectFunction = validationObjectFunction;
            FlashArea = flashArea;
            _mode = mode;
        }

        /// <summary>
        /// Create new context for particle command with validation point function
        /// </summary>
        /// <param name="dimension">the grid dimension for particle work</param>
        /// <param name="direction">particle direction</param>
        /// <param name="color">color of flash object</param>
        /// <param name="validationPointFunction">validation function for matchPoints</param>
        /// <param name="flashArea">flash area</param>
        /// <param name="mode">particle mode</param>
        /// <param name="isSmartDigging">in this mode the number of flashing will be equal to the number of digging textures for the object</param>
        public ParticleContext(GridDimension dimension, Vector direction, ColorEnum color,
            Func<Point, bool> validationPointFunction, FlashAreaEnum flashArea, ParticleMode mode = ParticleMode.MultipleMoving, bool isSmartDigging = false) : base(dimension, color, false, isSmartDigging)
        {
            Direction = direction;
            ValidationPointFunction = validationPointFunction;
            FlashArea = flashArea;
            _mode = mode;
        }

        public ParticleContext(Area area, Vector direction, ColorEnum color, Func<Point, bool> validationPointFunction, FlashAreaEnum flashArea, ParticleMode mode = ParticleMode.MultipleMoving, bool isSmartDigging = false) : base(area, color, false, isSmartDigging)
        {
            Direction = direction;
            ValidationPointFunction = validationPointFunction;
            FlashArea = flashArea;
            _mode = mode;
        }

        /// <summary>
        /// Clone context as shallow copy.
        /// </summary>
        /// <returns>result of clone/</returns>
        public ParticleContext Clone()
        {
            return (ParticleContext)MemberwiseClone();
        }

        /// <summary>
        /// Get particle mode.
        /// </summary>
	    public Assets.Scripts.Shared.ParticleMode Mode
	    {
	        get { return _mode; }
	    }

        /// <summary>
        /// Public accessor to _direction.
        /// </summary>
        public Vector Direction
	    {
            get; set;
	    }

        /// <summary>
        /// Public accessor to _collectFunction.
        /// </summary>
	    public Func<PuzzleGameObject, ColorEnum, bool> ValidationObjectFunction
	    {
	        get; private set;
	    }

        /// <summary>
        /// Field for FlashAreaEnum
        /// </summary>
	    public FlashAreaEnum FlashArea
	    {
	        get; private set;
	    }

        /// <summary>
        /// Validation function for points
        /// </summary>
        public Func<Point, bool> ValidationPointFunction
        {
            get; private set;
        }
    }
}
