/*
 * Code-behind for the page bound to ShowerToiletViewModel. Three text-changed commands set the
 * matching nullable view-model value to null when their entry is emptied. The constructor adds the
 * current unit to the placeholders of the three entries, and a "SwitchUnit" message replaces that
 * unit while the page is shown. The subscription in OnAppearing is paired with the unsubscription
 * in OnDisappearing. The main image is resized by device idiom on every size allocation.
 */
using System;
using BathCheck.Resources;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Extensions;
using BathCheck.Utilities;
using BathCheck.ViewModels.Wizard.Shower;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Essentials;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowerToiletPage : BasePage<ShowerToiletViewModel>
    {
        #region Commands
        [RelayCommand]
        void HeightTextChanged(TextChangedEventArgs e)
        {
            try
            {
                // Only null or empty text clears Height; any other text leaves the property
                // untouched here.
                if (e.NewTextValue.IsNullOrEmpty())
                {
                    ViewModel.Height = null;
                }
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        /// <summary>
        /// Same rule as HeightTextChanged, applied to WidthAtFloor.
        /// </summary>
        [RelayCommand]
        void WidthAtFloorTextChanged(TextChangedEventArgs e)
        {
            try
            {
                if (e.NewTextValue.IsNullOrEmpty())
                {
                    ViewModel.WidthAtFloor = null;
                }
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }

        /// <summary>
        /// Same rule as HeightTextChanged, applied to WidthAtRim.
        /// </summary>
        [RelayCommand]
        void WidthAtRimTextChanged(TextChangedEventArgs e)
        {
            try
            {
                if (e.NewTextValue.IsNullOrEmpty())
                {
                    ViewModel.WidthAtRim = null;
                }
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }
        #endregion
        public ShowerToiletPage() {
            InitializeComponent();

            // The unit is appended straight onto the placeholder, so the later SwitchUnit handler
            // can only swap it out if a space comes before it.
            var unit = App.AppSettings.IsImperial ? AppText.Inches.ToLower() : AppText.MillimetresUnit;
            Entry1.PlaceholderText += unit;
            Entry2.PlaceholderText += unit;
            Entry3.PlaceholderText += unit;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            MessagingCenter.Subscribe<Object, string>(this, "SwitchUnit", (sender, unit) =>
            {
                try
                {
                    // Everything after the last space is treated as the old unit, e.g. "Height mm"
                    // with unit "inches" becomes "Height inches"; with no space LastIndexOf gives
                    // -1, Substring throws, and the catch logs it, leaving this and the following
                    // entries unchanged.
                    var entryStr1 = Entry1.PlaceholderText.Substring(0, Entry1.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                    Entry1.PlaceholderText = entryStr1 + " " + unit;

                    var entryStr2 = Entry2.PlaceholderText.Substring(0, Entry2.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                    Entry2.PlaceholderText = entryStr2 + " " + unit;

                    var entryStr3 = Entry3.PlaceholderText.Substring(0, Entry3.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                    Entry3.PlaceholderText = entryStr3 + " " + unit;
                }
                catch (Exception ex)
                {
                    BathCheckLogging.Log(ex);
                }
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Pairs with the subscription made in OnAppearing, so placeholders react to SwitchUnit
            // only while the page is visible.
            MessagingCenter.Unsubscribe<Object, string>(this, "SwitchUnit");
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Phones use the full width at a 1.56 ratio, e.g. 390 wide gives about 250 high; other
            // idioms use width/1.35 by width/2, e.g. 810 gives 600 by 405.
            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                mainImage.WidthRequest = width;
                mainImage.HeightRequest = width / 1.56;
            }
            else
            {
                mainImage.WidthRequest = width / 1.35;
                mainImage.HeightRequest = width / 2;
            }
        }
    }
}
