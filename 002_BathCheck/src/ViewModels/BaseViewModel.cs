/*
 * Shared base for the app's view models, giving them service access, error state, navigation
 * commands and lifecycle hooks. Services are resolved from the TinyIoC container on each property
 * access rather than stored. The instruction helpers edit the shower and bath instruction lists
 * held by the session service, using ErrorMessage as the text to add. Init logs an analytics event
 * named from the AnalyticsViewName attribute on every platform except Web.
 */
using BathCheck.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using SolvaNex.Toolkit.Core.Utilities;
using System;
using System.Threading.Tasks;

namespace BathCheck.ViewModels
{
    public partial class BaseViewModel : ObservableObject
    {
        #region Properties

        /// <summary>
        /// Each getter resolves again on every access, so registrations made after construction are
        /// still picked up.
        /// </summary>
        protected INavigationService NavigationService => TinyIoC.TinyIoCContainer.Current.Resolve<INavigationService>();

        protected IEssentialService EssentialService => TinyIoC.TinyIoCContainer.Current.Resolve<IEssentialService>();

        protected IMessagingService MessagingService => TinyIoC.TinyIoCContainer.Current.Resolve<IMessagingService>();

        protected IHistoryService HistoryService => TinyIoC.TinyIoCContainer.Current.Resolve<IHistoryService>();

        protected ISettingsService SettingsService => TinyIoC.TinyIoCContainer.Current.Resolve<ISettingsService>();

        protected ISecureSettingsService SecureSettingsService => TinyIoC.TinyIoCContainer.Current.Resolve<ISecureSettingsService>();

        protected ISessionService SessionService => TinyIoC.TinyIoCContainer.Current.Resolve<ISessionService>();

        protected IAnalyticsService AnalyticsService => TinyIoC.TinyIoCContainer.Current.Resolve<IAnalyticsService>();

        protected IPrintService PrintService => TinyIoC.TinyIoCContainer.Current.Resolve<IPrintService>();

        // Observable Properties

        [ObservableProperty]
        private bool hasError;

        /// <summary>
        /// Besides error display, this text is what AddShowerInstruction and AddBathInstruction
        /// append to the session lists.
        /// </summary>
        [ObservableProperty]
        private string errorMessage;

        [ObservableProperty]
        private string analyticsViewName;
        #endregion

        #region Methods

        [RelayCommand]
        public virtual async Task Back()
        {
            // Back and Close differ only in the second argument passed to PopPageAsync.
            await NavigationService.PopPageAsync(null, false);
        }

        [RelayCommand]
        public async Task Close()
        {
            await NavigationService.PopPageAsync(null, true);
        }

        [RelayCommand]
        public void CloseError()
        {
            HasError = false;
        }

        /// <summary>
        /// Drops the last shower instruction; an empty list makes RemoveAt(-1) throw. The list is
        /// assigned back so the session setter runs.
        /// </summary>
        protected void RemoveShowerInstruction()
        {
            var currentInstructions = SessionService.ShowerInstructions;
            currentInstructions.RemoveAt(SessionService.ShowerInstructions.Count - 1);
            SessionService.ShowerInstructions = currentInstructions;
        }

        protected void AddShowerInstruction()
        {
            var currentInstructions = SessionService.ShowerInstructions;
            // Appends whatever ErrorMessage currently holds, so it must be set before calling.
            currentInstructions.Add(ErrorMessage);
            SessionService.ShowerInstructions = currentInstructions;
        }

        protected void RemoveBathInstruction()
        {
            var currentInstructions = SessionService.BathInstructions;
            currentInstructions.RemoveAt(SessionService.BathInstructions.Count - 1);
            SessionService.BathInstructions = currentInstructions;
        }

        protected void AddBathInstruction()
        {
            var currentInstructions = SessionService.BathInstructions;
            currentInstructions.Add(ErrorMessage);
            SessionService.BathInstructions = currentInstructions;
        }

        public virtual void Init(object initData)
        {
            try
            {
                // Get analytics name from attribute, if supplied
                if (EssentialService.DevicePlatform != SharedPlatform.Web)
                {
                    // Keeps a name set earlier; otherwise reads the class attribute, falling back
                    // to an empty string when none is present.
                    if (AnalyticsViewName.IsNullOrEmpty())
                        AnalyticsViewName = GetType().GetAttribute<AnalyticsViewNameAttribute>()?.ViewName ?? "";
                    AnalyticsService.LogEvent(AnalyticsViewName);
                }
            }
            catch (Exception e)
            {
                // Any exception here is logged and not rethrown, so initialization continues.
                Logging.Log(e, LogLevel.Important, false);
            }
        }

        /// <summary>
        /// Empty defaults that subclasses override as needed.
        /// </summary>
        public virtual void ViewIsAppearing() { }

        public virtual void ViewIsDisappearing() { }

        public virtual void ReverseInit(object returnedData) { }

        #endregion
    }
}
