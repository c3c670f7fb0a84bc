/*
 * Which sides of a bordered obstacle show a border.
 */
namespace Assets.Scripts.Shared
{
    public struct BorderStructure
    {
        public bool Left;
        public bool Top;
        public bool Right;
        public bool Bottom;

        public static BorderStructure Default
        {
            get { return new BorderStructure(); }
        }
    }
}
