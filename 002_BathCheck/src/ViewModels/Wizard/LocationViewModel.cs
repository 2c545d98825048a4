/*
 * Routes the wizard's first choice: the tapped button passes its label, which is compared with
 * localized AppText strings to set SessionService.CurrentTitle and pick the next wizard page.
 */
using System;
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels.Wizard
{
    [AnalyticsViewName("Wizard_Home")]
    public partial class LocationViewModel : BaseViewModel
    {
        [RelayCommand]
        public async Task Wizard(string arg)
        {
            // Matching uses string equality with the resource text, so the button's parameter must
            // be that same string. Null or any other value falls to the final branch, which clears
            // the title and opens product-range.
            if (arg == AppText.WizardLocationButton2)
            {
                SessionService.CurrentTitle = AppText.ShowerWithStepTitle;
                await NavigationService.NavigateToPageAsync("wizard/shower-bathroom-entry", null);
            }
            else if (arg == AppText.WizardLocationButton1)
            {
                SessionService.CurrentTitle = AppText.ShowerOverBathTitle;
                await NavigationService.NavigateToPageAsync("wizard/bath-bathroom-entry", null);
            }
            else
            {
                SessionService.CurrentTitle = "";
                await NavigationService.NavigateToPageAsync("product-range", "", true, false);
            }
        }
    }
}
