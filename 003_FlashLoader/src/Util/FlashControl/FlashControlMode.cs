namespace FlashLoader.Util.FlashControl
{
    /// <summary>
    /// The mode of device's current state (!= the state defined in the firmware source code)
    /// </summary>
    public enum FlashControlMode
    {
        /// <summary>
        /// initial state (no connection)
        /// </summary>
        NoConnection = 0,

        /// <summary>
        /// active in flash mode (Loader active)
        /// </summary>
        SystemConnection = 1,

        /// <summary>
        /// wait for flash mode request (firmware active)
        /// </summary>
        FlashConnection = 2,
    }
}
