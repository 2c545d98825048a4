/*
 * Picks an account item template by device platform: iOS gets the iOS template, and every other
 * platform gets the Android one, whatever the item is.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BathCheck.Forms.Templates
{
    public class AccountTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both templates are created once per selector and reused for every item.
        /// </summary>
        private DataTemplate AccountTemplate_iOS = new AccountTemplate_iOS();

        private DataTemplate AccountTemplate_Android = new AccountTemplate_Android();

        public AccountTemplateSelector()
        {
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                return AccountTemplate_iOS;
            }
            return AccountTemplate_Android;
        }

    }
}
