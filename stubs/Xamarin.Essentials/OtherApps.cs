// Stand-in for the Xamarin.Essentials device API: the browser, the mail app and the share sheet.
// Each request is handed to the other app by printing it as one line: "[browser] URL",
// "[email] to=... subject=...", "[share] TITLE URL".
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device's web browser.
    /// </summary>
    public static class Browser
    {
        /// <summary>
        /// Opens the address in the browser: prints "[browser] URL".
        /// </summary>
        public static Task OpenAsync(string uri)
        {
            OtherApp.Print($"[browser] {uri}");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the address in the browser: prints "[browser] URL", as the address was written.
        /// </summary>
        public static Task OpenAsync(Uri uri)
        {
            return OpenAsync(uri?.OriginalString);
        }
    }

    /// <summary>
    /// The device's mail app.
    /// </summary>
    public static class Email
    {
        /// <summary>
        /// Hands a draft to the mail app: prints "[email] to=ADDR1,ADDR2 subject=SUBJECT".
        /// </summary>
        public static Task ComposeAsync(string subject, string body, params string[] to)
        {
            OtherApp.Print($"[email] to={string.Join(",", to ?? Array.Empty<string>())} subject={subject}");
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The device's share sheet.
    /// </summary>
    public static class Share
    {
        /// <summary>
        /// Shares a titled link: prints "[share] TITLE URL".
        /// </summary>
        public static Task RequestAsync(ShareTextRequest request)
        {
            OtherApp.Print($"[share] {request?.Title} {request?.Uri}");
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// What to share: a title and a link.
    /// </summary>
    public class ShareTextRequest
    {
        /// <summary>The title shown on the share sheet.</summary>
        public string Title { get; set; }

        /// <summary>The link to share.</summary>
        public string Uri { get; set; }
    }

    /// <summary>
    /// Prints a request for another app on the screen.
    /// </summary>
    internal static class OtherApp
    {
        /// <summary>
        /// Writes the text as one line; line breaks in it become spaces.
        /// </summary>
        public static void Print(string text)
        {
            Console.WriteLine(text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' '));
        }
    }
}
