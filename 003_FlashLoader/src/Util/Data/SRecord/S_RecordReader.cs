/*
 * Parses an S-record text file line by line into S_Record entries and checks each line's checksum.
 * It requires an S0 header first and checks every S5 count against the data records before it.
 * getDataRecords then joins the data of one record type into address-contiguous DataRecords and
 * cuts them into pieces of a requested size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FlashLoader.Util.Data.SRecord
{
    class S_RecordReader
    {
        #region member variables
        /// <summary>
        /// Filled by loadFile and read by getDataRecords, so loadFile must run first; without it
        /// getDataRecords returns an empty list.
        /// </summary>
        List<S_Record> a_oS_RecordList = new List<S_Record>();
        #endregion

        #region constructors
        public S_RecordReader()
        { }
        #endregion

        #region methods
        #region public methods
        public void loadFile(String p_osRunFile)
        {
            using StreamReader a_oFileReader = new StreamReader(p_osRunFile,Encoding.Default);

            // A bad line stops loading with an exception and leaves the list holding only the
            // lines parsed before it.
            a_oS_RecordList.Clear();
            while (!a_oFileReader.EndOfStream)
            {
                a_oS_RecordList.Add(parseRecordString(a_oFileReader.ReadLine()));
            }

            a_oFileReader.Close();

            // An empty file leaves the list empty, so this index throws
            // ArgumentOutOfRangeException instead of the header exception.
            if (a_oS_RecordList[0].a_enType != S_RecordType.S0)
            {
                throw new Exception("Missing S-Record Header!");
            }

            UInt32 a_uiDataRecordCount = 0;
            foreach (S_Record a_oS_Record in a_oS_RecordList)
            {
                if (a_oS_Record.a_enType == S_RecordType.S1
                    || a_oS_Record.a_enType == S_RecordType.S2
                    || a_oS_Record.a_enType == S_RecordType.S3)
                {
                    a_uiDataRecordCount++;
                }
                else if (a_oS_Record.a_enType == S_RecordType.S5)
                {
                    // An S5 record's address field is compared with the number of S1, S2 and S3
                    // lines seen before it; an S5 after ten data lines must have address 10.
                    if (a_oS_Record.a_uiAddress != a_uiDataRecordCount)
                    {
                        throw new Exception("Invalid Number of data S-Records!");
                    }
                }
            }
        }

        public List<DataRecord> getDataRecords(byte p_btDataSize, S_RecordType p_enRecordType)
        {
            List<DataRecord> a_oDataRecordList = new List<DataRecord>();
            List<DataRecord> a_oCheckDataRecordList = new List<DataRecord>();
            DataRecord a_oDataRecord = null;

            foreach (S_Record a_oS_Record in a_oS_RecordList)
            {
                // Records of other types are skipped without closing the current block, so a
                // record of another type between two adjacent data records does not split them.
                if(a_oS_Record.a_enType == p_enRecordType)
                {
                    // A record that starts anywhere but the current block's NextAddress opens a
                    // new block. S1 lines at 0x1000 and 0x1010 with 16 bytes each join into one
                    // 32-byte block, while a following line at 0x2000 starts another.
                    if (a_oDataRecord == null)
                    {
                        a_oDataRecord = new DataRecord(a_oS_Record.a_uiAddress);
                        a_oDataRecordList.Add(a_oDataRecord);
                    }
                    else if (a_oDataRecord.NextAddress != a_oS_Record.a_uiAddress)
                    {
                        a_oDataRecord = new DataRecord(a_oS_Record.a_uiAddress);
                        a_oDataRecordList.Add(a_oDataRecord);
                    }
                    a_oDataRecord.addData(a_oS_Record.a_abtData);
                }
            }

            foreach (DataRecord a_oRecord in a_oDataRecordList)
            {
                // Each block is split on its own, so a piece never spans a gap between blocks.
                a_oCheckDataRecordList.AddRange(a_oRecord.splitRecord(p_btDataSize));
            }

            return a_oCheckDataRecordList;
        }
        #endregion

        #region private methods
        private S_Record parseRecordString(String p_osString)
        {
            S_Record a_oParsedRecord = new S_Record();

            byte a_btAddressByteCount = 0;

            if (!p_osString.StartsWith("S"))
            {
                throw new Exception("No valid S-Record");
            }

            // The hex digit after 'S' is cast to S_RecordType; the next two hex digits give the
            // number of bytes that follow (address, data and checksum).
            a_oParsedRecord.a_enType = (S_RecordType)Convert.ToByte(p_osString.Substring(1, 1), 16);
            a_oParsedRecord.a_btCount = Convert.ToByte(p_osString.Substring(2, 2), 16);

            if (a_oParsedRecord.a_enType == S_RecordType.S0
                || a_oParsedRecord.a_enType == S_RecordType.S1
                || a_oParsedRecord.a_enType == S_RecordType.S5
                || a_oParsedRecord.a_enType == S_RecordType.S9)
            {
                // The address width depends on the type: 2 bytes for S0, S1, S5 and S9, 3 bytes for
                // S2 and S8, 4 bytes for S3 and S7. Any other type is rejected.
                a_btAddressByteCount = 2;
            }
            else if (a_oParsedRecord.a_enType == S_RecordType.S2
                || a_oParsedRecord.a_enType == S_RecordType.S8)
            {
                a_btAddressByteCount = 3;
            }
            else if (a_oParsedRecord.a_enType == S_RecordType.S3
                || a_oParsedRecord.a_enType == S_RecordType.S7)
            {
                a_btAddressByteCount = 4;
            }
            else
            {
                throw new Exception("No valid S-Record");
            }

            a_oParsedRecord.a_uiAddress = Convert.ToUInt32(p_osString.Substring(4, a_btAddressByteCount * 2), 16);

            // Data length is the count minus the address bytes and the one checksum byte; the data
            // hex starts right after the address.
            a_oParsedRecord.a_abtData = new byte[a_oParsedRecord.a_btCount - a_btAddressByteCount - 1];
            for (int i = 0; i < a_oParsedRecord.a_abtData.Length; i++)
            {
                a_oParsedRecord.a_abtData[i] = Convert.ToByte(p_osString.Substring((4 + (2 * a_btAddressByteCount) + (i * 2)), 2), 16);
            }

            // Example: S1051000AABB85 has count 5, address 0x1000 and data AA BB.
            // 0x05+0x10+0x00+0xAA+0xBB is 0x17A, byte addition keeps 0x7A, and its complement 0x85
            // must equal the last two characters.
            byte a_btChecksum = a_oParsedRecord.a_btCount;
            for (byte i = 0; i < a_btAddressByteCount; i++)
            {
                a_btChecksum += (byte)((a_oParsedRecord.a_uiAddress >> (i * 8)) & 0xFF);
            }

            foreach (byte a_btData in a_oParsedRecord.a_abtData)
            {
                a_btChecksum += a_btData;
            }

            a_btChecksum = (byte)~((byte)(a_btChecksum & 0xFF));

            if (a_btChecksum != Convert.ToByte(p_osString.Substring(p_osString.Length - 2, 2), 16))
            {
                throw new Exception("S-Record checksum error!");
            }

            return a_oParsedRecord;
        }
        #endregion
        #endregion
    }
}
