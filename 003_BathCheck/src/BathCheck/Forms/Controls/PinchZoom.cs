using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// Holds the content that the user can pinch to zoom; the content is shown as it is.
    /// </summary>
    public class PinchZoom : ContentView
    {
    }
}
