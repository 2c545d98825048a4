/*
 * Collects three toilet measurements on a bath-check wizard page and keeps each entry's
 * placeholder ending in the current length unit. The unit is appended once at construction, and
 * while the page is visible a "SwitchUnit" message swaps the placeholder's last word for the new
 * unit. Size changes rescale the main image differently on phones and larger devices. Text-changed
 * commands set the matching view model value to null when its field is emptied.
 */
using BathCheck.Forms.Controls;
using BathCheck.Resources;
using BathCheck.Utilities;
using BathCheck.ViewModels.Wizard.Bath;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Extensions;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BathToiletPage : BasePage<BathToiletViewModel>
    {
        public BathToiletPage()
        {
            InitializeComponent();
            // The unit comes from the app settings when the page is built, and each placeholder
            // keeps it as its final word.
            var bathroomUnit = App.AppSettings.IsImperial ? AppText.Inches.ToLower() : AppText.MillimetresUnit;
            Entry1.PlaceholderText += bathroomUnit;
            Entry2.PlaceholderText += bathroomUnit;
            Entry3.PlaceholderText += bathroomUnit;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription lasts only while the page is visible, because OnDisappearing
            // removes it.
            MessagingCenter.Subscribe<object, string>(this, "SwitchUnit", (sender, unit) =>
            {
                try
                {
                    // Everything after the last space is cut off, so "Height mm" becomes "Height"
                    // and then "Height inches". A placeholder with no space makes LastIndexOf
                    // return -1, so Substring throws, and the catch logs it.
                    var entry1 = Entry1.PlaceholderText.Substring(0, Entry1.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                    Entry1.PlaceholderText = $"{entry1} {unit}";
                    var entry2 = Entry2.PlaceholderText.Substring(0, Entry2.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                    Entry2.PlaceholderText = $"{entry2} {unit}";
                    var entry3 = Entry3.PlaceholderText.Substring(0, Entry3.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                    Entry3.PlaceholderText = $"{entry3} {unit}";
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
            MessagingCenter.Unsubscribe<object, string>(this, "SwitchUnit");
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                mainImage.WidthRequest = width;
                // A 390-wide phone gets an image 390 wide by 250 high.
                mainImage.HeightRequest = width / 1.56;
            }
            else
            {
                // An 800-wide tablet gets about 592.6 by 400.
                mainImage.WidthRequest = width / 1.35;
                mainImage.HeightRequest = width / 2;
            }
        }

        /// <summary>
        /// The command is generated from this method and only handles text cleared to empty. Other
        /// text is not copied to the view model here.
        /// </summary>
        [RelayCommand]
        void HeightTextChanged(TextChangedEventArgs e)
        {
            try
            {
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
    }
}
