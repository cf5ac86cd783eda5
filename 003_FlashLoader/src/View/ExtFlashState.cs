namespace FlashLoader.View
{
    /// <summary>
    /// describes the state of the extended functions of a flash command like e.g verifying a program sum or cleanup of the flash
    /// </summary>
    public enum ExtFlashState
    {
        /// <summary>
        /// Command is at initial state
        /// </summary>
        Idle,

        /// <summary>
        /// Command is at ready state
        /// </summary>
        Ready
    }
}
