using System.IO;

namespace BathCheck.Services
{
    /// <summary>
    /// A photo picked or taken on the device: its file name and an open stream of its bytes,
    /// owned by whoever receives it.
    /// </summary>
    public class Photo
    {
        public string Name { get; set; }
        public Stream Data { get; set; }
    }
}
