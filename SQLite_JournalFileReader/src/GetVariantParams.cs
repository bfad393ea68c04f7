using System;

namespace SQLite_JournalFileReader
{
    /// <summary>
    /// Parameters class as input to the GetVariant() in the payload header parsing logic
    /// </summary>
    public class GetVariantParams
    {
        /// <summary>
        /// Variable to hold the first 8th byte of the varint
        /// </summary>
        public long m_intFirstVarint = 0;
        /// <summary>
        /// Variable to count the number of bytes processed so far
        /// </summary>
        public int m_intCount = 0;
        /// <summary>
        /// Variable to hold the variable value of the 63 Bit Little-endian integer in the varint
        /// </summary>
        public Int64 VarintValue = 0;
        /// <summary>
        /// Bit String variable to add the bytes processed so far
        /// </summary>
        public String m_strBitString = String.Empty;
    }
}
