/*
 * A Xamarin.Forms content view that holds error details as bindable string properties for XAML to
 * bind to. Assigning ErrorMessage triggers a static callback that recomputes HasMessage, a plain
 * property that raises its own change notification so bindings can react. ErrorText defaults to a
 * resource string and the other strings default to empty.
 */
using BathCheck.Resources;
using Xamarin.Forms;
using SolvaNex.Toolkit.Core.Extensions;

namespace BathCheck.Forms.Controls
{
    public partial class ErrorOverlay : ContentView
    {
        /// <summary>
        /// Starts false and is changed only through the HasMessage setter, which the ErrorMessage
        /// callback uses.
        /// </summary>
        bool hasMessage;


        public ErrorOverlay()
        {
            InitializeComponent();
        }

        public bool HasMessage
        {
            get { return hasMessage; }
            // Notification is raised on every assignment, even when the value is unchanged.
            set { hasMessage = value; OnPropertyChanged(); }
        }

        public readonly static BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(ErrorOverlay), AppText.ShowerError);

        public readonly static BindableProperty ErrorTypeProperty = BindableProperty.Create(nameof(ErrorType), typeof(string), typeof(ErrorOverlay), "");

        public readonly static BindableProperty ErrorValueProperty = BindableProperty.Create(nameof(ErrorValue), typeof(string), typeof(ErrorOverlay), "");

        /// <summary>
        /// The callback does not run for the default value, so HasMessage stays false until
        /// ErrorMessage is set to a different value.
        /// </summary>
        public readonly static BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(ErrorOverlay), "", propertyChanged: ErrorMessageChanged);

        private static void ErrorMessageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var overlay = (ErrorOverlay)bindable;
            // Reads the new message back through the getter rather than newValue, then stores the
            // negated result of the extension check.
            overlay.HasMessage = !overlay.ErrorMessage.IsNullOrEmpty();
        }

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public string ErrorType
        {
            get { return (string)GetValue(ErrorTypeProperty); }
            set { SetValue(ErrorTypeProperty, value); }
        }

        public string ErrorValue
        {
            get { return (string)GetValue(ErrorValueProperty); }
            set { SetValue(ErrorValueProperty, value); }
        }

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }
    }
}
