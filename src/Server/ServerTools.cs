/*
 * The player's state with the game server: the logged-in user and the authorization with it.
 * Nothing logs in yet, so there is no user and IsLogged stays false.
 */
using System;

namespace Assets.Scripts.Server
{
    public class ServerTools
    {
        private static ServerTools _instance;

        public event Action AuthorizationCompleted;
        public event Action FbIdChanged;
        public event Action LoginStateChanged;

        public static ServerTools Instance
        {
            get { return _instance ?? (_instance = new ServerTools()); }
        }

        public ServerUser User { get; private set; }

        public bool IsLogged
        {
            get { return User != null; }
        }

        public bool IsAuthorizationCompleted { get; private set; }
    }
}
