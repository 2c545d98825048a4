/*
 * Runs whole wizard paths through the phone, using the Wizard helpers to reach fixed points. It
 * then checks results, order lists and the review, where products appear by their codes in
 * parentheses. Pages' stored state is read from services in the app's TinyIoC container on the UI
 * thread. Warnings add lines to the session's instruction lists and let the user go on. A value
 * below a limit shows an error that must be passed or closed. Values typed in inches are compared
 * in inches and stored in millimetres.
 */
using System.Linq;
using BathCheck.Resources;
using BathCheck.Services;
using TinyIoC;
using Xunit;

namespace BathCheck.Tests
{
    /// <summary>
    /// The assessment wizard's jobs, run on the phone from its start, and the rules they rest on.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Resolves on the UI thread from the app's container, so the test sees the same service
        /// instances the pages use.
        /// </summary>
        static T Resolve<T>(Phone.Phone phone) where T : class => phone.OnUi(() => TinyIoCContainer.Current.Resolve<T>());

        [Fact]
        public void ShowerWithAStepEndsInReviewWithSB1AndItsAccessories()
        {
            using var phone = Phones.Start();
            // ShowerToPhotos types a clearance of 900, which adds BR-20 while every other value
            // passes.
            Wizard.ShowerToPhotos(phone);

            var results = phone.Do("tap Next");
            Assert.Contains(AppText.ResultsHeading1, results);
            Assert.Contains("(image sb1)", results);

            phone.Do("tap Next");
            phone.WaitFor(AppText.UserMeasurementsHeading);
            // The order page reached from the measurements lists SB1's BR-20 part.
            Assert.Contains("(BR-20-SB1)", phone.Do("tap Next"));
            Assert.Contains($"] {AppText.OrderAdd}", phone.Do($"tap {AppText.OrderOptional}"));
            // Further instructions hold the clearance message caused by the 900.
            Assert.Contains(AppText.ShowerClearanceErrorMessageTwo, phone.Do($"tap {AppText.FurtherInstructions}"));

            var review = phone.Do($"tap {AppText.OrderNextButton}");
            Assert.Contains(AppText.ReviewHeading, review);
            // The review lists each code with its quantity as "(code)  x n", with two spaces
            // before the x.
            Assert.Contains("(SB1)  x 1", review);
            Assert.Contains("(BR-20-SB1)  x 1", review);
        }

        [Fact]
        public void ShowerOverABathLetsTheUserChooseSB2TAndEndsInReview()
        {
            using var phone = Phones.Start();
            Wizard.BathToHeight(phone);
            // The plastic option is picked on the bath height page before the heights are typed.
            phone.Do("tap plastic");
            // A bath 520 high and 300 deep gives the second results heading, where the user
            // chooses the product.
            var results = Wizard.BathHeightToResults(phone, 520, 300);
            Assert.Contains(AppText.ResultsHeading2, results);

            // TapNth picks the second "plus accessories" target. Its popup lists RBE24 and Part
            // #49, and close hides it again.
            var popup = phone.Do(Wizard.TapNth(results, AppText.ResultsPlusAccessories, 2));
            Assert.Contains("(RBE24)", popup);
            Assert.Contains("(Part #49)", popup);
            Assert.DoesNotContain("(RBE24)", phone.Do("tap close"));

            // Tapping SB2T marks it with a tick.
            Assert.Contains("SB2T (tilting) ✓", phone.Do("tap SB2T (tilting)"));
            phone.Do("tap Next");
            phone.WaitFor(AppText.UserMeasurementsHeading);
            var order = phone.Do("tap Next");
            Assert.Contains("SB2T", order);
            // BR-20-SB2 comes from the 700 narrow room typed in BathToHeight.
            Assert.Contains("(BR-20-SB2)", order);

            var review = phone.Do($"tap {AppText.OrderNextButton}");
            Assert.Contains("(SB2T)  x 1", review);
            // RBE24, seen in SB2T's popup, is ordered with it. The too-high bath test gets RBE27
            // with SB2 instead.
            Assert.Contains("(RBE24)  x 1", review);
        }

