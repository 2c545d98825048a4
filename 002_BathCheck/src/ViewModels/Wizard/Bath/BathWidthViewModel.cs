/*
 * Reads the bath width for the wizard and compares it with millimetre limits to set
 * HasSuctionCupFeet and an optional message. It saves the width before going to the bath-height
 * step. Only a width below 360 mm, or an empty field, stops the page with HasError.
 */
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard.Bath
{
    [AnalyticsViewName("Wizard_Bath_Width")]
    public partial class BathWidthViewModel : BaseViewModel
    {
        [ObservableProperty]
        private double? width;

        public override async Task Back()
        {
            RemoveBathInstruction();
            await NavigationService.PopPageAsync();
        }

        public async Task WebBack()
        {
            RemoveBathInstruction();
            // WebBack returns to whatever route SettingsService.Origin1 holds, not a fixed one.
            await NavigationService.NavigateToPageAsync(SettingsService.Origin1);
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            Width = SettingsService.BathWidth >= 0 ? SettingsService.BathWidth : null;
            if (SettingsService.IsImperial)
                Width = Width?.ToInches();
        }

        [RelayCommand]
        public async Task Next()
        {
            double minWidthNoError = 435;
            double maxWidthNoError = 735;
            double maxWidth1Error = 360;

            if (SettingsService.IsImperial)
            {
                minWidthNoError = minWidthNoError.ToInches();
                maxWidthNoError = maxWidthNoError.ToInches();
                maxWidth1Error = maxWidth1Error.ToInches();
            }

            // Both ends are inclusive, so 735 mm lands here, and the next test only catches widths
            // above 735.
            if (Width >= minWidthNoError && Width <= maxWidthNoError)
            {
                SettingsService.HasSuctionCupFeet = false;
                ErrorMessage = "";
                await Continue();
                return;
            }

            if (Width >= maxWidthNoError)
            {
                SettingsService.HasSuctionCupFeet = true;
                ErrorMessage = AppText.BathWidthErrorMessageOne;
                await Continue();
                return;
            }

            // This test is reached only below 435 mm, so the band covers 360 up to but not
            // including 435. For example, 400 mm sets suction-cup feet with message two.
            if (Width >= maxWidth1Error)
            {
                SettingsService.HasSuctionCupFeet = true;
                ErrorMessage = AppText.BathWidthErrorMessageTwo;
                await Continue();
                return;
            }

            // A null Width fails every comparison and ends here too, so Next reaches Continue,
            // which reads Width.Value, only when a value is present.
            SettingsService.HasSuctionCupFeet = false;
            ErrorMessage = "";
            HasError = true;
        }

        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;
            AddBathInstruction();

            // No -1 placeholder is saved here; the width is converted back to millimetres in
            // imperial mode and stored as it is otherwise.
            SettingsService.BathWidth = SettingsService.IsImperial ? Width.Value.ToMillimetres() : Width.Value;

            await NavigationService.NavigateToPageAsync("wizard/bath-height");
        }
    }
}
