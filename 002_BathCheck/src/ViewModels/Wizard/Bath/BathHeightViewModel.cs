/*
 * Collects a bath's height and depth on one wizard page and sorts each into size bands that set
 * product flags in SettingsService. Init loads saved millimetre values and shows them in inches
 * when imperial units are on. Next runs CheckDepth and CheckHeight. If either returns an empty
 * string, it shows an out-of-range error and stays on the page. Otherwise it joins any band
 * messages into ErrorMessage, and Continue saves the values back in millimetres and moves to the
 * toilet page. CheckHeight reads SB2TNotValidFromLength, which the length pages set earlier, so
 * those pages must run first.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using BathCheck.Resources;
using BathCheck.Utilities;
using System;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard.Bath
{
    [AnalyticsViewName("Wizard_Bath_Height")]
    public partial class BathHeightViewModel : BaseViewModel
    {
        #region Observable Properties
        /// <summary>
        /// Shown in the user's unit: inches when IsImperial, otherwise millimetres; null when
        /// nothing has been saved.
        /// </summary>
        [ObservableProperty]
        double? height;

        [ObservableProperty]
        double? depth;

        /// <summary>
        /// ErrorType and ErrorValue describe the out-of-range error that Next shows together with
        /// HasError.
        /// </summary>
        [ObservableProperty]
        string errorType;

        [ObservableProperty]
        string errorValue;

        [ObservableProperty]
        bool isPlastic;
        #endregion

        #region Override Methods
        /// <summary>
        /// Goes back to the previous page
        /// </summary>
        /// <returns></returns>
        public override async Task Back()
        {
            RemoveBathInstruction();
            await NavigationService.PopPageAsync();
        }

        /// <summary>
        /// Goes back to the previous page (Longer listing for accessibility routing)
        /// </summary>
        /// <returns></returns>
        public async Task WebBack()
        {
            RemoveBathInstruction();
            await NavigationService.NavigateToPageAsync("wizard/bath-width");
        }

        /// <summary>
        /// A negative saved value means none has been entered, so the field starts empty. A saved
        /// value is converted with ToInches only when it exists.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            // Get saved data for bath height
            Height = SettingsService.BathHeight >= 0 ? SettingsService.BathHeight : null;
            if (SettingsService.IsImperial && Height != null)
                Height = SettingsService.BathHeight.ToInches();

            // Get saved data for bath depth
            Depth = SettingsService.BathDepth >= 0 ? SettingsService.BathDepth : null;
            if (SettingsService.IsImperial && Depth != null)
                Depth = SettingsService.BathDepth.ToInches();

            // Get saved data for plastic bath tub cabinet
            IsPlastic = SettingsService.IsPlasticBathtub;
        }
        #endregion

        #region General Methods
        /// <summary>
        /// Handles Next Button is pressed
        /// </summary>
        /// <returns></returns>
        [RelayCommand]
        public async Task Next()
        {
            // heightValidator holds the depth result and widthValidator holds the height result.
            // "SUCCESS" means the value passes with no message, text is a band message, and an
            // empty string means out of range or not entered.
            var heightValidator = CheckDepth();
            var widthValidator = CheckHeight();

            // No errors
            if (heightValidator.IsNullOrEmpty() || widthValidator.IsNullOrEmpty())
            {
                // An out-of-range height takes priority: if both checks fail, only the height
                // error is shown.
                if (widthValidator.IsNullOrEmpty())
                {
                    if (SettingsService.IsImperial)
                    {
                        // The limit is stored as text in millimetres, so it is parsed and
                        // converted for imperial display.
                        ErrorValue = string.Format("{0} {1}", double.Parse(AppText.BathHeightErrorValue).ToInches(), AppText.Inches.ToLower());
                    }
                    else
                    {
                        ErrorValue = AppText.BathHeightErrorValue + " " + AppText.MillimetresUnit;
                    }

                    ErrorType = AppText.BathHeightErrorType;
                }
                else
                {
                    if(SettingsService.IsImperial)
                    {
                        ErrorValue = string.Format("{0} {1}", double.Parse(AppText.BathDepthErrorValue).ToInches(), AppText.Inches.ToLower());
                    }
                    else
                    {
                        ErrorValue = AppText.BathDepthErrorValue + " " + AppText.MillimetresUnit;
                    }

                    ErrorType = AppText.BathDepthErrorType;
                }
                // The flow stops here without calling Continue, which keeps a null or out-of-range
                // value from being saved.
                ErrorMessage = "";
                HasError = true;
            }
            else if (heightValidator == "SUCCESS" && widthValidator == "SUCCESS")
            {
                ErrorMessage = "";
                await Continue();
            }
            else if (heightValidator == "SUCCESS" && widthValidator != "SUCCESS")
            {
                ErrorMessage = widthValidator;
                await Continue();
            }
            else if (heightValidator != "SUCCESS" && widthValidator == "SUCCESS")
            {
                ErrorMessage = heightValidator;
                await Continue();
            }
            else
            {
                // Both values fall in bands that carry advice, so the height message comes first,
                // followed by a blank line and the depth message.
                ErrorMessage = widthValidator + "\n\n" + heightValidator;
                await Continue();
            }
        }

        /// <summary>
        /// Navigates to the next page
        /// </summary>
        /// <returns></returns>
        public async Task Continue()
        {
            // This runs only after both checks returned non-empty results. A null value makes
            // every lifted comparison false and so yields "", which means Height.Value and
            // Depth.Value are set here.
            HasError = false;
            AddBathInstruction();
            SettingsService.IsPlasticBathtub = IsPlastic;

            // Values are always stored in millimetres, and Init converts them back for display.
            SettingsService.BathHeight = SettingsService.IsImperial ? Height.Value.ToMillimetres() : Height.Value;
            SettingsService.BathDepth = SettingsService.IsImperial ? Depth.Value.ToMillimetres() : Depth.Value;

            // Continue to toilet
            await NavigationService.NavigateToPageAsync("wizard/bath-toilet");
        }

        /// <summary>
        /// Checks the height against the switch behaviors
        /// </summary>
        /// <returns></returns>
        string CheckHeight()
        {
            // Band limits in millimetres: each band covers values above the previous limit up to
            // and including its own. For example, 620 mm is above 600 and at most 635, so it lands
            // in the fourth band.
            double firstConditionMetric = 500;
            double secondConditionMetric = 535;
            double thirdConditionMetric = 600;
            double fourthConditionMetric = 635;
            double fifthConditionMetric = 700;
            double sixthConditionMetric = 735;

            // Imperial entry converts the limits to inches instead of converting the entered
            // height.
            if (SettingsService.IsImperial)
            {
                firstConditionMetric = firstConditionMetric.ToInches();
                secondConditionMetric = secondConditionMetric.ToInches();
                thirdConditionMetric = thirdConditionMetric.ToInches();
                fourthConditionMetric = fourthConditionMetric.ToInches();
                fifthConditionMetric = fifthConditionMetric.ToInches();
                sixthConditionMetric = sixthConditionMetric.ToInches();
            }

            // If up to 500mm
            if (Height <= firstConditionMetric)
            {
                SettingsService.SB2THasRBE24 = false;
                SettingsService.SB2HasRBE24 = false;
                SettingsService.SB2THasRBE27 = false;
                SettingsService.SB2HasRBE27 = false;
                SettingsService.SB2TNotValidFromHeight = false;

                return "SUCCESS";
            }
            // If up to 535mm
            else if (Height <= secondConditionMetric)
            {
                SettingsService.SB2THasRBE24 = true;
                SettingsService.SB2HasRBE24 = false;
                SettingsService.SB2THasRBE27 = false;
                SettingsService.SB2HasRBE27 = false;
                SettingsService.SB2TNotValidFromHeight = false;

                // In this band, if the length page has already ruled out SB2T, the height adds
                // nothing and counts as a pass.
                if (SettingsService.SB2TNotValidFromLength)
                {
                    return "SUCCESS";
                }

                return AppText.BathHeightErrorMessageOne;
            }
            // If up to 600mm
            else if (Height <= thirdConditionMetric)
            {
                SettingsService.SB2THasRBE24 = true;
                SettingsService.SB2HasRBE24 = true;
                SettingsService.SB2THasRBE27 = false;
                SettingsService.SB2HasRBE27 = false;
                SettingsService.SB2TNotValidFromHeight = false;

                // Each band from here returns the NoSB2T message variant when the length page has
                // already set SB2TNotValidFromLength.
                if (SettingsService.SB2TNotValidFromLength)
                {
                    return AppText.BathHeightErrorMessageTwoNoSB2T;
                }

                return AppText.BathHeightErrorMessageTwo;
            }
            // If up to 635mm
            else if (Height <= fourthConditionMetric)
            {
                SettingsService.SB2THasRBE24 = false;
                SettingsService.SB2HasRBE24 = true;
                SettingsService.SB2THasRBE27 = true;
                SettingsService.SB2HasRBE27 = false;
                SettingsService.SB2TNotValidFromHeight = false;

                if (SettingsService.SB2TNotValidFromLength)
                {
                    return AppText.BathHeightErrorMessageThreeNoSB2T;
                }

                return AppText.BathHeightErrorMessageThree;
            }
            // If up to 700mm
            else if (Height <= fifthConditionMetric)
            {
                SettingsService.SB2THasRBE24 = false;
                SettingsService.SB2HasRBE24 = false;
                SettingsService.SB2THasRBE27 = true;
                SettingsService.SB2HasRBE27 = true;
                SettingsService.SB2TNotValidFromHeight = false;

                if (SettingsService.SB2TNotValidFromLength)
                {
                    return AppText.BathHeightErrorMessageFourNoSB2T;
                }

                return AppText.BathHeightErrorMessageFour;
            }
            // If up to 735mm
            else if (Height <= sixthConditionMetric)
            {
                SettingsService.SB2THasRBE24 = false;
                SettingsService.SB2HasRBE24 = false;
                SettingsService.SB2THasRBE27 = false;
                SettingsService.SB2HasRBE27 = true;
                // Only this band rules out SB2T by height, and it returns its message whatever the
                // length page decided.
                SettingsService.SB2TNotValidFromHeight = true;

                // Blanks the length-page advice tied to SB2T, because SB2T is now excluded by
                // height.
                FixBathInstructions();

                return AppText.BathHeightErrorMessageFive;
            }

            // Reached above 735 mm or when Height is null. All five flags are cleared, and the
            // empty result makes Next show the height error.
            SettingsService.SB2THasRBE24 = false;
            SettingsService.SB2HasRBE24 = false;
            SettingsService.SB2THasRBE27 = false;
            SettingsService.SB2HasRBE27 = false;
            SettingsService.SB2TNotValidFromHeight = false;

            return "";
        }

        /// <summary>
        /// Checks the depth against the switch behaviors
        /// </summary>
        /// <returns></returns>
        string CheckDepth()
        {
            // Up to 360 mm and up to 530 mm behave the same way: both pass and clear SB2HasTBE24.
            // Only the band from above 530 mm to 630 mm sets that flag and returns a message.
            double firstConditionMetric = 360;
            double secondConditionMetric = 530;
            double thirdConditionMetric = 630;

            if(SettingsService.IsImperial)
            {
                firstConditionMetric = firstConditionMetric.ToInches();
                secondConditionMetric = secondConditionMetric.ToInches();
                thirdConditionMetric = thirdConditionMetric.ToInches();
            }

            // If up to 360mm
            if (Depth <= firstConditionMetric)
            {
                SettingsService.SB2HasTBE24 = false;

                return "SUCCESS";
            }
            // If up to 530mm
            else if (Depth <= secondConditionMetric)
            {
                SettingsService.SB2HasTBE24 = false;

                return "SUCCESS";
            }
            // If up to 630mm
            else if (Depth <= thirdConditionMetric)
            {
                SettingsService.SB2HasTBE24 = true;

                return AppText.BathDepthErrorMessageTwo;
            }

            // Reached above 630 mm or when Depth is null. The empty result makes Next show the
            // depth error.
            SettingsService.SB2HasTBE24 = false;

            return "";
        }

        /// <summary>
        /// Handles the More button being pressed
        /// </summary>
        /// <returns></returns>
        [RelayCommand]
        public async Task More()
        {
            // Any failure while opening the external video is logged and swallowed, so the page
            // stays usable.
            try
            {
                await EssentialService.OpenLinkAsync("https://www.youtube.com/watch?v=sf-Or1PLEuE&t=2s");
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }


        /// <summary>
        /// Removes the bath size instruction if going from bath size 1 to bath size 2 with toilet option
        /// </summary>
        void FixBathInstructions()
        {
            // Targets the message that the length pages set for the band from 1130 mm up to 1220
            // mm.
            var instructions = SessionService.BathInstructions;

            if (instructions.Contains(AppText.BathLengthErrorMessageOne))
            {
                // IndexOf finds only the first match, so any later duplicates stay in place.
                var pos = instructions.IndexOf(AppText.BathLengthErrorMessageOne);

                // The entry is blanked rather than removed, so the count and the positions of the
                // other instructions do not change.
                instructions[pos] = "";
            }

            // The collection is assigned back so SessionService receives the changed instructions
            // through its setter.
            SessionService.BathInstructions = instructions;
        }
        #endregion

    }
}
