/*
 * A layout control that toggles the app-wide imperial setting: its command flips
 * App.AppSettings.IsImperial, relabels Measurement with the opposite unit and broadcasts the newly
 * active unit over MessagingCenter under "SwitchUnit".
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnitSwitcher : StackLayout
    {
        ICommand _switchUnitCommand;

        /// <summary>
        /// Holds the unit a tap would switch to, not the active one: imperial shows Millimetres and
        /// metric shows Inches.
        /// </summary>
        string measurement = App.AppSettings.IsImperial ? BathCheck.Resources.AppText.Millimetres : BathCheck.Resources.AppText.Inches;

        public UnitSwitcher()
        {
            InitializeComponent();
        }

        public string Measurement
        {
            get { return measurement; }
            set
            {
                measurement = value;
                OnPropertyChanged("Measurement");
            }
        }

        /// <summary>
        /// Created on first access and then reused, so every read returns the same Command.
        /// </summary>
        public ICommand SwitchUnitCommand => _switchUnitCommand ??= new Command(() =>
            {
                if (App.AppSettings.IsImperial)
                {
                    App.AppSettings.IsImperial = false;
                    Measurement = BathCheck.Resources.AppText.Inches;
                    MessagingCenter.Send<object, string>(this, "SwitchUnit", BathCheck.Resources.AppText.MillimetresUnit);
                }
                else
                {
                    App.AppSettings.IsImperial = true;
                    Measurement = BathCheck.Resources.AppText.Millimetres;
                    // Subscribers get the active unit's text: this branch sends Inches lowercased,
                    // while the other sends MillimetresUnit.
                    MessagingCenter.Send<object, string>(this, "SwitchUnit", BathCheck.Resources.AppText.Inches.ToLower());
                }
            });
    }
}