        [Fact]
        public void AWarningCarriesOnAndABlockStopsUntilContinued()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton2}");

            // An entrance of 400 shows the blocking message, and a second Next carries on to the
            // door size.
            var blocked = phone.Do(Wizard.Type(AppText.ShowerBathroomEntryEntry, 400), "tap Next");
            Assert.Contains(AppText.BathroomEntryErrorMessageThree, blocked);
            phone.Do("tap Next");
            phone.WaitFor(AppText.ShowerDoorSizeHeading);

            // Next with no door size shows its limit in millimetres and the type error.
            var empty = phone.Do("tap Next");
            Assert.Contains($"{AppText.ShowerDoorSizeErrorValue} {AppText.MillimetresUnit}", empty);
            Assert.Contains(AppText.ShowerDoorSizeErrorType, empty);

            phone.Do(Wizard.Type(AppText.ShowerDoorSizeEntry, 480), "tap Next");
            phone.WaitFor(AppText.ShowerClearanceHeading);
            // Both the entrance warning and the door warning are kept, in the order they arose.
            Assert.Equal(new[] { AppText.BathroomEntryErrorMessageThreeShort, AppText.ShowerEntryErrorMessageTwo },
                phone.OnUi(() => Resolve<ISessionService>(phone).ShowerInstructions.ToArray()));
        }

        [Fact]
        public void TheUnitSwitcherTurnsAStepToInches()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton2}", Wizard.Type(AppText.ShowerBathroomEntryEntry, 600), "tap Next");

            var inches = phone.Do($"tap {AppText.Inches}");
            // After Inches, the door field shows its unit in parentheses and the switcher offers
            // Millimetres.
            Assert.Contains($"({AppText.ShowerDoorSizeEntry}{AppText.Inches.ToLower()})", inches);
            Assert.Contains($"] {AppText.Millimetres}", inches);
            // The empty-field error then gives its limit in inches, to two decimals.
            Assert.Contains($"18.11 {AppText.Inches.ToLower()}", phone.Do("tap Next"));

            Assert.Contains($"({AppText.ShowerDoorSizeEntry}{AppText.MillimetresUnit})", phone.Do($"tap {AppText.Millimetres}"));
        }

        [Fact]
        public void ValuesTypedInInchesAreComparedInInchesAndStoredInMillimetres()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton2}", $"tap {AppText.Inches}");

            // In inches, 18 (457.2 mm) is blocked. 20 passes with a warning and is stored as 20 ×
            // 25.4 = 508 mm, compared to six decimal places.
            Assert.Contains(AppText.BathroomEntryErrorMessageThree, phone.Do(Wizard.Type(AppText.ShowerBathroomEntryEntry, 18), "tap Next"));
            phone.Do("tap close", Wizard.Type(AppText.ShowerBathroomEntryEntry, 20), "tap Next");
            phone.WaitFor(AppText.ShowerDoorSizeHeading);
            Assert.Equal(508, phone.OnUi(() => Resolve<ISettingsService>(phone).ShowerBathRoomEntranceWidth), 6);
            Assert.Contains(AppText.BathroomEntryErrorMessageTwo, phone.OnUi(() => Resolve<ISessionService>(phone).ShowerInstructions.Last()));

            // A step built anew from what was stored shows it in inches again.
            phone.Do(Wizard.Type(AppText.ShowerDoorSizeEntry, 24), "tap Next", "tap Back", "tap Back", "tap Next");
            var field = phone.WaitFor(AppText.ShowerDoorSizeHeading).Split('\n').First(l => l.Contains($"({AppText.ShowerDoorSizeEntry}"));
            // The value follows ") " after the field's unit, so 24 typed is shown again as 24
            // after being stored in millimetres.
            Assert.Equal(24, double.Parse(field.Substring(field.IndexOf(')') + 2)));
        }

        [Fact]
        public void PhotosFillTheFreeSlotsFromGalleryOrCameraAndCanBeDeleted()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToPhotos(phone);

            // AddImage writes a tiny file into the gallery folder next to the app data folder. The
            // photo picked from there then shows with a path under the app data folder.
            Wizard.AddImage("Pictures", "gallery.jpg");
            Assert.Contains(AppText.ChoosePhoto, phone.Do($"tap {AppText.Upload}"));
            phone.Do($"answer {AppText.ChoosePhoto}");
            phone.WaitFor("No Image (image " + System.IO.Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "gallery.jpg"));
            Wizard.AddImage("Camera", "camera.jpg");
            phone.Do($"tap {AppText.Upload}", $"answer {AppText.TakePhoto}");
            phone.WaitFor("camera.jpg)");

            Wizard.AddImage("Pictures", "third.jpg");
            phone.Do($"tap {AppText.Upload}", $"answer {AppText.ChoosePhoto}");
            phone.WaitFor("third.jpg)");
            // With three photos in place, a fourth upload brings up UploadErrorBody.
            Assert.Contains(AppText.UploadErrorBody, phone.Do($"tap {AppText.Upload}"));
            phone.Do($"answer {AppText.Ok}");

            // Deleting the camera photo leaves ShowerPhoto1 empty, while the third photo stays.
            var deleted = phone.Do("tap camera.jpg", $"tap {AppText.Delete}", $"answer {AppText.Delete}");
            Assert.DoesNotContain("camera.jpg", deleted);
            Assert.Contains("third.jpg", deleted);
            Assert.Equal("", phone.OnUi(() => Resolve<ISettingsService>(phone).ShowerPhoto1));

            // A smaller photo picked under an earlier photo's name replaces the whole saved copy.
            Wizard.AddImage("Pictures", "gallery.jpg", 2);
            phone.Do($"tap {AppText.Upload}", $"answer {AppText.ChoosePhoto}");
            // The save may finish after the command returns, so the test polls for up to ten
            // seconds. A length of 2 shows that the older 3-byte copy was replaced, not partly
            // overwritten.
            Wizard.WaitUntil(() => phone.OnUi(() => Resolve<ISettingsService>(phone).ShowerPhoto1) != "");
            Assert.Equal(2, new System.IO.FileInfo(phone.OnUi(() => Resolve<ISettingsService>(phone).ShowerPhoto1)).Length);
        }

        [Fact]
        public void BodyMeasurementsAddTheirProductsAndShowOnReview()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);

            // Hips 350, lower leg 400 and seat depth 450 mm add P2 and a LAT belt, and two LAT
            // show on the review.
            var order = Wizard.Measure(phone, 350, 400, 450);
            Assert.Contains("(P2)", order);
            Assert.Contains("(LAT-BELT)", order);
            Assert.Contains(AppText.HipWidthMessage3, phone.Do($"tap {AppText.FurtherInstructions}"));

            var review = phone.Do($"tap {AppText.OrderNextButton}");
            Assert.Contains("(LAT)  x 2", review);
            // The review shows each measurement as its title, then the value and unit on the next
            // line.
            Assert.Contains($"{AppText.UserMeasurementsHipWidthTitle}\n350{AppText.MillimetresUnit}", review);
            Assert.Contains($"{AppText.UserMeasurementsSeatDepthTitle}\n450{AppText.MillimetresUnit}", review);

            // Back on the measurements, a tab switch shows the page again without a Next; the
            // next Next gives the same instructions as before.
            var instructions = phone.OnUi(() => Resolve<ISessionService>(phone).ShowerInstructions.ToArray());
            // Edit goes to the order page, Back to the measurements, and the tab switch redraws
            // that page. The instructions must match the earlier ones, not gain a second copy.
            phone.Do($"tap {AppText.ReviewEdit}", "tap Back", "tab Home", "tab Wizard");
            phone.WaitFor(AppText.UserMeasurementsHeading);
            phone.Do("tap Next");
            Assert.Equal(instructions, phone.OnUi(() => Resolve<ISessionService>(phone).ShowerInstructions.ToArray()));
        }

        [Fact]
        public void BodyMeasurementsInInchesMeetTheDoorInOneUnitAndComeBackInInches()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);

            phone.Do($"tap {AppText.Inches}");
            // Hips of 24 inches (609.6 mm) are wider than the 600 mm door typed in ShowerToPhotos,
            // so the warning appears even though the two were entered in different units.
            var warned = Wizard.Measure(phone, 24, 16, 18);
            Assert.Contains(AppText.UserMeasurementsWiderThanDoor, warned);

            // The second Next target goes past the warning. Back twice and then Next rebuild the
            // page, which shows the hips as 24 inches again.
            phone.Do(Wizard.TapNth(warned, AppText.Next, 2), "tap Back", "tap Back", "tap Next");
            Assert.Contains($"{AppText.Inches.ToLower()}) 24\n", phone.WaitFor(AppText.UserMeasurementsHeading));
        }

        [Fact]
        public void AnOptionalAccessoryAddedOnOrderShowsAToastAndRaisesTheCount()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);
            // The order page ends with its item count, 1 here.
            Assert.EndsWith("\n1\n", phone.Do("tap Next"));

            var optional = phone.Do($"tap {AppText.OrderOptional}");
            Assert.DoesNotContain("(BR-20-SB1)", optional);
            // Adding an optional accessory shows an "Added: " toast and raises the count to 2.
            // BR-20-SB1 sits under Required, not Optional.
            var added = phone.Do($"tap {AppText.OrderAdd}");
            phone.WaitFor("[toast] Added: ");
            Assert.EndsWith("\n2\n", added);
            Assert.Contains("(BR-20-SB1)", phone.Do($"tap {AppText.OrderRequired}"));
        }

        [Fact]
        public void ReviewHandsItsChangesToTheOrderPageAfterTheSeatsSpecs()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);
            phone.Do("tap Next", $"tap {AppText.OrderOptional}", $"tap {AppText.OrderAdd}", $"tap {AppText.OrderNextButton}");

            // Tapping SB1 on the review opens its details, where it is named SB-1.
            Assert.Contains("SB-1", phone.Do("tap (SB1)"));
            Assert.Contains(AppText.ReviewHeading, phone.Do("tap Back"));
            Assert.Contains(")  x 2", phone.Do("tap +"));
            Assert.DoesNotContain(")  x 2", phone.Do("tap -"));
            // The second minus takes a line away, so after Edit the order page counts 1. The
            // review, built again, has a single SB1 line.
            Assert.EndsWith("\n1\n", phone.Do("tap -", $"tap {AppText.ReviewEdit}"));
            Assert.Single(phone.Do($"tap {AppText.OrderNextButton}").Split('\n'), l => l.Contains("(SB1)  x "));
        }

        [Fact]
        public void SaveStoresTheResultsOnceTheRequiredDetailsAreGiven()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);
            phone.Do("tap Next", $"tap {AppText.OrderNextButton}", "tap Save");

            // The email is incomplete, so Confirm leaves the form up and nothing is saved to
            // history.
            phone.Do("type Full name Sam Example", "type Email address sam@", "type Country Australia", "type State NSW", "type Post code 2000", "type Client reference Room 4");
            Assert.Contains(AppText.ReviewConfirm, phone.Do($"tap {AppText.ReviewConfirm}"));
            Assert.Empty(phone.OnUi(() => Resolve<IHistoryService>(phone).GetHistory()).Result);

            phone.Do("type Email address sam@example.com", $"tap {AppText.ReviewConfirm}");
            phone.WaitFor("!! SUCCESS");
            phone.Do("answer OK");
            // Exactly one record is saved. It is named by the client reference, and its products
            // text holds SB1 in quotes.
            var saved = phone.OnUi(() => Resolve<IHistoryService>(phone).GetHistory()).Result.Single();
            Assert.Equal("Room 4", saved.Name);
            Assert.Contains("\"SB1\"", saved.Products);
            // Saving also creates the database file, keeps the email in secure settings and
            // removes Edit from the review.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "MyData.db")));
            Assert.Equal("sam@example.com", phone.OnUi(() => Resolve<ISecureSettingsService>(phone).Email));
            Assert.DoesNotContain(AppText.ReviewEdit, phone.Show());
        }

        [Fact]
        public void TheBathHeightsMoreLinkOpensItsVideo()
        {
            using var phone = Phones.Start();
            Wizard.BathToHeight(phone);
            phone.Do("tap More");
            phone.WaitFor("[browser] https://www.youtube.com/");
        }

        [Fact]
        public void TheLocationPagesThirdButtonShowsOtherProductsWithABackButton()
        {
            using var phone = Phones.Start();
            // The third location button opens the range with a back button: SB6c is listed, SB1 is
            // not, and the app stays on the Wizard tab.
            var range = phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton3}");
            Assert.Contains(AppText.SB6c, range);
            Assert.DoesNotContain(AppText.SB1, range);
            Assert.Contains($"[{AppText.WizardTab}]", range);
            Assert.Contains(AppText.WizardLocationHeading, phone.Do($"tap {AppText.Back}"));
        }

        [Fact]
        public void ShowerClearanceWarnsInItsBandsAndBlocksBelowItsLimit()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton2}",
                Wizard.Type(AppText.ShowerBathroomEntryEntry, 600), "tap Next", Wizard.Type(AppText.ShowerDoorSizeEntry, 600), "tap Next");

            // A clearance of 629 shows the limit in millimetres and leaves the BR-20 flag unset.
            var blocked = phone.Do(Wizard.Type(AppText.ShowerClearanceEntry, 629), "tap Next");
            Assert.Contains($"{AppText.ShowerClearanceErrorValue} {AppText.MillimetresUnit}", blocked);
            Assert.False(phone.OnUi(() => Resolve<ISettingsService>(phone).Sb1HasBR20));

            // 1000 sets BR-30 but not BR-20 and adds the first clearance message. 900, in the
            // other tests, gives BR-20.
            phone.Do("tap close", Wizard.Type(AppText.ShowerClearanceEntry, 1000), "tap Next");
            phone.WaitFor(AppText.ShowerDimensionsHeading);
            var settings = Resolve<ISettingsService>(phone);
            Assert.True(phone.OnUi(() => settings.SB1HasBR30 && !settings.Sb1HasBR20));
            Assert.Equal(AppText.ShowerClearanceErrorMessageOne, phone.OnUi(() => Resolve<ISessionService>(phone).ShowerInstructions.Last()));
        }

        [Fact]
        public void BathNarrowRoomWarnsInItsBandsAndBlocksBelowItsLimit()
        {
            using var phone = Phones.Start();
            phone.Do($"tap {AppText.HomePageBathroomWizard}", $"tap {AppText.WizardLocationButton1}", Wizard.Type(AppText.BathBathroomEntryEntry, 600), "tap Next");

            // A narrow room of 600 is blocked. 650 passes, setting the BR-20 wall flag and adding
            // the second narrow room message.
            var blocked = phone.Do(Wizard.Type(AppText.BathNarrowRoomEntry, 600), "tap Next");
            Assert.Contains($"{AppText.BathNarrowRoomErrorValue} {AppText.MillimetresUnit}", blocked);

            phone.Do("tap close", Wizard.Type(AppText.BathNarrowRoomEntry, 650), "tap Next");
            phone.WaitFor(AppText.BathToiletHeading);
            Assert.True(phone.OnUi(() => Resolve<ISettingsService>(phone).HasBR20SB2Wall));
            Assert.Equal(AppText.BathNarrowRoomErrorMessageTwo, phone.OnUi(() => Resolve<ISessionService>(phone).BathInstructions.Last()));
        }

        [Fact]
        public void ABathTooHighForSB2TLeavesSB2Alone()
        {
            using var phone = Phones.Start();
            Wizard.BathToHeight(phone);

            // At 720 high, SB2T is not offered and SB2 is ordered with RBE27.
            var results = Wizard.BathHeightToResults(phone, 720, 300);
            Assert.Contains(AppText.ResultsHeading1, results);
            Assert.DoesNotContain("SB2T", results);
            Assert.Contains("SB2 (non-tilting)", results);

            phone.Do("tap Next");
            phone.WaitFor(AppText.UserMeasurementsHeading);
            var review = phone.Do("tap Next", $"tap {AppText.OrderNextButton}");
            Assert.Contains("(SB2)  x 1", review);
            Assert.Contains("(RBE27)  x 1", review);
        }

        [Fact]
        public void HipsWiderThanEverySeatBlockTheWizard()
        {
            using var phone = Phones.Start();
            Wizard.ShowerToMeasurements(phone);

            // Hips of 671 are wider than every seat. The error shows, and Next is no longer a tap
            // target.
            var blocked = Wizard.Measure(phone, 671, 400, 450);
            Assert.Contains(AppText.HipWidthErrorMessage, blocked);
            Assert.DoesNotContain($"] {AppText.Next}\n", blocked);
        }
    }
}
