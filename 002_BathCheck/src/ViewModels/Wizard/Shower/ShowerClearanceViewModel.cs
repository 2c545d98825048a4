/*
 * Checks the clear space for the shower and sets two settings flags, Sb1HasBR20 and SB1HasBR30,
 * from the band the width falls in. Next compares the width, in inches when imperial is on,
 * against four thresholds, then either calls Continue with a warning text or flags an error.
 * Continue adds to the shared shower instruction list, saves the width in millimetres and opens
 * the dimensions page. Back and WebBack remove an instruction before leaving.
 */
#pragma warning disable CS8632
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard.Shower;

[AnalyticsViewName(AnalyticsViews.WizardShowerClearance)]
public partial class ShowerClearanceViewModel : BaseViewModel
{
    #region Observable Properties

    [ObservableProperty]
    private double? width;

    #endregion Observable Properties

    #region Commands

    public override async Task Back()
    {
        // Removes a shower instruction before leaving, balancing the AddShowerInstruction call
        // each Continue makes going forward.
        RemoveShowerInstruction();
        await NavigationService.PopPageAsync();
    }
    public async Task WebBack()
    {
        RemoveShowerInstruction();
        await NavigationService.NavigateToPageAsync("wizard/shower-door-size");
    }
    public override void Init(object initData)
    {
        base.Init(initData);
        // Stored in millimetres, and shown in inches when imperial is on.
        this.Width = SettingsService.ShowerClearance >= 0 ? (double?)SettingsService.ShowerClearance : null;
        if (SettingsService.IsImperial)
            this.Width = Width?.ToInches();
    }


    [RelayCommand]
    public async Task Next()
    {
        // Bands in millimetres: 1030 and up; 930 to 1029 sets BR30; 830 to 929 and 630 to 829 set
        // BR20 with different messages. Example: 900 mm sets Sb1HasBR20 true and SB1HasBR30 false.
        double defaultWidthNoWarning = 1030;
        double defaultWidthWarning1 = 930;
        double defaultWidthWarning2 = 830;
        double defaultWidthWarning3 = 630;
        if (SettingsService.IsImperial)
        {
            defaultWidthNoWarning = defaultWidthNoWarning.ToInches();
            defaultWidthWarning1 = defaultWidthWarning1.ToInches();
            defaultWidthWarning2 = defaultWidthWarning2.ToInches();
            defaultWidthWarning3 = defaultWidthWarning3.ToInches();

        }


        if (Width >= defaultWidthNoWarning)
        {
            SettingsService.Sb1HasBR20 = false;
            SettingsService.SB1HasBR30 = false;
            ErrorMessage = "";
            await Continue();
        }
        else if (Width >= defaultWidthWarning1)
        {
            ErrorMessage = AppText.ShowerClearanceErrorMessageOne;
            SettingsService.Sb1HasBR20 = false;
            SettingsService.SB1HasBR30 = true;
            await Continue();
        }
        else if (Width >= defaultWidthWarning2)
        {
            ErrorMessage = AppText.ShowerClearanceErrorMessageTwo;
            SettingsService.Sb1HasBR20 = true;
            SettingsService.SB1HasBR30 = false;
            await Continue();
        }
        else if (Width >= defaultWidthWarning3)
        {
            ErrorMessage = AppText.ShowerClearanceErrorMessageThree;
            SettingsService.Sb1HasBR20 = true;
            SettingsService.SB1HasBR30 = false;
            await Continue();
        }
        else
        {
            // Below 630, or with no width, both flags are cleared and nothing is saved or
            // navigated.
            SettingsService.Sb1HasBR20 = false;
            SettingsService.SB1HasBR30 = false;
            ErrorMessage = "";
            HasError = true;
        }
    }


    [RelayCommand]
    public async Task Continue()
    {
        HasError = false;
        AddShowerInstruction();
        // Width must hold a value here; Next only calls this after a comparison succeeded, which a
        // null Width never does.
        SettingsService.ShowerClearance = SettingsService.IsImperial ? Width!.Value.ToMillimetres() : Width!.Value;
        await NavigationService.NavigateToPageAsync("wizard/shower-dimensions");
    }

    #endregion Commands
}
