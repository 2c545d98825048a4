/*
 * Asks for the bathroom entrance width in the bath wizard, grades it against three thresholds, and
 * moves on to the narrow-room step. Init loads the stored width, which is kept in millimetres, and
 * shows it in inches when the imperial setting is on. Next chooses a message by band and calls
 * Continue for every band except the lowest. Continue appends that message to the session's bath
 * instruction list, stores the width back in millimetres and navigates. ViewIsAppearing replaces
 * the instruction list with an empty one each time the page appears.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels.Wizard.Bath
{
    [AnalyticsViewName("Wizard_Bath_Bathroom_Entry")]
    public partial class BathBathroomEntryViewModel : BaseViewModel
    {
        #region Properties

        [ObservableProperty]
        double? width;

        #endregion

        #region Public helpers
        public override void Init(object initData)
        {
            base.Init(initData);

            // A negative stored value means no entry, so the field shows empty, while a stored 0
            // is still shown as 0.
            Width = SettingsService.BathBathRoomEntranceWidth >= 0
                ? SettingsService.BathBathRoomEntranceWidth
                : (double?)null;

            if (SettingsService.IsImperial && Width != null)
            {
                Width = SettingsService.BathBathRoomEntranceWidth.ToInches();
            }
        }


        #endregion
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
            // The limits are in millimetres and are converted when imperial is on, so they match
            // the unit of Width. Example: 530 mm is below 575 but at least 515, so the first
            // message is set and the wizard continues.
            double minLength = 575;
            double basicLength = 515;
            double infared = 460;

            if (SettingsService.IsImperial)
            {
                minLength = minLength.ToInches();
                basicLength = basicLength.ToInches();
                infared = infared.ToInches();
            }

            //It is suitable:
            if (Width >= minLength)
            {
                ErrorMessage = "";
                await Continue();
            }
            else if (Width >= basicLength)
            {
                ErrorMessage = AppText.BathroomEntryErrorMessageOne;
                await Continue();
            }
            else if (Width >= infared)
            {
                ErrorMessage = AppText.BathroomEntryErrorMessageTwo;
                await Continue();
            }
            //Not suitable:
            else
            {
                // A null Width also ends here, because every lifted comparison with null is false.
                // The page stays put with the error shown.
                ErrorMessage = AppText.BathroomEntryErrorMessageThree;
                HasError = true;
            }
        }

        [RelayCommand]
        public async Task Continue()
        {
            HasError = false;
            // Continue is also a command in its own right, so it can run after the lowest band has
            // failed. In that case the short form of that message is recorded instead.
            if (ErrorMessage == AppText.BathroomEntryErrorMessageThree)
                ErrorMessage = AppText.BathroomEntryErrorMessageThreeShort;

            var instr = SessionService.BathInstructions;
            instr.Add(ErrorMessage);
            SessionService.BathInstructions = instr;

            // Zero or an empty field is stored as -1, which Init reads back as no entry.
            SettingsService.BathBathRoomEntranceWidth = Width != null && Width > 0
                ? (SettingsService.IsImperial ? Width.Value.ToMillimetres() : Width.Value)
                : -1;

            await NavigationService.NavigateToPageAsync("wizard/bath-narrow-room");
        }

        public async Task WebBack()
        {
            await NavigationService.NavigateToPageAsync("wizard");
        }

        #endregion
        #region Public methods

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            // Starting a fresh list here keeps instructions from an earlier pass out of the
            // session list.
            SessionService.BathInstructions = new List<string>();
        }

        #endregion
    }
}
