/*
 * Random picks for the game: elements of arrays, weighted picks, shuffles and positions in an area.
 */
namespace Assets.Scripts.Shared
{
    public static class RandomProvider
    {
        public static T GetRandomInArray<T>(T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }
    }
}
