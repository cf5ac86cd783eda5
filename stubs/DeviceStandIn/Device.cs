// A plain stand-in for the embedded device: its boot loader and application modes, its FlashControl,
// Device and Applications objects and the state they keep while it runs. The function codes come
// from the standard interfaces' enums by member name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Selrelix.SOLLALIO.EmbeddedORB;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using SOLLALIO.StdInterfaces.Applications;
using SOLLALIO.StdInterfaces.Device;
using SOLLALIO.StdInterfaces.FlashControl;

namespace DeviceStandIn
{
    public enum DeviceMode { BootLoader, Application }

    public class Device
    {
        private readonly string _password;
        private readonly Dictionary<string, Type> _objects = new Dictionary<string, Type>
        {
            { "FlashControl", typeof(eFlashControlFunctionCodes) },
            { "Device", typeof(eDeviceFunctionCodes) },
            { "Applications", typeof(eApplicationsFunctionCodes) }
        };

        public Device(uint address, string locationPrefix, string password)
        {
            Address = address;
            LocationPrefix = locationPrefix;
            _password = password;
        }

        public uint Address { get; }
        public string LocationPrefix { get; }
        public DeviceMode Mode { get; set; }
        public uint? DeviceId { get; set; }
        public byte[] DeviceTypes { get; set; }
        public sApplicationInfo? ApplicationInfo { get; set; }
        public List<byte[]> Application { get; } = new List<byte[]>();
        public byte[] FileSystem { get; private set; } = new byte[0];
        public float Progress { get; private set; }
        private string _targetApplicationName = "";

