/*
 * Collects a user's hip width, lower leg length and seat depth in one wizard step, turns them into
 * instruction strings and extra accessory products, and passes the updated product list on to the
 * order page. Init deserializes the product list handed in by navigation, and the first product's
 * code picks one of three variants. Next validates the entries, runs the check methods that fill
 * the private instruction strings and _has flags, then calls Continue. Continue appends the
 * instructions to the session's shower or bath list, adds accessories from the matching catalog,
 * stores the measurements in millimetres, updates the review list and navigates on. When the page
 * reappears after a Next, ViewIsAppearing takes back those instructions and products so a repeated
 * Next does not stack them; _hasNextOccured links these calls.
 */
using BathCheck.Models;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard
{
    [AnalyticsViewName("Wizard_User_Measurements")]
    public partial class UserMeasurementsViewModel : BaseViewModel
    {
        /// <summary>
        /// The accessories required from the Wizard Product Selection.
        /// </summary>
        private List<Product> _requiredAccessories;

        /// <summary>
        /// Indicates whether the next button has been hit.
        /// </summary>
        private bool _hasNextOccured;

        /// <summary>
        /// The SB2T indicator
        /// </summary>
        private bool _isSB2T;

        /// <summary>
        /// The SB2 indicator
        /// </summary>
        private bool _isSB2;

        /// <summary>
        /// The SB1 indicator
        /// </summary>
        private bool _isSB1;

        /// <summary>
        /// The interpretated hip width instruction.
        /// </summary>
        private string _hipWidthInstruction;

        /// <summary>
        /// The interpretated lower leg instruction.
        /// </summary>
        private string _lowerLegInstruction;

        /// <summary>
        /// The interpretated seat depth instruction.
        /// </summary>
        private string _seatDepthInstruction;

        /// <summary>
        /// Indicates the p1 required flag.
        /// </summary>
        private bool _hasP1;

        /// <summary>
        /// Indicates the p2 required flag.
        /// </summary>
        private bool _hasP2;

        /// <summary>
        /// Indicates the pbf required flag.
        /// </summary>
        private bool _hasPBF;

        /// <summary>
        /// Indicates the LAT required flag.
        /// </summary>
        private bool _hasLAT;

        /// <summary>
        /// Indicates the SCSFXL required flag.
        /// </summary>
        private bool _hasSCSFXL;

        /// <summary>
        /// The hip width measurement.
        /// </summary>
        [ObservableProperty]
        private double? hipWidth;

        /// <summary>
        /// The lower leg length measurement.
        /// </summary>
        [ObservableProperty]
        private double? lowerLegLength;

        /// <summary>
        /// The seat depth measurement.
        /// </summary>
        [ObservableProperty]
        private double? seatDepth;

        /// <summary>
        /// Indicates whether the user can continue despite the error.
        /// </summary>
        [ObservableProperty]
        private bool canContinue;

        /// <summary>
        /// Gets the accessory product for SB1.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>A product.</returns>
        private Product GetSB1Accessories(string code)
        {
            // Flattens the nested SB1 catalog groups and returns the first product whose Code
            // matches, or null when none does; the SB2 and SB2T helpers below do the same on their
            // own catalogs.
            return BathCheck.Utilities.Accessories
                .SB1Accessories
                .SelectMany(x => x)
                .FirstOrDefault(x => x.Code == code);
        }

        /// <summary>
        /// Gets the accessory product for SB2.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>A product.</returns>
        private Product GetSB2Accessories(string code)
        {
            return BathCheck.Utilities.Accessories
                .SB2Accessories
                .SelectMany(x => x)
                .FirstOrDefault(x => x.Code == code);
        }

        /// <summary>
        /// Gets the accessory product for SB2T.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>A product.</returns>
        private Product GetSB2TAccessories(string code)
        {
            return BathCheck.Utilities.Accessories
                .SB2TAccessories
                .SelectMany(x => x)
                .FirstOrDefault(x => x.Code == code);
        }

        /// <summary>
        /// Handles the back button tap event.
        /// </summary>
        public override async Task Back()
        {
            // Clearing the flag keeps a later non-web ViewIsAppearing from taking off instructions
            // and products for a Next that is no longer current.
            _hasNextOccured = false;
            await NavigationService.PopPageAsync(null, false);
        }

        /// <summary>
        /// Web version of back.
        /// </summary>
        public async Task WebBack()
        {
            // The web route goes to the results page by name instead of popping, and leaves
            // _hasNextOccured unchanged.
            await NavigationService.NavigateToPageAsync("wizard/results", null, false);
        }

        /// <summary>
        /// Calls when the view is about to appear.
        /// </summary>
        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            // Cleared on every appearance; Continue sets it to true again only when all three
            // measurements are entered.
            SettingsService.HasUserMeasurements = false;

            // return is custom web logic for changing quantity.
            if (EssentialService.DevicePlatform != SharedPlatform.Web && !_hasNextOccured)
            {
                // On non-web platforms nothing is undone unless a Next has completed since the
                // last appearance; on web the removal steps below run on every appearance.
                return;
            }
            // What the last Next added is taken off once; a later appearance without a Next
            // leaves the lists alone.
            _hasNextOccured = false;


            // Removes the measurement instructions added when the page was last completed.
            if (EssentialService.DevicePlatform != SharedPlatform.Web)
            {
                // Continue always appends exactly three strings, empty ones included, so removing
                // the last three entries takes back one Next's instructions as long as nothing was
                // appended after them. Example: a bath list that holds 5 entries after Next is cut
                // back to 2.
                for (int i = 0; i < 3; i++)
                {
                    // The same _isSB1 test as in Continue picks the list: SB1 uses the shower
                    // list, while SB2, SB2T and an unmatched first code use the bath list.
                    if (_isSB1)
                    {
                        // The list is shortened and then assigned back to the session property,
                        // the same read, edit and assign pattern used throughout this class.
                        List<string> showerInstructions = SessionService.ShowerInstructions;
                        showerInstructions.RemoveAt(SessionService.ShowerInstructions.Count - 1);
                        SessionService.ShowerInstructions = showerInstructions;
                    }
                    else
                    {
                        List<string> bathInstructions = SessionService.BathInstructions;
                        bathInstructions.RemoveAt(SessionService.BathInstructions.Count - 1);
                        SessionService.BathInstructions = bathInstructions;
                    }
                }
            }

            // Removes the products that were added when the page was last completed.
            Product p1 = _requiredAccessories.FirstOrDefault(x => x.Code == "P1");
            Product p2 = _requiredAccessories.FirstOrDefault(x => x.Code == "P2");
            Product lat = _requiredAccessories.FirstOrDefault(x => x.Code == "LAT");
            Product latbelt = _requiredAccessories.FirstOrDefault(x => x.Code == "LAT-BELT");
            Product pbf = _requiredAccessories.FirstOrDefault(x => x.Code == "PBF");
            Product scsfxl = _requiredAccessories.FirstOrDefault(x => x.Code == "SCSF1-3 XL");

            // Only the first product with each code is removed. Continue adds at most one product
            // per code, and never both P1 and P2, because CheckHipWidth sets at most one of those
            // flags. A code that is not in the list is skipped.
            if (p1 != null)
            {
                _requiredAccessories.Remove(p1);
            }

            if (p2 != null)
            {
                _requiredAccessories.Remove(p2);
            }

            if (lat != null)
            {
                _requiredAccessories.Remove(lat);
            }

            // LAT-BELT is removed along with LAT because Continue always adds the two together.
            if (latbelt != null)
            {
                _requiredAccessories.Remove(latbelt);
            }

            if (pbf != null)
            {
                _requiredAccessories.Remove(pbf);
            }

            if (scsfxl != null)
            {
                _requiredAccessories.Remove(scsfxl);
            }
        }

        /// <summary>
        /// Initializes the data for the view model.
        /// </summary>
        /// <param name="initData">The data required from navigating.</param>
        public override void Init(object initData)
        {
            base.Init(initData);
            // initData must be the JSON text of a product list; the cast throws for any other
            // type.
            string wizardRequired = (string)initData;
            _requiredAccessories = JsonConvert.DeserializeObject<List<Product>>(wizardRequired);

            // Determine whether it is SB1, SB2 or SB2T.
            Product requiredProduct = _requiredAccessories.FirstOrDefault();
            // The list must hold at least one product, because the first one is dereferenced. If
            // its code is none of the three, every flag stays false: CheckLowerLegLength then uses
            // the non-SB1 bands, and Continue takes its final branch with the SB2T catalog.
            if (requiredProduct.Code == "SB1")
            {
                _isSB1 = true;
            }
            else if (requiredProduct.Code == "SB2")
            {
                _isSB2 = true;
            }
            else if (requiredProduct.Code == "SB2T")
            {
                _isSB2T = true;
            }

            // Settings hold millimetres with -1 for "not entered", so any negative value is shown
            // as an empty field. A stored 0 is loaded as 0. Imperial shows them in inches.
            this.HipWidth = SettingsService.HipWidth >= 0 ? (double?)SettingsService.HipWidth : null;
            this.LowerLegLength = SettingsService.LowerLegLength >= 0 ? (double?)SettingsService.LowerLegLength : null;
            this.SeatDepth = SettingsService.SeatDepth >= 0 ? (double?)SettingsService.SeatDepth : null;
            // The conversion runs after the negative check, so an empty field stays null in either
            // unit system.
            if (SettingsService.IsImperial)
            {
                this.HipWidth = HipWidth?.ToInches();
                this.LowerLegLength = LowerLegLength?.ToInches();
                this.SeatDepth = SeatDepth?.ToInches();
            }
        }

        /// <summary>
        /// Would clear all fields and start from scratch.
        /// </summary>
        [RelayCommand]
        public void Reset()
        {
            // Only the three inputs are cleared. The error state, flags, instruction fields and
            // stored settings are left as they are.
            this.HipWidth = null;
            this.LowerLegLength = null;
            this.SeatDepth = null;
        }

        /// <summary>
        /// Validates the measurements and moves on to the order page.
        /// </summary>
        [RelayCommand]
        public async Task Next()
        {
            // Instructions and flags are reset on every Next so that nothing from an earlier
            // attempt reaches Continue. When Continue is later run from an overridable error, it
            // uses these empty values.
            _hipWidthInstruction = "";
            _lowerLegInstruction = "";
            _seatDepthInstruction = "";
            _hasP1 = false;
            _hasP2 = false;
            _hasPBF = false;
            _hasLAT = false;
            _hasSCSFXL = false;

            // With all three fields empty, the step is skipped: Continue appends three empty
            // instructions, adds no accessories and stores -1 for each measurement.
            if (HipWidth is null && LowerLegLength is null && SeatDepth is null)
            {
                ErrorMessage = "";
                await Continue();
                return;
            }

            // A partial entry is an error the user may override (CanContinue true). Running
            // Continue then stores the entered values, stores -1 for the empty ones and adds no
            // accessories, because the flags were just cleared.
            if (HipWidth is null || LowerLegLength is null || SeatDepth is null)
            {
                ErrorMessage = AppText.UserMeasurementsMissingValuesErrorMessage;
                this.CanContinue = true;
                this.HasError = true;
                return;
            }

            // Only this result is acted on; the lower leg and seat depth checks return true in
            // every case. All checks run before the hip result is tested, so their instructions
            // are already filled if the user continues after the door-width error.
            bool hipWidth = CheckHipWidth();
            CheckSeatDepth();

            // The SB2T lower leg check reads the P1 and P2 flags that CheckHipWidth has just set,
            // so the hip check must run first.
            if (_isSB2T)
            {
                CheckLowerLegLengthSB2T();
            }
            else
            {
                CheckLowerLegLength();
            }

            // If hip width > 670mm AND is SB2, SB2T or SB1.
            if (!hipWidth)
            {
                // This is the only blocking error: CanContinue is false here, while the
                // missing-values and door-width errors set it to true.
                ErrorMessage = AppText.HipWidthErrorMessage;
                this.CanContinue = false;
                this.HasError = true;
                return;
            }

            // If hip width > door width AND is SB1. The door is stored in millimetres.
            if (_isSB1 && this.HipWidth > (SettingsService.IsImperial ? SettingsService.ShowerDoorWidth.ToInches() : SettingsService.ShowerDoorWidth))
            {
                // The door width is converted only for this comparison. Example: in metric, a hip
                // width of 520 with a door of 500 gives this overridable error, while equal widths
                // pass.
                ErrorMessage = AppText.UserMeasurementsWiderThanDoor;
                this.CanContinue = true;
                this.HasError = true;
                return;
            }

            await Continue();
        }

        /// <summary>
        /// Continues to the next page.
        /// </summary>
        [RelayCommand]
        public async Task Continue()
        {
            // Continue runs either from Next or directly as a command after an overridable error.
            // HasError is cleared in both cases, but ErrorMessage is cleared here only when a
            // field is empty.
            this.HasError = false;

            if (HipWidth is null || LowerLegLength is null || SeatDepth is null)
            {
                ErrorMessage = "";
            }

            if (_isSB1)
            {
                // Earlier measurement messages are removed from the target list by their text
                // before the three new strings are appended.
                RemoveUserMeasurementInstructions(false);
                List<string> instructions = SessionService.ShowerInstructions;
                instructions.Add(_hipWidthInstruction);
                instructions.Add(_lowerLegInstruction);
                instructions.Add(_seatDepthInstruction);
                SessionService.ShowerInstructions = instructions;
            }
            else
            {
                RemoveUserMeasurementInstructions(true);
                List<string> instructions = SessionService.BathInstructions;
                instructions.Add(_hipWidthInstruction);
                instructions.Add(_lowerLegInstruction);
                instructions.Add(_seatDepthInstruction);
                SessionService.BathInstructions = instructions;
            }

            // Accessories come from the selected variant's catalog, and the final branch also
            // serves a first code that matches none of the three. LAT-BELT is looked up in the SB1
            // catalog in every branch.
            if (_isSB1)
            {
                if (_hasP1)
                {
                    _requiredAccessories.Add(GetSB1Accessories("P1"));
                }

                if (_hasP2)
                {
                    _requiredAccessories.Add(GetSB1Accessories("P2"));
                }

                if (_hasLAT)
                {
                    Product tempLAT = GetSB1Accessories("LAT");
                    // In every branch, LAT is set to Quantity 2 and is always followed by one
                    // LAT-BELT.
                    tempLAT.Quantity = 2;
                    _requiredAccessories.Add(tempLAT);
                    _requiredAccessories.Add(GetSB1Accessories("LAT-BELT"));
                }

                if (_hasSCSFXL)
                {
                    _requiredAccessories.Add(GetSB1Accessories("SCSF1-3 XL"));
                }
            }
            else if (_isSB2)
            {
                if (_hasP1)
                {
                    _requiredAccessories.Add(GetSB2Accessories("P1"));
                }

                if (_hasP2)
                {
                    _requiredAccessories.Add(GetSB2Accessories("P2"));
                }

                if (_hasLAT)
                {
                    Product tempLAT = GetSB2Accessories("LAT");
                    tempLAT.Quantity = 2;
                    _requiredAccessories.Add(tempLAT);
                    _requiredAccessories.Add(GetSB1Accessories("LAT-BELT"));
                }

                if (_hasSCSFXL)
                {
                    _requiredAccessories.Add(GetSB2Accessories("SCSF1-3 XL"));
                }
            }
            else
            {
                if (_hasP1)
                {
                    _requiredAccessories.Add(GetSB2TAccessories("P1"));
                }

                if (_hasP2)
                {
                    _requiredAccessories.Add(GetSB2TAccessories("P2"));
                }

                // Only the SB2T branch adds PBF, and only CheckLowerLegLengthSB2T sets that flag.
                if (_hasPBF)
                {
                    _requiredAccessories.Add(GetSB2TAccessories("PBF"));
                }

                if (_hasLAT)
                {
                    Product tempLAT = GetSB2TAccessories("LAT");
                    tempLAT.Quantity = 2;
                    _requiredAccessories.Add(tempLAT);
                    _requiredAccessories.Add(GetSB1Accessories("LAT-BELT"));
                }

                if (_hasSCSFXL)
                {
                    _requiredAccessories.Add(GetSB2TAccessories("SCSF1-3 XL"));
                }
            }

            // Every product in the list is marked required before it is passed on, including those
            // that arrived through initData.
            _requiredAccessories.ForEach(x => x.IsRequired = true);

            // Stores the user measurements.
            if (HipWidth != null && HipWidth > 0)
            {
                // Settings always hold millimetres, so an imperial entry is converted back before
                // it is stored. Zero and negative entries fall to the else branch and are stored
                // as -1, so Init shows them as empty fields next time.
                SettingsService.HipWidth = SettingsService.IsImperial ? ((double)HipWidth).ToMillimetres() : (double)HipWidth;
            }
            else
            {
                SettingsService.HipWidth = -1;
            }

            if (LowerLegLength != null && LowerLegLength > 0)
            {
                SettingsService.LowerLegLength = SettingsService.IsImperial ? ((double)LowerLegLength).ToMillimetres() : (double)LowerLegLength;
            }
            else
            {
                SettingsService.LowerLegLength = -1;
            }

            if (SeatDepth != null && SeatDepth > 0)
            {
                SettingsService.SeatDepth = SettingsService.IsImperial ? ((double)SeatDepth).ToMillimetres() : (double)SeatDepth;
            }
            else
            {
                SettingsService.SeatDepth = -1;
            }

            // This flag needs all three fields to be non-null, even if one of them was 0 and was
            // stored as -1.
            if (HipWidth != null && LowerLegLength != null && SeatDepth != null)
            {
                SettingsService.HasUserMeasurements = true;
            }

            // AddMeasurements reads the values back from settings, so it must run after they are
            // stored above.
            AddMeasurements();
            // The flag is set before navigating so that returning to this page lets
            // ViewIsAppearing undo this Next's additions.
            _hasNextOccured = true;
            // The order page receives the whole list as JSON, including the accessories added
            // here.
            await NavigationService.NavigateToPageAsync("wizard/order", JsonConvert.SerializeObject(_requiredAccessories), false);
        }

        /// <summary>
        /// Adds the measurements to the review page.
        /// </summary>
        private void AddMeasurements()
        {
            // Each measurement is matched by its localized title. An existing entry is updated in
            // place and a missing one is appended, so repeated Nexts keep one entry per
            // measurement.
            List<ReviewAnswer> reviewMeasurements = SessionService.Measurements;
            string units = SettingsService.IsImperial ? AppText.InchesUnit : AppText.MillimetresUnit;
            var hipWidth = reviewMeasurements.FirstOrDefault(x => x.Name == AppText.UserMeasurementsHipWidthTitle);
            // The shown value comes from the stored millimetres and is converted to inches in
            // imperial mode. A stored -1 stays negative and shows as "n/a". Example: a stored 350
            // in metric shows as 350 followed by the millimetres unit text.
            double hipWidthDisplay = SettingsService.IsImperial ? SettingsService.HipWidth.ToInches() : SettingsService.HipWidth;
            if (hipWidth is null)
            {
                reviewMeasurements.Add(new ReviewAnswer() { Name = AppText.UserMeasurementsHipWidthTitle, Value = hipWidthDisplay > 0 ? $"{hipWidthDisplay}{units}" : "n/a" });
            }
            else
            {
                hipWidth.Value = hipWidthDisplay > 0 ? $"{hipWidthDisplay}{units}" : "n/a";
            }

            var lowerLeg = reviewMeasurements.FirstOrDefault(x => x.Name == AppText.UserMeasurementsLowerLegLengthTitle);
            double lowerLegDisplay = SettingsService.IsImperial ? SettingsService.LowerLegLength.ToInches() : SettingsService.LowerLegLength;
            if (lowerLeg is null)
            {
                reviewMeasurements.Add(new ReviewAnswer() { Name = AppText.UserMeasurementsLowerLegLengthTitle, Value = lowerLegDisplay > 0 ? $"{lowerLegDisplay}{units}" : "n/a" });
            }
            else
            {
                lowerLeg.Value = lowerLegDisplay > 0 ? $"{lowerLegDisplay}{units}" : "n/a";
            }

            var seatDepth = reviewMeasurements.FirstOrDefault(x => x.Name == AppText.UserMeasurementsSeatDepthTitle);
            double seatDepthDisplay = SettingsService.IsImperial ? SettingsService.SeatDepth.ToInches() : SettingsService.SeatDepth;
            if (seatDepth == null)
            {
                reviewMeasurements.Add(new ReviewAnswer() { Name = AppText.UserMeasurementsSeatDepthTitle, Value = seatDepthDisplay > 0 ? $"{seatDepthDisplay}{units}" : "n/a" });
            }
            else
            {
                seatDepth.Value = seatDepthDisplay > 0 ? $"{seatDepthDisplay}{units}" : "n/a";
            }

            // The edited list is assigned back to the session property.
            SessionService.Measurements = reviewMeasurements;
        }

        /// <summary>
        /// Removes the user measurement instructions.
        /// </summary>
        /// <param name="isBath">A value indicating wheter SB2 screen is active.</param>
        private void RemoveUserMeasurementInstructions(bool isBath)
        {
            // The new empty list is replaced by one of the session lists in both branches. The
            // removals edit that list, and it is then written back to the same property.
            List<string> instructions = new List<string>();
            if (isBath)
            {
                instructions = SessionService.BathInstructions;
            }
            else
            {
                instructions = SessionService.ShowerInstructions;
            }

            // Hip Width messages.
            if (instructions.Contains(AppText.HipWidthMessage1))
            {
                // List.Remove drops only the first occurrence, so each message text is removed at
                // most once per call.
                instructions.Remove(AppText.HipWidthMessage1);
            }

            if (instructions.Contains(AppText.HipWidthMessage2))
            {
                instructions.Remove(AppText.HipWidthMessage2);
            }

            if (instructions.Contains(AppText.HipWidthMessage3))
            {
                instructions.Remove(AppText.HipWidthMessage3);
            }

            if (instructions.Contains(AppText.HipWidthMessage4))
            {
                instructions.Remove(AppText.HipWidthMessage4);
            }

            if (instructions.Contains(AppText.HipWidthMessage5))
            {
                instructions.Remove(AppText.HipWidthMessage5);
            }

            if (instructions.Contains(AppText.HipWidthMessage6))
            {
                instructions.Remove(AppText.HipWidthMessage6);
            }

            if (instructions.Contains(AppText.HipWidthMessage7))
            {
                instructions.Remove(AppText.HipWidthMessage7);
            }

            // Lower Leg Messages.
            if (instructions.Contains(AppText.LowerLegMessage1))
            {
                instructions.Remove(AppText.LowerLegMessage1);
            }

            if (instructions.Contains(AppText.LowerLegMessage2))
            {
                instructions.Remove(AppText.LowerLegMessage2);
            }

            if (instructions.Contains(AppText.LowerLegMessage3))
            {
                instructions.Remove(AppText.LowerLegMessage3);
            }

            // Seat depth messages.
            if (instructions.Contains(AppText.LowerLegMessage1))
            {
                instructions.Remove(AppText.SeatDepthMessage1);
            }

            if (instructions.Contains(AppText.LowerLegMessage2))
            {
                instructions.Remove(AppText.SeatDepthMessage2);
            }

            if (instructions.Contains(AppText.SeatDepthMessage4))
            {
                instructions.Remove(AppText.SeatDepthMessage4);
            }

            // The list is written back to the same session property it was read from at the start.
            if (isBath)
            {
                SessionService.BathInstructions = instructions;
            }
            else
            {
                SessionService.ShowerInstructions = instructions;
            }
        }
        /// <summary>
        /// Checks the hip with and determines the accessories needed.
        /// </summary>
        /// <returns>A value indicating if the hipwidth was valid.</returns>
        private bool CheckHipWidth()
        {
            // These are inclusive upper band bounds in millimetres. They are converted in imperial
            // mode because HipWidth then holds inches.
            double hipWidth1 = 280;
            double hipWidth2 = 300;
            double hipWidth3 = 380;
            double hipWidth4 = 400;
            double hipWidth5 = 450;
            double hipWidth6 = 470;
            double hipWidth7 = 570;
            double hipBasedSCSF = 670;

            if (SettingsService.IsImperial)
            {
                hipWidth1 = hipWidth1.ToInches();
                hipWidth2 = hipWidth2.ToInches();
                hipWidth3 = hipWidth3.ToInches();
                hipWidth4 = hipWidth4.ToInches();
                hipWidth5 = hipWidth5.ToInches();
                hipWidth6 = hipWidth6.ToInches();
                hipWidth7 = hipWidth7.ToInches();
                hipBasedSCSF = hipBasedSCSF.ToInches();
            }

            // HipWidth logic.
            if (HipWidth <= hipWidth1)
            {
                // Bands are tested in ascending order, and the first bound the width does not
                // exceed wins. Exactly 280 lands in this band, which sets both P1 and LAT.
                _hipWidthInstruction = AppText.HipWidthMessage1;
                _hasP1 = true;
                _hasLAT = true;
            }
            else if (HipWidth <= hipWidth2)
            {
                // Example: a metric width of 290 is above 280 and at most 300, so it gets
                // HipWidthMessage2 and P1 only, with no LAT.
                _hipWidthInstruction = AppText.HipWidthMessage2;
                _hasP1 = true;
            }
            else if (HipWidth <= hipWidth3)
            {
                _hipWidthInstruction = AppText.HipWidthMessage3;
                _hasP2 = true;
                _hasLAT = true;
            }
            else if (HipWidth <= hipWidth4)
            {
                _hipWidthInstruction = AppText.HipWidthMessage4;
                _hasP2 = true;
            }
            else if (HipWidth <= hipWidth5)
            {
                _hipWidthInstruction = AppText.HipWidthMessage5;
                _hasLAT = true;
            }
            else if (HipWidth <= hipWidth6)
            {
                _hipWidthInstruction = AppText.HipWidthMessage6;
            }
            else if (HipWidth <= hipWidth7)
            {
                _hipWidthInstruction = AppText.HipWidthMessage7;
            }
            else if (HipWidth <= hipBasedSCSF)
            {
                // Widths above 570 and up to 670 reuse the seventh message and also add the XL
                // seat product.
                _hipWidthInstruction = AppText.HipWidthMessage7;
                _hasSCSFXL = true;
            }
            else
            {
                // Above 670, no instruction or flag is set, and Next shows the blocking hip width
                // error. Next calls this method only with a non-null width.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the lower leg length and determines the accessories needed.
        /// </summary>
        /// <returns>A value indicating whether the lower leg value was valid.</returns>
        private bool CheckLowerLegLengthSB2T()
        {
            // These are inclusive upper bounds in millimetres, converted for imperial entries like
            // the hip bands.
            double lowerLength1 = 300; // L
            double lowerLength2 = 380; // M
            double lowerLength3 = 540; // H

            if (SettingsService.IsImperial)
            {
                lowerLength1 = lowerLength1.ToInches();
                lowerLength2 = lowerLength2.ToInches();
                lowerLength3 = lowerLength3.ToInches();
            }

            // LowerLegLength logic.
            if (LowerLegLength <= lowerLength1)
            {
                // PBF is added only when the hip check chose neither P1 nor P2. Example: a metric
                // lower leg of 290 with a hip width of 350 (P2) gets only SB2TLowerLegMessage2.
                if (!_hasP1 && !_hasP2)
                {
                    _lowerLegInstruction = AppText.SB2TLowerLegMessage1 + " " + AppText.SB2TLowerLegMessage2;
                    _hasPBF = true;
                }
                else
                {
                    _lowerLegInstruction = AppText.SB2TLowerLegMessage2;
                }
            }
            else if (LowerLegLength <= lowerLength2)
            {
                if (!_hasP1 && !_hasP2)
                {
                    // In this band, if P1 or P2 is already set, the instruction stays empty and
                    // PBF is not added.
                    _lowerLegInstruction = AppText.SB2TLowerLegMessage3;
                    _hasPBF = true;
                }
            }
            else if (!(LowerLegLength <= lowerLength3))
            {
                // Lengths above 380 and up to 540 set no instruction; only lengths above 540 get
                // the fourth message.
                _lowerLegInstruction = AppText.SB2TLowerLegMessage4;
            }

            // The result is always true, and Next ignores it.
            return true;
        }

        /// <summary>
        /// Checks the lower leg length and determines the accessories needed.
        /// </summary>
        /// <returns>A value indicating whether the lower leg value was valid.</returns>
        private bool CheckLowerLegLength()
        {
            // SB1 uses bounds of 300 and 375; every other variant uses 320 and 420. Example: a
            // metric lower leg of 400 gets LowerLegMessage3 for SB1 but LowerLegMessage2 for SB2.
            double lowerLength1Sb1 = 0;
            double lowerLength2Sb1 = 0;

            // Determines the length for lengths for SB1 or SB2
            if (_isSB1)
            {
                lowerLength1Sb1 = 300;
                lowerLength2Sb1 = 375;
            }
            else
            {
                lowerLength1Sb1 = 320;
                lowerLength2Sb1 = 420;
            }

            if (SettingsService.IsImperial)
            {
                lowerLength1Sb1 = lowerLength1Sb1.ToInches();
                lowerLength2Sb1 = lowerLength2Sb1.ToInches();
            }

            if (LowerLegLength <= lowerLength1Sb1)
            {
                _lowerLegInstruction = AppText.LowerLegMessage1;
            }
            else if (LowerLegLength <= lowerLength2Sb1)
            {
                _lowerLegInstruction = AppText.LowerLegMessage2;
            }
            else
            {
                // Unlike the SB2T check, every length sets one of the three messages here.
                _lowerLegInstruction = AppText.LowerLegMessage3;
            }

            return true;
        }

        /// <summary>
        /// Checks the seat depth and determines the instruction needed.
        /// </summary>
        /// <returns>A value indicating whether the seat depth value was valid.</returns>
        private bool CheckSeatDepth()
        {
            // Only depths above 500 mm, or the converted inch bound, get an instruction. Smaller
            // depths keep the empty string set by Next.
            double depthLength4 = 500; // 20

            if (SettingsService.IsImperial)
            {
                depthLength4 = depthLength4.ToInches();
            }

            if (!(SeatDepth <= depthLength4))
            {
                _seatDepthInstruction = AppText.SeatDepthMessage4;
            }

            // The result is always true, and Next ignores it.
            return true;
        }
    }
}
