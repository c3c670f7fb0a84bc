/*
 * Declares a command contract whose single Execute call returns an untyped object result.
 */
namespace Infinario.Commands
{
    internal interface Command
    {
        object Execute();
    }
}
