/*
 * Formats amounts for labels with commas between thousands: 12345 -> "12,345".
 */
using System.Globalization;

namespace Assets.Scripts.Extensions
{
    public static class NumberExtensions
    {
        public static string ToCommaString(this int value)
        {
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        }
    }
}
