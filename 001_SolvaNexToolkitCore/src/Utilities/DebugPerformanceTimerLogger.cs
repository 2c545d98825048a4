using System;
using System.Diagnostics;

namespace SolvaNex.Toolkit.Core.Utilities
{
    /// <summary>
    /// Times the block it wraps and logs the name with the time elapsed when disposed.
    /// </summary>
    public class DebugPerformanceTimerLogger : IDisposable
    {
        readonly string _name;
        readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        public DebugPerformanceTimerLogger(string name)
        {
            _name = name;
        }

        public void Dispose()
        {
            _stopwatch.Stop();
            $"{_name}: {_stopwatch.ElapsedMilliseconds} ms".Log();
        }
    }
}
