/*
 * Remembers the name of the last button clicked in a UI element, so the built-in test levels know
 * which one the old menu asked for.
 */
namespace Assets.Scripts.InternalTests
{
    public static class TestRememberer
    {
        public static string ActiveCommandName { get; set; }
    }
}
