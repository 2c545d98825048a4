using System;
using System.IO;
using System.Linq;
using BathCheck.Resources;
using BathCheck.ViewModels.Wizard;
using EmailApi;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// Emailing and printing the results from the review page, with the email server stand-in
    /// hosted on a free loopback port and the app pointed at it by BATHCHECK_API_URL.
    /// </summary>
    public class EmailTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each instance keeps outbox counts and Single() calls from seeing
        /// another test's mail.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "bathcheck-tests", "emailapi-" + Guid.NewGuid().ToString("N"));
        readonly WebApplication _server;

        public EmailTests()
        {
            // Port 0 lets the system pick a free port. Once the server has started, Urls holds the
            // address actually bound.
            _server = EmailServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--EMAILAPI_FOLDER", _folder });
            _server.StartAsync().Wait();
            // The variable is process-wide, so Dispose clears it before the server stops.
            Environment.SetEnvironmentVariable("BATHCHECK_API_URL", _server.Urls.First());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BATHCHECK_API_URL", null);
            _server.StopAsync().Wait();
        }

        /// <summary>
        /// Outgoing files end in "-email.html" for the sent message and "-auto.html" for the
        /// automated copy.
        /// </summary>
        string[] Outbox(string kind) => Directory.GetFiles(Path.Combine(_folder, "outbox"), $"*-{kind}.html");

        /// <summary>
        /// Reads the view model bound to the page on top, which is the review page in these tests.
        /// </summary>
        static ReviewViewModel Review(Phone.Phone phone) => phone.OnUi(() => (ReviewViewModel)Phone.Screen.TopPage(out _).BindingContext);

        /// <summary>
        /// Picks the Therapist role and fills the required contact fields, leaving recipients and
        /// client reference to each test.
        /// </summary>
        static void FillTherapist(Phone.Phone phone) => phone.Do($"tap Email", "pick Are you Therapist",
            "type Full name Sam Example", "type Email address sam@example.com", "type Country Australia", "type State NSW", "type Post code 2000");

        [Fact]
        public void AnEmailGoesOutWithItsPhotoAndAnAutomatedCopy()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToReview(phone, withPhoto: true);
            FillTherapist(phone);
            phone.Do("type Client reference Room 4", "tap Send email");

            phone.WaitFor("You can view a copy of results in the account tab.");
            var email = File.ReadAllText(Outbox("email").Single());
            Assert.Contains("To: sam@example.com", email);
            Assert.Contains("Client Reference: Room 4", email);
            // The "Images: " line names a key under uploads/. That file must hold exactly these
            // bytes.
            var key = email.Split('\n').Single(l => l.StartsWith("Images: ")).Substring("Images: ".Length);
            Assert.Equal(new byte[] { 0xFF, 0xD8, (byte)"bathroom.jpg".Length }, File.ReadAllBytes(Path.Combine(_folder, "uploads", key)));

            phone.Do($"answer {AppText.Ok}");
            // The automated copy is sent only after the success alert is answered, so it is polled
            // for.
            Wizard.WaitUntil(() => Outbox("auto").Length == 1);
            Assert.Contains("Method: Email", File.ReadAllText(Outbox("auto").Single()));
            // The saved history entry takes the client reference as its name.
            Assert.Equal("Room 4", phone.OnUi(() => TinyIoC.TinyIoCContainer.Current.Resolve<Services.IHistoryService>().GetHistory()).Result.Single().Name);
        }

        [Fact]
        public void TheAutomatedCopyOfASavedEmailInInchesGoesToTheImperialOfficeToo()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);
            // Switching to inches is what routes the automated copy to the imperial office.
            phone.Do($"tap {AppText.Inches}", "tap Next", $"tap {AppText.OrderNextButton}");
            FillTherapist(phone);
            phone.Do("type Client reference Room 4", "tap Send email");

            Wizard.WaitUntil(() => Outbox("auto").Length == 1);
            Assert.Contains("info@imperial-office.example", File.ReadAllText(Outbox("auto").Single()));
        }

        [Fact]
        public void AnEmailIsRefusedForABadRecipientOrMissingDetails()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToReview(phone);

            // Sending with the form empty gives an error alert.
            Assert.Contains("!! Error", phone.Do("tap Email", "tap Send email"));
            phone.Do($"answer {AppText.Ok}");

            FillTherapist(phone);
            // An address without "@" is refused. IsValidToAddress turns false and nothing reaches
            // the outbox.
            var refused = phone.Do("type Send results to colleague.example.com", "tap Send email");
            Assert.Contains("Please enter valid email addresses to send to", refused);
            Assert.False(Review(phone).IsValidToAddress);
            Assert.Empty(Outbox("email"));
        }

        [Fact]
        public void PrintHandsTheResultsWithTheContactDetailsToThePrinter()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToReview(phone);

            var popup = phone.Do("tap Print", "type Full name Sam Example", "type Email address sam@example.com", "type Phone number 0400 000 000",
                "type Country Australia", "type State NSW", "type Post code 2000", "type Client reference Room 4");
            // "Print" appears more than once on the screen, so the second occurrence is tapped.
            phone.Do(Wizard.TapNth(popup, "Print", 2));
            phone.WaitFor("[printer] ");
            // The printed file lies in Printed/ inside the device folder, the parent of the app
            // data folder.
            var printed = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Xamarin.Essentials.FileSystem.AppDataDirectory), "Printed", "PrintBathCheckResult.html"));
            Assert.Contains("Name: Sam Example", printed);
            Assert.Contains("Phone: 0400 000 000", printed);
            Assert.Contains("Client Reference: Room 4", printed);
            Assert.Contains("(SB1) x 1", printed);
            // No empty list items may appear, even for fields left blank.
            Assert.DoesNotContain("<li></li>", printed);
        }

        [Fact]
        public void ASupplierMustNameTheirCompany()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToReview(phone);
            FillTherapist(phone);
            var review = Review(phone);
            Assert.True(phone.OnUi(() => review.IsEmailValid));

            // Choosing Supplier makes the form invalid until a company name is typed.
            phone.Do("pick Are you Supplier");
            Assert.False(phone.OnUi(() => review.IsEmailValid));
            phone.Do("type Company name Mobility Supplies");
            Assert.True(phone.OnUi(() => review.IsEmailValid));
        }

        [Fact]
        public void EveryAddressInACommaSeparatedListMustBeValid()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToReview(phone);
            FillTherapist(phone);

            // A trailing comma leaves an empty address in the list, so the whole send is refused.
            phone.Do("type Send results to a@example.com,", "tap Send email");
            Assert.Empty(Outbox("email"));

            phone.Do("type Send results to a@example.com,b@example.com", "tap Send email");
            phone.WaitFor("You have successfully sent an email.");
            Assert.Contains("To: a@example.com,b@example.com", File.ReadAllText(Outbox("email").Single()));
        }
    }
}
