/*
 * Drives page navigation through one AppTabs tabbed page that lives as long as the service. A
 * route string is mapped by ToPage to a class name in BathCheck.Forms.Pages, and that page is
 * created by reflection. It is then pushed onto the selected tab's stack or shown modally. Data
 * goes forward through the static NavigationServiceHelpers.CurrentData and comes back through
 * ReverseInit on the previous page's view model.
 */
using BathCheck.Forms.Pages;
using BathCheck.Services;
using SolvaNex.Toolkit.Core.Utilities;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BathCheck.Forms.Services
{
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Created once with the service and reused for every push and pop. It is shown only after
        /// SwitchToMainNavigation makes it the application's main page.
        /// </summary>
        private TabbedPage AppTabs = new AppTabs();

        public async Task NavigateToPageAsync(string url, string parameterKey, object parameterValue, bool modal = false)
        {
            await NavigateAsync(url, parameterValue, modal);
        }

        public async Task NavigateToPageAsync(string url, object data = null, bool modal = false)
        {
            await NavigateAsync(url, data, modal);
        }

        async Task NavigateAsync(string url, object data = null, bool modal = false)
        {
            try
            {
                // A null data leaves in place whatever an earlier navigation stored.
                if (data != null)
                {
                    NavigationServiceHelpers.CurrentData = data;
                }

                // The route becomes a type name: "wizard/review" gives
                // BathCheck.Forms.Pages.ReviewPage, which needs a parameterless constructor. An
                // unknown route gives an empty name, so Type.GetType returns null, and the
                // creation throws into the catch below.
                var page = (Page)Activator.CreateInstance(Type.GetType($@"BathCheck.Forms.Pages.{url.ToPage()}"));

                if (modal)
                {
                    // A modal page is wrapped in its own NavigationPage, which gives it a separate
                    // stack and bar.
                    await AppTabs.Navigation.PushModalAsync(new NavigationPage(page));
                }
                else
                {
                    // Plain pushes go onto the selected tab's stack, so each tab keeps its own
                    // history.
                    await AppTabs.CurrentPage.Navigation.PushAsync(page);
                }
            }
            catch (Exception ex)
            {
                BathCheck.Utilities.BathCheckLogging.Log(ex);
            }
        }

        public async Task PopPageAsync(object data = null, bool modal = false)
        {
            // When data is given, the current tab's stack must hold at least two pages, and the
            // lower page's binding context must be a BaseViewModel for the cast to succeed.
            if (data != null)
            {
                // The result is handed to the view model of the page under the top of the current
                // tab's stack before the pop, so it is in place when that page shows again.
                var stack = AppTabs.CurrentPage.Navigation.NavigationStack;
                ((BathCheck.ViewModels.BaseViewModel)stack[stack.Count - 2].BindingContext).ReverseInit(data);
            }

            if (modal)
            {
                await AppTabs.CurrentPage.Navigation.PopModalAsync();
            }
            else
            {
                await AppTabs.CurrentPage.Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Every tab's stack is reset in turn, not only the selected tab's.
        /// </summary>
        public async Task PopToRootAsync()
        {
            foreach (var page in AppTabs.Children)
            {
                await page.Navigation.PopToRootAsync();
            }
        }

        public void SwitchToMainNavigation()
        {
            Application.Current.MainPage = AppTabs;
        }

        /// <summary>
        /// An unknown name selects the first tab, as ToPageNumber returns 0 for it.
        /// </summary>
        public void SwitchSelectedRootNavigation(string page)
        {
            AppTabs.CurrentPage = AppTabs.Children[page.ToPageNumber()];
        }
    }

    public static class NavigationServiceHelpers
    {
        /// <summary>
        /// Shared by all navigations and never cleared here; it holds the last non-null data passed
        /// to NavigateAsync.
        /// </summary>
        public static object CurrentData { get; set; }

        /// <summary>
        /// Maps a root route to its index in AppTabs.Children, so these numbers must follow the tab
        /// order. Any other string gives 0, the home tab.
        /// </summary>
        public static int ToPageNumber(this string page)
        {
            switch (page)
            {
                case "home":
                    return 0;

                case "wizard":
                    return 1;

                case "product-range":
                    return 2;

                case "account":
                    return 3;

                case "settings":
                    return 4;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps a route to the page class name that NavigateAsync loads by reflection. A new page
        /// needs its route added here, and an unknown route gives an empty string.
        /// </summary>
        public static string ToPage(this string url)
        {
            switch (url)
            {
                case "home":
                    return nameof(HomePage);

                case "settings":
                    return nameof(SettingsPage);

                case "account":
                    return nameof(AccountPage);

                // The wizard's root route opens LocationPage, its first step.
                case "wizard":
                    return nameof(LocationPage);

                case "product-range":
                    return nameof(ProductRangePage);

                case "wizard/review":
                    return nameof(ReviewPage);

                case "settings/about":
                    return nameof(AboutPage);

                case "privacy-policy":
                    return nameof(PrivacyPolicyPage);

                case "image-view":
                    return nameof(ImageViewPage);

                case "pdf-view":
                    return nameof(PdfViewPage);

                case "product-range/product-details":
                    return nameof(ProductDetailsPage);

                case "wizard/results":
                    return nameof(ResultsPage);

                case "wizard/order":
                    return nameof(OrderPage);

                case "wizard/photos":
                    return nameof(PhotosPage);

                case "wizard/user-measurements":
                    return nameof(UserMeasurementsPage);

                case "wizard/shower-bathroom-entry":
                    return nameof(ShowerBathroomEntryPage);

                case "wizard/shower-door-size":
                    return nameof(ShowerDoorSizePage);

                case "wizard/shower-clearance":
                    return nameof(ShowerClearancePage);

                case "wizard/shower-dimensions":
                    return nameof(ShowerDimensionsPage);

                case "wizard/shower-step":
                    return nameof(ShowerStepPage);

                case "wizard/shower-toilet":
                    return nameof(ShowerToiletPage);

                case "wizard/bath-bathroom-entry":
                    return nameof(BathBathroomEntryPage);

                case "wizard/bath-narrow-room":
                    return nameof(BathNarrowRoomPage);

                case "wizard/bath-height":
                    return nameof(BathHeightPage);

                case "wizard/bath-length-obstructions":
                    return nameof(BathLengthInFrontOfObstructionsPage);

                case "wizard/bath-length":
                    return nameof(BathLengthPage);

                case "wizard/bath-screen":
                    return nameof(BathScreenPage);

                case "wizard/bath-toilet-distance":
                    return nameof(BathToiletDistancePage);

                case "wizard/bath-toilet":
                    return nameof(BathToiletPage);

                case "wizard/bath-vanity":
                    return nameof(BathVanityPage);

                case "wizard/bath-width":
                    return nameof(BathWidthPage);

                default:
                    return "";
            }
        }
    }
}
