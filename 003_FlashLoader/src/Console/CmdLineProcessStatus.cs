/*
 * Carries the exit code and any caught exception from command processing back to the caller.
 */
using System;

namespace FlashLoader.Console
{
    public class CmdLineProcessStatus
    {
        public Exception Exception { get; set; }
        public ExitCode ExitCode { get; set; }
    }
}
