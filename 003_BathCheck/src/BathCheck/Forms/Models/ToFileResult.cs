/*
 * Immutable pair of an error flag and a result string, both set once in the constructor.
 */
namespace BathCheck.Forms.Models
{
    public class ToFileResult
    {
        public bool IsError { get; private set; }

        public string Result { get; private set; }

        public ToFileResult(bool isError, string result)
        {
            IsError = isError;
            Result = result;
        }
    }
}
