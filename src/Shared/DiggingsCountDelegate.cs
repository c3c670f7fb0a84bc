/*
 * Parameterless callback that yields an int count each time it is invoked.
 */
namespace Assets.Scripts.Shared
{
    public delegate int DiggingsCountDelegate();
}
