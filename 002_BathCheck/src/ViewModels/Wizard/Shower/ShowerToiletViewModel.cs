/*
 * Collects three toilet measurements in the shower wizard and checks each one against a maximum
 * before going on to the photos step. Init loads the stored millimetre values, shows them in
 * inches when the imperial setting is on, and picks an image name from two settings flags. Next
 * accepts a form with all three fields empty and reports a form with only some of them filled.
 * When all three are filled it reports only the first failed limit, checking rim, then floor, then
 * height, and it formats that limit in the user's unit. Continue stores each value back in
 * millimetres, or -1 when empty or not positive, and navigates.
 */
using System;
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;

namespace BathCheck.ViewModels.Wizard.Shower
{
    [AnalyticsViewName("Wizard_Shower_Toilet")]
    public partial class ShowerToiletViewModel : BaseViewModel
    {
        #region Properties

        [ObservableProperty]
        string image;

        [ObservableProperty]
        double? height;

        [ObservableProperty]
        double? widthAtFloor;

        [ObservableProperty]
        double? widthAtRim;

        [ObservableProperty]
        string errorType;

        [ObservableProperty]
        string errorValue;

        #endregion

        #region Commands
        [RelayCommand]
        public async Task Next()
        {
            // Leaving all three fields blank skips the check and continues with an empty message.
            if (!WidthAtRim.HasValue && !WidthAtFloor.HasValue &&
                !Height.HasValue)
            {
                ErrorMessage = string.Empty;
                await Continue();
                return;
            }

            // A partly filled form is rejected, so the check helpers below only ever see three
            // values.
            if (!WidthAtRim.HasValue || !WidthAtFloor.HasValue || !Height.HasValue)
            {
                ErrorMessage = AppText.ToiletMissingValuesErrorMessage;
                HasError = true;
                return;
            }

            var widthAtRim = CheckWidthAtRim();
            var widthAtFloor = CheckWidthAtFloor();
            var height = CheckHeight();

            // The helpers return "SUCCESS" or an empty string. Only one error is reported per
            // press, with the rim checked first, then the floor, then the height.
            if (widthAtRim.IsNullOrEmpty() || widthAtFloor.IsNullOrEmpty() || height.IsNullOrEmpty())
            {
                if (widthAtRim.IsNullOrEmpty())
                {
                    // The limit text from AppText is parsed as a number and converted, so the
                    // displayed value matches the unit the user is entering.
                    ErrorValue = SettingsService.IsImperial
                        ? $"{double.Parse(AppText.ShowerToiletOptionWidthRimErrorValue).ToInches()} {AppText.Inches.ToLower()}"
                        : $"{AppText.ShowerToiletOptionWidthRimErrorValue} {AppText.MillimetresUnit}";

                    ErrorMessage = string.Empty;
                    ErrorType = AppText.BathToiletOptionWidthRimErrorType;
                    HasError = true;
                    return;
                }

                if (widthAtFloor.IsNullOrEmpty())
                {
                    ErrorValue = SettingsService.IsImperial
                        ? $"{double.Parse(AppText.ShowerToiletOptionWidthFloorErrorValue).ToInches()} {AppText.Inches.ToLower()}"
                        : $"{AppText.ShowerToiletOptionWidthFloorErrorValue} {AppText.MillimetresUnit}";

                    ErrorMessage = string.Empty;
                    ErrorType = AppText.BathToiletOptionWidthFloorErrorType;
                    HasError = true;
                    return;
                }

                ErrorValue = SettingsService.IsImperial
                    ? $"{double.Parse(AppText.ShowerToiletOptionHeightErrorValue).ToInches()} {AppText.Inches.ToLower()}"
                    : $"{AppText.ShowerToiletOptionHeightErrorValue} {AppText.MillimetresUnit}";

                ErrorMessage = string.Empty;
                ErrorType = AppText.BathToiletOptionHeightErrorType;
                HasError = true;
            }
            else if (widthAtRim != "SUCCESS" || widthAtFloor != "SUCCESS" || height != "SUCCESS")
            {
                ErrorMessage = AppText.SB1ToiletInstruction;
                HasError = true;
            }
            else
            {
                ErrorMessage = string.Empty;
                await Continue();
            }
        }


        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;
            // Continue can run directly as a command, so a partly filled form clears the message
            // here before the shower instruction is added.
            if (!WidthAtRim.HasValue || !WidthAtFloor.HasValue || !Height.HasValue)
                ErrorMessage = string.Empty;

