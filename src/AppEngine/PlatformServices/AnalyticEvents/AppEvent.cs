/*
 * Builds one app event record, either from values the caller supplies or from defaults taken when
 * it is created. It then adds its fields as string key/value pairs to the JSON parameter list,
 * after the parameters the base class adds.
 */
namespace Assets.Scripts.AppEngine.PlatformServices.AnalyticEvents {
    using Assets.Scripts.PlatformServices.AnalyticEvents;
    using UnityEngine;

    public class AppEvent : BaseEvent 
    {
        public const string APP_ID_KEY = "app_id";
        public const string VERSION_KEY = "version";
        public const string PLATFORM_KEY = "platform";
        public const string USER_ID_KEY = "user_id";
        public const string NETWORK_KEY = "network";
        public const string COUNTRY_KEY = "country";
        public const string GENDER_KEY = "gender";
        public const string AGE_KEY = "age";
        public const string EVENT_TYPE_KEY = "event_type";
        public const string TIME_STAMP_KEY = "timestamp";

        public AppEvent(long time, string appID, string version, string platform, string userID, string network, string country, int age)
        {
            Type = "AppEvent";
            // Multiplies by 1000 so a value in whole seconds matches the milliseconds scale the
            // parameterless constructor uses; 1500 becomes 1500000.
            Time = time * 1000;
            AppID = appID;
            Version = version;
            Platform = platform;
            UserID = userID;
            Network = network;
            Country = country;
            Age = age;
        }

        public AppEvent()
        {
            Type = "AppEvent";
            // Milliseconds since the Unix epoch in UTC, truncated to a whole number by the cast.
            Time = (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalMilliseconds;
            AppID = "epicquest";
            Version = "0.1.6";
            // Needs PlatformServices.Instance to exist when the record is created; the user id is
            // this device's unique identifier.
            Platform = PlatformServices.Instance.GetPlatformName();
            UserID = SystemInfo.deviceUniqueIdentifier;
            Network = string.Empty;
            Country = string.Empty;
            Age = 1;
        }
        
        public string AppID { get; protected set; }
        public string Version { get; protected set; }
        public string Platform { get; protected set; }
        public string UserID { get; protected set; }
        public string Network { get; protected set; }
        public string Country { get; protected set; }
        public int Age { get; protected set; }
        public string Type { get; protected set; }
        public long Time { get; protected set; }

        protected override void FormJsonParametersList() 
        {
            // The base parameters are added first, and the order of the Add calls below sets the
            // order of keys in the list.
            base.FormJsonParametersList();
            jsonParametersList.Add(FormJsonParameter(EVENT_TYPE_KEY, Type.ToString()));
            jsonParametersList.Add(FormJsonParameter(TIME_STAMP_KEY, Time.ToString()));
            jsonParametersList.Add(FormJsonParameter(APP_ID_KEY, AppID));
            jsonParametersList.Add(FormJsonParameter(VERSION_KEY, Version.ToString()));
            jsonParametersList.Add(FormJsonParameter(PLATFORM_KEY, Platform));
            jsonParametersList.Add(FormJsonParameter(USER_ID_KEY, UserID));
            jsonParametersList.Add(FormJsonParameter(NETWORK_KEY, Network));
            jsonParametersList.Add(FormJsonParameter(COUNTRY_KEY, Country));
            // Numbers are sent as strings, in the same way as the timestamp above.
            jsonParametersList.Add(FormJsonParameter(AGE_KEY, Age.ToString()));
        }
    }
}
