/*
 * Prints HTML through the platform print service given at construction. When that service reports
 * it cannot print, an error alert is shown on the current main page instead.
 */
using BathCheck.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BathCheck.Forms.Services
{
    public class PrintService : IPrintService
    {
        private readonly IPlatformPrintService _platformPrintService;

        public PrintService(IPlatformPrintService platformPrintService)
        {
            _platformPrintService = platformPrintService;
        }

        public async System.Threading.Tasks.Task PrintAsync(string html, string jobName)
        {
            // CanPrint is asked again on every call.
            if (_platformPrintService.CanPrint())
            {
                await _platformPrintService.PrintAsync(html, jobName);
            }
            else
            {
                // Nothing is printed and no exception reaches the caller; the await ends when the
                // alert is dismissed.
                await Application.Current.MainPage.DisplayAlert("Error", "Printing not supported on this device.", "OK");
            }
        }
    }
}
