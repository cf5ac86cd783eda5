// Stand-in for the outside embedded ORB library: the wire format of its requests and replies, shared
// by the client and the device stand-in.
using System.IO;

namespace Selrelix.SOLLALIO.EmbeddedORB
{
    internal enum EIOP_Kind : byte { Hello = 1, Locate = 2, Invoke = 3 }

    internal enum EIOP_Status : byte { Ok = 0, EiopError = 1, ExecError = 2 }

    /// <summary>
    /// One request or reply. Text carries the location prefix (hello), the object identifier
    /// (locate, invoke), the identification (hello reply) or the error; Code the function code or
    /// the execution error; Data the arguments or the result.
    /// </summary>
    internal class EIOP_Message
    {
        public EIOP_Kind Kind;
        public bool IsReply;
        public uint RequestId;
        public uint Source;
        public uint Destination;
        public EIOP_Status Status;
        public string Text = "";
        public int Code;
        public byte[] Data = new byte[0];

        public EIOP_Message() { }

        public EIOP_Message(EIOP_Kind kind, uint destination, string text)
        {
            Kind = kind;
            Destination = destination;
            Text = text;
        }

        public EIOP_Message Reply(uint source)
        {
            return new EIOP_Message { Kind = Kind, IsReply = true, RequestId = RequestId, Source = source, Destination = Source };
        }

        public byte[] ToBytes()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write((byte)Kind);
            writer.Write(IsReply);
            writer.Write(RequestId);
            writer.Write(Source);
            writer.Write(Destination);
            writer.Write((byte)Status);
            writer.Write(Text);
            writer.Write(Code);
            writer.Write(Data.Length);
            writer.Write(Data);
            return stream.ToArray();
        }

        public static EIOP_Message Parse(byte[] payload)
        {
            var reader = new BinaryReader(new MemoryStream(payload));
            return new EIOP_Message
            {
                Kind = (EIOP_Kind)reader.ReadByte(),
                IsReply = reader.ReadBoolean(),
                RequestId = reader.ReadUInt32(),
                Source = reader.ReadUInt32(),
                Destination = reader.ReadUInt32(),
                Status = (EIOP_Status)reader.ReadByte(),
                Text = reader.ReadString(),
                Code = reader.ReadInt32(),
                Data = reader.ReadBytes(reader.ReadInt32())
            };
        }
    }
}
