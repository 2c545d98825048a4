/*
 * Collects the bath-to-toilet distance, places it in one of six bands using five millimetre
 * thresholds, and records HasBathToiletError, HasBR20SB2Toilet and HasCBSB2 plus a warning text.
 * Unlike the other two steps, Next never blocks: every band, including the smallest, calls
 * Continue. Continue stores the value in millimetres or -1 and sets Origin0 so the bath-screen
 * step's WebBack can return here. It then routes to bath-length-obstructions on error, bath-screen
 * when a distance was entered, or bath-vanity otherwise.
 */
using System;
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels.Wizard.Bath
{
    [AnalyticsViewName("Wizard_Bath_Toilet_Distance")]
    public partial class BathToiletDistanceViewModel : BaseViewModel
    {
        [ObservableProperty]
        private double? distance;

        [RelayCommand]
        public async Task Next()
        {
            double toiletEdgeMain = 720d;
            double confinedPACKForRoom = 620d;
            double confinedSB2Toilet = 300d;
            double confinedSB2TMinSB2T = 250d;
            double notConfinedSB2TMinSB2T = 150d;

            if (SettingsService.IsImperial)
            {
                toiletEdgeMain = toiletEdgeMain.ToInches();
                confinedPACKForRoom = confinedPACKForRoom.ToInches();
                confinedSB2Toilet = confinedSB2Toilet.ToInches();
                confinedSB2TMinSB2T = confinedSB2TMinSB2T.ToInches();
                notConfinedSB2TMinSB2T = notConfinedSB2TMinSB2T.ToInches();
            }

            // Null passes only through this explicit test, since lifted comparisons with null are
            // false; Continue then sends it to bath-vanity.
            if (Distance >= toiletEdgeMain || Distance == null)
            {
                SettingsService.HasBathToiletError = false;
                SettingsService.HasBR20SB2Toilet = false;
                SettingsService.HasCBSB2 = false;
                ErrorMessage = "";
                await Continue();
            }
            else if (Distance >= confinedPACKForRoom)
            {
                SettingsService.HasBathToiletError = false;
                SettingsService.HasBR20SB2Toilet = true;
                SettingsService.HasCBSB2 = false;
                ErrorMessage = AppText.BathToiletErrorMessageOne;
                await Continue();
            }
            else if (Distance >= confinedSB2Toilet)
            {
                SettingsService.HasBathToiletError = false;
                SettingsService.HasBR20SB2Toilet = false;
                SettingsService.HasCBSB2 = true;
                ErrorMessage = AppText.BathToiletErrorMessageTwo;
                await Continue();
            }
            else if (Distance >= confinedSB2TMinSB2T)
            {
                SettingsService.HasBathToiletError = false;
                SettingsService.HasBR20SB2Toilet = false;
                SettingsService.HasCBSB2 = false;
                ErrorMessage = "";
                await Continue();
            }
            else if (Distance >= notConfinedSB2TMinSB2T)
            {
                SettingsService.HasBathToiletError = false;
                SettingsService.HasBR20SB2Toilet = true;
                SettingsService.HasCBSB2 = false;
                ErrorMessage = AppText.BathToiletErrorMessageOne;
                await Continue();
            }
            else
            {
                // Below 150, including zero or negative input, HasBathToiletError is set and
                // Continue still runs, routing to bath-length-obstructions.
                SettingsService.HasBathToiletError = true;
                SettingsService.HasBR20SB2Toilet = false;
                SettingsService.HasCBSB2 = false;
                ErrorMessage = "";
                await Continue();
            }
        }

        [RelayCommand]
        public async Task Continue()
        {
            // Next in this class never sets HasError; it is cleared here just as in the other
            // steps' Continue.
            HasError = false;

            AddBathInstruction();
            // Zero or negative distances were already flagged as an error in Next; here they are
            // stored as -1, like an empty field.
            if (Distance != null && Distance > 0)
            {
                SettingsService.BathToiletDistance = SettingsService.IsImperial ? Distance.Value.ToMillimetres() : Distance.Value;
            }
            else
            {
                SettingsService.BathToiletDistance = -1;
            }

            // Written on every route out of this step, not only the bath-screen one.
            SettingsService.Origin0 = "wizard/bath-toilet-distance";

            if (SettingsService.HasBathToiletError)
            {
                // No more questions from this branch, got relevant error
                await NavigationService.NavigateToPageAsync("wizard/bath-length-obstructions");
            }
            else if (Distance != null && Distance > 0)
            {
                await NavigationService.NavigateToPageAsync("wizard/bath-screen");
            }
            else
            {
                await NavigationService.NavigateToPageAsync("wizard/bath-vanity");
            }
        }

        public override async Task Back()
        {
            RemoveBathInstruction();
            await NavigationService.PopPageAsync();
        }

        public async Task WebBack()
        {
            RemoveBathInstruction();
            await NavigationService.NavigateToPageAsync("wizard/bath-narrow-room");
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // Negative stored values, including the -1 written for empty or non-positive input,
            // reload as an empty field; imperial mode converts the millimetre value back to
            // inches.
            Distance = SettingsService.BathToiletDistance >= 0 ? (double?)SettingsService.BathToiletDistance : null;
            if (SettingsService.IsImperial)
                Distance = Distance?.ToInches();
        }
    }
}
