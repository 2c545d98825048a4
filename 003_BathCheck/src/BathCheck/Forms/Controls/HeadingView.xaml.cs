/*
 * A Grid-based heading control that exposes a bindable Text property for XAML layouts to bind to.
 */
using Xamarin.Forms;

namespace BathCheck.Forms.Controls {
	public partial class HeadingView : Grid {
		public HeadingView () => InitializeComponent ();
		
		/// <summary>
		/// Bindings default to one-way, and no validation or change callbacks are registered.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create ("Text", typeof (string), typeof (HeadingView), "", BindingMode.OneWay, null, null, null, null, null);
		public string Text {
			get => (string)GetValue (TextProperty);
			set => SetValue (TextProperty, value);
		}
	}
}
