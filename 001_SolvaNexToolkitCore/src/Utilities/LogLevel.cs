/*
 * Log severity levels with explicit values from 1 (Critical) to 7 (Important).
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace SolvaNex.Toolkit.Core.Utilities
{
    public enum LogLevel
    {
        Critical = 1,
        Error = 2,
        Debug = 3,
        Verbose = 4,
        Warning = 5,
        Info = 6,
        Important = 7
    }
}
