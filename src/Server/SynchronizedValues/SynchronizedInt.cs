/*
 * A whole number kept in step with the server: the total the server last confirmed plus the local
 * change not yet confirmed by it. Modify adds to the local change; Send marks the change that goes out;
 * Synchronize takes the server's new total and drops the sent part of the change, so that what was
 * changed while the request was out is kept and sent next. Changed fires whenever the total changes.
 */
using System;

namespace Assets.Scripts.Server.SynchronizedValues
{
    public class SynchronizedInt
    {
        private int _synchronizedValue;
        private int _differenceValue;
        private int _sentValue;

        public event EventHandler<IntChangeArgs> Changed;

        public SynchronizedInt(int value)
            : this(value, 0)
        {
        }

        public SynchronizedInt(int synchronizedValue, int differenceValue)
        {
            _synchronizedValue = synchronizedValue;
            _differenceValue = differenceValue;
        }

        /// <summary>
        /// The total the server confirmed last.
        /// </summary>
        public int SynchronizedValue
        {
            get { return _synchronizedValue; }
        }

        /// <summary>
        /// The local change not yet confirmed by the server.
        /// </summary>
        public int DifferenceValue
        {
            get { return _differenceValue; }
        }

        public int TotalValue
        {
            get { return _synchronizedValue + _differenceValue; }
        }

        public bool Synchronized
        {
            get { return _differenceValue == 0; }
        }

        public void Modify(int value)
        {
            int oldValue = TotalValue;
            _differenceValue += value;
            OnChanged(oldValue);
        }

        /// <summary>
        /// The local change, marked as sent to the server.
        /// </summary>
        public int Send()
        {
            _sentValue = _differenceValue;
            return _sentValue;
        }

        public void Synchronize(int serverTotal)
        {
            int oldValue = TotalValue;
            _synchronizedValue = serverTotal;
            _differenceValue -= _sentValue;
            _sentValue = 0;
            OnChanged(oldValue);
        }

        protected void OnChanged(int oldValue)
        {
            if (oldValue == TotalValue)
            {
                return;
            }

            var handler = Changed;
            if (handler != null)
            {
                handler(this, new IntChangeArgs(oldValue, TotalValue));
            }
        }
    }
}
