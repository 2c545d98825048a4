using System.IO;
using System.Linq;
using BathCheck.Resources;

namespace BathCheck.Tests
{
    /// <summary>
    /// The wizard's steps, typed on the phone as a user would.
    /// </summary>
    static class Wizard
    {
        public static string Do(this Phone.Phone phone, params string[] commands)
        {
            string screen = null;
            foreach (var command in commands)
            {
                screen = phone.Do(command);
            }
            return screen;
        }

        public static string Type(string placeholder, object value) => $"type {placeholder.Trim()} {value}";

        /// <summary>
        /// The tap command for the given occurrence, from 1, of the targets that show the text.
        /// </summary>
        public static string TapNth(string screen, string text, int occurrence)
        {
            var line = screen.Split('\n').Where(l => l.StartsWith("[") && l.Contains(text)).ElementAt(occurrence - 1);
            return $"tap {line.Substring(1, line.IndexOf(']') - 1)}";
        }

        /// <summary>
        /// From the home page to the photos of a shower with a step, every value clear of warnings
        /// but the clearance, which carries BR-20.
        /// </summary>
        public static void ShowerToPhotos(Phone.Phone phone)
        {
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton2}",
                Type(AppText.ShowerBathroomEntryEntry, 600), "tap Next",
                Type(AppText.ShowerDoorSizeEntry, 600), "tap Next",
                Type(AppText.ShowerClearanceEntry, 900), "tap Next",
                Type(AppText.ShowerDimensionsEntry1, 1100), Type(AppText.ShowerDimensionsEntry2, 1000), "tap Next",
                Type(AppText.ShowerStepEntry2, 100), Type(AppText.ShowerStepEntry1, 100), "tap Next",
                "tap Next");
            phone.WaitFor(AppText.ShowerPhotosHeading1);
        }

        /// <summary>
        /// From the home page to the bath height of a shower over a bath: a narrow room, which
        /// carries BR-20; a toilet beside the bath, which leads to the screen step; a bath 500 wide.
        /// </summary>
        public static void BathToHeight(Phone.Phone phone)
        {
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton1}",
                Type(AppText.BathBathroomEntryEntry, 600), "tap Next",
                Type(AppText.BathNarrowRoomEntry, 700), "tap Next",
                Type(AppText.BathToiletEntry, 800), "tap Next",
                Type(AppText.BathScreenEntry, 1300), "tap Next",
                Type(AppText.BathDimensionsEntry2, 500), "tap Next");
            phone.WaitFor(AppText.BathHeightHeading);
        }

        /// <summary>
        /// From the bath height to the results, with the toilet skipped and no photos.
        /// </summary>
        public static string BathHeightToResults(Phone.Phone phone, int height, int depth)
        {
            phone.Do(Type(AppText.BathHeightEntry1, height), Type(AppText.BathHeightEntry2, depth), "tap Next", "tap Next", "tap Next");
            return phone.WaitFor(AppText.ResultsReview);
        }

        /// <summary>
        /// From the home page to the review of a shower with a step, with a photo from the gallery
        /// if asked for.
        /// </summary>
        public static string ShowerToReview(Phone.Phone phone, bool withPhoto = false)
        {
            ShowerToMeasurements(phone, withPhoto);
            return phone.Do("tap Next", $"tap {AppText.OrderNextButton}");
        }

        /// <summary>
        /// From the home page to the user measurements of a shower with a step, past its results.
        /// </summary>
        public static void ShowerToMeasurements(Phone.Phone phone, bool withPhoto = false)
        {
            ShowerToPhotos(phone);
            if (withPhoto)
            {
                AddImage("Pictures", "bathroom.jpg");
                phone.Do($"tap {AppText.Upload}", $"answer {AppText.ChoosePhoto}");
                phone.WaitFor("bathroom.jpg)");
            }
            phone.Do("tap Next", "tap Next");
            phone.WaitFor(AppText.UserMeasurementsHeading);
        }

        /// <summary>
        /// Types the hip width, lower leg length and seat depth on the user measurements and taps
        /// Next.
        /// </summary>
        public static string Measure(Phone.Phone phone, double hip, double lowerLeg, double seatDepth)
        {
            return phone.Do(Type(AppText.UserMeasurementsPlaceholder, hip),
                $"tap {AppText.UserMeasurementsLowerLegLengthTitle}", $"type 5 {lowerLeg}",
                $"tap {AppText.UserMeasurementsSeatDepthTitle}", $"type 7 {seatDepth}", "tap Next");
        }

        /// <summary>
        /// Waits until the condition holds, for ten seconds at the most.
        /// </summary>
        public static void WaitUntil(System.Func<bool> condition)
        {
            var waited = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (waited.Elapsed.TotalSeconds > 10)
                {
                    throw new System.TimeoutException("The condition did not hold in time.");
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Puts an image of at most three bytes in the device's gallery or camera folder.
        /// </summary>
        public static void AddImage(string folder, string name, int length = 3)
        {
            var path = Path.Combine(Path.GetDirectoryName(Xamarin.Essentials.FileSystem.AppDataDirectory), folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, (byte)name.Length }.Take(length).ToArray());
            File.SetLastWriteTimeUtc(path, System.DateTime.UtcNow.AddSeconds(Directory.GetFiles(Path.GetDirectoryName(path)).Length));
        }
    }
}
