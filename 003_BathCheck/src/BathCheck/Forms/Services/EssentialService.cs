/*
 * Wraps Xamarin.Essentials and Xamarin.Forms calls behind IEssentialService: device info, app
 * folders, main-thread dispatch, camera and gallery photos, dialogs, email, browser, sharing,
 * preferences and permissions. Dialogs show on whatever page is Application.Current.MainPage at
 * call time. The photo methods turn a chosen file into a Photo that holds an open stream and the
 * file name.
 */
using BathCheck.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BathCheck.Forms.Services
{
    public class EssentialService : IEssentialService
    {
        /// <summary>
        /// Every platform other than Android reports as iOS; see ToSharedPlatform below.
        /// </summary>
        public SharedPlatform DevicePlatform => DeviceInfo.Platform.ToSharedPlatform();

        public string DataDirectory => FileSystem.AppDataDirectory;

        public string CacheDirectory => FileSystem.CacheDirectory;

        public string Version => VersionTracking.CurrentVersion;

        public void BeginInvokeOnMainThread(Action action)
        {
            // Queues the action and returns at once, without waiting for the action to run.
            MainThread.BeginInvokeOnMainThread(action);
        }

        public async Task<Photo> CapturePhotoAsync()
        {
            // The opened stream goes to the caller, who owns it and must dispose it; the file name
            // is kept alongside. A cancelled capture gives null.
            var photo = await MediaPicker.CapturePhotoAsync();
            if (photo == null)
                return null;

            return new Photo()
            {
                Data = await photo.OpenReadAsync(),
                Name = photo.FileName
            };
        }

        /// <summary>
        /// Resolves to the text of the button the user pressed.
        /// </summary>
        public async Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return await Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons);
        }

        public async Task DisplayAlert(string title, string message, string cancel)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, cancel);
        }

        /// <summary>
        /// True when the accept button is pressed, false when cancel is pressed.
        /// </summary>
        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return await Application.Current.MainPage.DisplayAlert(title, message, accept, cancel);
        }

        public async Task EmailAsync(string subject, string body, params string[] to)
        {
            await Email.ComposeAsync(subject, body, to);
        }

        public async Task OpenLinkAsync(string url)
        {
            await Browser.OpenAsync(url);
        }

        public async Task<Photo> PickPhotoAsync()
        {
            // Same contract as CapturePhotoAsync: null on cancel, and the caller owns the stream.
            var photo = await MediaPicker.PickPhotoAsync();
            if (photo == null)
                return null;

            return new Photo()
            {
                Data = await photo.OpenReadAsync(),
                Name = photo.FileName
            };
        }

        /// <summary>
        /// Removes every key in the app's default preferences, not only keys written through this
        /// service.
        /// </summary>
        public void PreferencesClear()
        {
            Preferences.Clear();
        }

        public async Task<bool> RequestCameraPermission()
        {
            var cameraStatus = await Permissions.RequestAsync<Permissions.Camera>();

            // Any status other than Granted, such as Denied or Restricted, gives false.
            return cameraStatus == PermissionStatus.Granted;
        }

        public async Task<bool> RequestGalleryPermission()
        {
            var galleryStatus = await Permissions.RequestAsync<Permissions.Photos>();

            return galleryStatus == PermissionStatus.Granted;
        }

        public async Task ShareAsync(string url, string title)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Title = title,
                Uri = url,
            });
        }
    }

    public static class EssentialServiceExtensions
    {
        public static SharedPlatform ToSharedPlatform(this DevicePlatform devicePlatform)
        {
            // Only Android maps to Android; iOS and any other value, such as UWP or Unknown, map
            // to iOS.
            return devicePlatform == DevicePlatform.Android ? SharedPlatform.Android : SharedPlatform.iOS;
        }
    }
}
