/*
 * Reads and writes a BTA application image. The file has a 41-byte header (marker, data length,
 * CRC, name, type, version, build number) followed by the raw data packets. saveFile writes
 * placeholders, appends every packet while summing lengths and feeding a CRC16, then seeks back to
 * fill in length and CRC. loadFile checks the marker, reads the header, reads the data in 118-byte
 * packets and compares a recomputed CRC with the stored one.
 */
using FlashLoader.Util.Data.Protection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FlashLoader.Util.Data.ApplicationFile
{
    public class ApplicationFile
    {
        #region member variables
        private static System.Text.ASCIIEncoding as_oEncoding = new System.Text.ASCIIEncoding();
        /// <summary>
        /// These public fields back the properties below; saveFile and loadFile use the fields
        /// directly.
        /// </summary>
        public string a_osName = null;
        public Byte a_bType = 0;
        public string a_osVersion = null;
        public string a_osBuildNr = null;
        #endregion

        #region properties
        public string ApplicationName
        {
            get { return a_osName; }
            set { a_osName = value; }
        }

        public byte ApplicationType
        {
            get { return a_bType; }
            set { a_bType = value; }
        }

        public string ApplicationVersion
        {
            get { return a_osVersion; }
            set { a_osVersion = value; }
        }

        public string ApplicationBuildNr
        {
            get { return a_osBuildNr; }
            set { a_osBuildNr = value; }
        }

        /// <summary>
        /// Returned by reference: callers fill this list before saveFile, and loadFile clears and
        /// refills it.
        /// </summary>
        List<Byte[]> a_oApplicationDataPackets = new List<Byte[]>();
        public List<byte[]> ApplicationDataPackets
        {
            get { return a_oApplicationDataPackets; }
        }
        #endregion

        #region constructors
        public ApplicationFile()
        {

        }
        #endregion

        #region methods
        #region public methods
        public void saveFile(String p_osApplicationFile)
        {
            CRC16 a_oCRC = new CRC16();

            using BinaryWriter a_oFileWriter = new BinaryWriter(new StreamWriter(p_osApplicationFile).BaseStream);

            UInt32 a_uiDataBytes = 0;

            a_oFileWriter.Write(getStringBytes("BTA", 3));

            // Six zero bytes reserve room for the 4-byte data length and the 2-byte CRC, which are
            // filled in after the packets.
            a_oFileWriter.Write(getStringBytes("", 6));
            // Fixed-width fields: longer strings are cut and shorter ones padded with zeros.
            a_oFileWriter.Write(getStringBytes(this.a_osName, 14));
            a_oFileWriter.Write(getStringBytes("", 1));
            a_oFileWriter.Write(this.a_bType);
            a_oFileWriter.Write(getStringBytes(this.a_osVersion, 8));
            a_oFileWriter.Write(getStringBytes(this.a_osBuildNr, 8));

            foreach (byte[] a_oDataBytes in a_oApplicationDataPackets)
            {
                a_oFileWriter.Write(a_oDataBytes);
                a_uiDataBytes += (uint)a_oDataBytes.Length;
                a_oCRC.addData(a_oDataBytes);
            }

            // Offset 3 is just past the marker; the length and CRC are written little-endian and
            // overwrite exactly the six reserved bytes.
            a_oFileWriter.Seek(3, SeekOrigin.Begin);
            a_oFileWriter.Write(a_uiDataBytes);
            a_oFileWriter.Write(a_oCRC.CRC);

            a_oFileWriter.Flush();
            a_oFileWriter.Close();
        }

        public void loadFile(String p_osApplicationFile)
        {
            CRC16 a_oCRC = new CRC16();

            using BinaryReader a_oFileReader = new BinaryReader(new StreamReader(p_osApplicationFile).BaseStream);

            UInt32 a_uiDataBytes = 0;
            UInt32 a_uiFileCRC = 0;

 
            // The marker is checked before the list is cleared, so a file with a wrong marker
            // leaves the previous packets in place.
            if (!as_oEncoding.GetString(a_oFileReader.ReadBytes(3)).Equals("BTA"))
            {
                throw new Exception("Invalid BTA file");
            }

            a_oApplicationDataPackets.Clear();
            
            a_uiDataBytes = a_oFileReader.ReadUInt32();
            a_uiFileCRC = a_oFileReader.ReadUInt16();
            a_osName = getStringFromBytes(a_oFileReader.ReadBytes(14));
            // The first single-byte read consumes the zero byte written after the name; the second
            // reads the actual type.
            a_bType = (Byte)a_oFileReader.ReadBytes(1).GetValue(0);
            a_bType = (Byte)a_oFileReader.ReadBytes(1).GetValue(0);
            a_osVersion = getStringFromBytes(a_oFileReader.ReadBytes(8));
            a_osBuildNr = getStringFromBytes(a_oFileReader.ReadBytes(8));

            // Packets are read 118 bytes at a time until the stored length is covered: a length of
            // 236 gives two reads and 300 gives three. Each read asks for 118 bytes and gets fewer
            // only where the file ends.
            for (UInt32 a_uiCurrentByteCount = 0; a_uiCurrentByteCount < a_uiDataBytes; a_uiCurrentByteCount += 118)
            {
                Byte[] a_abtPacketBytes = a_oFileReader.ReadBytes(118);
                a_oApplicationDataPackets.Add(a_abtPacketBytes);
                a_oCRC.addData(a_abtPacketBytes);
            }

            a_oFileReader.Close();

            // The CRC is compared after all packets are stored, so on a mismatch the object
            // already holds the loaded data when the exception is thrown.
            if (a_uiFileCRC != a_oCRC.CRC)
            {
                throw new Exception("CRC Error in BTA file");
            }
        }
        #endregion

        #region private methods
        private byte[] getStringBytes(String p_osString, byte p_bStringSize)
        {
            // Example: "AB" with size 4 gives 0x41 0x42 0x00 0x00; a 20-character name with size
            // 14 keeps its first 14 bytes.
            byte[] abtignoreString = as_oEncoding.GetBytes(new String('\0', p_bStringSize));
            byte[] abtNameString = as_oEncoding.GetBytes(p_osString);
            for (int i = 0; ((i < p_bStringSize) && (i < abtNameString.Length)); i++)
            {
                abtignoreString[i] = abtNameString[i];
            }

            return abtignoreString;
        }

        private String getStringFromBytes(Byte[] p_abtBytes)
        {
            // Appending a zero ensures IndexOf finds one, so a field with no zero byte, such as a
            // full 14-character name, is returned whole; otherwise the text stops at the first
            // zero.
            String a_oString = as_oEncoding.GetString(p_abtBytes) + '\0';
            a_oString = a_oString.Substring(0, a_oString.IndexOf('\0'));
            return a_oString;
        }
        #endregion
        #endregion
    }
}
