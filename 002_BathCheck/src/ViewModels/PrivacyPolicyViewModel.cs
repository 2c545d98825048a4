/*
 * Backs the privacy policy screen with commands that each open one fixed external privacy or
 * ad-choice page through EssentialService.OpenLinkAsync, plus one that drafts a support email
 * through EssentialService.EmailAsync. Every command awaits its call inside try/catch and hands
 * any exception to BathCheckLogging.Log. A failure to launch the browser or mail app is therefore
 * recorded, and the command completes instead of throwing. The class holds no state of its own.
 */
using System;
using System.Threading.Tasks;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels
{
    [AnalyticsViewName("Privacy_Policy")]
    public partial class PrivacyPolicyViewModel : BaseViewModel
    {
        /// <summary>
        /// RelayCommand generates an OpenGooglePrivacyPolicyCommand property from this method name,
        /// and each method below gets a matching ...Command property the same way, so the view's
        /// bindings depend on these method names.
        /// </summary>
        [RelayCommand]
        async Task OpenGooglePrivacyPolicy()
        {
            try
            {
                // The await sits inside the try so that an exception from the asynchronous part of
                // opening the link is caught as well as one thrown synchronously.
                await EssentialService.OpenLinkAsync("https://policies.google.com/privacy");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenGoogleAdsSettings()
        {
            try
            {
                await EssentialService.OpenLinkAsync("https://adssettings.google.com");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenGoogleAnalyticsOptOut()
        {
            try
            {
                await EssentialService.OpenLinkAsync("https://tools.google.com/dlpage/gaoptout");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenFacebookAdsInfo()
        {
            try
            {
                await EssentialService.OpenLinkAsync("https://www.facebook.com/help/164968693837950");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenFacebookAdsOptOut()
        {
            try
            {
                await EssentialService.OpenLinkAsync("https://www.facebook.com/help/568137493302217");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenAboutAds()
        {
            try
            {
                await EssentialService.OpenLinkAsync("http://www.aboutads.info/choices");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenYourAdChoices()
        {
            try
            {
                await EssentialService.OpenLinkAsync("http://youradchoices.ca");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenYourOnlineChoices()
        {
            try
            {
                await EssentialService.OpenLinkAsync("http://www.youronlinechoices.eu");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task OpenFacebookPrivacyExplanation()
        {
            try
            {
                await EssentialService.OpenLinkAsync("https://www.facebook.com");
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        [RelayCommand]
        async Task EmailAldetia()
        {
            try
            {
                // Opens a mail draft with a fixed subject line, a prefilled body and a one-element
                // recipient array.
                await EssentialService.EmailAsync("Question about Privacy Policy", "Hi, I have a question about the privacy policy",
                    new[] {"admin@support.example"});
            }
            catch (Exception ex)
            {
                // Logging here is the only trace of a failed draft; this view model shows the user
                // no message.
                BathCheckLogging.Log(ex);
            }
        }
    }
}
