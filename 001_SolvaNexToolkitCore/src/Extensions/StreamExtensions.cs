/*
 * Stream helpers: a buffered read of a stream's remaining bytes into an array, base64 conversion
 * built on that read, and an asynchronous copy of a whole stream into a file.
 */
using System.IO;
using System.Threading.Tasks;

namespace SolvaNex.Toolkit.Core.Extensions
{
    public static class StreamExtensions
    {
        public static byte[] ReadToEnd(this Stream input)
        {

            int bufferSize = 16 * 1024; //16k buffer
            byte[] buffer = new byte[bufferSize];
            int read;
            using (MemoryStream ms = new MemoryStream())
            {
                // Read returns 0 only at end of stream, so partial reads keep being appended until
                // then; a stream already at its end yields an empty array.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reads the stream from its current position to the end and returns it as base64.
        /// </summary>
        public static string ConvertToBase64(this Stream input)
        {
            return System.Convert.ToBase64String(input.ReadToEnd());
        }

        public static async Task WriteStreamToFile(this Stream inputStream, string filePath, bool createDirectoryIfDoesntExist = true)
        {
            int bufferSize = 16 * 1024; //16k

            if (createDirectoryIfDoesntExist && !Directory.Exists(Path.GetDirectoryName(filePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            }

            // FileMode.Create overwrites any existing file, and the final true requests
            // asynchronous I/O for the copy below.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Write, bufferSize, true))
            {
                // Rewinding means the whole stream is written whatever its current position, so
                // the input must support seeking.
                inputStream.Seek(0, SeekOrigin.Begin);

                await inputStream.CopyToAsync(fileStream);
            }
        }
    }
}
