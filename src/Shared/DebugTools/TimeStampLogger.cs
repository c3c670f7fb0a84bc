/*
 * Writes per-tag timing logs to text files under a working directory, through one shared instance
 * that must first be created by InitInstance. Each public static call either takes an explicit tag
 * or builds one from its caller's method name, then goes through SaveToFile, which decides from
 * the tag's state whether to start, checkpoint or close a session. Tags are matched
 * case-insensitively in KnownStamps, but file names keep the tag's own case. Start opens or
 * overwrites the file, Register appends a line with the time since the last checkpoint and the
 * time since the start, and Stop appends the total.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Shared.DebugTools
{
    public class TimeStampLogger
    {
        /// <summary>
        /// Set after the first failed write so that later failures are not logged again; nothing
        /// resets it.
        /// </summary>
        private bool _ioTroubles;

        private static TimeStampLogger _instance;
        private readonly string _workingDir;

        /// <summary>
        /// Keyed by the lowercased tag. An entry stays here after Stop, so a later Start finds it
        /// and appends to the existing file instead of overwriting it.
        /// </summary>
        private Dictionary<string, TimeStamp> KnownStamps = new Dictionary<string, TimeStamp>();

        private TimeStampLogger(string workingDir)
        {
            _workingDir = workingDir;
        }

        private static readonly object LockObject = new Object();

        /// <summary>
        /// Frame 0 is GetTag and frame 1 is the public overload that called it, so frame 2 is that
        /// overload's caller: a call to Start() from Update gives "#Update".
        /// </summary>
        private static String GetTag()
        {
            StackFrame sf = new StackFrame(2);
            return "#" + sf.GetMethod().Name;
        }

        /// <summary>
        /// Only the first call creates the instance; later calls, even with another directory, are
        /// ignored.
        /// </summary>
        public static void InitInstance(string workingDir)
        {
            lock (LockObject)
            {
                if (_instance == null)
                {
                    _instance = new TimeStampLogger(workingDir);
                }
            }
        }

        public static void Start()
        {
            Start(GetTag());
        }

        public static void Start(String tag)
        {
            if (_instance == null)
            {
                Debug.LogError("TimeStampLogger is not initialized!");
                return;
            }

            _instance.SaveToFile(tag, string.Empty, true, false);
        }

        public static void Stop()
        {
            Stop(GetTag());
        }

        public static void Stop(String tag)
        {
            if (_instance == null)
            {
                Debug.LogError("TimeStampLogger is not initialized!");
                return;
            }

            _instance.SaveToFile(tag, string.Empty, false, true);
        }

        public static void Register(String lastProcessName)
        {
            Register(GetTag(), lastProcessName);
        }

        public static void Register(String tag, String lastProcessName)
        {
            if (_instance == null)
            {
                Debug.LogError("TimeStampLogger is not initialized!");
                return;
            }

            _instance.SaveToFile(tag, lastProcessName, false, false);
        }

        public static void ResetDurationTime()
        {
            ResetDurationTime(GetTag());
        }

        public static void ResetDurationTime(String tag)
        {
            if (_instance == null)
            {
                Debug.LogError("TimeStampLogger is not initialized!");
                return;
            }

            _instance.ResetDurationTime_int(tag);
        }

        private void ResetDurationTime_int(string tag)
        {
            // Lowercased so that "#Load" and "#load" share one stamp.
            String usedTag = tag.ToLower();
            DateTime currentDateTime = DateTime.Now;

            bool isContainingKey = KnownStamps.ContainsKey(usedTag);
            if (!isContainingKey)
            {
                // An unknown tag gets a new session, which creates or overwrites its file, rather
                // than a checkpoint reset.
                SaveToFile(tag, string.Empty, true, false);
            }
            else
            {
                TimeStamp ts = KnownStamps[usedTag];
                ts.LastCheckPoint = currentDateTime;
            }
        }

        private void SaveToFile(String tag, String lastProcessName, bool startSession, bool closeSession)
        {
            if (_instance == null)
            {
                Debug.LogError("TimeStampLogger is not initialized!");
                return;
            }

            // With no working directory every call becomes a silent no-op.
            if (string.IsNullOrEmpty(_workingDir))
            {
                return;
            }

            String usedTag = tag.ToLower();
            DateTime currentDateTime = DateTime.Now;

            try
            {
                bool isContainingKey = KnownStamps.ContainsKey(usedTag);
                // A tag not seen yet always starts a session, even from Stop or Register; in that
                // case Register's process name is not written. An explicit Start on a known tag
                // drops the old stamp and begins a new one, appending to the old file.
                if (!isContainingKey || startSession)
                {
                    if (isContainingKey)
                    {
                        KnownStamps.Remove(usedTag);
                    }

                    StartMonitoring(tag, currentDateTime, isContainingKey);
                }
                else
                {
                    if (closeSession)
                    {
                        //execute last save and close file
                        StopMonitoring(tag, currentDateTime);
                    }
                    else
                    {
                        //save to file
                        RegisterCurrentProgress(tag, currentDateTime, lastProcessName);
                    }
                }
            }
            catch (Exception e)
            {
                // Logs only the first exception; after that, errors are swallowed without any
                // message.
                if (!_ioTroubles)
                {
                    Debug.LogError(string.Format("TimeStampLogger: error writing to file\r\n{0}", e));
                }

                _ioTroubles = true;
            }
        }

        private void StartMonitoring(string tag, DateTime currentDateTime, bool appendToFile)
        {
            TimeStamp ts = new TimeStamp(currentDateTime);
            String key = tag.ToLower();
            KnownStamps.Add(key, ts);

            // The directory is joined to the name without a separator, so it must end with one.
            // Substring(1) drops the first character, so "#Update" gives "ts_Update.txt".
            using (FileStream stream = new FileStream(string.Format("{0}ts_{1}.txt", _workingDir, tag.Substring(1)), appendToFile ? FileMode.Append : FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter tw = new StreamWriter(stream))
                {
                    tw.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff"));
                    tw.Write(" {0}", tag);
                    tw.Write(" - Monitoring started \r\n");
                    tw.Write("    Duration | From begining | Operation\r\n");
                }
            }
        }

        private void RegisterCurrentProgress(string tag, DateTime currentDateTime, String lastProcessName)
        {
            String key = tag.ToLower();
            TimeStamp ts = KnownStamps[key];

            using (FileStream stream = new FileStream(String.Format("{0}ts_{1}.txt", _workingDir, tag.Substring(1)), FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter tw = new StreamWriter(stream))
                {
                    // Ten spaces of padding plus taking the last 12 characters right-aligns the
                    // value: 1.234 gives "1.234s" after six spaces. Values longer than 12
                    // characters are cut on the left.
                    String text = String.Format("          {0:F3}s", ts.TimeFromLast(currentDateTime).TotalSeconds);
                    tw.Write(text.Substring(text.Length - 12));
                    tw.Write(" | ");
                    // Same right-alignment as the first column, using 13 columns to fit the wider
                    // header.
                    text = String.Format("             {0:F3}s", ts.TotalDuration.TotalSeconds);
                    tw.Write(text.Substring(text.Length - 13));
                    tw.Write(" | " + lastProcessName + "\r\n");
                }
            }

            // Moved only after the line is written, so the next Register measures from this call.
            ts.LastCheckPoint = currentDateTime;
        }

        private void StopMonitoring(string tag, DateTime currentDateTime)
        {
            String key = tag.ToLower();
            TimeStamp ts = KnownStamps[key];
            // The stamp stays in KnownStamps, so a later Register still appends progress lines
            // after this summary.
            ts.FinishTime = currentDateTime;

            using (FileStream stream = new FileStream(String.Format("{0}ts_{1}.txt", _workingDir, tag.Substring(1)), FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter tw = new StreamWriter(stream))
                {
                    tw.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff"));
                    tw.Write(" {0}", tag);
                    tw.Write(" Monitoring stoped \r\n");
                    // Writes the total twice: once as a TimeSpan and once as seconds with three
                    // decimals.
                    tw.Write("Total duration: {0} ({1:F3}s)\r\n\r\n", ts.TotalDuration, ts.TotalDuration.TotalSeconds);
                }
            }
        }
    }
}
