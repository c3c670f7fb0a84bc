/*
 * The crypting of stored data files (levels, cached repositories): every byte, or every character
 * of a text, is XORed with one key byte. The transform is its own inverse, so Crypt both crypts
 * and decrypts. Plain JSON starts with '{' or '[', which the crypted form never does.
 */
namespace Assets.Scripts.Shared
{
    public static class HelperCrypt
    {
        private const byte Key = 0x5A;

        public static byte[] Crypt(byte[] data)
        {
            var result = new byte[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ Key);
            }
            return result;
        }

        public static string Crypt(string text)
        {
            var result = new char[text.Length];
            for (var i = 0; i < text.Length; i++)
            {
                result[i] = (char)(text[i] ^ Key);
            }
            return new string(result);
        }

        public static bool IsJSonCrypted(string text)
        {
            var trimmed = text.TrimStart();
            return trimmed.Length > 0 && trimmed[0] != '{' && trimmed[0] != '[';
        }
    }
}
