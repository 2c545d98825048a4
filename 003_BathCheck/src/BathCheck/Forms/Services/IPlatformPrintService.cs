/*
 * Declares platform printing of HTML as a named job, with an availability check.
 */
using System.Threading.Tasks;

namespace BathCheck.Forms.Services
{
    public interface IPlatformPrintService
    {
        Task PrintAsync(string html, string jobName);

        bool CanPrint();
    }
}
