/*
 * Checks the bathroom entrance width as the first shower wizard step. Next sorts the entered width
 * into one of four bands and either moves on with a warning text or flags an error. Continue adds
 * to the shared shower instruction list, saves the width in millimetres (or -1 when none was
 * given) and opens the door size page. Init reloads the saved width, and each appearance empties
 * the instruction list so the later pages can rebuild it.
 */
#pragma warning disable CS8632
using System.Collections.Generic;
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels.Wizard.Shower;

[AnalyticsViewName(AnalyticsViews.WizardShowerBathroomEntry)]
public partial class ShowerBathroomEntryViewModel : BaseViewModel
{
    #region Observable Properties

    [ObservableProperty]
    private double? width;

    #endregion Observable Properties

    #region Commands
    [RelayCommand]
    public void Reset()
    {
        EssentialService.PreferencesClear();

        Width = null;
    }

    [RelayCommand]
    public async Task Next()
    {
        // Bands in millimetres: 575 and up passes quietly, 515 to 574 and 460 to 514 pass with a
        // warning, and below 460 blocks. Example: 530 lands in the second band and shows
        // BathroomEntryErrorMessageOne.
        double defaultWidthNoWarning = 575;
        double defaultWidthWarning1 = 515;
        double defaultWidthWarning2 = 460;

        if (SettingsService.IsImperial)
        {
            defaultWidthNoWarning = defaultWidthNoWarning.ToInches();
            defaultWidthWarning1 = defaultWidthWarning1.ToInches();
            defaultWidthWarning2 = defaultWidthWarning2.ToInches();
        }

        // A null Width makes every lifted comparison false, so an empty entry falls through to the
        // last branch.
        if (Width >= defaultWidthNoWarning)
        {
            ErrorMessage = "";
            await Continue();
        }
        else if (Width >= defaultWidthWarning1)
        {
            ErrorMessage = AppText.BathroomEntryErrorMessageOne;
            await Continue();
        }
        else if (Width >= defaultWidthWarning2)
        {
            ErrorMessage = AppText.BathroomEntryErrorMessageTwo;
            await Continue();
        }
        else
        {
            ErrorMessage = AppText.BathroomEntryErrorMessageThree;
            HasError = true;
        }
    }

    [RelayCommand]
    public async Task Continue()
    {
        HasError = false;
        // When Continue runs after the lowest band, the long message is replaced by its short
        // form.
        if (ErrorMessage == AppText.BathroomEntryErrorMessageThree)
        {
            ErrorMessage = AppText.BathroomEntryErrorMessageThreeShort;
        }

        AddShowerInstruction();

        // A null or non-positive width is stored as -1.
        if (Width != null && Width > 0)
        {
            SettingsService.ShowerBathRoomEntranceWidth = SettingsService.IsImperial ? Width!.Value.ToMillimetres() : Width!.Value;
        }
        else
        {
            //User skipped cannot fit page, ensure ShowerBathRoomEntranceWidth < 0
            SettingsService.ShowerBathRoomEntranceWidth = -1;
        }
        await NavigationService.NavigateToPageAsync("wizard/shower-door-size");
    }

    #endregion Commands

    public override void Init(object initData)
    {
        base.Init(initData);
        // Negative stored widths, including the -1 written by Continue, load as an empty field.
        this.Width = SettingsService.ShowerBathRoomEntranceWidth >= 0 ? (double?)SettingsService.ShowerBathRoomEntranceWidth : null;
        if (SettingsService.IsImperial)
        {
            if (Width != null)
            {
                this.Width = SettingsService.ShowerBathRoomEntranceWidth.ToInches();
            }
        }
    }

    public async Task WebBack()
    {
        await NavigationService.NavigateToPageAsync("wizard");
    }

    public override void ViewIsAppearing()
    {
        base.ViewIsAppearing();
        // Reset the list of shower instructions
        SessionService.ShowerInstructions = new List<string>();
    }
}
