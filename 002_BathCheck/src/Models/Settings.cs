using System.Windows.Input;

namespace BathCheck.Models
{
    /// <summary>
    /// One menu entry. TappedCommand is null by default and must be assigned before a tap does
    /// anything.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Name of the setting
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// The image source for the image
        /// </summary>
        public string ImageSource { get; set; }


        /// <summary>
        /// Tapped command to be run when clicked
        /// </summary>
        public ICommand TappedCommand { get; set; }

    }
}
