/*
 * Keeps six profile fields in Xamarin.Essentials SecureStorage, one key per property. Each key is
 * the property's own name, so renaming a property changes its key and leaves earlier stored values
 * unread.
 */
using BathCheck.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BathCheck.Forms.Services
{
    public class SecureSettingsService : ISecureSettingsService
    {
        public string FullName
        {
            get => GetSecureValue(nameof(FullName));
            set => SetSecureValue(nameof(FullName), value);
        }

        public string Email
        {
            get => GetSecureValue(nameof(Email));
            set => SetSecureValue(nameof(Email), value);
        }

        public string Country
        {
            get => GetSecureValue(nameof(Country));
            set => SetSecureValue(nameof(Country), value);
        }

        public string State
        {
            get => GetSecureValue(nameof(State));
            set => SetSecureValue(nameof(State), value);
        }

        public string PostCode
        {
            get => GetSecureValue(nameof(PostCode));
            set => SetSecureValue(nameof(PostCode), value);
        }

        public string UserType
        {
            get => GetSecureValue(nameof(UserType));
            set => SetSecureValue(nameof(UserType), value);
        }

        private string GetSecureValue(string key)
        {
            // Blocks the calling thread until the stored value arrives; a key that was never
            // written gives null.
            var value = SecureStorage.GetAsync(key).Result;
            
            return value;
        }

        private void SetSecureValue(string key, string value)
        {
            // The write is started but not awaited, so the setter returns before the value is
            // stored.
            SecureStorage.SetAsync(key, value);
        }
    }
}
