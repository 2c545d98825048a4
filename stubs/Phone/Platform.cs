// Part of the phone stand-in (stubs/Phone): what a phone's platform head gives Xamarin.Forms and the
// app. Forms gets its platform services, device info, system resources and animation ticker; the
// app gets the platform's analytics and printer, which the Android and iOS heads registered before
// loading it. Nothing here draws or lays out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BathCheck.Forms.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>
    /// Forms' platform services: the UI thread, its timers and ticker, and the platform's name.
    /// </summary>
    sealed class PlatformServices : IPlatformServices
    {
        private readonly UiThread _ui;

        public PlatformServices(UiThread ui)
        {
            _ui = ui;
        }

        public bool IsInvokeRequired => !_ui.IsCurrent;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS ? Device.iOS : Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _ui.Post(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => _ui.StartTimer(interval, callback);

        public Ticker CreateTicker() => new PhoneTicker(_ui);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>
        /// A phone's font sizes, in points.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            NamedSize.Header => 14,
            NamedSize.Caption => 12,
            _ => 14
        };

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// Nothing is drawn, so every view measures as empty.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        public void OpenUriAction(Uri uri) => Console.WriteLine($"[browser] {uri}");

        public void QuitApplication() => Console.WriteLine("[quit]");

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("The phone loads no remote images.");

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("The app keeps no isolated storage.");
    }

    /// <summary>
    /// A phone's screen: 1080 by 2340 pixels at three pixels a point.
    /// </summary>
    sealed class PhoneDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 2340);

        public override Size ScaledScreenSize => new Size(360, 780);

        public override double ScalingFactor => 3;
    }

    /// <summary>
    /// The platform's own resources: the phone adds none to the app's.
    /// </summary>
    sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// Drives Forms' animations on the UI thread; each signal moves them to their end.
    /// </summary>
    sealed class PhoneTicker : Ticker
    {
        private readonly UiThread _ui;
        private bool _enabled;

        public PhoneTicker(UiThread ui)
        {
            _ui = ui;
        }

        protected override void EnableTimer()
        {
            _enabled = true;
            _ui.Post(Tick);
        }

        protected override void DisableTimer() => _enabled = false;

        private void Tick()
        {
            if (_enabled)
            {
                SendSignals(10000);
                _ui.Post(Tick);
            }
        }
    }

    /// <summary>
    /// The platform's analytics: each event is shown on the screen.
    /// </summary>
    sealed class PhoneAnalytics : IFirebaseAnalytics
    {
        private readonly string _instanceId = Guid.NewGuid().ToString("N");

        public bool IsAnalyticsCollectionEnabled { set { } }

        public Task<string> GetAppInstanceIdAsync() => Task.FromResult(_instanceId);

        public void LogEvent(string eventName, IDictionary<string, object> parameters) => Console.WriteLine($"[analytics] {eventName}");

        public void LogEvent(string eventName, params (string name, object value)[] parameters) => Console.WriteLine($"[analytics] {eventName}");

        public void SetUserId(string id) { }

        public void SetUserProperty(string name, string value) { }

        public void SetSessionTimoutDuration(TimeSpan duration) { }

        public void ResetAnalyticsData() { }

        public void Dispose() { }
    }

    /// <summary>
    /// The platform's printer: each job's HTML lands in Printed/ in the device folder.
    /// </summary>
    sealed class PhonePrinter : IPlatformPrintService
    {
        public bool CanPrint() => true;

        public async Task PrintAsync(string html, string jobName)
        {
            var folder = Path.Combine(Path.GetDirectoryName(FileSystem.AppDataDirectory), "Printed");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, $"{jobName}.html");
            await File.WriteAllTextAsync(path, html);
            Console.WriteLine($"[printer] {path}");
        }
    }
}
