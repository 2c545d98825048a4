/*
 * Writes log lines to the debug output with an upper-case level prefix. Error messages are
 * prefixed with the caller's file name, line and member, filled in by the compiler through
 * caller-info attributes. Exceptions are logged through their ToString text, and objects are
 * serialized to JSON and logged at Debug level.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace SolvaNex.Toolkit.Core.Utilities
{
    public static class Logging
    {
        /// <summary>
        /// For example, "saved" at the default level prints " DEBUG: saved".
        /// </summary>
        public static void Log(this string message, LogLevel level = LogLevel.Debug) => Debug.WriteLine($" {level.ToString().ToUpper()}: {message}");
        public static void Log(this Exception ex, LogLevel level = LogLevel.Debug, bool suppressUiAlert = false) => LogError(ex, suppressUiAlert: suppressUiAlert);
        /// <summary>
        /// When reached through Log(Exception), the caller info names Log in this file rather than
        /// the original caller.
        /// </summary>
        public static void LogError(Exception ex, [CallerMemberName] string memberName = null, [CallerFilePath] string fileName = null, [CallerLineNumber] int sourceLine = 0, bool suppressUiAlert = false) => LogError($"{ex}", memberName, fileName, sourceLine, suppressUiAlert: false);

        public static void LogError(string error, [CallerMemberName] string memberName = null, [CallerFilePath] string fileName = null, [CallerLineNumber] int sourceLine = 0, bool suppressUiAlert = false)
        {
            var errorString = error;
            if (fileName is object)
            {
                var className = fileName.Split(new[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
                errorString = $"{className}:{sourceLine}:{memberName}:{error}";
            }
            Log(errorString, LogLevel.Error);
        }

        public static void LogAsJson(this object objectToLog)
        {
            var jsonObject = JsonConvert.SerializeObject(objectToLog);
            Log(jsonObject);
        }
    }
}
