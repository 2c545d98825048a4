/*
 * Checks the shower floor width and depth and builds the assistance advice shown for them. Next
 * runs CheckDepth and CheckWidth, which each return "SUCCESS", "continue" or an empty string and
 * set private flags describing the help needed. An empty result blocks with an error type and
 * minimum value, two successes continue with the default text, and anything else continues with a
 * message assembled from the flags. Continue saves Sb1HasSPH, adds a shower instruction, stores
 * both sizes in millimetres and opens the step page.
 */
#pragma warning disable CS8632
using System;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard.Shower;

[AnalyticsViewName(AnalyticsViews.WizardShowerDimensions)]
public partial class ShowerDimensionsViewModel : BaseViewModel
{
    #region Observable Properties

    [ObservableProperty]
    private double? width;

    [ObservableProperty]
    private double? depth;

    [ObservableProperty]
    private string errorType;

    [ObservableProperty]
    private string errorValue;

    #endregion Observable Properties

    #region Private Fields

    /// <summary>
    /// CheckWidth sets the width flags and arms, and CheckDepth sets the depth flags, foot rest and
    /// legs. Every branch of each check reassigns all of its own flags, so values from an earlier
    /// Next never survive.
    /// </summary>
    bool _hasSPHDepth;
    bool _hasSPHWidth;
    bool _willNotRotateDepth;
    bool _willNotRotateWidth;
    bool _areArmsRemoved;
    bool _areLegsRepositioned;
    bool _isFootRestFoldedUp;

    #endregion Private Fields

    #region Commands

    public override async Task Back()
    {
        RemoveShowerInstruction();
        await NavigationService.PopPageAsync();
    }
    public async Task WebBack()
    {
        RemoveShowerInstruction();
        await NavigationService.NavigateToPageAsync("wizard/shower-clearance");
    }

    public override void Init(object initData)
    {
        base.Init(initData);
        // Stored in millimetres, and shown in inches when imperial is on.
        this.Width = SettingsService.ShowerWidth >= 0 ? (double?)SettingsService.ShowerWidth : null;
        this.Depth = SettingsService.ShowerDepth >= 0 ? (double?)SettingsService.ShowerDepth : null;
        if (SettingsService.IsImperial)
        {
            this.Width = Width?.ToInches();
            this.Depth = Depth?.ToInches();
        }
    }


    [RelayCommand]
    public async Task Next()
    {
        // Both checks run before any branch so that every flag reflects the current width and
        // depth.
        var checkDepthResult = CheckDepth();
        var checkWidthResult = CheckWidth();

        if (checkDepthResult.IsNullOrEmpty() || checkWidthResult.IsNullOrEmpty())
        {
            // When both checks fail, the width error is the one reported.
            if (checkWidthResult.IsNullOrEmpty())
            {
                // Entered width value was too low
                if (SettingsService.IsImperial)
                    ErrorValue = $"{Double.Parse(AppText.ShowerDimensionsWidthErrorValue).ToInches()} {AppText.Inches.ToLower()}";
                else
                    ErrorValue = AppText.ShowerDimensionsWidthErrorValue + " " + AppText.MillimetresUnit;

                ErrorType = AppText.ShowerDimensionsWidthErrorType;
            }
            else
            {
                // As for width, the resource holds a millimetre figure that is parsed and
                // converted to inches in imperial mode, so the text must stay a parseable number.
                if (SettingsService.IsImperial)
                    ErrorValue = $"{Double.Parse(AppText.ShowerDimensionsDepthErrorValue).ToInches()} {AppText.Inches.ToLower()}";
                else
                    ErrorValue = AppText.ShowerDimensionsDepthErrorValue + " " + AppText.MillimetresUnit;
                ErrorType = AppText.ShowerDimensionsDepthErrorType;
            }

            // ErrorMessage is emptied, and the blocking case reports through ErrorType and
            // ErrorValue instead.
            ErrorMessage = "";
            HasError = true;
            return;
        }
        if (checkDepthResult == "SUCCESS" && checkWidthResult == "SUCCESS")
        {
            // Passed all checks, continue
            ErrorMessage = AppText.ShowerDimensionsDefaultMessage;
            await Continue();
            return;
        }
        // Reaching here means at least one check returned "continue", and every "continue" branch
        // sets its SPH flag. This assignment therefore always runs and replaces any earlier text
        // before the appends below.
        if (_hasSPHDepth || _hasSPHWidth)
        {
            ErrorMessage = AppText.ShowerDimensionsSPH;
        }

        // The remaining texts append in a fixed order: rotation, foot rest, arms, legs.
        if (_willNotRotateDepth || _willNotRotateWidth)
        {
            ErrorMessage += AppText.ShowerDimensionsRotation;
        }

        if (_isFootRestFoldedUp)
        {
            ErrorMessage += AppText.ShowerDimensionsFootRest;
        }

        if (_areArmsRemoved)
        {
            ErrorMessage += AppText.ShowerDimensionsArmsRemoved;
        }

        if (_areLegsRepositioned)
        {
            ErrorMessage += AppText.ShowerDimensionsUserLegs;
        }
        // Needs some assistance, continue
        await Continue();
    }

