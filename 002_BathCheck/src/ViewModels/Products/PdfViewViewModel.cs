/*
 * Copies the cushion matrix PDF that matches the unit setting from embedded resources into the
 * cache directory and publishes a URL for it in Pdf. This runs on Init and again on each
 * SwitchUnit message while the view is visible.
 */
using System;
using System.IO;
using System.Reflection;
using BathCheck.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using SolvaNex.Toolkit.Core.Attributes;

namespace BathCheck.ViewModels.Products
{
    [AnalyticsViewName("Cushion_Matrix")]
    public partial class PdfViewViewModel : BaseViewModel
    {
        [ObservableProperty]
        private string pdf;

        public override void Init(object initData)
        {
            base.Init(initData);

            DisplayPdf();
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            MessagingService.Subscribe(this, "SwitchUnit", (object sender, string arg) =>
            {
                DisplayPdf();
            });
        }

        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();

            MessagingService.Unsubscribe(this, "SwitchUnit");
        }

        private void DisplayPdf()
        {
            var pdfName = "CushionMatrixMetric.pdf";

            if (SettingsService.IsImperial)
            {
                pdfName = "CushionMatrixInches.pdf";
            }

            // Both PDFs go into the same cache directory under their own names, and any earlier
            // copy is deleted so each call writes a fresh file.
            string path = Path.Combine(EssentialService.CacheDirectory, pdfName);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            var assembly = Assembly.GetExecutingAssembly();

            // The resource name is the assembly root plus the Resources folder, for example
            // BathCheck.Resources.CushionMatrixInches.pdf.
            using (Stream stream = assembly.GetManifestResourceStream($"BathCheck.Resources.{pdfName}"))
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    stream.CopyTo(fileStream);
                }
            }

            // On Android the path goes into the query string of the bundled pdf.js viewer page,
            // while other platforms load the file URL directly.
            if (EssentialService.DevicePlatform is SharedPlatform.Android)
            {
                Pdf = $"file:///android_asset/pdfjs/web/viewer.html?file={path}";
            }
            else
            {
                Pdf = $"file://{path}";
            }
        }
    }
}
