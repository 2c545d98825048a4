/*
 * Reads the vanity distance for the bath wizard and sorts it into four bands. Each band sets
 * HasBR20SB2Vanity, HasBathVanityError and an optional message, and the page always moves on;
 * HasBathVanityError decides which page comes next. The value is held in inches while the page is
 * open in imperial mode and saved in millimetres.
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
    [AnalyticsViewName("Wizard_Bath_Vanity")]
    public partial class BathVanityViewModel : BaseViewModel
    {
        [ObservableProperty]
        private double? distance;

        /// <summary>
        /// Both back paths call RemoveBathInstruction first. WebBack goes to the fixed
        /// toilet-distance route instead of popping the stack.
        /// </summary>
        public override async Task Back()
        {
            RemoveBathInstruction();
            await NavigationService.PopPageAsync();
        }

        public async Task WebBack()
        {
            RemoveBathInstruction();
            await NavigationService.NavigateToPageAsync("wizard/bath-toilet-distance");
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            Distance = SettingsService.BathVanityDistance >= 0 ? SettingsService.BathVanityDistance : null;
            if (SettingsService.IsImperial)
                Distance = Distance?.ToInches();
        }

        [RelayCommand]
        public async Task Next()
        {
            double minVanityDistance_FalseNoError = 760;
            double error1MinVanityDistance = 720;
            double error2MinVanityDistance = 620;

            if (SettingsService.IsImperial)
            {
                minVanityDistance_FalseNoError = minVanityDistance_FalseNoError.ToInches();
                error1MinVanityDistance = error1MinVanityDistance.ToInches();
                error2MinVanityDistance = error2MinVanityDistance.ToInches();
            }

            // An empty field takes this first branch: the null comparison is false, but the
            // HasValue test is true. Every branch ends in Continue, so this page never stops on an
            // error. For example, 700 mm falls in the 620–720 band and shows message two.
            if (Distance >= minVanityDistance_FalseNoError || !Distance.HasValue)
            {
                SettingsService.HasBathVanityError = false;
                SettingsService.HasBR20SB2Vanity = false;
                ErrorMessage = "";

                await Continue();
            }
            else if (Distance >= error1MinVanityDistance)
            {
                SettingsService.HasBR20SB2Vanity = true;
                SettingsService.HasBathVanityError = false;
                ErrorMessage = AppText.BathVanityErrorMessageOne;

                await Continue();
            }
            else if (Distance >= error2MinVanityDistance)
            {
                SettingsService.HasBR20SB2Vanity = true;
                SettingsService.HasBathVanityError = false;
                ErrorMessage = AppText.BathVanityErrorMessageTwo;

                await Continue();
            }
            else
            {
                // Below 620 mm no message is set; the flag instead sends Continue to the
                // length-obstructions page.
                SettingsService.HasBathVanityError = true;
                SettingsService.HasBR20SB2Vanity = false;
                ErrorMessage = "";

                await Continue();
            }
        }

        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;
            AddBathInstruction();

            // Empty, zero or negative distances are saved as -1, which Init reads back as an empty
            // field.
            if (Distance.HasValue && Distance > 0d)
                SettingsService.BathVanityDistance = SettingsService.IsImperial ? Distance.Value.ToMillimetres() : Distance.Value;
            else
                SettingsService.BathVanityDistance = -1d;

            SettingsService.Origin0 = "wizard/bath-vanity";

            if (!SettingsService.HasBathVanityError)
                await NavigationService.NavigateToPageAsync("wizard/bath-screen");
            else
                await NavigationService.NavigateToPageAsync("wizard/bath-length-obstructions");
        }
    }
}
