using System.Collections.Generic;

namespace BathCheck.Models
{
    /// <summary>
    /// Models the data from the send email - web fronted to be sent as email
    /// </summary>
    public class EmailRequest
    {
        /// <summary>
        /// All fields are plain strings with no validation here; any left unset stays null, not
        /// empty.
        /// </summary>
        public string EmailAddress { get; set; }
        public string EmailHtml { get; set; }
        public string FullName { get; set; }
        public string SendResultsTo { get; set; }
        public string ToAutoEmailAddress { get; set; }
        public string Method { get; set; }

        //Non stored item that just holds Image Urls
        public List<string> ImageUrls { get; set; }
    }
}
