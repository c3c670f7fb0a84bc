using System;
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Commands.Contexts
{
    /// <summary>
    /// Contains Information for explosion operation
    /// </summary>
    public class ExplosionContext : BaseContext
    {
        #region Variables

        private Func<Point, int, List<Point>> _collectorFunction;
        private ExplosionMode _mode;
        private readonly bool _isSmartDigging;

        #endregion



        #region Construction

        /// <summary>
        /// Create new context for explosion command
        /// </summary>
        /// <param name="dimension">the grid dimension for explosion work</param>
        /// <param name="color">color of flash object</param>
        /// <param name="collectorFunction">function, which collect points for explosion</param>
        /// <param name="mode">explosion mode, by default - all points will be implosion</param>
        /// <param name="flashArea">flash area</param>
        /// <param name="isSmartDigging">in this mode the number of flashing will be equal to the number of digging textures for the object</param>
        public ExplosionContext(GridDimension dimension, ColorEnum color,
            Func<Point, int, List<Point>> collectorFunction, FlashAreaEnum flashArea, ExplosionMode mode = ExplosionMode.ExplosionOutside, bool isSmartDigging = false) : base(dimension, color, false, isSmartDigging)
        {
            FlashArea = flashArea;
            _collectorFunction = collectorFunction;
            _mode = mode;
        }

        #endregion



        #region Clone

        /// <summary>
        /// Clone context as shallow copy.
        /// </summary>
        /// <returns>result of clone/</returns>
        public ExplosionContext Clone()
        {
            return (ExplosionContext)MemberwiseClone();
        }

        #endregion



        #region Properties

        /// <summary>
        /// Public accessor to _collectFunction.
        /// </summary>
	    public Func<Point, int, List<Point>> CollectorFunction
	    {
	        get { return _collectorFunction; }
	    }

        /// <summary>
        /// Get explosion mode.
        /// </summary>
        public ExplosionMode Mode
        {
            get { return _mode; }
        }

        /// <summary>
        /// Field for FlashAreaEnum
        /// </summary>
        public FlashAreaEnum FlashArea { get; private set; }

        #endregion
    }
}
