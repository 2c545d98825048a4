// Stand-in for the Xamarin.Essentials device API: the gallery is Pictures/ and the camera is
// Camera/ in the device folder; picking or capturing gives the newest image there, or null (as a
// cancelled picker does) when there is none.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The photo gallery and the camera.
    /// </summary>
    public static class MediaPicker
    {
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".heic" };

        /// <summary>
        /// The newest image in the gallery (Pictures/), or null when there is none.
        /// </summary>
        public static Task<FileResult> PickPhotoAsync()
        {
            return Task.FromResult(Newest("Pictures"));
        }

        /// <summary>
        /// The newest image from the camera (Camera/), or null when there is none.
        /// </summary>
        public static Task<FileResult> CapturePhotoAsync()
        {
            return Task.FromResult(Newest("Camera"));
        }

        private static FileResult Newest(string folder)
        {
            var newest = new DirectoryInfo(DeviceFolder.Folder(folder))
                .EnumerateFiles()
                .Where(file => ImageExtensions.Contains(file.Extension, StringComparer.OrdinalIgnoreCase))
                .OrderByDescending(file => file.LastWriteTimeUtc)
                .ThenBy(file => file.Name, StringComparer.Ordinal)
                .FirstOrDefault();

            return newest == null ? null : new FileResult(newest.FullName);
        }
    }

    /// <summary>
    /// A file the user picked.
    /// </summary>
    public class FileResult
    {
        internal FileResult(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        /// <summary>The file's name, without its folder.</summary>
        public string FileName { get; }

        /// <summary>The file's full path.</summary>
        public string FullPath { get; }

        /// <summary>
        /// Opens the file for reading; the caller disposes the stream.
        /// </summary>
        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }
}
