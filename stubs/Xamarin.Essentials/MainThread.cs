// Stand-in for the Xamarin.Essentials device API: hands work to the phone's UI thread through
// Xamarin.Forms' Device.BeginInvokeOnMainThread.
using System;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device's UI thread.
    /// </summary>
    public static class MainThread
    {
        /// <summary>
        /// Queues the action on the UI thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }
    }
}
