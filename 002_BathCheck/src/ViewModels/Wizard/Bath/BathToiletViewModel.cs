/*
 * Collects three toilet measurements for the bath wizard, checks them against fixed millimetre
 * limits, and saves them before moving on to the photos step. Init loads saved values from
 * SettingsService, where a negative number means not entered, and shows them in inches when
 * IsImperial is set. Next accepts either all three values or none. It runs the three Check methods
 * and then either shows an error or calls Continue. CheckHeight also writes five toilet flags to
 * SettingsService as a side effect, and Continue writes the measurements back in millimetres.
 */
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard.Bath
{
    [AnalyticsViewName("Wizard_Bath_Toilet")]
    public partial class BathToiletViewModel : BaseViewModel
    {
        /// <summary>
        /// Init picks the image key once from the two SB2TNotValid flags; later edits to the
        /// measurements do not change it.
        /// </summary>
        [ObservableProperty]
        private string image;
        [ObservableProperty]
        private double? height;
        [ObservableProperty]
        private double? widthAtFloor;
        [ObservableProperty]
        private double? widthAtRim;

        /// <summary>
        /// ErrorType and ErrorValue name the first failing measurement and its limit in the current
        /// unit; Next sets them only when a Check method returns an empty string.
        /// </summary>
        [ObservableProperty]
        private string errorType;
        [ObservableProperty]
        private string errorValue;

        /// <summary>
        /// Continue calls AddBathInstruction on the way forward, and both back paths call
        /// RemoveBathInstruction before leaving. Back pops the navigation stack, while WebBack goes
        /// to the fixed bath-height route.
        /// </summary>
        public override async Task Back()
        {
            RemoveBathInstruction();
            await NavigationService.PopPageAsync();
        }

        public async Task WebBack()
        {
            RemoveBathInstruction();
            await NavigationService.NavigateToPageAsync("wizard/bath-height");
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            bool isTrueToilet = SettingsService.SB2TNotValidFromLength || SettingsService.SB2TNotValidFromHeight;
            Image = isTrueToilet ? "sb2toilet" : "sb2ttoilet";

            // Stored values are millimetres, and a negative number means not entered, so those
            // fields open empty; a stored zero is still shown as a value.
            Height = SettingsService.BathToiletHeight >= 0 ? SettingsService.BathToiletHeight : null;
            WidthAtFloor = SettingsService.BathToiletWidthAtFloor >= 0 ? SettingsService.BathToiletWidthAtFloor : null;
            WidthAtRim = SettingsService.BathToiletWidthAtRim >= 0 ? SettingsService.BathToiletWidthAtRim : null;

            if (SettingsService.IsImperial)
            {
                Height = Height?.ToInches();
                WidthAtFloor = WidthAtFloor?.ToInches();
                WidthAtRim = WidthAtRim?.ToInches();
            }
        }

        [RelayCommand]
        public async Task Next()
        {
            // Leaving all three fields empty is allowed and skips every check.
            if (!WidthAtRim.HasValue && !WidthAtFloor.HasValue && !Height.HasValue)
            {
                ErrorMessage = "";
                await Continue();
                return;
            }

            // A partial set is rejected here with the missing-values message and never reaches the
            // Check methods.
            if (!WidthAtRim.HasValue || !WidthAtFloor.HasValue || !Height.HasValue)
            {
                ErrorMessage = AppText.ToiletMissingValuesErrorMessage;
                HasError = true;
                return;
            }

            // All three checks run before any result is inspected, so CheckHeight updates the
            // toilet flags in SettingsService even when a width check fails.
            string widthAtRimResult = CheckWidthAtRim();
            string widthAtFloorResult = CheckWidthAtFloor();
            string heightResult = CheckHeight();

            // An empty result means the value is outside its allowed range. Only the first
            // failure, in the order rim, floor, height, is reported; the others show on a later
            // attempt.
            if (widthAtRimResult.IsNullOrEmpty() || widthAtFloorResult.IsNullOrEmpty() || heightResult.IsNullOrEmpty())
            {
                if (widthAtRimResult.IsNullOrEmpty())
                {
                    // In imperial mode the resource limit text is parsed as a millimetre number
                    // and converted, so the displayed limit is in the same unit the user typed.
                    if (SettingsService.IsImperial)
                        ErrorValue = $"{double.Parse(AppText.BathToiletOptionWidthRimErrorValue).ToInches()} {AppText.Inches.ToLower()}";
                    else
                        ErrorValue = $"{AppText.BathToiletOptionWidthRimErrorValue} {AppText.MillimetresUnit}";

                    ErrorMessage = "";
                    ErrorType = AppText.BathToiletOptionWidthRimErrorType;
                    HasError = true;
                    return;
                }

                if (widthAtFloorResult.IsNullOrEmpty())
                {
                    if (SettingsService.IsImperial)
                        ErrorValue = $"{double.Parse(AppText.BathToiletOptionWidthFloorErrorValue).ToInches()} {AppText.Inches.ToLower()}";
                    else
                        ErrorValue = $"{AppText.BathToiletOptionWidthFloorErrorValue} {AppText.MillimetresUnit}";

                    ErrorMessage = "";
                    ErrorType = AppText.BathToiletOptionWidthFloorErrorType;
                    HasError = true;
                    return;
                }

                if (SettingsService.IsImperial)
                    ErrorValue = $"{double.Parse(AppText.BathToiletOptionHeightErrorValue).ToInches()} {AppText.Inches.ToLower()}";
                else
                    ErrorValue = $"{AppText.BathToiletOptionHeightErrorValue} {AppText.MillimetresUnit}";

                ErrorMessage = "";
                ErrorType = AppText.BathToiletOptionHeightErrorType;
                HasError = true;
                return;
            }

            // Every result is non-empty at this point. Anything other than SUCCESS is a message
            // text from CheckHeight, but the page shows the single SB2ToiletInstruction message
            // instead of that text.
            if (widthAtRimResult != "SUCCESS" || widthAtFloorResult != "SUCCESS" || heightResult != "SUCCESS")
            {
                ErrorMessage = AppText.SB2ToiletInstruction;
                HasError = true;
            }
            else
            {
                ErrorMessage = "";
                await Continue();
            }
        }

        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;

            // With a full set of values, any ErrorMessage already set, such as
            // SB2ToiletInstruction, is left in place.
            if (!WidthAtRim.HasValue || !WidthAtFloor.HasValue || !Height.HasValue)
                ErrorMessage = "";

            AddBathInstruction();

            // Each measurement is saved in millimetres. Empty, zero or negative values are saved
            // as -1, so Init shows that field empty next time.
            if (Height.HasValue && Height > 0d)
                SettingsService.BathToiletHeight = SettingsService.IsImperial ? Height.Value.ToMillimetres() : Height.Value;
            else
                SettingsService.BathToiletHeight = -1d;

            if (WidthAtFloor.HasValue && WidthAtFloor > 0d)
                SettingsService.BathToiletWidthAtFloor = SettingsService.IsImperial ? WidthAtFloor.Value.ToMillimetres() : WidthAtFloor.Value;
            else
                SettingsService.BathToiletWidthAtFloor = -1d;

            if (WidthAtRim.HasValue && WidthAtRim > 0d)
                SettingsService.BathToiletWidthAtRim = SettingsService.IsImperial ? WidthAtRim.Value.ToMillimetres() : WidthAtRim.Value;
            else
                SettingsService.BathToiletWidthAtRim = -1d;

            await NavigationService.NavigateToPageAsync("wizard/photos");
        }

        /// <summary>
        /// Returns SUCCESS when the floor width is at or below 375 mm, or that limit converted to
        /// inches in imperial mode, and an empty string otherwise. For example, 380 mm gives an
        /// empty string, and Next reports the floor-width error. A null width also compares false.
        /// </summary>
        private string CheckWidthAtFloor()
        {
            double minWidthAtFloor = 375;

            if (SettingsService.IsImperial)
                minWidthAtFloor = minWidthAtFloor.ToInches();

            return WidthAtFloor <= minWidthAtFloor ? "SUCCESS" : "";
        }

        /// <summary>
        /// Uses the same rule as CheckWidthAtFloor with a 390 mm limit: 390 passes and 391 fails.
        /// </summary>
        private string CheckWidthAtRim()
        {
            double minWidthAtRim = 390;

            if (SettingsService.IsImperial)
                minWidthAtRim = minWidthAtRim.ToInches();

            return WidthAtRim <= minWidthAtRim ? "SUCCESS" : "";
        }

        /// <summary>
        /// Sorts the height into seven bands with inclusive upper bounds: 500, 535, 600, 635, 700
        /// and 735 mm, then above. It sets the five toilet flags in SettingsService for that band
        /// and returns SUCCESS, a message text, or an empty string when the height is above every
        /// bound.
        /// </summary>
        private string CheckHeight()
        {
            double minHeightTrueToilet = 500;
            double maxHeightRBE24 = 535;
            double minHeightRBE27original = 600;
            double minHeightRBE27new = 635;
            double minHeightRBE32 = 700;
            double minHeightRBE32new = 735;

            if (SettingsService.IsImperial)
            {
                minHeightTrueToilet = minHeightTrueToilet.ToInches();
                maxHeightRBE24 = maxHeightRBE24.ToInches();
                minHeightRBE27original = minHeightRBE27original.ToInches();
                minHeightRBE27new = minHeightRBE27new.ToInches();
                minHeightRBE32 = minHeightRBE32.ToInches();
                minHeightRBE32new = minHeightRBE32new.ToInches();
            }

            if (Height <= minHeightTrueToilet)
            {
                SettingsService.SB2THasRBE24Toilet = false;
                SettingsService.SB2HasRBE24Toilet = false;
                SettingsService.SB2THasRBE27Toilet = false;
                SettingsService.SB2HasRBE27Toilet = false;
                SettingsService.SB2TNotValidForToilet = false;
                return "SUCCESS";
            }
            if (Height <= maxHeightRBE24)
            {
                SettingsService.SB2THasRBE24Toilet = true;
                SettingsService.SB2HasRBE24Toilet = false;
                SettingsService.SB2THasRBE27Toilet = false;
                SettingsService.SB2HasRBE27Toilet = false;
                SettingsService.SB2TNotValidForToilet = false;

                // In this band the height passes when either SB2TNotValid flag is set. Otherwise
                // it returns message one, which Next turns into the SB2ToiletInstruction error.
                return SettingsService.SB2TNotValidFromLength || SettingsService.SB2TNotValidFromHeight ? "SUCCESS" : AppText.BathToiletOptionErrorMessageOne;
            }
            else if (Height <= minHeightRBE27original)
            {
                SettingsService.SB2THasRBE24Toilet = true;
                SettingsService.SB2HasRBE24Toilet = true;
                SettingsService.SB2THasRBE27Toilet = false;
                SettingsService.SB2HasRBE27Toilet = false;
                SettingsService.SB2TNotValidForToilet = false;

                return SettingsService.SB2TNotValidFromLength || SettingsService.SB2TNotValidFromHeight ? AppText.BathToiletOptionErrorMessageTwoNoSB2T : AppText.BathToiletOptionErrorMessageTwo;
            }
            else if (Height <= minHeightRBE27new)
            {
                // For example, 620 mm is above 600 and at most 635, so the SB2T RBE24 and RBE27
                // flags are set. The band returns message three, or its NoSB2T variant when either
                // SB2TNotValid flag is set.
                SettingsService.SB2THasRBE24Toilet = true;
                SettingsService.SB2HasRBE24Toilet = false;
                SettingsService.SB2THasRBE27Toilet = true;
                SettingsService.SB2HasRBE27Toilet = false;
                SettingsService.SB2TNotValidForToilet = false;

                return SettingsService.SB2TNotValidFromLength || SettingsService.SB2TNotValidFromHeight ? AppText.BathToiletOptionErrorMessageThreeNoSB2T : AppText.BathToiletOptionErrorMessageThree;
            }
            else if (Height <= minHeightRBE32)
            {
                SettingsService.SB2THasRBE24Toilet = false;
                SettingsService.SB2HasRBE24Toilet = false;
                SettingsService.SB2THasRBE27Toilet = true;
                SettingsService.SB2HasRBE27Toilet = true;
                SettingsService.SB2TNotValidForToilet = false;

                return SettingsService.SB2TNotValidFromLength || SettingsService.SB2TNotValidFromHeight ? AppText.BathToiletOptionErrorMessageFourNoSB2T : AppText.BathToiletOptionErrorMessageFour;
            }
            else if (Height <= minHeightRBE32new)
            {
                // This is the only band that sets SB2TNotValidForToilet, and it returns message
                // five whatever the other flags are.
                SettingsService.SB2THasRBE24Toilet = false;
                SettingsService.SB2HasRBE24Toilet = false;
                SettingsService.SB2THasRBE27Toilet = false;
                SettingsService.SB2HasRBE27Toilet = true;
                SettingsService.SB2TNotValidForToilet = true;

                return AppText.BathToiletOptionErrorMessageFive;
            }
            else
            {
                // Above 735 mm every flag is cleared, and the empty result makes Next report the
                // height error with its limit.
                SettingsService.SB2THasRBE24Toilet = false;
                SettingsService.SB2HasRBE24Toilet = false;
                SettingsService.SB2THasRBE27Toilet = false;
                SettingsService.SB2HasRBE27Toilet = false;
                SettingsService.SB2TNotValidForToilet = false;

                return "";
            }
        }
    }
}
