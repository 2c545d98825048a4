// Stand-in for the Xamarin.Essentials device API: secure storage, kept (unencrypted) in
// secure.json in the device folder so values last from run to run. Its tasks complete at once,
// since the app waits on them from the UI thread.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Private text the app keeps by key.
    /// </summary>
    public static class SecureStorage
    {
        private static readonly JsonFileStore<string> Store = new JsonFileStore<string>("secure.json");

        /// <summary>
        /// The text stored under the key, or null when it was never set.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(Store.TryGet(key, out var value) ? value : null);
        }

        /// <summary>
        /// Stores text under the key; null removes the key.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            if (value == null)
            {
                Store.Remove(key);
            }
            else
            {
                Store.Set(key, value);
            }

            return Task.CompletedTask;
        }
    }
}
