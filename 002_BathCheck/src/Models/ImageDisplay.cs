/*
 * Observable state for one image slot; each attributed field generates a property that raises
 * change notifications for bindings.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BathCheck.Models
{
    public partial class ImageDisplay : ObservableObject
    { 
        [ObservableProperty]
        private string imagePath;
        [ObservableProperty]
        private int column;
        [ObservableProperty]
        private bool isSelected;
        [ObservableProperty]
        private bool hasPhoto;
    }
}
