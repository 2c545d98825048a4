/*
 * Replaces the application's resources with a freshly built theme dictionary. ChangeTheme moves to
 * a pool thread and queues the swap on the main thread. It then waits on a TaskCompletionSource
 * that the main-thread block completes, so awaiting ChangeTheme ends only after the resources are
 * replaced. CurrentTheme records the name last applied.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using SolvaNex.Toolkit.Core.Utilities;
using BathCheck.Utilities;

namespace BathCheck.Forms.Styles
{
    public class ThemeHelper
    {
        public static string CurrentTheme;

        /// <summary>
        /// Whatever name is passed, the same MainTheme is built; the name only labels the timer and
        /// is stored in CurrentTheme.
        /// </summary>
        public static async Task ChangeTheme(string theme)
        {
            await Task.Run(async () =>
            {
                TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    using (new DebugPerformanceTimerLogger($"Apply theme: {theme}"))
                    {
                        //Clear styles first
                        Application.Current.Resources.MergedDictionaries.Clear();
                        // Both the merged dictionaries and the top-level keys are emptied, so no
                        // key from the earlier theme survives.
                        Application.Current.Resources.Clear();

                        //Then get the correct theme
                        ResourceDictionary existingResource = Application.Current.Resources;
                        ResourceDictionary newTheme = null;

                        newTheme = new weldaBex.Styles.MainTheme();

                        foreach (ResourceDictionary mergedDictionary in newTheme.MergedDictionaries)
                        {
                            // Each merged dictionary first gets the theme's top-level keys copied
                            // in, overwriting keys with the same name, before it is attached.
                            ManuallyCopyThemes(newTheme, mergedDictionary);
                            existingResource.MergedDictionaries.Add(mergedDictionary);
                        }

                        // The theme's top-level keys are then copied into the application
                        // dictionary, which is now empty.
                        ManuallyCopyThemes(newTheme, existingResource);

                        CurrentTheme = theme;

                        BathCheckLogging.Log("Theme updated");

                        // Completing the task here releases the awaiting ChangeTheme, after the
                        // theme is applied and logged.
                        tcs.SetResult(0);
                    }
                });

                return await tcs.Task;
            });
        }

        private static void ManuallyCopyThemes(ResourceDictionary fromResource, ResourceDictionary toResource)
        {
            foreach (var c in fromResource.Keys)
            {
                toResource[c] = fromResource[c];
            }
        }
    }
}
