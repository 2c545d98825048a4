namespace BathCheck.Models
{
    /// <summary>
    /// Name and Value are free text; nothing here restricts either.
    /// </summary>
    public class ReviewAnswer
    {
        /// <summary>
        /// Name of the answer
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// The value of the answer
        /// </summary>
        public string Value { get; set; }
    }
}
