/*
 * The player's state with the game server: the logged-in user and the authorization with it. It
 * follows the Facebook sign-in: signed in, the Facebook user is the server's user.
 */
using System;
using Assets.Scripts.Server.Facebook;

namespace Assets.Scripts.Server
{
    public class ServerTools
    {
        /// <summary>
        /// Created on first Instance access; the constructor subscribes to FbManager then, so
        /// sign-ins before that access are not seen.
        /// </summary>
        private static ServerTools _instance;

        public event Action AuthorizationCompleted;
        public event Action FbIdChanged;
        public event Action LoginStateChanged;

        public static ServerTools Instance
        {
            get { return _instance ?? (_instance = new ServerTools()); }
        }

        private ServerTools()
        {
            FbManager.Instance.LoggedIn += OnLoggedIn;
            FbManager.Instance.LoggedOut += OnLoggedOut;
        }

        public ServerUser User { get; private set; }

        public bool IsLogged
        {
            get { return User != null; }
        }

        public bool IsAuthorizationCompleted { get; private set; }

        private void OnLoggedIn(ServerUser user)
        {
            // True on the first sign-in and after any logout, since User is then null. A repeat
            // sign-in with the same Id skips FbIdChanged but still raises the other two events.
            var isOtherUser = User == null || User.Id != user.Id;
            User = user;
            if (isOtherUser)
            {
                Raise(FbIdChanged);
            }
            Raise(LoginStateChanged);
            // Set after LoginStateChanged but before AuthorizationCompleted, so only
            // AuthorizationCompleted handlers are sure to see it true.
            IsAuthorizationCompleted = true;
            Raise(AuthorizationCompleted);
        }

        private void OnLoggedOut()
        {
            User = null;
            IsAuthorizationCompleted = false;
            // FbIdChanged is not raised here; the next sign-in raises it, even for the same Id.
            Raise(LoginStateChanged);
        }

        private static void Raise(Action handler)
        {
            if (handler != null)
            {
                handler();
            }
        }
    }
}
