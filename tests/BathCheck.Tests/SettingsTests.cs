/*
 * Runs the Settings tab, reached after opening the product range. Share, Rate and Feedback must
 * each hand off to the system, and the hand-off is seen as a "[share]", "[browser]" or "[email]"
 * entry. About and Privacy Policy must open and close. Browsed counts browser entries in the
 * transcript, which shows that each privacy link opens exactly one page.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using BathCheck.Resources;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// The Settings tab: share, rate and feedback, and the about and privacy pages.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// The same store address is expected from both Share and Rate.
        /// </summary>
        private const string StoreLink = "https://play.google.com/store/apps/details?id=com.bathcheck";

        [Fact]
        public void SettingsShareRateAndMailAndOpenAboutAndPrivacyWithTheirLinks()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");
            phone.Do($"tab {AppText.SettingsTab}");

            phone.Do("tap Share");
            phone.WaitFor($"[share] Share the App {StoreLink}");
            phone.Do("tap Rate");
            phone.WaitFor($"[browser] {StoreLink}");
            phone.Do("tap Feedback");
            phone.WaitFor("[email] to=admin@support.example subject=App Feedback / Support");

            Assert.Contains(AppText.AboutDescription, phone.Do("tap About"));
            phone.Do($"tap {AppText.AboutLink}");
            phone.WaitFor($"[browser] https://{AppText.AboutLink}");
            // Back from About returns to the Settings page, which lists Privacy Policy.
            Assert.Contains("Privacy Policy", phone.Do($"tap {AppText.Back}"));

            var screen = phone.Do("tap Privacy Policy");
            // The privacy page has no "tabs:" line, so it covers the tab bar.
            Assert.DoesNotContain("tabs:", screen);
            // Every line under the title is something to tap: no link shows as plain text.
            Assert.All(screen.TrimEnd().Split('\n').Skip(1), line => Assert.StartsWith("[", line));
            // The targets are read from the screen model on the UI thread. The first and last are
            // left out of the loop, and the last is tapped afterwards as the mail link.
            var links = phone.OnUi(() => phone.Screen.Targets.Select(t => t.Text).ToList());
            foreach (var link in links.Skip(1).SkipLast(1))
            {
                var opened = Browsed(phone);
                phone.Do($"tap {link}");
                // The count rising by exactly one shows that the tap opened one page, whatever its
                // address.
                Assert.Equal(opened + 1, Browsed(phone));
            }
            phone.Do($"tap {links.Last()}");
            phone.WaitFor("[email] to=admin@support.example subject=Question about Privacy Policy");

            Assert.Contains("tabs:", phone.Do("tap Close"));
        }

        /// <summary>
        /// Multiline makes "^" match at each line start, so each browser entry beginning with
        /// "http" counts once.
        /// </summary>
        private static int Browsed(Phone.Phone phone) => Regex.Matches(phone.Transcript, @"^\[browser\] http", RegexOptions.Multiline).Count;
    }
}
