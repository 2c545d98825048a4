/*
 * Highlights which of three order sections is current and shows a toast for each added product,
 * both driven by MessagingCenter string messages. The page subscribes to both messages when it
 * appears and drops both subscriptions when it disappears, so it only reacts while visible.
 */
using System;
using BathCheck.Forms.Resources;
using BathCheck.Models;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    public partial class OrderPage : BasePage<ViewModels.Wizard.OrderViewModel>
    {
        public OrderPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            MessagingCenter.Subscribe<object, string>(this, "ChangeOrderState", (sender, arg) =>
            {
                // All three sections are reset to gray first, so at most one stays highlighted
                // after each message.
                required.BackgroundColor = AppColors.SecondaryGray;
                optional.BackgroundColor = AppColors.SecondaryGray;
                furtherInstructions.BackgroundColor = AppColors.SecondaryGray;

                // For example, "Optional" turns only the optional section to the brand color. Any
                // other string leaves all three gray.
                switch (arg)
                {
                    case "Required":
                        required.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;
                    case "Optional":
                        optional.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;
                    case "FurtherInstructions":
                        furtherInstructions.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;
                }
            });

            MessagingCenter.Subscribe<object, string>(this, "Snackbar", async (sender, arg) =>
            {
                // The argument is a JSON-serialized Product. For example, Name "Soap" and Quantity
                // 2 produce "Added: Soap x 2".
                var product = JsonConvert.DeserializeObject<Product>(arg);
                var options = new ToastOptions
                {
                    MessageOptions = new MessageOptions
                    {
                        Foreground = AppColors.PrimaryGray,
                        Message = $"Added: {product.Name} x {product.Quantity}",
                    },
                    BackgroundColor = AppColors.PrimaryWhite,
                    CornerRadius = 5,
                };
                // The toast is shown on this page with the options built above.
                await this.DisplayToastAsync(options);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Pairs with the subscriptions in OnAppearing, which runs each time the page appears.
            MessagingCenter.Unsubscribe<object, string>(this, "ChangeOrderState");
            MessagingCenter.Unsubscribe<object, string>(this, "Snackbar");
        }
    }
}
