/*
 * Resolves the page's view model from the TinyIoC container, binds it, initialises it with the
 * navigation helper's current data and passes appearing and disappearing events to it, logging any
 * exception instead of rethrowing.
 */
using Xamarin.Forms;

using TinyIoC;

using System;

using BathCheck.Forms.Services;
using BathCheck.ViewModels;
using BathCheck.Utilities;

namespace BathCheck.Forms.Pages
{
	public class BasePage<TViewModel> : ContentPage where TViewModel : BaseViewModel, new()
    {
        public BasePage()
        {
            // Every derived page hides the navigation back button.
            NavigationPage.SetHasBackButton(this, false);

            // Bindings and ViewModel start on the same resolved instance.
            BindingContext = _viewModel = TinyIoCContainer.Current.Resolve<TViewModel>();
            ViewModel?.Init(NavigationServiceHelpers.CurrentData);
        }

        public TViewModel _viewModel { get; private set; }

        public virtual TViewModel ViewModel
        {
            get => _viewModel; set
            {
                _viewModel = value;
                OnPropertyChanged(nameof(ViewModel));
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                ViewModel?.ViewIsAppearing();
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so a failing hook does not escape the page event.
                BathCheckLogging.Log(ex);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                ViewModel?.ViewIsDisappearing();
            }
            catch (Exception ex)
            {
                BathCheckLogging.Log(ex);
            }
        }
    }
}
