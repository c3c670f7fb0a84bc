/*
 * One monitored time line of TimeStampLogger: when it started, its last check point and, once
 * stopped, its finish time.
 */
using System;

namespace Assets.Scripts.Shared.DebugTools
{
    public class TimeStamp
    {
        private readonly DateTime _startTime;

        public TimeStamp(DateTime startTime)
        {
            _startTime = startTime;
            LastCheckPoint = startTime;
        }

        public DateTime LastCheckPoint { get; set; }

        /// <summary>
        /// Null until the monitoring stops.
        /// </summary>
        public DateTime? FinishTime { get; set; }

        /// <summary>
        /// From the start to the finish, or to now while the monitoring runs.
        /// </summary>
        public TimeSpan TotalDuration
        {
            get { return (FinishTime ?? DateTime.Now) - _startTime; }
        }

        public TimeSpan TimeFromLast(DateTime currentTime)
        {
            return currentTime - LastCheckPoint;
        }
    }
}
