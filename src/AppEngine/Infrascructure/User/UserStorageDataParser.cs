/*
 * Turns the server's response into a UserStorageRequestData. It reads the "Energy", "Soft" and
 * "Hard" numbers and truncates each to an int.
 */
namespace Assets.Scripts.AppEngine.Infrascructure.User
{
    static class UserStorageDataParser
    {
        public static UserStorageRequestData Parse(JSONObject xsfData)
        {
            var requestData = new UserStorageRequestData
            {
                Energy = (int) xsfData["Energy"].n,
                Coins = (int) xsfData["Soft"].n,
                Gold = (int) xsfData["Hard"].n
            };
            return requestData;
        }
    }
}
