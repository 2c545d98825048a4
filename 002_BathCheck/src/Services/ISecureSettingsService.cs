/*
 * Gettable and settable user profile strings: name, email, country, state, postcode and user type.
 */
namespace BathCheck.Services
{
    public interface ISecureSettingsService
    {
        string FullName { get; set; }

        string Email { get; set; }

        string Country { get; set; }

        string State { get; set; }

        string PostCode { get; set; }

        string UserType { get; set; }
    }
}
