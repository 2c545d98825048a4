/*
 * Checks the shower door opening width, reached from the bathroom entry page. Next sorts the width
 * into bands using the same 575, 515 and 460 mm limits as the entry page and either continues with
 * a warning or flags an error. Continue adds a shower instruction, stores the width in millimetres
 * and opens the clearance page. Back and WebBack remove an instruction before leaving.
 */
#pragma warning disable CS8632
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels.Wizard.Shower;

[AnalyticsViewName(AnalyticsViews.WizardShowerDoorSize)]
public partial class ShowerDoorSizeViewModel : BaseViewModel
{
    #region Observable Properties

    /// <summary>
    /// Stored in millimetres; Init shows it in inches when imperial is on.
    /// </summary>
    [ObservableProperty]
    private double? width;

    #endregion Observable Properties

    #region Commands
    public override async Task Back()
    {
        RemoveShowerInstruction();
        await NavigationService.PopPageAsync();
    }
    public async Task WebBack()
    {
        RemoveShowerInstruction();
        await NavigationService.NavigateToPageAsync("wizard/shower-bathroom-entry");
    }
    public override void Init(object initData)
    {
        base.Init(initData);
        this.Width = SettingsService.ShowerDoorWidth >= 0 ? (double?)SettingsService.ShowerDoorWidth : null;
        if (SettingsService.IsImperial)
            this.Width = Width?.ToInches();
    }

    [RelayCommand]
    public async Task Next()
    {
        // Example: 500 mm is below 515 but at least 460, so ShowerEntryErrorMessageTwo is shown
        // and the wizard moves on.
        double defaultWidthNoWarning = 575;
        double defaultWidthWarning1 = 515;
        double defaultWidthWarning2 = 460;

        if (SettingsService.IsImperial)
        {
            defaultWidthNoWarning = defaultWidthNoWarning.ToInches();
            defaultWidthWarning1 = defaultWidthWarning1.ToInches();
            defaultWidthWarning2 = defaultWidthWarning2.ToInches();
        }

        if (Width >= defaultWidthNoWarning)
        {
            ErrorMessage = "";
            await Continue();
        }
        else if (Width >= defaultWidthWarning1)
        {
            ErrorMessage = AppText.ShowerEntryErrorMessageOne;
            await Continue();
        }
        else if (Width >= defaultWidthWarning2)
        {
            ErrorMessage = AppText.ShowerEntryErrorMessageTwo;
            await Continue();
        }
        else
        {
            // Unlike the bathroom entry page, no message is set here, and Width stays unsaved
            // until Continue runs.
            ErrorMessage = "";
            HasError = true;
        }
    }

    [RelayCommand]
    public async Task Continue()
    {
        HasError = false;
        AddShowerInstruction();
        // Width must hold a value; a null Width never passes the comparisons in Next.
        SettingsService.ShowerDoorWidth = SettingsService.IsImperial ? Width!.Value.ToMillimetres() : Width!.Value;
        await NavigationService.NavigateToPageAsync("wizard/shower-clearance");
    }

    #endregion Commands
}
