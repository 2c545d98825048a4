/*
 * Puts device and UI operations behind one contract: opening and sharing links, composing email,
 * picking or capturing photos along with their permission requests, showing alerts and action
 * sheets, running work on the main thread, clearing preferences, and reporting the platform, data
 * and cache directories and version.
 */
using System;
using System.Threading.Tasks;

namespace BathCheck.Services
{
    public interface IEssentialService
    {
        Task OpenLinkAsync(string url);

        Task ShareAsync(string url, string title);

        /// <summary>
        /// Recipients are a params array, so callers may pass none, one or several addresses.
        /// </summary>
        Task EmailAsync(string subject, string body, params string[] to);

        Task<Photo> PickPhotoAsync();

        Task<Photo> CapturePhotoAsync();

        Task<bool> RequestCameraPermission();

        Task<bool> RequestGalleryPermission();

        Task DisplayAlert(string title, string message, string cancel);

        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);

        Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons);

        void BeginInvokeOnMainThread(Action action);

        void PreferencesClear();

        SharedPlatform DevicePlatform { get; }

        string DataDirectory { get; }

        string CacheDirectory { get; }

        string Version { get; }
    }
}
