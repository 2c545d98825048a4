// Stands in for Xamarin.CommunityToolkit's EventToCommandBehavior. Here it subscribes to the named
// event of the view it is attached to and runs its Command each time the event is raised.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    /// <summary>
    /// Runs Command when the attached view raises the event named by EventName. The parameter is
    /// CommandParameter when set, else the event's arguments (through EventArgsConverter when set).
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        /// <summary>The name of the event to listen to.</summary>
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null,
                propertyChanged: OnEventNameChanged);

        /// <summary>The command to run.</summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);

        /// <summary>The parameter passed to Command instead of the event's arguments.</summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior), null);

        /// <summary>Converts the event's arguments into the command's parameter.</summary>
        public static readonly BindableProperty EventArgsConverterProperty =
            BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior), null);

        static readonly MethodInfo HandlerMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEventRaised), BindingFlags.Instance | BindingFlags.NonPublic);

        VisualElement element;
        EventInfo subscribedEvent;
        Delegate handler;

        /// <summary>The name of the event to listen to.</summary>
        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        /// <summary>The command to run.</summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>The parameter passed to Command instead of the event's arguments.</summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>Converts the event's arguments into the command's parameter.</summary>
        public IValueConverter EventArgsConverter
        {
            get => (IValueConverter)GetValue(EventArgsConverterProperty);
            set => SetValue(EventArgsConverterProperty, value);
        }

        /// <summary>Subscribes to the named event of the view.</summary>
        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            element = bindable;
            Subscribe();
        }

        /// <summary>Unsubscribes from the view's event.</summary>
        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Unsubscribe();
            element = null;
            base.OnDetachingFrom(bindable);
        }

        static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            if (behavior.element != null)
            {
                behavior.Unsubscribe();
                behavior.Subscribe();
            }
        }

        void Subscribe()
        {
            if (element == null || string.IsNullOrEmpty(EventName))
            {
                return;
            }

            EventInfo eventInfo = element.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"EventToCommandBehavior: {element.GetType().Name} has no event named {EventName}.");

            // A method taking (object, EventArgs) binds to any EventHandler<T>: delegates are contravariant.
            handler = HandlerMethod.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(element, handler);
            subscribedEvent = eventInfo;
        }

        void Unsubscribe()
        {
            if (subscribedEvent != null)
            {
                subscribedEvent.RemoveEventHandler(element, handler);
            }

            subscribedEvent = null;
            handler = null;
        }

        void OnEventRaised(object sender, EventArgs eventArgs)
        {
            ICommand command = Command;
            if (command == null)
            {
                return;
            }

            object parameter = CommandParameter;
            if (parameter == null)
            {
                IValueConverter converter = EventArgsConverter;
                parameter = converter != null
                    ? converter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture)
                    : eventArgs;
            }

            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