        public void Serve(int port, string serialPort = null, int baudRate = 115200)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            background(() =>
            {
                while (true)
                    new ORB_CommunicationTCP(listener.AcceptTcpClient(), handle);
            });
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            background(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    try
                    {
                        var reply = serve(EIOP_Message.Parse(udp.Receive(ref from)));
                        if (reply != null)
                            udp.Send(reply, reply.Length, from);
                    }
                    catch (SocketException) { }
                }
            });
            if (serialPort != null)
                new ORB_CommunicationSerial(serialPort, baudRate, Parity.None, handle);
        }

        private void handle(ORB_Communication link, byte[] payload)
        {
            var reply = serve(EIOP_Message.Parse(payload));
            if (reply != null)
                link.send(reply);
        }

        private static void background(ThreadStart loop) => new Thread(loop) { IsBackground = true }.Start();

        /// <summary>Requests to another address get no reply; the reply otherwise.</summary>
        private byte[] serve(EIOP_Message request)
        {
            if (request.IsReply || (request.Destination != Address && request.Destination != uint.MaxValue))
                return null;
            var reply = request.Reply(Address);
            lock (this)
            {
                var name = objectName(request.Text);
                Console.WriteLine($"{Mode}: {request.Kind} {request.Text}" +
                                  (request.Kind == EIOP_Kind.Invoke && name != null ? " " + Enum.GetName(_objects[name], request.Code) : ""));
                if (request.Kind == EIOP_Kind.Hello)
                {
                    if (request.Text != LocationPrefix)
                        return error(reply, "eEIOP_ERROR_LOCATION_NOT_FOUND");
                    reply.Text = Mode + " DeviceStandIn 1.0";
                }
                else if (name == null)
                    return error(reply, "eEIOP_ERROR_OBJECT_NOT_FOUND");
                else if (request.Kind == EIOP_Kind.Invoke)
                {
                    var result = new MemoryStream();
                    try
                    {
                        invoke(name, request.Code, new BinaryReader(new MemoryStream(request.Data)), new BinaryWriter(result));
                        reply.Data = result.ToArray();
                    }
                    catch (DeviceError ex)
                    {
                        reply.Status = EIOP_Status.ExecError;
                        reply.Code = (int)ex.Code;
                        reply.Text = ex.Message;
                    }
                }
                return reply.ToBytes();
            }
        }

        private static byte[] error(EIOP_Message reply, string eiopError)
        {
            reply.Status = EIOP_Status.EiopError;
            reply.Text = eiopError;
            return reply.ToBytes();
        }

        /// <summary>The object's name when it exists in the current mode, else null.</summary>
        private string objectName(string identifier)
        {
            var prefix = LocationPrefix == "" ? "" : LocationPrefix + "::";
            if (!identifier.StartsWith(prefix))
                return null;
            var name = identifier.Substring(prefix.Length);
            if (name == "FlashControl" || (name == "Device" && Mode == DeviceMode.Application) ||
                (name == "Applications" && Mode == DeviceMode.BootLoader))
                return name;
            return null;
        }

        private void invoke(string name, int code, BinaryReader arguments, BinaryWriter result)
        {
            switch (Enum.GetName(_objects[name], code))
            {
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_getDeviceId):
                    result.Write(DeviceId ?? throw notSet("DeviceId"));
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_setDeviceId):
                    var id = arguments.ReadUInt32();
                    authorize(arguments.ReadString());
                    DeviceId = id;
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_getDeviceTypes):
                    var types = DeviceTypes ?? throw notSet("DeviceTypes");
                    result.Write(types.Length);
                    result.Write(types);
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_setDeviceTypes):
                    types = arguments.ReadBytes(arguments.ReadInt32());
                    authorize(arguments.ReadString());
                    DeviceTypes = types;
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_getApplicationInfo):
                    var info = ApplicationInfo ?? throw notSet("ApplicationInfo");
                    result.Write(info.Name);
                    result.Write(info.Version);
                    result.Write(info.BuildNr);
                    result.Write(info.DeviceType);
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_setApplicationInfo):
                    ApplicationInfo = new sApplicationInfo(arguments.ReadString(), arguments.ReadString(), arguments.ReadString(), arguments.ReadByte());
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_eraseApplicationInfo):
                    ApplicationInfo = null;
                    Application.Clear();
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_writeApplication):
                    Application.Add(arguments.ReadBytes(arguments.ReadInt32()));
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_startApplication):
                    if (ApplicationInfo == null)
                        throw new DeviceError(eSkeletonExecutionError.EXECUTION_ERROR, "No application stored");
                    Mode = DeviceMode.Application;
                    break;
                case nameof(eFlashControlFunctionCodes.eFlashControlFC_startBootLoader):
                    Mode = DeviceMode.BootLoader;
                    break;
                case nameof(eDeviceFunctionCodes.eDeviceFC_reset):
                    var resetCode = arguments.ReadInt32();
                    if (resetCode >= 1 && resetCode <= 4)
                        Mode = DeviceMode.BootLoader;
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_eraseFileSystem):
                    FileSystem = new byte[0];
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_writeFileSystem):
                    var offset = (int)arguments.ReadUInt32();
                    var data = arguments.ReadBytes(arguments.ReadInt32());
                    if (FileSystem.Length < offset + data.Length)
                    {
                        var grown = FileSystem;
                        Array.Resize(ref grown, offset + data.Length);
                        FileSystem = grown;
                    }
                    Buffer.BlockCopy(data, 0, FileSystem, offset, data.Length);
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_getNumOfApplications):
                    result.Write(images().Count);
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_getApplicationName):
                    var index = arguments.ReadByte();
                    var found = images();
                    if (index >= found.Count)
                        throw new DeviceError(eSkeletonExecutionError.EXECUTION_ERROR, "No application " + index);
                    result.Write(found[index].Info.Name);
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_set_TargetApplicationName):
                    _targetApplicationName = arguments.ReadString();
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_flashTargetApplication):
                    var image = images().Find(candidate => candidate.Info.Name == _targetApplicationName);
                    if (image.Data == null)
                        throw new DeviceError(eSkeletonExecutionError.EXECUTION_ERROR, "No application " + _targetApplicationName);
                    flashFromFileSystem(image.Info, image.Data);
                    break;
                case nameof(eApplicationsFunctionCodes.eApplicationsFC_get_ProgressBar):
                    result.Write(Progress);
                    break;
                default:
                    throw new DeviceError(eSkeletonExecutionError.EXECUTION_ERROR, "Function not supported");
            }
        }

        /// <summary>
        /// Copies the image in as the application, 118 bytes a step, then restarts into it.
        /// </summary>
        private void flashFromFileSystem(sApplicationInfo info, byte[] data)
        {
            Progress = 0;
            ApplicationInfo = null;
            Application.Clear();
            background(() =>
            {
                for (var done = 0; done < data.Length; done += 118)
                {
                    Thread.Sleep(20);
                    lock (this)
                    {
                        var packet = new byte[Math.Min(118, data.Length - done)];
                        Buffer.BlockCopy(data, done, packet, 0, packet.Length);
                        Application.Add(packet);
                        Progress = (float)(done + packet.Length) / data.Length;
                    }
                }
                lock (this)
                {
                    ApplicationInfo = info;
                    Progress = 1;
                }
                Thread.Sleep(1500);
                lock (this)
                    Mode = DeviceMode.Application;
            });
        }

        /// <summary>
        /// The BTA images in the file system: "BTA", length (4), CRC (2), name (14), pad, type,
        /// version (8), build number (8), then the data.
        /// </summary>
        private List<(sApplicationInfo Info, byte[] Data)> images()
        {
            var found = new List<(sApplicationInfo, byte[])>();
            var fs = FileSystem;
            for (var i = 0; i + 41 <= fs.Length; i++)
            {
                if (fs[i] != 'B' || fs[i + 1] != 'T' || fs[i + 2] != 'A')
                    continue;
                var length = BitConverter.ToUInt32(fs, i + 3);
                if (i + 41 + length > fs.Length)
                    continue;
                var data = new byte[length];
                Buffer.BlockCopy(fs, i + 41, data, 0, data.Length);
                found.Add((new sApplicationInfo(text(fs, i + 9, 14), text(fs, i + 25, 8), text(fs, i + 33, 8), fs[i + 24]), data));
                i += 40 + (int)length;
            }
            return found;
        }

        private static string text(byte[] bytes, int offset, int length) => Encoding.ASCII.GetString(bytes, offset, length).Split('\0')[0];

        private void authorize(string authorization)
        {
            if (authorization != _password)
                throw new DeviceError(eSkeletonExecutionError.AUTHORIZATION_ERROR, "Wrong authorization");
        }

        private static DeviceError notSet(string what) => new DeviceError(eSkeletonExecutionError.INITIALIZATION_ERROR, what + " not set");

        private class DeviceError : Exception
        {
            public DeviceError(eSkeletonExecutionError code, string message) : base(message) => Code = code;
            public eSkeletonExecutionError Code { get; }
        }
    }
}
