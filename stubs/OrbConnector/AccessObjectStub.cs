// Stand-in for the outside OrbConnector library: access to a device's standard objects over an
// existing link.
using global::SOLLALIO.StdInterfaces.Applications;
using Selrelix.SOLLALIO.EmbeddedORB;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;

namespace Selrelix.SOLLALIO.OrbConnector
{
    public class AccessObjectStub
    {
        /// <summary>Locates the device's Applications object; throws when the device has none.</summary>
        public AccessObjectStub(ORB_Communication communication, uint localAddress, uint remoteAddress)
        {
            var client = new EmbeddedORBClient(communication, localAddress) { InterfaceTimeoutRelay = true };
            StdApplications = (ApplicationsStub)client.locate(remoteAddress, "Applications", typeof(ApplicationsStub));
        }

        public ApplicationsStub StdApplications { get; }
    }
}
