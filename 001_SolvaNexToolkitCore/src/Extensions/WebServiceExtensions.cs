/*
 * Deserializes an HTTP response body into a typed result, either with Json.net on a thread-pool
 * task or by streaming it through System.Text.Json.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace SolvaNex.Toolkit.Core.Extensions
{
    public static class WebServiceExtensions
    {
        /// <summary>
        /// Extension method on HttpResponseMessage that deserializes the content with Json.net
        /// using the Microsoft date format, optionally ignoring null values
        /// </summary>
        public static async Task<T> GetResult<T>(this HttpResponseMessage response, bool ignoreNulls = false)
        {
            var content = await response.Content.ReadAsStringAsync();

            T result = await Task.Run(() =>
            {
                // With Ignore, null JSON values are skipped, so the matching members keep their
                // default or initialized values.
                var nullHandling = ignoreNulls ? NullValueHandling.Ignore : NullValueHandling.Include;
                var setup = new JsonSerializerSettings() { NullValueHandling = nullHandling, DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
                return JsonConvert.DeserializeObject<T>(content, setup);
            });

            return result;
        }

        public static async Task<T> GetServiceResult<T>(this HttpResponseMessage response)
        {
            // Reading a stream lets System.Text.Json deserialize without first building a string;
            // default options apply, so property names match case-sensitively.
            var content = await response.Content.ReadAsStreamAsync();
            T result = await System.Text.Json.JsonSerializer.DeserializeAsync<T>(content);
            return result;
        }
    }

}