            AddShowerInstruction();

            // In each of these three assignments, a value that is not positive, or is empty, is
            // stored as -1, which Init reads back as empty.
            SettingsService.ShowerToiletHeight = Height.HasValue && Height > 0 
                ? (SettingsService.IsImperial ? Height.Value.ToMillimetres() : Height.Value)
                : -1;

            SettingsService.ShowerToiletWidthAtFloor = WidthAtFloor.HasValue && WidthAtFloor > 0 
                ? (SettingsService.IsImperial ? WidthAtFloor.Value.ToMillimetres() : WidthAtFloor.Value)
                : -1;

            SettingsService.ShowerToiletWidthAtRim = WidthAtRim.HasValue && WidthAtRim > 0 
                ? (SettingsService.IsImperial ? WidthAtRim.Value.ToMillimetres() : WidthAtRim.Value)
                : -1;

            await NavigationService.NavigateToPageAsync("wizard/photos");
        }


        #endregion

        #region Public methods  

        /// <summary>
        /// WebBack makes the same RemoveShowerInstruction call as Back but navigates to the shower
        /// step route instead of popping the page.
        /// </summary>
        public override async Task Back()
        {
            RemoveShowerInstruction();
            await NavigationService.PopPageAsync(null, false);            
        }

        public async Task WebBack()
        {
            RemoveShowerInstruction();
            await NavigationService.NavigateToPageAsync("wizard/shower-step", null, false);
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            // If either flag is set, the first image name is used; otherwise the second one is.
            var isSB2Tollet = SettingsService.SB2TNotValidFromLength ||
                              SettingsService.SB2TNotValidFromHeight;

            Image = isSB2Tollet ? "sb2toilet" : "sb2ttoilet";

            Height = SettingsService.ShowerToiletHeight >= 0 ? SettingsService.ShowerToiletHeight : (double?)null;
            WidthAtFloor = SettingsService.ShowerToiletWidthAtFloor >= 0 ? SettingsService.ShowerToiletWidthAtFloor : (double?)null;
            WidthAtRim = SettingsService.ShowerToiletWidthAtRim >= 0 ? SettingsService.ShowerToiletWidthAtRim : (double?)null;

            // Null-conditional conversion keeps empty fields null while converting the stored
            // millimetres to inches.
            if (SettingsService.IsImperial)
            {
                Height = Height?.ToInches();
                WidthAtFloor = WidthAtFloor?.ToInches();
                WidthAtRim = WidthAtRim?.ToInches();
            }
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// The limits in these three helpers are millimetres converted to inches when imperial is
        /// on. A value equal to the limit passes. Example: a rim width of 380 mm exceeds 375, so
        /// Next reports the rim error type.
        /// </summary>
        string CheckWidthAtFloor()
        {
            double maxLength = 295;

            if (SettingsService.IsImperial)
                maxLength = maxLength.ToInches();

            return WidthAtFloor <= maxLength ?
                "SUCCESS"
                : "";
        }

        string CheckWidthAtRim()
        {
            double maxLength = 375;

            if (SettingsService.IsImperial)
                maxLength = maxLength.ToInches();

            return WidthAtRim <= maxLength ?
                "SUCCESS"
                : "";
        }

        string CheckHeight()
        {
            double maxHeight = 580;

            if (SettingsService.IsImperial)
                maxHeight = maxHeight.ToInches();

            return Height <= maxHeight ?
                "SUCCESS"
                : "";
        }
        #endregion
    }
}
