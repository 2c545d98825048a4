using System.Collections.Generic;

namespace BathCheck.Models
{
    /// <summary>
    /// An email built from the results: its HTML body and its photos as base64 strings.
    /// </summary>
    public class Email
    {
        public string Html { get; set; }
        public List<string> Attachments { get; set; }
    }
}
