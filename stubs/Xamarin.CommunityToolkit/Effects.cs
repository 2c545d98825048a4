// Stands in for Xamarin.CommunityToolkit's effects (TouchEffect, CornerRadiusEffect,
// SafeAreaEffect, IconTintColorEffect). Here they only keep their attached values: the phone reads
// TouchEffect's commands to run a tap; the others have no renderer to draw them.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    /// <summary>
    /// The touch states a TouchEffect reports.
    /// </summary>
    public enum TouchState
    {
        Normal,
        Pressed
    }

    /// <summary>
    /// Carries the new touch state of a TouchEffect.
    /// </summary>
    public class TouchStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for the given state.
        /// </summary>
        public TouchStateChangedEventArgs(TouchState state)
        {
            State = state;
        }

        /// <summary>
        /// The state the touch moved to.
        /// </summary>
        public TouchState State { get; }
    }

    /// <summary>
    /// Keeps the commands a tap (Command) and a long press (LongPressCommand) on a view run, with
    /// their parameters, and the view's normal and pressed colours.
    /// </summary>
    public class TouchEffect : RoutingEffect
    {
        /// <summary>The command a tap runs.</summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null);

        /// <summary>The parameter passed to Command.</summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);

        /// <summary>Whether the platform's own touch animation is used.</summary>
        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        /// <summary>The background colour while not pressed.</summary>
        public static readonly BindableProperty NormalBackgroundColorProperty =
            BindableProperty.CreateAttached("NormalBackgroundColor", typeof(Color), typeof(TouchEffect), Color.Default);

        /// <summary>The background colour while pressed.</summary>
        public static readonly BindableProperty PressedBackgroundColorProperty =
            BindableProperty.CreateAttached("PressedBackgroundColor", typeof(Color), typeof(TouchEffect), Color.Default);

        /// <summary>The command a long press runs.</summary>
        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.CreateAttached("LongPressCommand", typeof(ICommand), typeof(TouchEffect), null);

        /// <summary>The parameter passed to LongPressCommand.</summary>
        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.CreateAttached("LongPressCommandParameter", typeof(object), typeof(TouchEffect), null);

        /// <summary>
        /// Creates the effect, for adding to a view's Effects.
        /// </summary>
        public TouchEffect()
            : base("Xamarin.CommunityToolkit.TouchEffect")
        {
        }

#pragma warning disable CS0067 // No renderer presses a view here, so the state never changes.
        /// <summary>
        /// Raised when the touch state changes; without a renderer nothing presses, so it is not raised.
        /// </summary>
        public event EventHandler<TouchStateChangedEventArgs> StateChanged;
#pragma warning restore CS0067

        /// <summary>Gets the command a tap runs.</summary>
        public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);

        /// <summary>Sets the command a tap runs.</summary>
        public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

        /// <summary>Gets the tap command's parameter.</summary>
        public static object GetCommandParameter(BindableObject bindable) => bindable.GetValue(CommandParameterProperty);

        /// <summary>Sets the tap command's parameter.</summary>
        public static void SetCommandParameter(BindableObject bindable, object value) => bindable.SetValue(CommandParameterProperty, value);

        /// <summary>Gets whether the native animation is used.</summary>
        public static bool GetNativeAnimation(BindableObject bindable) => (bool)bindable.GetValue(NativeAnimationProperty);

        /// <summary>Sets whether the native animation is used.</summary>
        public static void SetNativeAnimation(BindableObject bindable, bool value) => bindable.SetValue(NativeAnimationProperty, value);

        /// <summary>Gets the background colour while not pressed.</summary>
        public static Color GetNormalBackgroundColor(BindableObject bindable) => (Color)bindable.GetValue(NormalBackgroundColorProperty);

        /// <summary>Sets the background colour while not pressed.</summary>
        public static void SetNormalBackgroundColor(BindableObject bindable, Color value) => bindable.SetValue(NormalBackgroundColorProperty, value);

        /// <summary>Gets the background colour while pressed.</summary>
        public static Color GetPressedBackgroundColor(BindableObject bindable) => (Color)bindable.GetValue(PressedBackgroundColorProperty);

        /// <summary>Sets the background colour while pressed.</summary>
        public static void SetPressedBackgroundColor(BindableObject bindable, Color value) => bindable.SetValue(PressedBackgroundColorProperty, value);

        /// <summary>Gets the command a long press runs.</summary>
        public static ICommand GetLongPressCommand(BindableObject bindable) => (ICommand)bindable.GetValue(LongPressCommandProperty);

        /// <summary>Sets the command a long press runs.</summary>
        public static void SetLongPressCommand(BindableObject bindable, ICommand value) => bindable.SetValue(LongPressCommandProperty, value);

        /// <summary>Gets the long press command's parameter.</summary>
        public static object GetLongPressCommandParameter(BindableObject bindable) => bindable.GetValue(LongPressCommandParameterProperty);

        /// <summary>Sets the long press command's parameter.</summary>
        public static void SetLongPressCommandParameter(BindableObject bindable, object value) => bindable.SetValue(LongPressCommandParameterProperty, value);
    }

    /// <summary>
    /// Keeps the corner radius a view is clipped to.
    /// </summary>
    public static class CornerRadiusEffect
    {
        /// <summary>The corner radius of the view.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(CornerRadius), typeof(CornerRadiusEffect), default(CornerRadius));

        /// <summary>Gets the corner radius.</summary>
        public static CornerRadius GetCornerRadius(BindableObject bindable) => (CornerRadius)bindable.GetValue(CornerRadiusProperty);

        /// <summary>Sets the corner radius.</summary>
        public static void SetCornerRadius(BindableObject bindable, CornerRadius value) => bindable.SetValue(CornerRadiusProperty, value);
    }

    /// <summary>
    /// Keeps whether a view keeps clear of the screen's unsafe areas.
    /// </summary>
    public static class SafeAreaEffect
    {
        /// <summary>Whether the view keeps clear of the unsafe areas.</summary>
        public static readonly BindableProperty SafeAreaProperty =
            BindableProperty.CreateAttached("SafeArea", typeof(bool), typeof(SafeAreaEffect), false);

        /// <summary>Gets whether the view keeps clear of the unsafe areas.</summary>
        public static bool GetSafeArea(BindableObject bindable) => (bool)bindable.GetValue(SafeAreaProperty);

        /// <summary>Sets whether the view keeps clear of the unsafe areas.</summary>
        public static void SetSafeArea(BindableObject bindable, bool value) => bindable.SetValue(SafeAreaProperty, value);
    }

    /// <summary>
    /// Keeps the colour an image or button icon is tinted with.
    /// </summary>
    public static class IconTintColorEffect
    {
        /// <summary>The tint colour of the icon.</summary>
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.CreateAttached("TintColor", typeof(Color), typeof(IconTintColorEffect), Color.Default);

        /// <summary>Gets the tint colour.</summary>
        public static Color GetTintColor(BindableObject bindable) => (Color)bindable.GetValue(TintColorProperty);

        /// <summary>Sets the tint colour.</summary>
        public static void SetTintColor(BindableObject bindable, Color value) => bindable.SetValue(TintColorProperty, value);
    }
}
