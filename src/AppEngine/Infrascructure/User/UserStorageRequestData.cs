/*
 * Event data carrying energy, coins and gold, with a readable form for logging.
 */
using System;

namespace Assets.Scripts.AppEngine.Infrascructure.User
{
    public class UserStorageRequestData : EventArgs
    {
        public int Energy { get; set; }
        public int Coins { get; set; }
        public int Gold { get; set; }

        public override string ToString()
        {
            return String.Format("energy :{0} , coins : {1}, gold : {2}",Energy,Coins,Gold);
        }
    }
}
