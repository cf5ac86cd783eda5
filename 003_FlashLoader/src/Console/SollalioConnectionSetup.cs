/*
 * Holds the SOLLALIO connection values gathered while parsing. It defaults to empty strings, zero
 * numbers, a remote address of UInt32.MaxValue and a timeout from the application settings.
 */
using FlashLoader_PRJ.Properties;
using System;

namespace FlashLoader.Console
{
    public class SollalioConnectionSetup
    {
        public SollalioConnectionSetup()
        {
            CommandLineConection = String.Empty;
            RemoteAddress = UInt32.MaxValue;
            LocalAddress = 0x0;
            LocationPrefix = String.Empty;
            Retries = 0;
            SyncCharsNbr = 0;
            LatencyTime = 0;
            Timeout = FlashLoader_PRJ.Properties.Settings.Default.SollalioCommunicationTimeOut;
        }

        /// <summary>
        /// Receives the connection text that CommandManager.CreateOrbComm recognised on the command
        /// line.
        /// </summary>
        public string CommandLineConection { get; set; }

        public uint RemoteAddress { get; set; }

        public uint LocalAddress { get; set; }

        public string LocationPrefix { get; set; }

        public int Retries { get; set; }

        public int SyncCharsNbr { get; set; }

        public int Timeout { get; set; }

        public int LatencyTime { get; set; }
    }
}
