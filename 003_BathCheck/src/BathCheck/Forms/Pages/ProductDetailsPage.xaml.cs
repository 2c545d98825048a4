using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BathCheck.Forms.Resources;
using BathCheck.Models;
using BathCheck.ViewModels.Products;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailsPage : BasePage<ProductDetailsViewModel>
    {
        public ProductDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Subscribing here and unsubscribing in OnDisappearing means the handler runs only
            // while the page is visible, and repeated appearances do not add duplicate handlers.
            MessagingCenter.Subscribe<object, string>(this, "ChangeState", async (sender, arg) =>
            {
                // Reset every tab first so exactly one stays highlighted; an unrecognised state
                // leaves all four gray.
                about.BackgroundColor    = AppColors.SecondaryGray;
                video.BackgroundColor    = AppColors.SecondaryGray;
                dimension.BackgroundColor= AppColors.SecondaryGray;
                accessory.BackgroundColor= AppColors.SecondaryGray;

                switch (arg)
                {
                    case "About":
                        about.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;

                    case "Videos":
                        video.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;

                    case "Dimensions":
                        dimension.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;

                    case "Accessories":
                        accessory.BackgroundColor = AppColors.PrimaryBrandColor;

                        if (DeviceInfo.Platform == DevicePlatform.iOS)
                        {
                            // Keep the current list, show an empty one, then after 150 ms assign a
                            // new list with the same items, so the accessories view on iOS
                            // rebuilds and redraws.
                            var acc = ViewModel.Accessories;
                            ViewModel.Accessories = new List<ProductGroup>();
                            await Task.Delay(150);
                            ViewModel.Accessories = new List<ProductGroup>(acc);
                        }
                        break;
                }
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<object, string>(this, "ChangeState");
        }
    }
}
