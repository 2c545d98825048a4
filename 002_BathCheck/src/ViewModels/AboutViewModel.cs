/*
 * Backs the About screen with one command that opens an external web page whose host and path come
 * from a resource string.
 */
using System;
using System.Threading.Tasks;
using BathCheck.Utilities;
using SolvaNex.Toolkit.Core.Attributes;
using CommunityToolkit.Mvvm.Input;

namespace BathCheck.ViewModels
{
    [AnalyticsViewName("About")]
    public partial class AboutViewModel : BaseViewModel
    {
        #region Relay Commands

        [RelayCommand]
        public async Task Link()
        {
            try
            {
                await EssentialService.OpenLinkAsync($"https://{Resources.AppText.AboutLink}");
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed rather than surfacing from the command.
                BathCheckLogging.Log(ex);
            }
        }

        #endregion
    }
}
