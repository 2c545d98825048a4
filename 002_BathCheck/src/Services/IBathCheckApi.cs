/*
 * Refit builds an HTTP client from these attributed methods: two post an email request as the
 * body, and one fetches an upload address, each returning the response as a string.
 */
using System.Threading.Tasks;
using BathCheck.Models;
using Refit;

namespace BathCheck.Services
{
    public interface IBathCheckApi
    {
        [Post("/email")]
        Task<string> SendEmail([Body] EmailRequest request);

        [Post("/email/auto")]
        Task<string> SendAutomatedEmail([Body] EmailRequest request);

        /// <summary>
        /// Refit fills the objectkey query value from the objectKey argument, matching the braces
        /// placeholder by name.
        /// </summary>
        [Get("/email/upload?objectkey={objectKey}")]
        Task<string> GetUploadUrl(string objectKey);
    }
}
