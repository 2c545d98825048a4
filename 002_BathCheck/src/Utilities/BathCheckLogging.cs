using System;
using SolvaNex.Toolkit.Core.Utilities;

namespace BathCheck.Utilities
{
    /// <summary>
    /// The app's logging, through the toolkit's Logging.
    /// </summary>
    public static class BathCheckLogging
    {
        public static void Log(this Exception ex)
        {
            Logging.LogError(ex);
        }

        public static void Log(string message)
        {
            message.Log();
        }
    }
}
