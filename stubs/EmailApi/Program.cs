// Stands in for the email server behind BathCheck's IBathCheckApi, which can't be had.
// POST /email and POST /email/auto store the request as an HTML file in outbox/ (a header comment
// with recipients, name, sender, method and image keys, then the email's HTML as it came) and
// answer with the file's name. GET /email/upload?objectkey=KEY answers with an upload URL on this
// server; PUT /uploads/KEY stores the body's bytes under uploads/KEY. The folder is EMAILAPI_FOLDER
// (environment or --EMAILAPI_FOLDER), else ~/.bathcheck-emailapi. It only listens on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace EmailApi
{
    /// <summary>The JSON body of IBathCheckApi's SendEmail and SendAutomatedEmail.</summary>
    public class EmailMessage
    {
        public string EmailAddress { get; set; }
        public string EmailHtml { get; set; }
        public string FullName { get; set; }
        public string SendResultsTo { get; set; }
        public string ToAutoEmailAddress { get; set; }
        public string Method { get; set; }
        public List<string> ImageUrls { get; set; }
    }

    public static class EmailServer
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        /// <summary>Builds the server; --urls (or ASPNETCORE_URLS) must name loopback addresses.</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var urls = builder.Configuration["urls"];
            if (string.IsNullOrWhiteSpace(urls))
            {
                builder.WebHost.UseUrls(urls = DefaultUrl);
            }
            foreach (var url in urls.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var host = BindingAddress.Parse(url).Host;
                if (host != "localhost" && !(IPAddress.TryParse(host, out var ip) && IPAddress.IsLoopback(ip)))
                {
                    throw new ArgumentException($"EmailApi only listens on loopback, not {url}");
                }
            }
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNameCaseInsensitive = true);

            var folder = builder.Configuration["EMAILAPI_FOLDER"];
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bathcheck-emailapi");
            }
            var outbox = Directory.CreateDirectory(Path.Combine(folder, "outbox")).FullName;
            var uploads = Directory.CreateDirectory(Path.Combine(folder, "uploads")).FullName;
            var gate = new object();
            var counter = 0;

            var app = builder.Build();

            IResult Store(EmailMessage m, string kind, string to, string method)
            {
                if (m == null)
                {
                    return Results.BadRequest("no email request");
                }
                var text = new StringBuilder("<!--\n");
                text.Append(Line("To", to)).Append(Line("Name", m.FullName));
                if (!string.IsNullOrWhiteSpace(m.EmailAddress))
                {
                    text.Append(Line("From", m.EmailAddress));
                }
                text.Append(Line("Method", method));
                text.Append(Line("Images", string.Join(", ", m.ImageUrls ?? new List<string>())));
                text.Append("-->\n").Append(m.EmailHtml ?? "");
                string name;
                lock (gate)
                {
                    name = $"{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}-{++counter:D4}-{kind}.html";
                    using (var file = new FileStream(Path.Combine(outbox, name), FileMode.CreateNew))
                    {
                        file.Write(new UTF8Encoding(false).GetBytes(text.ToString()));
                    }
                }
                Console.WriteLine($"[outbox] {name}");
                return Results.Text(name);
            }

            app.MapPost("/email", (EmailMessage m) => Store(m, "email", m?.SendResultsTo, m?.Method ?? "Email"));
            app.MapPost("/email/auto", (EmailMessage m) => Store(m, "auto", m?.ToAutoEmailAddress, m?.Method));

            app.MapGet("/email/upload", (HttpRequest request, string objectkey) =>
                BadKey(objectkey)
                    ? Results.BadRequest("bad object key")
                    : Results.Text($"{request.Scheme}://{request.Host}/uploads/{Uri.EscapeDataString(objectkey)}"));

            app.MapPut("/uploads/{key}", async (HttpRequest request, string key) =>
            {
                if (BadKey(key))
                {
                    return Results.BadRequest("bad object key");
                }
                using (var file = File.Create(Path.Combine(uploads, key)))
                {
                    await request.Body.CopyToAsync(file);
                }
                Console.WriteLine($"[upload] {key}");
                return Results.Ok();
            });

            Console.WriteLine($"[emailapi] folder {Path.GetFullPath(folder)}");
            return app;
        }

        // One "Key: value" header line: no line breaks, nothing that could close the comment early.
        private static string Line(string key, string value)
        {
            var line = $"{key}: {value}".Replace("\r", " ").Replace("\n", " ").TrimEnd();
            while (line.Contains("--"))
            {
                line = line.Replace("--", "- -");
            }
            return line + "\n";
        }

        private static bool BadKey(string key) =>
            string.IsNullOrWhiteSpace(key) || key.Contains("..") || key.IndexOfAny(new[] { '/', '\\', '\0' }) >= 0;
    }

    public static class Program
    {
        public static Task Main(string[] args) => EmailServer.Build(args).RunAsync();
    }
}
