// Stand-in for the Xamarin.Essentials device API: permission requests, which the device grants.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The answer to a permission request.
    /// </summary>
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted,
    }

    /// <summary>
    /// Asking the user for permissions.
    /// </summary>
    public static class Permissions
    {
        /// <summary>
        /// Asks for the permission; the device grants it.
        /// </summary>
        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        /// <summary>A permission that can be requested.</summary>
        public abstract class BasePermission
        {
        }

        /// <summary>Use of the camera.</summary>
        public class Camera : BasePermission
        {
        }

        /// <summary>Access to the photo gallery.</summary>
        public class Photos : BasePermission
        {
        }
    }
}
