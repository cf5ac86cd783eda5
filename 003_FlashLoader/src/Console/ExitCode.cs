namespace FlashLoader.Console
{
    /// <summary>
    /// Exit status provided to the operating system.
    /// Each exit code uses a different range of numbers to easily distinguish between 
    /// the origin of the cause for the termination.
    /// </summary>
    public enum ExitCode
    {
        /// <summary>
        /// Success
        /// </summary>
        Success = 0,

        /// <summary>
        /// ### Communication Failed
        /// 1) verification error
        /// 2) writing error
        /// 3) communication error
        /// 4) app not running
        /// </summary>
        CommunicationFailed = 1,

        /// <summary>
        /// ### Invalid CmdLine Args
        /// 1) wrong command argument
        /// </summary>
        InvalidCmdLineArgs = 2,

        /// <summary>
        /// 1) There are too many cmd line arguments or too few
        /// </summary>
        CommandLineArgsNotFit = 3,

        /// <summary>
        /// 1) if no mode is given, but it is required.
        /// 2) firmware installed, tried in system mode.
        /// 3) only Loader in the device, but S-Record is usual HEX.
        /// 4) firmware is not installed (no default application), but PDD or other things have to be updated before.
        /// </summary>
        InvalidDeviceMode = 4,

        /// <summary>
        /// 1) Flash Mode in the device is not available (connection failed)
        /// </summary>
        FailedToEnterFlashMode = 5,

        /// <summary>
        /// 1) The values for address and crc are wrong.
        /// </summary>
        InvalidMethParameter = 6,

        /// <summary>
        /// These numbers reach the operating system as the process exit status, so scripts that
        /// call the tool compare against them; changing an existing value breaks those callers.
        /// </summary>
        InvalidFile = 7,

        /// <summary>
        /// 1) The file does not exist
        /// </summary>
        FileNotFound = 8,

        /// <summary>
        /// 1) Entry address is invalid
        /// </summary>
        StartAppFailed = 9,

        /// <summary>
        /// 1) hardware error (cannot write into flash), programming
        /// </summary>
        ProgramError = 10,

        /// <summary>
        /// This code is separate from CommunicationFailed (1), even though that member's summary
        /// also lists a verification error.
        /// </summary>
        VerifyError = 11,

        /// <summary>
        /// Codes 12 to 14 continue the consecutive numbering without gaps.
        /// </summary>
        AppInfoNotSet = 12,
        DeviceTypesNotSet = 13,
        /// <summary>
        /// Add new codes after 14 so that every existing value stays the same.
        /// </summary>
        DeviceIdNotSet = 14
    }
}
