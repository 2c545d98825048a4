namespace BathCheck.Models
{
    /// <summary>
    /// Plain holder; Name, Data and FilePath are independent and may each be null.
    /// </summary>
    public class Image
    {
        /// <summary>
        /// The name of the file
        /// </summary>
        public string Name { get; set; }
        public string Data { get; set; }
        public string FilePath { get; set; }
    }
}
