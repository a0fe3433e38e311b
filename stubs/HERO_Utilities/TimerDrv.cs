// Replacement for the maker's HERO_Utilities library: a timer raising its event on a background thread.
using System;
using System.Threading;

namespace HERO_Utilities
{
    public class TimerEventArgs : EventArgs
    {
        public TimerEventArgs(bool pIsFirstTimer) { IsFirstTimer = pIsFirstTimer; }
        public bool IsFirstTimer { get; private set; }
    }

    public delegate void TimerEventHandler(object sender, TimerEventArgs e);

    // While Enabled, raises Timer every Interval ms (after the previous handler returns) on one background thread.
    public class TimerDrv
    {
        private readonly object _Lock = new object();
        private volatile bool _Enabled;
        private volatile bool _First;
        private int _Interval;
        private int _Generation;
        private bool _ThreadRunning;

        public event TimerEventHandler Timer;

        public TimerDrv(int pInterval) { _Interval = pInterval; }

        public int Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                if (value) EnsureThread();
            }
        }

        public void StartTimer()
        {
            _First = true;
            Enabled = true;
        }

        public void StopTimer()
        {
            lock (_Lock)
            {
                _Enabled = false;
                _Generation++;
                _ThreadRunning = false;
            }
        }

        private void EnsureThread()
        {
            lock (_Lock)
            {
                if (_ThreadRunning) return;
                _ThreadRunning = true;
                int vGeneration = ++_Generation;
                Thread vThread = new Thread(() => Run(vGeneration));
                vThread.IsBackground = true;
                vThread.Start();
            }
        }

        private void Run(int pGeneration)
        {
            while (pGeneration == _Generation)
            {
                Thread.Sleep(Math.Max(1, _Interval));
                if (pGeneration != _Generation || !_Enabled) continue;
                bool vFirst = _First;
                _First = false;
                TimerEventHandler vHandler = Timer;
                if (vHandler != null) vHandler(this, new TimerEventArgs(vFirst));
            }
        }
    }
}
