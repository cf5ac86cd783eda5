/*
 * Computes a 16-bit CRC byte by byte, most significant bit first, with polynomial 0x1021 and start
 * value 0xFFFF. Calls to addData extend one checksum, and reset starts a new one.
 */
using System;

namespace FlashLoader.Util.Data.Protection
{
    public class CRC16
    {
        private uint a_uiCRC = 0;

        public ushort CRC
        {
            get
            {
                return (ushort)a_uiCRC ;
            }
        }

        public CRC16()
        {
            reset();
        }
      

        public void reset()
        {
            a_uiCRC = 0xFFFF;
        }

        public void addData(Byte[] a_btData)
        {
            foreach (byte a_btByte in a_btData)
            {
                // The register is a uint and keeps bits above 16 after shifting, but those never
                // reach bit 15, so they do not change the value CRC returns.
                a_uiCRC ^= ((uint)a_btByte << 8);
                for (int a_iLevel = 0; a_iLevel < 8; a_iLevel++)
                {
                    if ((a_uiCRC & 0x8000) != 0)
                    {
                        a_uiCRC = (a_uiCRC << 1) ^ 0x1021;
                    }
                    else
                    {
                        a_uiCRC = (a_uiCRC << 1);
                    }
                }
            }
        }
    }
}
