/*
 * Home screen commands: two jump to a top-level section of the app, and one opens the how-to web
 * link from the text resources.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using BathCheck.Services;
using SolvaNex.Toolkit.Core.Attributes;
using BathCheck.Models;
using BathCheck.Resources;
using BathCheck.Utilities;
using Newtonsoft.Json;
using static BathCheck.Resources.AppText;

namespace BathCheck.ViewModels
{
    [AnalyticsViewName("Home")]
    public partial class HomeViewModel : BaseViewModel
    {
        #region Commands

        [RelayCommand]
        public async Task BathroomWizard()
        {
            // Selects the wizard root, resets its stack to the root page, then switches to the
            // main navigation.
            NavigationService.SwitchSelectedRootNavigation("wizard");
            await NavigationService.PopToRootAsync();
            NavigationService.SwitchToMainNavigation();
        }

        [RelayCommand]
        public async Task ProductSpecs()
        {
            // Same sequence as BathroomWizard, targeting the product range root.
            NavigationService.SwitchSelectedRootNavigation("product-range");
            await NavigationService.PopToRootAsync();
            NavigationService.SwitchToMainNavigation();
        }

        [RelayCommand]
        public async Task HowTo()
        {
            await EssentialService.OpenLinkAsync(HomePageHowToLink);
        }
        #endregion
    }
}
