namespace FlashLoader.Util.Data.SRecord
{
    /// <summary>
    /// Fields of s-record structure
    /// </summary>
    struct S_Record
    {
        /// <summary>
        /// Record type
        /// </summary>
        public S_RecordType a_enType;

        /// <summary>
        /// Byte count
        /// </summary>
        public byte a_btCount;

        /// <summary>
        /// Memory address
        /// </summary>
        public uint a_uiAddress;

        /// <summary>
        /// Content
        /// </summary>
        public byte[] a_abtData;
    }

    /// <summary>
    /// Each S-Record has a type that determines or characterizes the meaning of each S-Record.
    /// </summary>
    enum S_RecordType : byte
    {
        /// <summary>S0 Header Record</summary>
        S0 = 0,
        /// <summary>S1 Data Record (16-bit address)</summary>
        S1 = 1,
        /// <summary>S2 Data Record (24-bit address)</summary>
        S2 = 2,
        /// <summary>S3 Data Record (32-bit address)</summary>
        S3 = 3,
        /// <summary>S5 Data Record Count </summary>
        S5 = 5,
        /// <summary>S7 End Record for S3 (32-bit address)</summary>
        S7 = 7,
        /// <summary>S8 End Record for S2 (24-bit address)</summary>
        S8 = 8,
        /// <summary>S9 End Record for S1 (16-bit address)</summary>
        S9 = 9,
    }
}
