/*
 * Takes the bath-to-wall distance for the narrow-room wizard step and sorts it against three fixed
 * millimetre thresholds. It records HasBR20SB2Wall and a warning text in SettingsService, then
 * moves on to the bath-toilet-distance step. Next picks the case and calls Continue, which stores
 * the distance in millimetres (or -1 when there is no usable value) and navigates. Init reads that
 * stored value back, converting it to inches in imperial mode, so the field keeps its value when
 * the user returns to the page.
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
    [AnalyticsViewName("Wizard_Bath_Narrow_Room")]
    public partial class BathNarrowRoomViewModel : BaseViewModel
    {
        [ObservableProperty]
        private double? distance;

        [RelayCommand]
        public async Task Next()
        {
            double bangerWidthPlusGap = 675d;
            double calibratorCableCoverWidth = 635d;
            double bangerWidthPlusGapPlusCalibratorCableCoverWidth = 775d;

            // The thresholds are converted rather than the input, so comparisons run in whatever
            // unit the user typed.
            if (SettingsService.IsImperial)
            {
                bangerWidthPlusGap = bangerWidthPlusGap.ToInches();
                calibratorCableCoverWidth = calibratorCableCoverWidth.ToInches();
                bangerWidthPlusGapPlusCalibratorCableCoverWidth = bangerWidthPlusGapPlusCalibratorCableCoverWidth.ToInches();
            }

            // A null Distance makes every lifted >= comparison false, so this explicit null test
            // is what sends an empty field down the no-warning path. Metric example: 700 misses
            // 775 but meets 675, giving message one; 650 meets only 635, giving message two.
            if (Distance >= bangerWidthPlusGapPlusCalibratorCableCoverWidth || Distance == null)
            {
                SettingsService.HasBR20SB2Wall = false;
                ErrorMessage = "";
                await Continue();
            }
            else if (Distance >= bangerWidthPlusGap)
            {
                SettingsService.HasBR20SB2Wall = true;
                ErrorMessage = AppText.BathNarrowRoomErrorMessageOne;
                await Continue();
            }
            else if (Distance >= calibratorCableCoverWidth)
            {
                SettingsService.HasBR20SB2Wall = true;
                ErrorMessage = AppText.BathNarrowRoomErrorMessageTwo;
                await Continue();
            }
            else
            {
                // Below 635, including zero or negative input, the step stops here with HasError
                // set and Continue not called.
                SettingsService.HasBR20SB2Wall = false;
                ErrorMessage = "";
                HasError = true;
            }
        }

        /// <summary>
        /// Continue is also a command in its own right; run without Next, it leaves the flags at
        /// whatever values they already had.
        /// </summary>
        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;

            AddBathInstruction();
            // Zero, negative and empty input all store -1, which Init turns back into an empty
            // field.
            if (Distance != null && Distance > 0)
            {
                SettingsService.BathWallDistance = SettingsService.IsImperial ? Distance.Value.ToMillimetres() : Distance.Value;
            }
            else
            {
                SettingsService.BathWallDistance = -1;
            }
            await NavigationService.NavigateToPageAsync("wizard/bath-toilet-distance");
        }

        public override async Task Back()
        {
            RemoveBathInstruction();
            await NavigationService.PopPageAsync();
        }

        public async Task WebBack()
        {
            RemoveBathInstruction();
            await NavigationService.NavigateToPageAsync("wizard/bath-bathroom-entry");
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            Distance = SettingsService.BathWallDistance >= 0 ? (double?)SettingsService.BathWallDistance : null;
            if (SettingsService.IsImperial)
                Distance = Distance?.ToInches();
        }
    }
}
