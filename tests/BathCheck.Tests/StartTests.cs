/*
 * Checks that the app comes up on its home page with its theme resources loaded, that the home
 * buttons open the wizard and the range on their own tabs and open the guide in the browser, and
 * that each of the five tabs shows its page.
 */
using BathCheck.Resources;
using Xamarin.Forms;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// The app starts on the phone, and its home page and tabs can be used.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void AppStartsOnItsHomePageWithTheThemeLoaded()
        {
            using var phone = Phones.Start();

            // Show reads the current screen without sending a command.
            var screen = phone.Show();
            Assert.Contains(AppText.HomePageProductSpecs, screen);
            Assert.Contains(AppText.HomePageHowTo, screen);
            // "HeadingText" only has to exist, which shows the style resources were loaded into
            // the application.
            Assert.True(phone.OnUi(() => Application.Current.Resources.TryGetValue("HeadingText", out _)));
            // The brand colour must equal this fixed hex value.
            Assert.Equal(Color.FromHex("#F5821F"), phone.OnUi(() => (Color)Application.Current.Resources["PrimaryBrandColor"]));
        }

        [Fact]
        public void HomePageButtonsOpenTheWizardTheRangeAndTheGuide()
        {
            using var phone = Phones.Start();

            var screen = phone.Do($"tap {AppText.HomePageBathroomWizard}");
            // The tab name in brackets is expected once the button has moved the app to that tab.
            Assert.Contains($"[{AppText.WizardTab}]", screen);
            Assert.Contains(AppText.WizardLocationHeading, screen);

            // Home is chosen again before each button, because each button leaves the app on
            // another tab.
            phone.Do($"tab {AppText.HomeTab}");
            screen = phone.Do($"tap {AppText.HomePageProductSpecs}");
            Assert.Contains($"[{AppText.ProductsTab}]", screen);
            Assert.Contains(AppText.ProductRangeHeading, screen);

            phone.Do($"tab {AppText.HomeTab}");
            phone.Do($"tap {AppText.HomePageHowTo}");
            phone.WaitFor($"[browser] {AppText.HomePageHowToLink}");
        }

        [Fact]
        public void EachTabOpensItsPage()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageBathroomWizard}");

            Assert.Contains(AppText.HomePageHowTo, phone.Do($"tab {AppText.HomeTab}"));
            Assert.Contains(AppText.WizardLocationButton1, phone.Do($"tab {AppText.WizardTab}"));
            Assert.Contains(AppText.CushionMatrix, phone.Do($"tab {AppText.ProductsTab}"));
            // With a fresh device folder nothing has been saved, so the Account page shows its
            // empty-history text.
            phone.Do($"tab {AppText.AccountTab}");
            phone.WaitFor("You have no history");
            Assert.Contains("Privacy Policy", phone.Do($"tab {AppText.SettingsTab}"));
        }
    }
}
