/*
 * Handles the wizard step that asks for a length (kept as BathLengthScreen) and checks it against
 * four descending millimetre thresholds. It sets the SB2TNotValidFromLength, SB2THasSPH and
 * SB2HasSPH flags plus a warning text. Next chooses the band and hands over to Continue, which
 * stores the value in millimetres or -1. Continue then routes to bath-width when a length was
 * given, or to bath-length otherwise. Init reloads the stored value, and WebBack returns to the
 * route held in Origin0.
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
    [AnalyticsViewName("Wizard_Bath_Screen")]
    public partial class BathScreenViewModel : BaseViewModel
    {
        [ObservableProperty]
        private double? length;

        [RelayCommand]
        public async Task Next()
        {
            double sb2Plus = 1220d;
            double minBulimiaSpeedBump = 1130d;
            double nonSlipOverlay = 680d;
            double mat = 610d;

            if (SettingsService.IsImperial)
            {
                sb2Plus = sb2Plus.ToInches();
                minBulimiaSpeedBump = minBulimiaSpeedBump.ToInches();
                nonSlipOverlay = nonSlipOverlay.ToInches();
                mat = mat.ToInches();
            }

            // Bands are tested from the largest threshold down, so each branch covers the range up
            // to the previous threshold; a null Length fails every comparison and is caught here
            // explicitly. Metric example: 1150 sets SB2THasSPH with message one, 700 sets
            // SB2TNotValidFromLength with message two, and 620 sets both SB2TNotValidFromLength
            // and SB2HasSPH with message three.
            if (Length >= sb2Plus || Length == null)
            {
                SettingsService.SB2TNotValidFromLength = false;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = "";
                await Continue();
            }
            else if (Length >= minBulimiaSpeedBump)
            {
                SettingsService.SB2TNotValidFromLength = false;
                SettingsService.SB2THasSPH = true;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = AppText.BathLengthErrorMessageOne;
                await Continue();
            }
            else if (Length >= nonSlipOverlay)
            {
                SettingsService.SB2TNotValidFromLength = true;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = AppText.BathLengthErrorMessageTwo;
                await Continue();
            }
            else if (Length >= mat)
            {
                SettingsService.SB2TNotValidFromLength = true;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = true;
                ErrorMessage = AppText.BathLengthErrorMessageThree;
                await Continue();
            }
            else{
                // Under the mat threshold, including zero or negative input, all three flags are
                // cleared and the page stays put with HasError set; Continue is not called.
                SettingsService.SB2TNotValidFromLength = false;
                SettingsService.SB2THasSPH = false;
                SettingsService.SB2HasSPH = false;
                ErrorMessage = "";
                HasError = true;
            }
        }

        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;

            AddBathInstruction();
            // An empty Length reaches here only through the null case in Next; it stores -1 and
            // takes the bath-length route instead of bath-width.
            if (Length != null && Length > 0)
            {
                SettingsService.BathLengthScreen = SettingsService.IsImperial ? Length.Value.ToMillimetres() : Length.Value;
                // Origin1 is written only on this branch; the bath-length route leaves it
                // unchanged.
                SettingsService.Origin1 = "wizard/bath-screen";
                await NavigationService.NavigateToPageAsync("wizard/bath-width");
            }
            else
            {
                SettingsService.BathLengthScreen = -1;
                await NavigationService.NavigateToPageAsync("wizard/bath-length");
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
            // BathToiletDistanceViewModel.Continue sets Origin0 to its own route before navigating
            // here, so arriving from that step this returns to it.
            await NavigationService.NavigateToPageAsync(SettingsService.Origin0);
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // A negative stored value, such as the -1 written for an empty entry, reloads as an
            // empty field.
            Length = SettingsService.BathLengthScreen >= 0 ? (double?)SettingsService.BathLengthScreen : null;
            if (SettingsService.IsImperial)
                Length = Length?.ToInches();
        }
    }
}
