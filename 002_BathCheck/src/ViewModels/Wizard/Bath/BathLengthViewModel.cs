using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using BathCheck.Resources;
using BathCheck.Utilities;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard.Bath
{
    [AnalyticsViewName("Wizard_Bath_Length")]
    public partial class BathLengthViewModel : BaseViewModel
    {
        #region Observable Properties
        [ObservableProperty]
        double? length;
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
            await NavigationService.NavigateToPageAsync("wizard/bath-screen");
        }

        /// <summary>
        /// A negative saved length means no value was entered yet.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            // Get saved data for bath length
            Length = SettingsService.BathLength < 0 ? new double?() : SettingsService.BathLength;
            if (SettingsService.IsImperial && Length != null)
                Length = SettingsService.BathLength.ToInches();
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
            double firstConditionMetric = 1220;
            double secondConditionMetric = 1130;
            double thirdConditionMetric = 680;
            double fourthConditionMetric = 610;

            // If imperial, convert the metric sizes into imperial (ToInches extension method)
            if (SettingsService.IsImperial)
            {
                firstConditionMetric = firstConditionMetric.ToInches();
                secondConditionMetric = secondConditionMetric.ToInches();
                thirdConditionMetric = thirdConditionMetric.ToInches();
                fourthConditionMetric = fourthConditionMetric.ToInches();
            }

            // If the length is greater than 1220 in metric
            if (Length >= firstConditionMetric)
            {
                SettingsService.SB2TNotValidFromLength = false;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = "";

                await Continue();
            }
            // If the length is greater than 1130 in metric
            else if (Length >= secondConditionMetric)
            {
                SettingsService.SB2TNotValidFromLength = false;
                SettingsService.SB2THasSPH = true;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = AppText.BathLengthErrorMessageOne;

                await Continue();
            }
            // If the length is greater than 680 in metric
            else if (Length >= thirdConditionMetric)
            {
                // At 610 to 1130 mm SB2T is marked invalid by length, and the height step reads
                // this flag.
                SettingsService.SB2TNotValidFromLength = true;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = AppText.BathLengthErrorMessageTwo;

                await Continue();
            }
            // If the length is greater than 610 in metric
            else if (Length >= fourthConditionMetric)
            {
                SettingsService.SB2TNotValidFromLength = true;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = true;
                ErrorMessage = AppText.BathLengthErrorMessageThree;

                await Continue();
            }
            // Else don't proceed
            else
            {
                SettingsService.SB2TNotValidFromLength = false;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = "";
                HasError = true;
            }
        }

        /// <summary>
        /// Navigation Handler
        /// </summary>
        /// <returns></returns>
        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;
            AddBathInstruction();

            // Save selected data
            SettingsService.BathLength = SettingsService.IsImperial ? Length.Value.ToMillimetres() : Length.Value;
            // Records which length page led to the width step.
            SettingsService.Origin1 = "wizard/bath-length";

            // Continue to width
            await NavigationService.NavigateToPageAsync("wizard/bath-width");
        }
        #endregion
    }
}
