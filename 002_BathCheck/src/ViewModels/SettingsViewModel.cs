/*
 * Builds the settings screen as three titled groups of tappable rows and implements the commands
 * those rows trigger. Init fills the Settings list, wiring each row's TappedCommand to a command
 * generated from one of the methods below. Rate and Share choose a store link by the device
 * platform, Feedback drafts an email, and About and Privacy navigate to other pages. Each command
 * logs its exceptions rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BathCheck.Models;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using CommunityToolkit.Mvvm.ComponentModel;

namespace BathCheck.ViewModels
{
    [AnalyticsViewName("Settings")]
    public partial class SettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// The generated Settings property raises change notification only when the list itself is
        /// replaced. The Add calls in Init change the same List&lt;T&gt;, which sends no
        /// collection-changed events.
        /// </summary>
        [ObservableProperty]
        List<SettingsGroup> settings = new List<SettingsGroup>();

        public override void Init(object initData)
        {
            base.Init(initData);

            // Init only appends, so calling it twice on one instance adds all three groups again.
            // The rows reference ShareCommand, RateCommand and so on, which are the properties
            // RelayCommand generates from the methods of the same names.
            Settings.Add(new SettingsGroup("Connect",
                new List<Models.Settings>
                {
                    new Models.Settings
                    {
                        Name = "Share",
                        ImageSource = "splashscreenicon",
                        TappedCommand = ShareCommand
                    },
                    new Models.Settings
                    {
                        Name = "Rate",
                        ImageSource = "splashscreenicon",
                        TappedCommand = RateCommand
                    },
                    new Models.Settings
                    {
                        Name = "Feedback / Support",
                        ImageSource = "splashscreenicon",
                        TappedCommand = FeedbackCommand
                    }
                }));

            Settings.Add(new SettingsGroup("About",
                new List<Models.Settings>
                {
                    new Models.Settings
                    {
                        Name = "About",
                        ImageSource = "splashscreenicon",
                        TappedCommand = AboutCommand
                    }
                }));

            Settings.Add(new SettingsGroup("Privacy / Terms",
                new List<Models.Settings>
                {
                    new Models.Settings
                    {
                        Name = "Privacy Policy",
                        ImageSource = "splashscreenicon",
                        TappedCommand = PrivacyCommand
                    }
                }));
        }

        [RelayCommand]
        public async Task Rate()
        {
            try
            {
                // Only iOS and Android have a case; on any other platform the switch matches
                // nothing, so no page opens and nothing is logged.
                switch (EssentialService.DevicePlatform)
                {
                    case SharedPlatform.iOS:
                        await EssentialService.OpenLinkAsync("https://apps.apple.com/app/idYOUR_APP_STORE_ID");
                        break;

                    case SharedPlatform.Android:
                        await EssentialService.OpenLinkAsync("https://play.google.com/store/apps/details?id=com.bathcheck");
                        break;
                }
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        public async Task Share()
        {
            try
            {
                switch (EssentialService.DevicePlatform)
                {
                    case SharedPlatform.iOS:
                        // Shares the same store link that Rate opens for this platform, with a
                        // fixed title string.
                        await EssentialService.ShareAsync("https://apps.apple.com/app/idYOUR_APP_STORE_ID", "Share the App");
                        break;

                    case SharedPlatform.Android:
                        await EssentialService.ShareAsync("https://play.google.com/store/apps/details?id=com.bathcheck", "Share the App");
                        break;
                }
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        public async Task Feedback()
        {
            try
            {
                // Passes an empty body, so the draft opens with only the subject and recipient
                // filled in.
                await EssentialService.EmailAsync("App Feedback / Support", "", new[] { "admin@support.example" });
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        public async Task About()
        {
            try
            {
                // Null is passed as the init data, so the about page receives no parameter.
                await NavigationService.NavigateToPageAsync("settings/about", null);
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        public async Task Privacy()
        {
            try
            {
                // Uses a different NavigateToPageAsync overload from About, passing two true flags
                // and no init data.
                await NavigationService.NavigateToPageAsync("privacy-policy", true, true);
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }
    }
}
