/*
 * Exception signalling that the device has no device types set.
 */
namespace FlashLoader.Util.FlashControl
{
    public class DeviceTypesNotSetException : Exception
    {
        public DeviceTypesNotSetException()
            : base("DeviceTypes are not set on the device.")
        {
        }
    }
}
