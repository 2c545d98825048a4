/*
 * Covers the saved results on the Account tab by driving a simulated phone through text commands.
 * Results go straight into IHistoryService through the Save helper, skipping the review page. Each
 * Save is followed by an "UpdateAccountPage" message so the tab reloads. Services are resolved
 * from TinyIoC inside phone.OnUi, so they are reached on the UI thread. The tests check list
 * order, opening a result in review, deletion on both platforms, and how an opened result refills
 * the session.
 */
using System.Collections.Generic;
using BathCheck.Models;
using BathCheck.Resources;
using BathCheck.Services;
using TinyIoC;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// The saved results on the Account tab: listed newest first, opened into review, deleted on
    /// confirmation, and split into the shower or the bath session.
    /// </summary>
    public class AccountTests
    {
        [Fact]
        public void SavedResultsListNewestFirstOpenInReviewAndDeleteOnLongPress()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageProductSpecs}");
            Save(phone, "SB1", "Client A");
            Save(phone, "SB2", "Client B");

            // Client B was saved second, so newest-first order puts it above Client A.
            phone.Do($"tab {AppText.AccountTab}");
            var screen = phone.WaitFor("Client B");
            Assert.Contains("Your saved results can be viewed here and tapped for details.\nLong press to delete.", screen);
            Assert.True(screen.IndexOf("Client B") < screen.IndexOf("Client A"));

            // Opening a saved result leads to the review page, showing its product as "Name
            // (Code)".
            screen = phone.Do("tap Client A");
            Assert.Contains($"== {AppText.ReviewTitle} ==", screen);
            Assert.Contains("Seat (SB1)", screen);

            phone.Do("back");
            Assert.Contains("!! Delete History", phone.Do("tap (long press) Client A"));
            phone.Do($"answer {AppText.Delete}");
            // The list is polled until Client A is gone rather than checked once, since the
            // removal can show after the answer returns.
            Wizard.WaitUntil(() => !phone.Show().Contains("Client A"));
            phone.Do("tap (long press) Client B");
            phone.Do($"answer {AppText.Delete}");
            phone.WaitFor("You have no history");
        }

        [Fact]
        public void OnAnIphoneASwipeDeletesAfterConfirmation()
        {
            // Passing "iOS" makes DeviceInfo.Platform report iOS, which swaps the long-press hint
            // and gesture for a swipe.
            using var phone = Phones.Start("iOS");
            phone.Do($"tap {AppText.HomePageProductSpecs}");
            Save(phone, "SB2", "Client B");
            phone.Do($"tab {AppText.AccountTab}");
            Assert.Contains("Swipe to delete.", phone.WaitFor("Client B"));

            Assert.Contains("!! Delete History", phone.Do($"tap (swipe) {AppText.Delete}"));
            // Cancel must leave the row in place; only the second confirmation deletes it.
            Assert.Contains("Client B", phone.Do($"answer {AppText.Cancel}"));
            phone.Do($"tap (swipe) {AppText.Delete}");
            phone.Do($"answer {AppText.Delete}");
            phone.WaitFor("You have no history");
        }

        [Fact]
        public void AShowerResultFillsTheShowerSessionAndAnyOtherTheBath()
        {
            using var phone = Phones.Start();
            var session = phone.OnUi(() => TinyIoCContainer.Current.Resolve<ISessionService>());
            // Sets both sets of photos and instructions before saving, so each saved result
            // carries them. The 0 only gives the lambda a value to return.
            phone.OnUi(() =>
            {
                var settings = TinyIoCContainer.Current.Resolve<ISettingsService>();
                settings.ShowerPhoto0 = "s0"; settings.ShowerPhoto1 = "s1"; settings.ShowerPhoto2 = "s2";
                settings.BathPhoto0 = "b0"; settings.BathPhoto1 = "b1"; settings.BathPhoto2 = "b2";
                session.ShowerInstructions = new List<string> { "shower note" };
                session.BathInstructions = new List<string> { "bath note" };
                return 0;
            });
            Save(phone, "SB1", "Shower client");
            Save(phone, "SB2", "Bath client");
            // Emptying the session instructions after saving means any instructions seen later
            // must come from the opened result.
            phone.OnUi(() => session.ShowerInstructions = session.BathInstructions = new List<string>());
            phone.Do($"tap {AppText.HomePageProductSpecs}");
            phone.Do($"tab {AppText.AccountTab}");
            phone.WaitFor("Bath client");

            phone.Do("tap Shower client");
            // By these assertions SB1 is a shower result. Opening it fills the shower photos and
            // leaves the bath photo unset (null).
            Assert.Equal(new[] { "s0", "s1", "s2", null }, phone.OnUi(() => new[] { session.ShowerPhoto0, session.ShowerPhoto1, session.ShowerPhoto2, session.BathPhoto0 }));
            Assert.Equal(new[] { "shower note" }, session.ShowerInstructions);
            Assert.Empty(session.BathInstructions);

            phone.Do("back");
            phone.Do("tap Bath client");
            // Opening the SB2 result fills the bath photos, and ShowerPhoto0 reads "" afterwards
            // rather than null.
            Assert.Equal(new[] { "b0", "b1", "b2", "" }, phone.OnUi(() => new[] { session.BathPhoto0, session.BathPhoto1, session.BathPhoto2, session.ShowerPhoto0 }));
            Assert.Equal(new[] { "bath note" }, session.BathInstructions);
        }

        /// <summary>
        /// Saves a result as review does, with a measurement in the session, and tells the Account
        /// page.
        /// </summary>
        private static void Save(Phone.Phone phone, string code, string name)
        {
            phone.OnUi(() =>
            {
                // A measurement is put in the session before AddHistory, so the saved result has
                // one as review would give it.
                TinyIoCContainer.Current.Resolve<ISessionService>().Measurements = new List<ReviewAnswer> { new ReviewAnswer { Name = "Width", Value = "700" } };
                // AddHistory returns a task that is waited on, so the result is stored before the
                // Account page is told.
                return TinyIoCContainer.Current.Resolve<IHistoryService>().AddHistory(new List<Product> { new Product { Name = "Seat", Code = code } }, name);
            }).Wait();
            phone.OnUi(() =>
            {
                // The phone is passed as the message's sender.
                TinyIoCContainer.Current.Resolve<IMessagingService>().Send(phone, "UpdateAccountPage");
                return 0;
            });
        }
    }
}
