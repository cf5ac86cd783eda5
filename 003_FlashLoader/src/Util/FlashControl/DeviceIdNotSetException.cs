/*
 * Exception signalling that the device has no device ID set.
 */
namespace FlashLoader.Util.FlashControl
{
    public class DeviceIdNotSetException : Exception
    {
        public DeviceIdNotSetException()
            : base("DeviceId was not set on the device.")
        {
        }
    }
}
