/*
 * The answer to a RequestCheck: the server's hash of the storage group and whether it matches the
 * hash the client sent.
 */
using System;

namespace Assets.Scripts.Server.Requests
{
    public class EventArgsCheckRequest : EventArgs
    {
        public EventArgsCheckRequest(string hash, bool isMatch)
        {
            Hash = hash;
            IsMatch = isMatch;
        }

        public string Hash { get; private set; }
        public bool IsMatch { get; private set; }
    }
}
