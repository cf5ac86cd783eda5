/*
 * Exception signalling that the device has no application information set.
 */
namespace FlashLoader.Util.FlashControl
{
    public class ApplicationInfoNotSetException : Exception
    {
        public ApplicationInfoNotSetException()
            : base("ApplicationInfo is not set on the device.")
        {
        }
    }
}
