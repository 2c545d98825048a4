/*
 * Prints a document supplied as HTML markup under a job name.
 */
using System.Threading.Tasks;

namespace BathCheck.Services
{
    public interface IPrintService
    {
        Task PrintAsync(string html, string jobName);
    }
}
