// Stand-in for the outside embedded ORB client library (Selrelix.SOLLALIO.EmbeddedORB), written from
// its callers in this repository: one request and one reply per call, with timeout and retries.
using System;
using System.IO;
using System.Threading;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;

namespace Selrelix.SOLLALIO.EmbeddedORB
{
    /// <summary>What a device answers to hello.</summary>
    public struct ORB_Information
    {
        public string a_osIdentification;
        public uint a_uiAddress;
    }

    /// <summary>An error of the ORB protocol itself; the message reads "EIOP error: eEIOP_ERROR_...".</summary>
    public class EmbeddedORBException : Exception
    {
        public EmbeddedORBException(string message) : base(message) { }
    }

    public enum eSkeletonExecutionError
    {
        INITIALIZATION_ERROR = 1,
        AUTHORIZATION_ERROR = 2,
        EXECUTION_ERROR = 3
    }

    /// <summary>The remote object was reached but its function failed.</summary>
    public class EIOP_ExecException : Exception
    {
        public EIOP_ExecException(eSkeletonExecutionError code, string message)
            : base("EIOP execution error " + code + ": " + message)
        {
            SkeletonExecutionErrorCode = code;
        }

        public eSkeletonExecutionError SkeletonExecutionErrorCode { get; }
    }

    /// <summary>Base of the client proxies: each call goes to the bound remote object.</summary>
    public abstract class ORB_Stub
    {
        private EmbeddedORBClient _client;
        private uint _remoteAddress;
        private string _objectIdentifier;

        internal void bind(EmbeddedORBClient client, uint remoteAddress, string objectIdentifier)
        {
            _client = client;
            _remoteAddress = remoteAddress;
            _objectIdentifier = objectIdentifier;
        }

        protected BinaryReader call(int functionCode, Action<BinaryWriter> writeArguments = null)
        {
            var arguments = new MemoryStream();
            writeArguments?.Invoke(new BinaryWriter(arguments));
            var result = _client.invoke(_remoteAddress, _objectIdentifier, functionCode, arguments.ToArray());
            return new BinaryReader(new MemoryStream(result));
        }
    }

    public class EmbeddedORBClient
    {
        private static int _lastRequestId;

        public EmbeddedORBClient(ORB_Communication communicationInterface, uint localAddress)
        {
            CommunicationInterface = communicationInterface;
            LocalAddress = localAddress;
        }

        public ORB_Communication CommunicationInterface { get; set; }
        public uint LocalAddress { get; }

        /// <summary>Time in ms to wait for the reply to one request.</summary>
        public int Timeout { get; set; } = 1000;

        /// <summary>Resends of a request that got no reply in time.</summary>
        public int Retries { get; set; }

        /// <summary>When set, the interface waits Timeout for a reply, otherwise InterfaceTimeout.</summary>
        public bool InterfaceTimeoutRelay { private get; set; }
        public int InterfaceTimeout { private get; set; } = 1000;

        public ORB_Information hello(uint remoteAddress, string locationPrefix)
        {
            var reply = request(new EIOP_Message(EIOP_Kind.Hello, remoteAddress, locationPrefix ?? ""));
            return new ORB_Information { a_osIdentification = reply.Text, a_uiAddress = reply.Source };
        }

        /// <summary>Returns an instance of stubType bound to the remote object.</summary>
        public object locate(uint remoteAddress, string objectIdentifier, Type stubType)
        {
            try
            {
                request(new EIOP_Message(EIOP_Kind.Locate, remoteAddress, objectIdentifier));
            }
            catch (EmbeddedORBException ex)
            {
                throw new Exception("Unable to locate " + objectIdentifier, ex);
            }
            var stub = (ORB_Stub)Activator.CreateInstance(stubType);
            stub.bind(this, remoteAddress, objectIdentifier);
            return stub;
        }

        internal byte[] invoke(uint remoteAddress, string objectIdentifier, int functionCode, byte[] arguments)
        {
            return request(new EIOP_Message(EIOP_Kind.Invoke, remoteAddress, objectIdentifier) { Code = functionCode, Data = arguments }).Data;
        }

        private EIOP_Message request(EIOP_Message message)
        {
            var communication = CommunicationInterface ?? throw new EmbeddedORBException("EIOP error: eEIOP_ERROR_NO_INTERFACE");
            message.RequestId = (uint)Interlocked.Increment(ref _lastRequestId);
            message.Source = LocalAddress;
            var timeout = InterfaceTimeoutRelay ? Timeout : InterfaceTimeout;
            lock (communication)
            {
                for (var attempt = 0; attempt <= Retries; attempt++)
                {
                    communication.send(message.ToBytes());
                    var deadline = Environment.TickCount + timeout;
                    for (var left = timeout; left > 0; left = deadline - Environment.TickCount)
                    {
                        var payload = communication.receive(left);
                        if (payload == null)
                            break;
                        var reply = EIOP_Message.Parse(payload);
                        // Late replies to earlier requests are dropped.
                        if (!reply.IsReply || reply.RequestId != message.RequestId)
                            continue;
                        if (reply.Status == EIOP_Status.EiopError)
                            throw new EmbeddedORBException("EIOP error: " + reply.Text);
                        if (reply.Status == EIOP_Status.ExecError)
                            throw new EIOP_ExecException((eSkeletonExecutionError)reply.Code, reply.Text);
                        return reply;
                    }
                }
            }
            throw new EmbeddedORBException("EIOP error: eEIOP_ERROR_TIMEOUT");
        }
    }
}
