// Stand-in for the outside embedded ORB library: its communication interfaces with real TCP, UDP and
// serial (System.IO.Ports) transports. Stream links carry frames: [sync chars 0x55] 0xA5 len(2) payload.
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Selrelix.SOLLALIO.EmbeddedORB.Communication
{
    public abstract class ORB_Communication
    {
        private readonly BlockingCollection<byte[]> _received = new BlockingCollection<byte[]>();

        /// <summary>When set (device side), received frames go here instead of the reply queue.</summary>
        internal Action<ORB_Communication, byte[]> FrameHandler;

        public abstract void close();

        /// <summary>Drops everything received and not yet read.</summary>
        public void resetReceptionHandler(bool discardReceived)
        {
            while (discardReceived && _received.TryTake(out _)) { }
        }

        internal abstract void send(byte[] payload);

        /// <summary>The next received payload, or null when none arrives within timeout ms.</summary>
        internal byte[] receive(int timeout)
        {
            return _received.TryTake(out var payload, timeout) ? payload : null;
        }

        protected void deliver(byte[] payload)
        {
            if (FrameHandler != null)
                FrameHandler(this, payload);
            else
                _received.Add(payload);
        }

        protected static void startReader(ThreadStart loop)
        {
            new Thread(() => { try { loop(); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        internal const byte StartByte = 0xA5;
        internal const byte SyncByte = 0x55;

        protected static byte[] frame(byte[] payload, int syncChars)
        {
            var frame = new byte[syncChars + 3 + payload.Length];
            for (var i = 0; i < syncChars; i++)
                frame[i] = SyncByte;
            frame[syncChars] = StartByte;
            frame[syncChars + 1] = (byte)payload.Length;
            frame[syncChars + 2] = (byte)(payload.Length >> 8);
            Buffer.BlockCopy(payload, 0, frame, syncChars + 3, payload.Length);
            return frame;
        }

        /// <summary>
        /// Reads frames until the link closes. read returns the byte count, 0 when nothing came yet,
        /// and -1 when the link is closed. Bytes before a start byte (sync chars) are skipped.
        /// </summary>
        protected void readFrames(Func<byte[], int, int, int> read)
        {
            var header = new byte[3];
            while (true)
            {
                if (!readExactly(read, header, 1))
                    return;
                if (header[0] != StartByte)
                    continue;
                if (!readExactly(read, header, 2))
                    return;
                var payload = new byte[header[0] | (header[1] << 8)];
                if (!readExactly(read, payload, payload.Length))
                    return;
                deliver(payload);
            }
        }

        private static bool readExactly(Func<byte[], int, int, int> read, byte[] buffer, int count)
        {
            for (var done = 0; done < count;)
            {
                var n = read(buffer, done, count - done);
                if (n < 0)
                    return false;
                done += n;
            }
            return true;
        }
    }

    /// <summary>A link that puts sync characters before each frame.</summary>
    public abstract class ORB_CommunicationSync : ORB_Communication
    {
        public int Synchronization { get; set; }
    }

    /// <summary>A link that waits LatencyTime ms before each frame it sends.</summary>
    public abstract class ORB_CommunicationLatency : ORB_CommunicationSync
    {
        public int LatencyTime { get; set; }
    }

    public class ORB_CommunicationTCP : ORB_Communication
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;

        internal ORB_CommunicationTCP(TcpClient client, Action<ORB_Communication, byte[]> frameHandler = null)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            FrameHandler = frameHandler;
            startReader(() => readFrames((buffer, offset, count) =>
            {
                var n = _stream.Read(buffer, offset, count);
                return n == 0 ? -1 : n;
            }));
        }

        public override void close() => _client.Close();

        internal override void send(byte[] payload)
        {
            var bytes = frame(payload, 0);
            _stream.Write(bytes, 0, bytes.Length);
        }
    }

    public class ORB_CommunicationUDP : ORB_Communication
    {
        private readonly UdpClient _udp = new UdpClient();

        internal ORB_CommunicationUDP(string address, int port)
        {
            _udp.Connect(address, port);
            startReader(() =>
            {
                while (true)
                {
                    try
                    {
                        IPEndPoint from = null;
                        deliver(_udp.Receive(ref from));
                    }
                    catch (SocketException)
                    {
                        // An unreachable port reported for an earlier datagram; keep listening.
                    }
                }
            });
        }

        public override void close() => _udp.Close();

        internal override void send(byte[] payload) => _udp.Send(payload, payload.Length);
    }

    public class ORB_CommunicationSerial : ORB_CommunicationLatency
    {
        private readonly SerialPort _port;

        internal ORB_CommunicationSerial(string portName, int baudRate, Parity parity, Action<ORB_Communication, byte[]> frameHandler = null)
        {
            _port = new SerialPort(portName, baudRate, parity, 8, StopBits.One) { ReadTimeout = 100 };
            _port.Open();
            FrameHandler = frameHandler;
            // DataReceived is not raised under Mono, so a thread reads the port.
            startReader(() => readFrames((buffer, offset, count) =>
            {
                try
                {
                    return _port.Read(buffer, offset, count);
                }
                catch (TimeoutException)
                {
                    return _port.IsOpen ? 0 : -1;
                }
            }));
        }

        public override void close() => _port.Close();

        internal override void send(byte[] payload)
        {
            Thread.Sleep(LatencyTime);
            var bytes = frame(payload, Synchronization);
            _port.Write(bytes, 0, bytes.Length);
        }
    }

    public static class ORB_CommunicationFactory
    {
        public static ORB_Communication createSerial(string portName, int baudRate, Parity parity)
        {
            return new ORB_CommunicationSerial(portName, baudRate, parity);
        }

        public static ORB_Communication createUSB(USB.SerialPortUSB_Info device, int baudRate, Parity parity)
        {
            return new ORB_CommunicationSerial(device.Device.PortName, baudRate, parity);
        }

        public static ORB_Communication createTCP(string address, int port)
        {
            return new ORB_CommunicationTCP(new TcpClient(address, port));
        }

        public static ORB_Communication createUDP(string address, int port)
        {
            return new ORB_CommunicationUDP(address, port);
        }
    }
}
