/*
 * Page navigation by url string, optionally passing data or one named parameter and optionally
 * modal, plus popping back and switching the root navigation.
 */
using System.Threading.Tasks;

namespace BathCheck.Services
{
    public interface INavigationService
    {
        /// <summary>
        /// This overload passes one value under an explicit key, while the other takes a single
        /// data object; both default to non-modal.
        /// </summary>
        Task NavigateToPageAsync(string url, string parameterKey, object parameterValue, bool modal = false);

        Task NavigateToPageAsync(string url, object data = null, bool modal = false);

        Task PopToRootAsync();

        Task PopPageAsync(object data = null, bool modal = false);

        void SwitchSelectedRootNavigation(string page);

        void SwitchToMainNavigation();
    }
}
