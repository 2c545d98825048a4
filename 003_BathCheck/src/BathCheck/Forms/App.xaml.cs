/*
 * Starts the Xamarin.Forms app. The constructor shows a splash page, and OnStart then sets the
 * default culture, registers view models and services in the TinyIoC container, starts version
 * tracking, stores the resolved settings service in a static property, applies a theme and
 * replaces the splash page with the home page. The order in OnStart matters: ISettingsService
 * resolves only after SetupIoc has registered it, and HomePage appears only after the awaited
 * theme change completes. OnSleep and OnResume do nothing.
 */
using BathCheck.Resources;
using BathCheck.Forms.Pages;
using BathCheck.Services;
using BathCheck.Forms.Services;
using TinyIoC;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]

namespace BathCheck.Forms
{
    public partial class App : Xamarin.Forms.Application
    {
        public App()
        {
            InitializeComponent();
            // The splash page stays visible until OnStart finishes its awaited work and assigns
            // HomePage.
            MainPage = new SplashPage();
        }

        /// <summary>
        /// Null until OnStart assigns it, so anything reading it earlier gets null.
        /// </summary>
        public static ISettingsService AppSettings { get; set; }

        /// <summary>
        /// Because this is async void, the platform does not wait for it. It returns at the first
        /// await, and the page swap runs after the theme task completes.
        /// </summary>
        protected override async void OnStart()
        {

            ConfigureCultures();

            SetupIoc();

            VersionTracking.Track();

            // Must come after SetupIoc, which maps ISettingsService to SettingsService. As a
            // singleton registration, this is the same instance every other resolve returns.
            AppSettings = TinyIoCContainer.Current.Resolve<ISettingsService>();

            await Styles.ThemeHelper.ChangeTheme("MainTheme");

            MainPage = new HomePage();
        }


        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        /// <summary>
        /// Makes en-AU the default culture and UI culture for threads that have not set their own.
        /// </summary>
        private static void ConfigureCultures()
        {
            var culture = new System.Globalization.CultureInfo("en-AU");
            var dateTimeFormat = culture.DateTimeFormat;

            // .NET month-name arrays hold 13 entries to allow for a 13th month, so the empty last
            // entry is needed for the setter to accept the array.
            dateTimeFormat.AbbreviatedMonthNames = new[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec", "" };
            // Formats that use genitive month forms then show the same abbreviations as the
            // standalone ones.
            dateTimeFormat.AbbreviatedMonthGenitiveNames = dateTimeFormat.AbbreviatedMonthNames;

            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        private static void SetupIoc()
        {
            // Registered by concrete type, so the container can build them and supply their
            // constructor dependencies from the services registered below.
            TinyIoCContainer.Current.Register<ViewModels.AboutViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.AccountViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.HomeViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.PrivacyPolicyViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.SettingsViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.LocationViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.OrderViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.PhotosViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.ResultsViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.ReviewViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.UserMeasurementsViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Shower.ShowerBathroomEntryViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Shower.ShowerClearanceViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Shower.ShowerDimensionsViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Shower.ShowerDoorSizeViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Shower.ShowerStepViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Shower.ShowerToiletViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathBathroomEntryViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathHeightViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathLengthInFrontOfObstructionsViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathLengthViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathScreenViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathToiletDistanceViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathToiletViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathVanityViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathWidthViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Wizard.Bath.BathNarrowRoomViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Products.ImageViewViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Products.ProductDetailsViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Products.ProductRangeViewModel>();
            TinyIoCContainer.Current.Register<ViewModels.Products.PdfViewViewModel>();


            // Each interface maps to one implementation marked AsSingleton, so every resolve of
            // that interface shares one instance for the container's lifetime.
            TinyIoCContainer.Current.Register<IEssentialService, EssentialService>().AsSingleton();
            TinyIoCContainer.Current.Register<IHistoryService, HistoryService>().AsSingleton();
            TinyIoCContainer.Current.Register<IMessagingService, MessagingService>().AsSingleton();
            TinyIoCContainer.Current.Register<INavigationService, NavigationService>().AsSingleton();
            TinyIoCContainer.Current.Register<ISettingsService, SettingsService>().AsSingleton();
            TinyIoCContainer.Current.Register<ISecureSettingsService, SecureSettingsService>().AsSingleton();
            TinyIoCContainer.Current.Register<ISessionService, SessionService>().AsSingleton();
            TinyIoCContainer.Current.Register<IAnalyticsService, AnalyticsService>().AsSingleton();
            TinyIoCContainer.Current.Register<IPrintService, PrintService>().AsSingleton();

        }


    }
}
