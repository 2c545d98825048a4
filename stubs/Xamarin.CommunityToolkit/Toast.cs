// Stands in for Xamarin.CommunityToolkit's toast (ToastOptions, MessageOptions,
// DisplayToastAsync). Here a toast is put on the text screen as one line on standard output.
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    /// <summary>
    /// The text of a toast and its colour.
    /// </summary>
    public class MessageOptions
    {
        /// <summary>The text colour.</summary>
        public Color Foreground { get; set; } = Color.Default;

        /// <summary>The text shown.</summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// What a toast shows and how it looks.
    /// </summary>
    public class ToastOptions
    {
        /// <summary>The message of the toast.</summary>
        public MessageOptions MessageOptions { get; set; } = new MessageOptions();

        /// <summary>The background colour.</summary>
        public Color BackgroundColor { get; set; } = Color.Default;

        /// <summary>The corner radius.</summary>
        public CornerRadius CornerRadius { get; set; }
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    /// <summary>
    /// Shows toasts over a view.
    /// </summary>
    public static class ToastExtensions
    {
        /// <summary>
        /// Puts the toast on the screen: one line "[toast] MESSAGE" on standard output.
        /// </summary>
        public static Task DisplayToastAsync(this VisualElement element, ToastOptions options)
        {
            Console.WriteLine($"[toast] {options?.MessageOptions?.Message}");
            return Task.CompletedTask;
        }
    }
}
