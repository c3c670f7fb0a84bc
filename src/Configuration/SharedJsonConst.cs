/*
 * Holds the JSON key collection as a shared constant, so readers and writers spell it alike.
 */
namespace Assets.Scripts.Configuration
{
    public static class SharedJsonConst
    {
        public const string EQJSONCollection = "collection";
    }
}
