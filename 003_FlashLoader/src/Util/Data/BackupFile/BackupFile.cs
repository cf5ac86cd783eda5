/*
 * Loads a raw backup image for transfer in packets. The file must be at least 512 bytes long and
 * hold 0xAA55 at offset 510. The first 512 bytes are split into 64-byte BootSector packets and the
 * remaining bytes into 64-byte DataPackets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FlashLoader.Util.Data.BackupFile
{
   public class BackupFile
    {
       public string a_osName = null;

       public string ApplicationName
       {
           get { return a_osName; }
           set { a_osName = value; }
       }

       List<Byte[]> a_oBootSectorPackets = new List<Byte[]>();
       public List<byte[]> BootSector
       {
           get { return a_oBootSectorPackets; }
       }

       List<Byte[]> a_oDataPackets = new List<Byte[]>();
       public List<byte[]> DataPackets
       {
           get { return a_oDataPackets; }
       }

       private static System.Text.ASCIIEncoding as_oEncoding = new System.Text.ASCIIEncoding();

        public BackupFile()
        {

        }

        #region file read methodes
        public void loadFile(String p_osBackupFile)
        {
            using System.IO.BinaryReader a_oFileReader = new System.IO.BinaryReader(new System.IO.StreamReader(p_osBackupFile).BaseStream);

            // 0x200 is 512 bytes, the part that goes to BootSector.
            if (a_oFileReader.BaseStream.Length < 0x200)
            {
                throw new Exception("Backup file too small");
            }

            a_oFileReader.BaseStream.Position = 510;

            // ReadUInt16 is little-endian, so bytes 510 and 511 must be 0x55 then 0xAA.
            if (a_oFileReader.ReadUInt16() != 0xAA55)
            {
                throw new Exception("Invalid backup file");
            }

            a_oBootSectorPackets.Clear();
            a_oFileReader.BaseStream.Position = 0;
            // Reading from position 0 in 64-byte steps gives exactly eight BootSector packets.
            while(a_oFileReader.BaseStream.Position < 0x200)
            {
                Byte[] a_btPacketBytes = a_oFileReader.ReadBytes(64);
                BootSector.Add(a_btPacketBytes);
            }

            a_oDataPackets.Clear();
            // The rest is read in 64-byte steps: a 1000-byte file leaves 488 bytes, giving seven
            // full packets and a last one of 40 bytes.
            while (a_oFileReader.BaseStream.Position < a_oFileReader.BaseStream.Length)
            {
                Byte[] a_btPacketUsed = a_oFileReader.ReadBytes(64);
                DataPackets.Add(a_btPacketUsed);
            }

            a_oFileReader.Close();
        }
        
        
        private byte[] getStringBytes(String p_osString, byte p_bStringSize)
        {
            // The string is copied into a zero block of the given size, cut if longer.
            byte[] abtignoreString = as_oEncoding.GetBytes(new String('\0',p_bStringSize));
            byte[] abtNameString = as_oEncoding.GetBytes(p_osString);
            for (int i = 0; ((i < p_bStringSize) && (i < abtNameString.Length)); i++)
            {
                abtignoreString[i] = abtNameString[i];
            }

            return abtignoreString;
        }

        private String getStringFromBytes(Byte[] p_abtBytes)
        {
            String a_oString = as_oEncoding.GetString(p_abtBytes) + '\0';
            a_oString = a_oString.Substring(0, a_oString.IndexOf('\0'));
            return a_oString;
        }
        #endregion





    }
}
