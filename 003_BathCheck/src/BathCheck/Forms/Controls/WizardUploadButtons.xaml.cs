/*
 * Grid control that tints its upload button with the brand color at rest and white while pressed,
 * driven by a touch effect attached in the constructor. Each tint change raises a property-changed
 * notification so bound views can update.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;

using AppText = BathCheck.Resources.AppText;
using AppResources = BathCheck.Forms.Resources;

namespace BathCheck.Forms.Controls
{
    public partial class WizardUploadButtons : Grid
    {
        Color tintColor = AppResources.AppColors.PrimaryBrandColor;
        public Color TintColor
        {
            get => tintColor;
            set
            {
                tintColor = value;
                // With no argument, the caller's name, TintColor, is reported as the changed
                // property.
                OnPropertyChanged();
            }
        }

        public WizardUploadButtons()
        {
            InitializeComponent();

            #region Touch Effect
            var touchEffect = new TouchEffect();
            touchEffect.StateChanged += OnTouchEffectAction;
            // The effect is tied to uploadButton only, so touches elsewhere in the grid leave the
            // tint unchanged.
            uploadButton.Effects.Add(touchEffect);
            #endregion
        }

        void OnTouchEffectAction(object sender, TouchStateChangedEventArgs args)
        {
            // Any other state leaves the current tint as it is.
            switch (args.State)
            {
                case TouchState.Normal:
                    TintColor = AppResources.AppColors.PrimaryBrandColor;
                    break;
                case TouchState.Pressed:
                    TintColor = AppResources.AppColors.PrimaryWhite;
                    break;
            }
        }
    }
}
