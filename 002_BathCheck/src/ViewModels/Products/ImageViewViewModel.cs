/*
 * Shows an image named by the navigation data and, while the view is visible, swaps the cushion
 * matrix image between its metric and imperial names when SwitchUnit messages arrive.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BathCheck.ViewModels.Products
{
    public partial class ImageViewViewModel : BaseViewModel
    {
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsMatrix))]
        string imageName;

        /// <summary>
        /// Matches both unit variants, so the unit handler still recognizes the image after it has
        /// been renamed.
        /// </summary>
        public bool IsMatrix => ImageName is "cushionmatrix" or "cushionmatriximperial";

        public override void Init(object initData)
        {
            ImageName = (string)initData;

            // Only the metric name gets the suffix, and a name passed in already ending in
            // imperial is left unchanged.
            if (ImageName is "cushionmatrix" && SettingsService.IsImperial)
            {
                ImageName = $"{ImageName}imperial";
            }

            AnalyticsViewName = $"Image View of {ImageName}";

            base.Init(initData);
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            MessagingService.Subscribe(this, "SwitchUnit", (object sender, string arg) =>
            {
                if (IsMatrix && SettingsService.IsImperial)
                {
                    ImageName = "cushionmatriximperial";
                }
                else if (IsMatrix && !SettingsService.IsImperial)
                {
                    ImageName = "cushionmatrix";
                }
            });
        }

        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();

            MessagingService.Unsubscribe(this, "SwitchUnit");
        }
    }
}
