using System;
using System.IO;
using Xunit;

// The app keeps process-wide state (Application.Current, the container, MessagingCenter, the device
// folder), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BathCheck.Tests
{
    /// <summary>
    /// Starts the app on the phone stand-in with a fresh device folder, and waits for its home page.
    /// </summary>
    static class Phones
    {
        public static Phone.Phone Start(string platform = null)
        {
            Environment.SetEnvironmentVariable("BATHCHECK_DEVICE", Path.Combine(Path.GetTempPath(), "bathcheck-tests", Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("BATHCHECK_PLATFORM", platform);
            // The data handed to the next page is static, and a fresh process starts without it.
            BathCheck.Forms.Services.NavigationServiceHelpers.CurrentData = null;
            var phone = Phone.Phone.Start();
            phone.WaitFor(Resources.AppText.HomePageBathroomWizard);
            return phone;
        }
    }
}
