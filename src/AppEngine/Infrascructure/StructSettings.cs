/*
 * A value type that holds four on/off flags, for sound, music, hints and notifications, each with
 * a read/write property.
 */
namespace Assets.Scripts.AppEngine.Infrascructure
{
    public struct StructSettings
    {
        //по умолчанию звук выключен
        bool _stateSound;
        //по умолчанию музыка выключена
        bool _stateMusic;
        bool _stateHints;
        bool _stateNotifications;

        /// <summary>
        /// Every flag must be passed here. default(StructSettings) leaves all four false. Because
        /// this is a struct, changing a property on a copy does not change the original value.
        /// </summary>
        public StructSettings(bool stateSound, bool stateMusic, bool stateHints, bool stateNotifications)
        {
            _stateSound = stateSound;
            _stateMusic = stateMusic;
            _stateHints = stateHints;
            _stateNotifications = stateNotifications;
        }

        public bool StateSound
        {
            get { return _stateSound; }
            set { _stateSound = value; }
        }

        public bool StateMusic
        {
            get { return _stateMusic; }
            set { _stateMusic = value; }
        }

        public bool StateHints
        {
            get { return _stateHints; }
            set { _stateHints = value; }
        }

        public bool StateNotifications
        {
            get { return _stateNotifications; }
            set { _stateNotifications = value; }
        }
    }
}
