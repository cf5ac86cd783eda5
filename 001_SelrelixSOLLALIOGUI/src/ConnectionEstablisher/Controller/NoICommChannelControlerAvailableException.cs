/*
 * Thrown by ConnectionEstablisherController's constructor when its assembly scan finds no
 * ICommChannelControler class.
 */
using System;

namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Controller
{
    public class NoICommChannelControlerAvailableException : System.Exception
    {
        public NoICommChannelControlerAvailableException():
            base("No ICommChannelControler Channels available in the executing Assembly")
        {
        }
    }
}
