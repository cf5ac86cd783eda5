/*
 * Holds the timeout, commsync and commlatency integers that TimeConfigReader reads, printed as
 * "timeout - sync - latency".
 */
namespace FlashLoader.Util.ConfigFile
{
    public struct FlashTimeValues 
    {
        public FlashTimeValues(int timeout, int commSync, int commLatency)
        {
            Timeout = timeout;
            CommSync = commSync;
            CommLatency = commLatency;
        }

        public int Timeout { get; set; }

        public int CommSync { get; set; }

        public int CommLatency { get; set; }

        public override string ToString()
        {
            return $"{Timeout} - {CommSync} - {CommLatency}";
        }
    }
}
