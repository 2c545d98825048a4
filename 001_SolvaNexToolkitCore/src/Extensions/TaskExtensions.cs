/*
 * Attaches a continuation that runs only if the task faults, logging its exception through
 * Logging.LogError.
 */
using SolvaNex.Toolkit.Core.Utilities;
using System.Threading.Tasks;

namespace SolvaNex.Toolkit.Core.Extensions
{
    public static class TaskExtensions
    {
        public static void RunForget(this Task t)
        {
            t.ContinueWith(tResult => Logging.LogError(tResult.Exception, nameof(RunForget)), TaskContinuationOptions.OnlyOnFaulted);
        }

    }
}
