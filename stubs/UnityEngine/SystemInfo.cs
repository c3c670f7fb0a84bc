/*
 * Stand-in for Unity's SystemInfo: the device's identity. The id is stable on one machine.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>A hex SHA-1 of the machine's name, as Unity gives a hash that stays the same on a device.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }

        public static string deviceModel
        {
            get { return "PC"; }
        }
    }
}
