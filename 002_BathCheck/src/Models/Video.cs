/*
 * Plain data holder for a video's link, image and name.
 */
namespace BathCheck.Models
{
    public class Video
    {
        public string Link { get; set; }
        public string Image { get; set; }
        public string Name { get; set; }
    }
}
