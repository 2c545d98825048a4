/*
 * Lists three platform values: iOS, Android and Web.
 */
namespace BathCheck.Services
{
    public enum SharedPlatform
    {
        iOS,
        Android,
        Web
    }
}