    [RelayCommand]
    public async Task Continue()
    {
        HasError = false;
        // True when either dimension fell in a warning band, since every "continue" branch sets
        // its SPH flag. It is false after two successes.
        SettingsService.Sb1HasSPH = _hasSPHWidth || _hasSPHDepth;

        AddShowerInstruction();

        // Width and Depth must hold values; Next only reaches Continue after both checks passed a
        // comparison, which null never does.
        SettingsService.ShowerWidth = SettingsService.IsImperial ? Width!.Value.ToMillimetres() : Width!.Value;
        SettingsService.ShowerDepth = SettingsService.IsImperial ? Depth!.Value.ToMillimetres() : Depth!.Value;
        await NavigationService.NavigateToPageAsync("wizard/shower-step");
    }


    private string CheckWidth()
    {
        // Millimetre bands: 1040 and up succeeds; 860 to 1039 needs SPH; 580 to 859 also will not
        // rotate; 480 to 579 also removes arms; below 480 fails. Example: 700 mm sets SPH and no
        // rotation and returns "continue".
        double defaultWidthNoWarning = 1040;
        double defaultWidthWarning1 = 860;
        double defaultWidthWarning2 = 580;
        // The lowest limit is derived as 580 - 100 = 480 mm, before any inch conversion.
        double defaultWidthWarning3 = defaultWidthWarning2 - 100;

        if (SettingsService.IsImperial)
        {
            defaultWidthNoWarning = defaultWidthNoWarning.ToInches();
            defaultWidthWarning1 = defaultWidthWarning1.ToInches();
            defaultWidthWarning2 = defaultWidthWarning2.ToInches();
            defaultWidthWarning3 = defaultWidthWarning3.ToInches();
        }


        if (Width >= defaultWidthNoWarning)
        {
            _hasSPHWidth = false;
            _willNotRotateWidth = false;
            _areArmsRemoved = false;
            return "SUCCESS";
        }
        else if (Width >= defaultWidthWarning1)
        {
            _hasSPHWidth = true;
            _willNotRotateWidth = false;
            _areArmsRemoved = false;
            return "continue";
        }
        else if (Width >= defaultWidthWarning2)
        {
            _hasSPHWidth = true;
            _willNotRotateWidth = true;
            _areArmsRemoved = false;
            return "continue";
        }
        else if (Width >= defaultWidthWarning3)
        {
            _hasSPHWidth = true;
            _willNotRotateWidth = true;
            _areArmsRemoved = true;
            return "continue";
        }
        else
        {
            // Below the lowest band, or with a null Width, the flags are cleared and an empty
            // string is returned, which Next treats as a blocking error.
            _hasSPHWidth = false;
            _willNotRotateWidth = false;
            _areArmsRemoved = false;
            return "";
        }
    }

    private string CheckDepth()
    {
        // Millimetre bands: 980 and up succeeds; 840 to 979 needs SPH; 780 to 839 also folds the
        // foot rest; 700 to 779 also sets no rotation and repositioned legs. Example: 800 mm
        // returns "continue" with SPH and the foot rest set.
        double defaultLengthNoWarning = 980;
        double defaultLengthWarning1 = 840;
        double defaultLengthWarning2 = 780;
        double defaultLengthWarning3 = 700;

        if (SettingsService.IsImperial)
        {
            defaultLengthNoWarning = defaultLengthNoWarning.ToInches();
            defaultLengthWarning1 = defaultLengthWarning1.ToInches();
            defaultLengthWarning2 = defaultLengthWarning2.ToInches();
            defaultLengthWarning3 = defaultLengthWarning3.ToInches();
        }

        if (Depth >= defaultLengthNoWarning)
        {
            _hasSPHDepth = false;
            _isFootRestFoldedUp = false;
            _willNotRotateDepth = false;
            _areLegsRepositioned = false;
            return "SUCCESS";
        }
        else if (Depth >= defaultLengthWarning1)
        {
            _hasSPHDepth = true;
            _isFootRestFoldedUp = false;
            _willNotRotateDepth = false;
            _areLegsRepositioned = false;
            return "continue";
        }
        else if (Depth >= defaultLengthWarning2)
        {
            _hasSPHDepth = true;
            _isFootRestFoldedUp = true;
            _willNotRotateDepth = false;
            _areLegsRepositioned = false;
            return "continue";
        }
        else if (Depth >= defaultLengthWarning3)
        {
            _hasSPHDepth = true;
            _isFootRestFoldedUp = true;
            _willNotRotateDepth = true;
            _areLegsRepositioned = true;
            return "continue";
        }
        else
        {
            // Below 700 mm, or with a null Depth, the check fails the same way as the width check.
            _hasSPHDepth = false;
            _isFootRestFoldedUp = false;
            _willNotRotateDepth = false;
            _areLegsRepositioned = false;
            return "";
        }
    }

    #endregion Commands
}
