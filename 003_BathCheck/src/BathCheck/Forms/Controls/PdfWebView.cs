using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// A web view whose Source is the PDF's file URL, which the platform's viewer opens.
    /// </summary>
    public class PdfWebView : WebView
    {
    }
}
