/*
 * Holds a contiguous block of bytes starting at Address, grown by addData, with NextAddress the
 * first address after it. splitRecord cuts the block into new records of at most a given size,
 * each with its own start address.
 */
using System.Collections.Generic;

namespace FlashLoader.Util.Data.SRecord
{
    class DataRecord
    {
        #region member variables
        uint a_uiAddress;
        List<byte> a_oDataList = new List<byte>();
        #endregion

        #region properties
        public uint Address
        {
            get { return a_uiAddress; }
        }

        public uint Count
        {
            get { return (uint)a_oDataList.Count; }
        }

        public uint NextAddress
        {
            get { return a_uiAddress + Count; }
        }

        public byte[] Data
        {
            // ToArray returns a new array on each call, so changing it does not alter the record.
            get {return a_oDataList.ToArray(); }
        }
        #endregion

        #region constructors

        public DataRecord(uint p_uiAddress)
        {
            a_uiAddress = p_uiAddress;
        }
        #endregion

        #region methods
        #region public methods
        public void  addData(byte[] p_abtDataBytes)
        {
            a_oDataList.AddRange(p_abtDataBytes);
        }

        public List<DataRecord> splitRecord(uint p_uiDataSize)
        {
            List<DataRecord> a_oNewRecordList = new List<DataRecord>();
            DataRecord a_oDataRecord;
            // Example: 300 bytes at 0x100 split by 128 give records at 0x100 and 0x180 of 128
            // bytes and one at 0x200 of 44 bytes. An empty record gives an empty list.
            for (uint a = this.Address; a < this.NextAddress; a += p_uiDataSize)
            {
                a_oDataRecord = new DataRecord(a);
                a_oNewRecordList.Add(a_oDataRecord);

                if (a + p_uiDataSize < this.NextAddress)
                {
                    a_oDataRecord.addData(a_oDataList.GetRange((int)(a - Address), (int)p_uiDataSize).ToArray());
                }
                else
                {
                    a_oDataRecord.addData(a_oDataList.GetRange((int)(a-Address), (int)(this.NextAddress - a)).ToArray());
                }
            }
            return a_oNewRecordList;
        }
        #endregion
        #endregion
    }
}
