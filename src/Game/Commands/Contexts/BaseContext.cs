using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Commands.Contexts
{
    /// <summary>
    /// Base context for all complex effects
    /// </summary>
    public class BaseContext
    {
        #region Fields

        /// <summary>
        /// With smart digging
        /// </summary>
        private readonly bool _isSmartDigging;

        #endregion



        #region Constructors

        /// <summary>
        /// Create new context for complex effects
        /// </summary>
        /// <param name="dimension">the grid dimension for complex work</param>
        /// <param name="color">color of flash object</param>
        /// <param name="isWithDelayExecute">While execute for all commands we show the delay between the commands</param>
        /// <param name="isSmartDigging">in this mode the number of flashing will be equal to the number of digging textures for the object</param>
        public BaseContext(GridDimension dimension, ColorEnum color, bool isWithDelayExecute = false, bool isSmartDigging = false)
        {
            _isSmartDigging = isSmartDigging;
            IsWithDelayExecute = isWithDelayExecute;
            Dimension = dimension;
            Color = color;
        }

        /// <summary>
        /// Create new context for complex effects
        /// </summary>
        /// <param name="area">the area for complex work</param>
        /// <param name="color">color of flash object</param>
        /// <param name="isWithDelayExecute">While execute for all commands we show the delay between the commands</param>
        /// <param name="isSmartDigging">in this mode the number of flashing will be equal to the number of digging textures for the object</param>
        public BaseContext(Area area, ColorEnum color, bool isWithDelayExecute = false, bool isSmartDigging = false)
        {
            _isSmartDigging = isSmartDigging;
            IsWithDelayExecute = isWithDelayExecute;
            WorkArea = area;
            Color = color;
        }

        #endregion



        #region Properties

        /// <summary>
        /// Get the flag: is need to use delay while execute commands
        /// </summary>
        public bool IsWithDelayExecute { get; private set; }
	    
        /// <summary>
        /// Dimension of gameplay grid.
        /// </summary>
        public GridDimension Dimension { get; private set; }

        /// <summary>
        /// Working area in grid.
        /// </summary>
        public Area WorkArea { get; private set; }

        /// <summary>
        /// Color of flash object
        /// </summary>
        public ColorEnum Color { get; set; }

        /// <summary>
        /// With smart digging
        /// </summary>
        public bool IsSmartDigging
        {
            get { return _isSmartDigging; }
        }

        #endregion
    }
}
