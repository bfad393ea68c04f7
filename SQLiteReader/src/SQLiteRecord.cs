/*
 * Decodes one SQLite b-tree cell from a page buffer into column values and their absolute file
 * offsets, reading the database file directly for any overflow pages. readRecord is the entry
 * point: interior cells yield a child page pointer and a key. Leaf cells go through
 * readTableRecords, which reads the payload-size and rowid varints, decides how much payload stays
 * on the page, collects the record header's serial types with GetRecordMetadata and then walks
 * them in ReadRecordData. The PageParams object is shared, mutable state: each step advances
 * m_intPageStartIndex to the last byte it consumed, and header reading can replace m_objPageData
 * with an overflow page. Varints are decoded bit by bit in getVarintValue, and
 * ReadDataBasedOnSerialtype turns each column into text. Failures are caught and logged inside
 * each method, so a call leaves partial results instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SQLiteReader;

using FileItems;
using IDatabaseFile;
namespace SQLiteReader
{
    /// <summary>
    /// Each instance is bound to one database file path. readRecord sets m_left_child_pointer and
    /// m_integer_key for interior cells, or can rebuild the m_ColumnList array for leaf cells, so
    /// each new call overwrites what the previous cell produced.
    /// </summary>
    [Serializable]
    public class SQLiteRecord : Record
    {
        #region Public Data Members
        public long m_rowId;
        public int m_RecordId;

        public int m_clmn_count;
        /// <summary>
        /// Page number of the left child, taken from the 4-byte big-endian pointer that opens an
        /// interior cell.
        /// </summary>
        public int m_left_child_pointer;
        /// <summary>
        /// Varint that follows the left child pointer in an interior cell; readRecord stores it
        /// here for both interior table pages and interior index pages.
        /// </summary>
        public long m_integer_key;
        public int m_ColumnCount;
        #endregion

        #region private Data Members

        /// <summary>
        /// Path that readData opens anew on every read, so each overflow page fetch is a separate
        /// open, seek and read.
        /// </summary>
        string m_strDBFileName = null;

        #endregion
        //Constructor
        /// <summary>
        /// Intailaize the Object
        /// </summary>
        /// <param name="p_strFileName"></param>
        public SQLiteRecord(string p_strFileName)
        {
            // Only the path is kept; no file is touched until an overflow page has to be read.
            m_strDBFileName = p_strFileName;
        }

        //Methods


        #region Read Record Info

        /// <summary>
        /// Read the Record Info from the binary file
        /// </summary>
        public void readRecord(PageParams p_objPageParams)
        {
            // The page type decides the cell layout: leaf cells start with the payload size, and
            // interior cells start with a 4-byte child page pointer.
            IDatabaseFile.pageType pageType = p_objPageParams.m_objPageType;
            GetVariantParams objGetVariantParams = new GetVariantParams();

            try
            {
                // Leaf table and leaf index cells both carry a record payload and are decoded by
                // readTableRecords; other page types that are not interior do nothing here.
                if (pageType.Equals(IDatabaseFile.pageType.LEAF_TABLE) || pageType.Equals(IDatabaseFile.pageType.LEAF_INDEX))
                {
                    readTableRecords(p_objPageParams);
                }
                else if (pageType.Equals(IDatabaseFile.pageType.INTERIOR_TABLE) || pageType.Equals(IDatabaseFile.pageType.INTERIOR_INDEX))
                {
                    byte[] left_child_pointer = null;
                    // The pointer is copied from the original position, and the start index is
                    // then moved 4 bytes ahead so it lands on the first byte of the varint that
                    // follows.
                    ulong startIndex = p_objPageParams.m_intPageStartIndex;
                    // Move Start Index past the 4 byte left child pointer
                    //in interior btree pages, read the first byte after left child pointer value
                    p_objPageParams.m_intPageStartIndex = (ushort)(p_objPageParams.m_intPageStartIndex + 4UL);
                    left_child_pointer = new byte[4];
                    Array.Copy((Array)p_objPageParams.m_objPageData, (long)startIndex, left_child_pointer, 0L, 4L);
                    // The pointer is stored big-endian, so the bytes are reversed for BitConverter
                    // on a little-endian machine; for example, 00 00 01 2C reads as 300.
                    Array.Reverse((Array)left_child_pointer);
                    m_left_child_pointer = BitConverter.ToInt32(left_child_pointer, 0);
                    m_integer_key = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex]);
                    
                    // A first byte of 128 or more has its continuation bit set, so the full varint
                    // is decoded; getVarintValue moves m_intPageStartIndex onto the varint's last
                    // byte.
                    if (m_integer_key >= 128)
                    {
                        objGetVariantParams.m_intFirstVarint = m_integer_key;
                        objGetVariantParams.VarintValue = m_integer_key;
                        objGetVariantParams.m_strBitString = null;
                        objGetVariantParams.m_intCount = 0;
                        getVarintValue(objGetVariantParams, p_objPageParams);
                        m_integer_key = objGetVariantParams.VarintValue;
                    }
                    
                }
            }
            catch (Exception e)
            {
                // Any failure is logged, and the fields keep whatever values were set before the
                // error.
                SQLiteLog.Instance.LogError("SQLiteRecord", "readRecord()", e);
            }
        }

        #endregion

        #region Retrun Column Type as per serial type

        /// <summary>
        /// Maps a record serial type to the number of payload bytes its value occupies, following
        /// the SQLite record format. Types 1 to 6 are integers of 1, 2, 3, 4, 6 and 8 bytes, 7 is
        /// an 8-byte float, and 0, 8, 9, 12 and 13 take no bytes. Serial types 10 and 11 match no
        /// case and also return 0.
        /// </summary>
        internal int getColumnLength(int p_intClmnLength)
        {
            int intClmnLength = 0;
            try
            {
                switch (p_intClmnLength)
                {
                    case 0: //NULL
                        intClmnLength = 0;
                        break;
                    case 1://1byte int
                        intClmnLength = 1;
                        break;
                    case 2://2btye int
                        intClmnLength = 2;
                        break;
                    case 3://3btye int
                        intClmnLength = 3;
                        break;
                    case 4://4btye int
                        intClmnLength = 4;
                        break;
                    case 5://6 btye int
                        intClmnLength = 6;
                        break;
                    case 6://8btye int
                        intClmnLength = 8;
                        break;
                    case 7://float
                        intClmnLength = 8;
                        break;
                    case 8://0
                        intClmnLength = 0;
                        break;
                    case 9://1
                        intClmnLength = 0;
                        break;
                    case 12:
                        intClmnLength = 0;
                        break;
                    case 13:
                        intClmnLength = 0;
                        break;
                }
                // From 14 upward, even types are blobs of (N-12)/2 bytes and odd types are text of
                // (N-13)/2 bytes. For example, 20 gives a 4-byte blob and 27 gives 7 bytes of
                // text. 12 and 13 are excluded here, so they stay at 0.
                if (p_intClmnLength > 12)
                {
                    if (p_intClmnLength % 2 == 0)//even number blob
                        intClmnLength = (p_intClmnLength - 12) / 2; //byte
                    else if (p_intClmnLength != 13)//odd number text
                        intClmnLength = (p_intClmnLength - 13) / 2; //character
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getColumnLength()", e);
            }
            return intClmnLength;
        }

        //This method will get the byte array between the given range
        public byte[] GetRange(long p_intStartIndex, long p_intEndIndex, byte[] p_objArray)
        {
            byte[] objNewArray = null;
            try
            {
                // Both indexes are inclusive, so start 4 and end 7 copy four bytes, and an end
                // equal to start minus one gives an empty array. A negative length or a range past
                // the end of p_objArray is logged and null is returned, which callers must allow
                // for.
                Int64 intRange = p_intEndIndex - p_intStartIndex + 1;
                objNewArray = new byte[intRange];
                Array.Copy(p_objArray, p_intStartIndex, objNewArray, 0, intRange);
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "GetRange()", e);
            }
            return objNewArray;
        }


        //return the smaller number
        private int smaller(int p_intFirstNumber, int p_intSecondNumber)
        {
            // Returns the lesser of the two numbers, and the first one when they are equal.
            if (p_intFirstNumber > p_intSecondNumber)
                return p_intSecondNumber;
            else return p_intFirstNumber;
        }

        #endregion

        /// <summary>
        /// This method will return a DeleteRecord_Header object which contains info about the deleted record.
        /// </summary>
        /// <param name="f_objFreeBlockData"></param>
        public DeleteRecord_Header ReadFreeBlockHeader(byte[] f_objFreeBlockData)
        {
            // Maps the leading bytes of f_objFreeBlockData onto the unmanaged layout of
            // DeleteRecord_Header by pinning the array and marshalling from its address.
            SQLiteLog.Instance.LogDebug("\nIN: Fun ReadHeader\n");
            byte[] NumB = null;
            // A default header is returned when the bytes cannot be mapped, so callers get an
            // object either way.
            DeleteRecord_Header objDeleteRecordHeader = new DeleteRecord_Header() ;
            try
            {
                NumB = f_objFreeBlockData;
                // The array is pinned so its address stays fixed while PtrToStructure reads from
                // it; the Marshal.Copy that follows writes the array onto its own pinned memory,
                // which leaves the bytes unchanged.
                GCHandle handle = GCHandle.Alloc(NumB, GCHandleType.Pinned);
                IntPtr ptr = handle.AddrOfPinnedObject();
                try
                {
                    Marshal.Copy(NumB, 0, ptr, NumB.Length);
                    // The bytes are laid over the structure as they stand, in the machine's byte
                    // order, with no reversal of big-endian values.
                    objDeleteRecordHeader = (DeleteRecord_Header)Marshal.PtrToStructure(ptr, typeof(DeleteRecord_Header));

                }
                catch (Exception e)
                {
                    SQLiteLog.Instance.LogError("SQLiteRecord", "ReadHeader()", e);
                }
                handle.Free();
            }
            catch (Exception)
            {
            }
            return objDeleteRecordHeader;
        }
        #region readOverFlowPage
        /// <summary>
        /// Loads a whole overflow page into p_objData and returns the page number it links to, read
        /// from its first 4 bytes in big-endian order. Pages are numbered from 1, so page 5 with
        /// 4096-byte pages starts at offset 16384. Page number 0 ends a chain: nothing is read,
        /// p_objData is left as passed, and 0 is returned.
        /// </summary>
        internal ulong getOverFlowPageData(ulong p_intPageNumber, long p_intPageSize, ref byte[] p_objData)
        {
            byte[] databaseObj = null;
            ulong intStartOffset = 0;
            ulong pagePtr = 0;
            try
            {
                if (p_intPageNumber > 0)
                {
                    intStartOffset = (p_intPageNumber - 1) * (ulong)p_intPageSize;
                    // If the read fails, the pointer extraction below fails too, and the catch
                    // leaves the return value at 0.
                    p_objData = readData(intStartOffset, (int)p_intPageSize);
                    databaseObj = GetRange(0, 3, p_objData);
                    Array.Reverse(databaseObj);
                    pagePtr = (ulong)BitConverter.ToInt32(databaseObj, 0);
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getOverFlowPageData()", e);
            }
            return pagePtr;
        }

        /// <summary>
        /// Starts a walk along an overflow chain with an empty set of visited pages.
        /// </summary>
        private void getOverFlowData(ulong p_intPageNumber, long p_intPageSize, long p_overFlowSize, int p_intPayLoadSize, ref byte[] p_objData)
        {
            getOverFlowData(p_intPageNumber, p_intPageSize, p_overFlowSize, p_intPayLoadSize, ref p_objData, new HashSet<ulong>());
        }

        /// <summary>
        /// Appends the content of an overflow chain to p_objData, starting at page p_intPageNumber,
        /// where p_overFlowSize is the count of payload bytes still wanted. Each page supplies up
        /// to page size minus 4 bytes, because its first 4 bytes hold the next page number. With
        /// 1024-byte pages and 2500 bytes wanted, the first page gives 1020 and leaves 1480, the
        /// second gives 1020 and leaves 460, and the third is read as 464 bytes and gives 460, for
        /// 2500 in total.
        /// </summary>
        private void getOverFlowData(ulong p_intPageNumber, long p_intPageSize, long p_overFlowSize, int p_intPayLoadSize, ref byte[] p_objData, HashSet<ulong> p_visitedPages)
        {
            byte[] databaseObj = null;
            byte[] newdatabaseObj = null;
            byte[] reverseDataObj = null;
            ulong intStartOffset = 0;
            ulong pagePtr = 0;
            long intNextStartOffset = -1;
            long intPayLoadStore = 0;
            try
            {
                // HashSet.Add returns false for a page already seen, so a chain that loops back
                // does nothing on the repeated page.
                if (p_intPageNumber > 0 && p_visitedPages.Add(p_intPageNumber))
                {
                    intStartOffset = (p_intPageNumber - 1) * (ulong)p_intPageSize;

                    // When the rest fits on this page, only that many bytes plus the 4-byte
                    // pointer are read, and nothing is left for later pages.
                    if (p_overFlowSize < p_intPageSize)
                    {
                        newdatabaseObj = readData(intStartOffset, (int)p_overFlowSize + 4);
                        p_overFlowSize = p_overFlowSize + 4;
                        intPayLoadStore = 0;
                    }
                    else
                    {
                        // Otherwise the full page is read, and intPayLoadStore keeps what the
                        // following pages must still supply.
                        newdatabaseObj = readData(intStartOffset, (int)p_intPageSize);
                        intPayLoadStore = p_overFlowSize - (p_intPageSize - 4);
                        p_overFlowSize = p_intPageSize;
                    }
                    reverseDataObj = GetRange(0, 3, newdatabaseObj);
                    Array.Reverse(reverseDataObj);
                    pagePtr = (ulong)BitConverter.ToInt32(reverseDataObj, 0);
                    // The walk ends here when the chain ends, nothing remains, or the next page
                    // was already visited. The final slice is the p_overFlowSize minus 4 bytes
                    // that follow the pointer.
                    if (pagePtr == 0 || intPayLoadStore <= 0 || p_visitedPages.Contains(pagePtr))
                    {
                        intNextStartOffset = 4;

                        databaseObj = GetRange(intNextStartOffset, intNextStartOffset + (p_overFlowSize - 4) - 1L, newdatabaseObj);

                        // The MemoryStream joins what was gathered so far with this page's slice
                        // into a new array, which replaces p_objData.
                        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                        if (p_objData != null)
                            memStream.Write(p_objData, 0, p_objData.Length);
                        if (databaseObj != null)
                            memStream.Write(databaseObj, 0, databaseObj.Length);
                        p_objData = memStream.ToArray();
                    }
                    else
                    {
                        intNextStartOffset = 4;
                        // A full page contributes bytes 4 through page size minus 1 before the
                        // walk recurses on the next page with the reduced remainder.
                        databaseObj = GetRange(intNextStartOffset, p_overFlowSize - 1L, newdatabaseObj);
                        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                        if (p_objData != null)
                            memStream.Write(p_objData, 0, p_objData.Length);
                        if (databaseObj != null)
                            memStream.Write(databaseObj, 0, databaseObj.Length);
                        p_objData = memStream.ToArray();
                        getOverFlowData(pagePtr, p_intPageSize, intPayLoadStore, p_intPayLoadSize, ref p_objData, p_visitedPages);
                    }
                }


            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getOverFlowData()", e);
            }
        }

        #endregion

        /// <summary>
        /// This method will read the data from a database file based on the record header read.
        /// </summary>
        /// <param name="f_intLen"></param>
        /// <param name="f_intClmnCount"></param>
        /// <param name="p_intPrimaryKey_Clmn_Num"></param>
        /// <param name="f_objData"></param>
        /// <param name="p_iColumnIndex"></param>
        /// <param name="p_objEncodingType"></param>
        /// <param name="p_iRowID"></param>
        private void ReadDataBasedOnSerialtype(long f_intLen, int f_intClmnCount, int p_intPrimaryKey_Clmn_Num, byte[] f_objData, int p_iColumnIndex, int p_objEncodingType, long p_iRowID)
        {
            // Turns one column's raw bytes into text stored in
            // m_ColumnList[p_iColumnIndex].m_strColumnValue. f_intLen is the serial type, not a
            // length, and f_intClmnCount is the 1-based column position compared with the primary
            // key column number. Multi-byte integers and floats are big-endian, so the bytes are
            // reversed in place before BitConverter reads them on a little-endian machine; that
            // reversal changes the caller's array.
            string strVal = null;
            try
            {
                var lenDataType = f_intLen;
                if (lenDataType <= 13 && lenDataType >= 0)
                {
                    switch (lenDataType)
                    {
                        // A NULL in the primary key column stands for the rowid, so the row's
                        // rowid is shown in its place; any other NULL becomes the literal text
                        // "<Null>".
                        case 0:
                            if (f_intClmnCount == p_intPrimaryKey_Clmn_Num)
                                strVal = p_iRowID.ToString();
                            else
                                strVal = "<Null>";
                            break;
                        case 1:
                        //Convert 8 bit to integer
                            strVal = BitConverter.ToString(f_objData).Replace("-", string.Empty);
                            // Casting to sbyte keeps the sign, so byte 0xFF reads as -1.
                            strVal = ((sbyte)f_objData[0]).ToString();
                            break;

                        case 2:
                        //Convert 16 bit to integer
                        Array.Reverse(f_objData);
                        strVal = BitConverter.ToInt16(f_objData, 0).ToString();
                        break;

                    case 3:
                        //Convert 24 bit
                        string bitString = null;
                        // The three bytes are joined into a 24-bit binary string, with each byte
                        // padded to 8 digits so that no leading zeros are lost.
                        try
                        {
                            foreach (var item in f_objData)
                            {
                                string cToStr = Convert.ToString(item, 2);
                                if (cToStr.Length < 8)
                                {
                                    var strLen = cToStr.Length;
                                    for (int i = 0; i < 8 - strLen; i++)
                                    {
                                        cToStr = "0" + cToStr;
                                    }
                                }

                                bitString += cToStr;
                            }
                        }
                        catch (Exception e)
                        {
                            SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", e);
                        }
                        // Shifting left by 8 and then arithmetically right by 8 copies bit 23 into
                        // the top byte, which sign-extends the value. FF FF FE reads as 16777214,
                        // becomes 0xFFFFFE00 after the left shift, and becomes -2 after the right
                        // shift.
                        strVal = ((Convert.ToInt32(bitString, 2) << 8) >> 8).ToString();
                        break;

                    case 4:
                        //Convert 32 bits to integer
                        Array.Reverse(f_objData);
                        strVal = BitConverter.ToInt32(f_objData, 0).ToString();
                        break;

                    case 5:
                        //Convert 6 btyes to integer
                        string bitStr = null;
                        try
                        {
                            foreach (var item in f_objData)
                            {
                                string cToStr = Convert.ToString(item, 2);
                                if (cToStr.Length < 8)
                                {
                                    var strLen = cToStr.Length;
                                    for (int i = 0; i < 8 - strLen; i++)
                                    {
                                        cToStr = "0" + cToStr;
                                    }
                                }

                                bitStr += cToStr;
                            }
                        }
                        catch (Exception e)
                        {
                            SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", e);
                        }
                        // The same method is used for 48 bits: shifting by 16 carries bit 47 into
                        // the top 16 bits, so six bytes of FF read as -1.
                        strVal = ((Convert.ToInt64(bitStr, 2) << 16) >> 16).ToString();
                        break;

                    case 6:
                        //Convert 64bits integer
                        Array.Reverse(f_objData);
                        strVal = BitConverter.ToInt64(f_objData, 0).ToString();
                        break;

                    case 7:
                        //Doubles
                        Array.Reverse(f_objData);
                        // Serial type 7 is an 8-byte IEEE 754 float, stored big-endian like the
                        // integers.
                        strVal = BitConverter.ToDouble(f_objData, 0).ToString();
                        break;
                    //Constants 0 and 1
                    case 8:
                        // Serial types 8 and 9 store the integers 0 and 1 in the header alone,
                        // with no payload bytes.
                        strVal = "0";
                        break;
                    case 9:
                        strVal = "1";
                        break;

                    //Empty blob
                    case 12:
                        // Serial type 12 is a zero-length blob and is shown only by its
                        // placeholder.
                        strVal = "<Blob Data>";
                        break;
                    //Empty text
                    case 13:
                        strVal = string.Empty;
                        break;
                    }
                }
                // Types above 12 are examined again here. Even ones are blobs shown only as a
                // placeholder. Odd ones above 13 are text, decoded with the database text
                // encoding, where 1 means UTF-8, 2 means UTF-16 little-endian and 3 means UTF-16
                // big-endian. Serial types 10 and 11 pass through both parts and store null.
                if (f_intLen > 12)
                {
                    if (f_intLen % 2 == 0)
                        strVal = "<Blob Data>";//Even no, Blob
                    else if (f_intLen != 13)
                    {//Odd Number, Text
                        try
                        {
                            switch (p_objEncodingType)
                            {
                                case 1://UTF-8
                                    strVal = (System.Text.UTF8Encoding.UTF8.GetString(f_objData));
                                    break;
                                case 2://UTF-16le
                                    strVal = System.Text.Encoding.Unicode.GetString(f_objData);
                                    break;
                                case 3://UTF-16be
                                    strVal = System.Text.Encoding.BigEndianUnicode.GetString(f_objData);
                                    break;
                            }
                            // Each single quote is doubled, as an SQL string literal requires, so
                            // it's becomes it''s.
                            if (strVal.Contains("'"))
                                strVal = strVal.Replace("'", "''");
                        }
                        catch (Exception e)
                        {
                            SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", e);
                        }
                        // NUL characters at either end of the decoded text are removed.
                        strVal = strVal.Trim('\0');
                    }
                }
                
                // A Column must already exist at p_iColumnIndex; ReadRecordData creates it just
                // before calling this method.
                m_ColumnList[p_iColumnIndex].m_strColumnValue = strVal;

                
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", e);
            }
        }

        #region Read Table Records

        /// <summary>
        /// Decodes one leaf cell whose first byte is at m_intPageStartIndex: the payload size
        /// varint, a rowid varint for table leaves, then the record header and the column values.
        /// On return, m_intPageStartIndex has moved on, and so has m_objPageData for overflowing
        /// records, so callers that need this cell again must reset them.
        /// </summary>
        private void readTableRecords(PageParams p_objPageParams)
        {
            GetVariantParams objGetVariantParams;
            RecordMetaDataParams objRecordMetaDataParams;
            long payLoadStore = 0;
            long payLoadToRead = 0;
            int payloadReadBytes = 0;
            long p_iRowID = -1;
            try
            {
                // m_IsStopScan lets a caller cancel; when it is set, nothing in this record
                // changes.
                if (!p_objPageParams.m_IsStopScan)
                {
                    objGetVariantParams = new GetVariantParams();
                    objRecordMetaDataParams = new RecordMetaDataParams();
                    objGetVariantParams.m_intFirstVarint = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex]);


                    string bitString = null;
                    objGetVariantParams.m_intCount = payloadReadBytes;
                    objGetVariantParams.VarintValue = objGetVariantParams.m_intFirstVarint;
                    objGetVariantParams.m_strBitString = bitString;
                    // A first byte above 128 means the payload size spans more bytes, and
                    // getVarintValue moves the start index onto the last of them.
                    if (objGetVariantParams.m_intFirstVarint > 128)
                    {
                        getVarintValue(objGetVariantParams, p_objPageParams);
                        payloadReadBytes = 0;
                    }

                    // Returns the largest payload that can stay wholly on the page, and for table
                    // leaves also reads the rowid, moving the start index past it.
                    payLoadStore = CheckGivenPayloadIsOverFlow(p_objPageParams, out p_iRowID);

                    // A payload larger than that threshold spills into overflow pages, so the
                    // local byte count and the first overflow page number are worked out from the
                    // page size; otherwise the whole payload is on this page.
                    if (objGetVariantParams.VarintValue > payLoadStore)
                    {
                        objRecordMetaDataParams.m_intOverFlowPagePtr = GetPayloadStoreAndOverFlowPageNo(objGetVariantParams.VarintValue, payLoadStore, p_objPageParams, out payLoadToRead);
                        objRecordMetaDataParams.m_bIsOverFlowPage = true;
                    }
                    else
                    {
                        payLoadToRead = (int)objGetVariantParams.VarintValue;
                    }
                    // The record header starts with its own size as a varint, read from the byte
                    // after the rowid, or after the payload size on index leaves.
                    var intHeaderSize = Convert.ToInt32(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex += 1]);
                    if (intHeaderSize > 128)
                    {
                        objGetVariantParams.m_intCount = 0;
                        objGetVariantParams.VarintValue = intHeaderSize;
                        objGetVariantParams.m_strBitString = string.Empty;
                        objGetVariantParams.m_intFirstVarint = intHeaderSize;
                        getVarintValue(objGetVariantParams, p_objPageParams);
                        objRecordMetaDataParams.m_intPayloadHeaderSize = (int)(objGetVariantParams.VarintValue);
                        // For a multi-byte header size, m_intCount is the number of varint bytes
                        // consumed, and all of them are counted in the header size, so they are
                        // removed.
                        objRecordMetaDataParams.m_intPayloadHeaderSize = objRecordMetaDataParams.m_intPayloadHeaderSize - objGetVariantParams.m_intCount;
                        payLoadToRead = payLoadToRead - (objGetVariantParams.m_intCount - 1);
                    }
                    else
                    {
                        objRecordMetaDataParams.m_intPayloadHeaderSize = intHeaderSize;
                        // A one-byte header size counts itself, so a header size of 4 leaves 3
                        // bytes of serial types.
                        objRecordMetaDataParams.m_intPayloadHeaderSize = objRecordMetaDataParams.m_intPayloadHeaderSize - 1;
                    }

                    payLoadToRead--;//bcz it include record header size, which is already readout so exclude
                    objRecordMetaDataParams.m_IsOverFlowPageRead = false;
                    int pageReadBytes = 1;
                    // The metadata call must come first, because it leaves m_intPageStartIndex on
                    // the last header byte, which ReadRecordData treats as the byte before the
                    // first column.
                    GetRecordMetadata(objRecordMetaDataParams, p_objPageParams, ref payLoadToRead, ref pageReadBytes);
                    ReadRecordData(objRecordMetaDataParams, p_objPageParams, ref payLoadToRead, p_iRowID);
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "readTableRecords()", e);
            }
        }

        /// <summary>
        /// Works out the overflow threshold, which is the largest payload kept wholly on the page,
        /// using the page size as the usable size. Table leaf cells allow page size minus 35, which
        /// is 4061 for 4096-byte pages. Any other type, which from readTableRecords means a leaf
        /// index, allows (pagesize-12)*64/255-23, which is 1002 for 4096-byte pages. For table
        /// leaves, it also reads the rowid varint that follows the payload size and records where
        /// that varint starts and ends.
        /// </summary>
        private long CheckGivenPayloadIsOverFlow(PageParams p_objPageParams, out long p_iRowID)
        {
            IDatabaseFile.pageType p_iPageType = p_objPageParams.m_objPageType;
            byte[] p_objPageData = p_objPageParams.m_objPageData;
            long p_iPageSize = p_objPageParams.m_intPageSize;

            GetVariantParams objGetVariantParams;
            long olFlowCompare = 0;
            int intOverFlowPageNum = 0;
            string strBitString = null;
            objGetVariantParams = new GetVariantParams();
            try
            {
                objGetVariantParams.m_intCount = intOverFlowPageNum;
                objGetVariantParams.m_strBitString = strBitString;
                if (p_iPageType.Equals(IDatabaseFile.pageType.LEAF_TABLE))
                {
                    // Pre-incrementing moves the index from the last byte of the payload size onto
                    // the first rowid byte, which is also recorded as the rowid's start.
                    p_iRowID = Convert.ToInt64(p_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1]);
                    p_objPageParams.m_intRowIdStartOffset = p_objPageParams.m_intPageStartIndex;
                    objGetVariantParams.m_intFirstVarint = p_iRowID;
                    objGetVariantParams.VarintValue = p_iRowID;

                    if (p_iRowID > 128)
                    {
                        getVarintValue(objGetVariantParams, p_objPageParams);
                        intOverFlowPageNum = 0;
                    }
                    // The end offset is the start plus m_intCount, which stays 0 for a one-byte
                    // rowid, so start and end are then equal.
                    p_objPageParams.m_intRowIdEndOffset = p_objPageParams.m_intRowIdStartOffset + (ulong)(objGetVariantParams.m_intCount);
                    p_iRowID = objGetVariantParams.VarintValue;

                    olFlowCompare = p_iPageSize - 35;

                }
                else//Interior Page
                {
                    olFlowCompare = (p_iPageSize - 12) * 64 / 255 - 23;
                    // Cells here have no rowid, so -1 is returned, and ReadDataBasedOnSerialtype
                    // would show -1 for a NULL primary key.
                    p_iRowID =-1;
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "CheckGivenPayloadIsOverFlow()", e);
                p_iRowID = -1;
            }
            return (olFlowCompare);
        }

        /// <summary>
        /// Decides how many payload bytes stay on the page once the payload exceeds the threshold,
        /// using the SQLite rule with M=(pagesize-12)*32/255-23 and K=M+((P-M) mod (pagesize-4)). K
        /// is kept if it does not exceed the threshold; otherwise only M is kept. For 4096-byte
        /// pages M is 489, and a 5000-byte payload gives K=489+(4511 mod 4092)=908, which fits
        /// under 4061 on a table leaf, so 908 bytes stay local. The return value is the first
        /// overflow page number.
        /// </summary>
        private long GetPayloadStoreAndOverFlowPageNo(long f_intPayloadSize, long f_intOverflowCompare, PageParams p_objPageParams, out long p_PayLoadStore)
        {
            long p_iPageSize;
            byte[] p_objPageData;
            long minLocalPayload = 0;
            long localPayload = 0;
            ulong overFlowPtrIndex = 0;
            byte[] overFlowPtrBytes = null;
            long overFlowPageNo = 0;
            p_PayLoadStore = 0;
            try
            {
                p_iPageSize = p_objPageParams.m_intPageSize;
                p_objPageData = p_objPageParams.m_objPageData;


                minLocalPayload = (p_iPageSize - 12) * 32 / 255 - 23;//minimum local payload
                localPayload = minLocalPayload + (((int)f_intPayloadSize - minLocalPayload) % (p_iPageSize - 4));//local payload, not below the minimum

                if (f_intOverflowCompare >= localPayload)
                {
                    p_PayLoadStore = (int)localPayload;
                }
                else
                {
                    p_PayLoadStore = (int)minLocalPayload;
                }

                // The index sits on the last byte before the payload, so the 4-byte big-endian
                // overflow page number begins at index plus local size plus 1. With the index at
                // 20 and 908 local bytes, it is read from bytes 929 to 932.
                overFlowPtrIndex = p_objPageParams.m_intPageStartIndex;
                overFlowPtrIndex = overFlowPtrIndex + (ulong)p_PayLoadStore;

                try
                {
                    overFlowPtrBytes = new byte[4];
                    System.Array.Copy(p_objPageData, (long)overFlowPtrIndex + 1, overFlowPtrBytes, 0, 4);
                }
                catch (Exception e)
                {
                    SQLiteLog.Instance.LogError("SQLiteRecord", "GetPayloadStoreAndOverFlowPageNo()", e);
                }
                Array.Reverse(overFlowPtrBytes);
                overFlowPageNo = BitConverter.ToInt32(overFlowPtrBytes, 0);

            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "GetPayloadStoreAndOverFlowPageNo()", e);
            }
            return overFlowPageNo;
        }

        /// <summary>
        /// Collects the serial type of every column into m_ColumnLenList by reading the record
        /// header one varint at a time and counting payloadHeaderSize down to zero. payLoadStore is
        /// the number of payload bytes still unread in the current buffer and is left, on return,
        /// as the count available for the column values. The first branch handles headers that lie
        /// wholly on the cell's page; the second handles overflowing records and any header not
        /// shorter than the remaining payload, where the header may continue onto overflow pages.
        /// </summary>
        private void GetRecordMetadata(RecordMetaDataParams p_objRecordMetaDataParams, PageParams p_objPageParams, ref long payLoadStore, ref int PayloadReadBytes)
        {
            p_objRecordMetaDataParams.m_ColumnLenList = new ArrayList();
            int overFLowDataLength = 0;
            bool IsOverFlowPageRead = false;
            ushort overFlowPageStartIndex = 0;

            ulong pageStartIndexCopy = 0;

            bool IsOverFlowPage = p_objRecordMetaDataParams.m_bIsOverFlowPage;
            int payloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize;

            GetVariantParams objGetVariantParams = null;
            try
            {
                objGetVariantParams = new GetVariantParams();
                pageStartIndexCopy = p_objPageParams.m_intPageStartIndex;
                if (!IsOverFlowPage && payloadHeaderSize < payLoadStore)
                {
                    while (payloadHeaderSize > 0)
                    {
                        if (p_objPageParams.m_IsStopScan)
                            break; 
                        // Each serial type is read from the byte after the index, so after each
                        // step the index rests on the last byte consumed.
                        long serialType = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1]);
                        objGetVariantParams.m_intFirstVarint = serialType;
                        objGetVariantParams.m_intCount = overFLowDataLength;
                        objGetVariantParams.VarintValue = serialType;
                        objGetVariantParams.m_strBitString = null;

                        if (serialType > 128)
                        {
                            getVarintValue(objGetVariantParams, p_objPageParams);
                            // For a multi-byte serial type, the counters drop by the extra bytes
                            // consumed beyond the first, and the one-byte step common to all types
                            // follows below.
                            p_objRecordMetaDataParams.m_intPayloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize - (objGetVariantParams.m_intCount - 1);
                            payLoadStore = payLoadStore - (objGetVariantParams.m_intCount - 1);
                            overFLowDataLength = 0;
                            payloadHeaderSize -= (objGetVariantParams.m_intCount - 1);//m_intCount will have the no. of bytes consumed
                            payLoadStore = payLoadStore - 1;//Remove the header size byte data

                            serialType = objGetVariantParams.VarintValue;
                        }
                        p_objRecordMetaDataParams.m_ColumnLenList.Add(serialType);
                        payloadHeaderSize--;
                        payLoadStore = payLoadStore - 1;
                        // PayloadReadBytes records how far the index has moved past the point
                        // where header reading began.
                        PayloadReadBytes = (int)(p_objPageParams.m_intPageStartIndex - pageStartIndexCopy);

                    }

                }
                else//OverFlowPage
                {
                    int byteRead = 0;
                    while (payloadHeaderSize > 0)
                    {
                        if (p_objPageParams.m_IsStopScan)
                            break; 
                        // Bytes are taken from the cell's own page while local payload remains and
                        // the index is inside the buffer; after that, the header is read from the
                        // overflow chain.
                        if (!IsOverFlowPageRead && payLoadStore > 0 && p_objPageParams.m_intPageStartIndex < (ulong)p_objPageParams.m_objPageData.Length)
                        {//Normal Page read
                            long serialType = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1]);
                            objGetVariantParams.m_intFirstVarint = serialType;
                            objGetVariantParams.VarintValue = serialType;
                            objGetVariantParams.m_strBitString = null;
                            objGetVariantParams.m_intCount = 0;
                            if (serialType > 128)
                            {
                                getVarintValue(objGetVariantParams, p_objPageParams);
                                payloadHeaderSize -= (objGetVariantParams.m_intCount - 1);
                                p_objRecordMetaDataParams.m_intPayloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize - (objGetVariantParams.m_intCount - 1);
                                payLoadStore = payLoadStore - (objGetVariantParams.m_intCount - 1);
                                overFLowDataLength = 0;

                                serialType = objGetVariantParams.VarintValue;
                            }
                            p_objRecordMetaDataParams.m_ColumnLenList.Add(serialType);
                            payloadHeaderSize--;
                            p_objRecordMetaDataParams.m_intPayloadHeaderSize--;
                            payLoadStore = payLoadStore - 1;
                            PayloadReadBytes = (int)(p_objPageParams.m_intPageStartIndex - pageStartIndexCopy);

                        }
                        else//OverFlow page Read
                        {

                            //read combined OverFlow pages
                            if (!IsOverFlowPageRead || overFlowPageStartIndex > p_objPageParams.m_objPageData.Length)
                            {
                                if (IsOverFlowPageRead)
                                {
                                    PayloadReadBytes = PayloadReadBytes + byteRead;

                                }
                                // m_objPageData is cleared and then replaced with the overflow
                                // page, so from here on PageParams no longer holds the cell's
                                // page. getOverFlowPageData also returns the following page
                                // number, which replaces m_intOverFlowPagePtr.
                                p_objPageParams.m_objPageData = null;
                                overFlowPageStartIndex = 0;

                                p_objRecordMetaDataParams.m_intOverFlowPagePtr = (long)getOverFlowPageData((ulong)p_objRecordMetaDataParams.m_intOverFlowPagePtr, p_objPageParams.m_intPageSize, ref p_objPageParams.m_objPageData);
                                // Starting at 3, with the pre-increment below, makes the first
                                // read land on byte 4, the first content byte after the 4-byte
                                // next-page pointer.
                                overFlowPageStartIndex += 3;
                            }

                            IsOverFlowPageRead = true;
                            p_objRecordMetaDataParams.m_IsOverFlowPageRead = true;
                            long serialType = Convert.ToInt64(p_objPageParams.m_objPageData[overFlowPageStartIndex = (ushort)(overFlowPageStartIndex + 1)]);
                            objGetVariantParams.m_intFirstVarint = serialType;
                            objGetVariantParams.VarintValue = serialType;
                            objGetVariantParams.m_strBitString = null;
                            objGetVariantParams.m_intCount = 0;
                            if (serialType > 128)
                            {
                                // getVarintValue reads through m_intPageStartIndex, so the
                                // overflow index is handed to it and the advanced position is
                                // copied back.
                                p_objPageParams.m_intPageStartIndex = overFlowPageStartIndex;
                                getVarintValue(objGetVariantParams, p_objPageParams);
                                overFlowPageStartIndex = (ushort)p_objPageParams.m_intPageStartIndex;
                                overFLowDataLength = objGetVariantParams.m_intCount - 1;
                                payloadHeaderSize -= (overFLowDataLength - 1);
                                payLoadStore = payLoadStore - (overFLowDataLength - 1);
                                overFLowDataLength = 0;

                                payloadHeaderSize -= 1;
                                payLoadStore = payLoadStore - 1;// remove header size
                                serialType = objGetVariantParams.VarintValue;
                            }
                            p_objRecordMetaDataParams.m_ColumnLenList.Add(serialType);
                            payloadHeaderSize -= 1;
                            payLoadStore = payLoadStore - 1;
                            // The shared start index follows the overflow position, so later reads
                            // continue from it.
                            p_objPageParams.m_intPageStartIndex = overFlowPageStartIndex;

                            // byteRead is how far the last header byte lies beyond the first
                            // content byte of the overflow page.
                            byteRead = overFlowPageStartIndex - 4;

                        }
                    }
                    // The offset within the last overflow page is added to the bytes already
                    // counted on earlier pages.
                    PayloadReadBytes = PayloadReadBytes + byteRead;
                    // The columns start on the overflow page that holds the header's end.
                    if (IsOverFlowPageRead)
                        payLoadStore = p_objPageParams.m_objPageData.Length - (overFlowPageStartIndex + 1);
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "GetRecordMetadata()", e);
            }
        }

        /// <summary>
        /// Converts a 1-based page number into the file offset of its first byte; page 3 with
        /// 4096-byte pages starts at 8192.
        /// </summary>
        private ulong CalculatePageStartOffset(long p_iPageNo, long p_iPageSize)
        {
            ulong intStartOffset = 0;
            try
            {
                intStartOffset = (ulong)((p_iPageNo - 1) * p_iPageSize);
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "CalculatePageStartOffset()", e);
            }
            return intStartOffset;
        }

        /// <summary>
        /// Walks the serial types from GetRecordMetadata, reading each column's bytes and storing
        /// its value together with its start and end offsets in the file. Columns are laid end to
        /// end: pageStartIndex holds the last byte of the previous column in the current buffer,
        /// and p_intPaylodeStore holds the bytes still available there. When a column runs past
        /// that point, its remainder is gathered from successive overflow pages, and
        /// m_ListOfOverFlowPageData records which byte ranges came from which page.
        /// </summary>
        private void ReadRecordData(RecordMetaDataParams p_objRecordMetaDataParams, PageParams p_objPageParams, ref long p_intPaylodeStore, long p_iRowID)
        {
            ArrayList ColumnLenList = p_objRecordMetaDataParams.m_ColumnLenList;
            ulong pageStartIndex = p_objPageParams.m_intPageStartIndex;
            bool IsOverFlowPage = p_objRecordMetaDataParams.m_bIsOverFlowPage;
            byte[] p_objPageData = p_objPageParams.m_objPageData;
            long intOverFlowPagePtr = p_objRecordMetaDataParams.m_intOverFlowPagePtr;
            long p_iPageSize = p_objPageParams.m_intPageSize;
            int p_intEncodingType = p_objPageParams.m_intEncodingType;

            int recordClumnIndex = -1;//Record column index
            int nameOfOverFlowColumn = -1;//Key of the overflow page data
            // toSkim is the page size, used to turn an offset into a dictionary key.
            long toSkim = p_objPageParams.m_intPageSize;

            byte[] objPageData = null;
            int intClmnCount = 0;//No. of records, count
            int readingPageNo = 0;

            FileItems.OverFlowPageDataInfo objOverFlowPageDataInfo = null;
            ulong tempReadOffset = 0;
            try
            {
                // One Column slot is created per serial type, replacing the array left by any
                // earlier record.
                m_ColumnList = new FileItems.Column[ColumnLenList.Count];

                // readingPageNo starts at the cell's page and is recomputed after each column from
                // where the previous column ended.
                readingPageNo = p_objPageParams.m_PageNo;
                foreach (long item in ColumnLenList)
                {
                    if (p_objPageParams.m_IsStopScan)
                        break; 
                    m_ColumnList[++recordClumnIndex] = new FileItems.Column();
                    objPageData = null;
                    intClmnCount++;
                    // Each column begins one byte after the previous column's last byte, and its
                    // in-buffer end index is inclusive.
                    ulong intColStartIndex = pageStartIndex + 1;
                    ulong offsetStart = CalculatePageStartOffset(readingPageNo, p_objPageParams.m_intPageSize);

                    int clmnLength = getColumnLength((int)item);
                    pageStartIndex = intColStartIndex + (ulong)clmnLength - 1;
                    // m_iPrimaryKeyColumnNo is compared with the 1-based column count; a primary
                    // key column stored as NULL takes its file offsets from the rowid varint
                    // instead of from the payload.
                    if (intClmnCount == p_objPageParams.m_iPrimaryKeyColumnNo && clmnLength==0)
                    {
                        //rowid(c0) for empty row
                        m_ColumnList[recordClumnIndex].m_iColumnStartIndex = p_objPageParams.m_intRowIdStartOffset + offsetStart;
                    }
                    else
                    {
                        m_ColumnList[recordClumnIndex].m_iColumnStartIndex = intColStartIndex + offsetStart;
                    }
                    if (!IsOverFlowPage)
                    {
                        //Not an overflow page//Copy the binary data into this column
                        if (p_objPageParams.m_blIsReadData || p_objPageParams.m_blIsMasterPage)
                            objPageData = GetRange((int)intColStartIndex, (int)pageStartIndex, p_objPageData);

                        // File offsets are absolute, made of the page start plus the in-page
                        // index, and the stored end index is one past the last byte.
                        tempReadOffset = offsetStart + pageStartIndex;
                        p_intPaylodeStore = 0;
                        m_ColumnList[recordClumnIndex].m_bIsOverFlowPage = false;
                        if (intClmnCount == p_objPageParams.m_iPrimaryKeyColumnNo && clmnLength == 0)
                        {
                            //rowid(c0) for empty row
                            m_ColumnList[recordClumnIndex].m_iColumnEndIndex = p_objPageParams.m_intRowIdEndOffset + offsetStart + 1;
                        }
                        else
                        {
                            m_ColumnList[recordClumnIndex].m_iColumnEndIndex = tempReadOffset + 1;
                        }
                    }
                    else//overflow page
                    {
                        m_ColumnList[recordClumnIndex].m_bIsOverFlowPage = true;
                        m_ColumnList[recordClumnIndex].m_ListOfOverFlowPageData = new Dictionary<int, FileItems.OverFlowPageDataInfo>();
                        // The column reaches beyond the bytes still in the current buffer, so it
                        // is split between this buffer and the overflow chain.
                        if ((int)pageStartIndex - (int)intColStartIndex >= p_intPaylodeStore)
                        {
                            int skipLength = 0;
                            long toStore = 0;
                            // toStore is the last in-buffer index of the local part; 10 local
                            // bytes starting at index 100 give 109.
                            toStore = p_intPaylodeStore + (int)intColStartIndex - 1L;
                            System.IO.MemoryStream memStream = new System.IO.MemoryStream();


                            objPageData = GetRange((int)intColStartIndex, (int)toStore, p_objPageData);
                            if (objPageData != null)
                            {
                                // skipLength is how many of the column's bytes must still come
                                // from overflow pages.
                                skipLength = clmnLength - (int)p_intPaylodeStore;
                                memStream.Write(objPageData, 0, objPageData.Length);
                                p_intPaylodeStore = p_intPaylodeStore - objPageData.Length;
                                tempReadOffset = offsetStart + pageStartIndex;

                                // m_iColumnPaylodIndex marks the column's last local byte, and
                                // m_iRecordPayloadEndIndex is set to it only while it is still 0.
                                m_ColumnList[recordClumnIndex].m_iColumnPaylodIndex = offsetStart + (ulong)toStore;
                                m_ColumnList[recordClumnIndex].m_iColumnEndIndex = offsetStart + (ulong)toStore + 1;

                                if (m_iRecordPayloadEndIndex == 0)
                                    m_iRecordPayloadEndIndex = offsetStart + (ulong)toStore;

                                objPageData = null;
                            }
                            else
                                skipLength = clmnLength;

                            p_objPageData = null;
                            pageStartIndex = 0;
                            objOverFlowPageDataInfo = new FileItems.OverFlowPageDataInfo();

                            // Offsets on the new page are based on the overflow page's number,
                            // taken before the call replaces the pointer with the next page's
                            // number.
                            offsetStart = CalculatePageStartOffset(intOverFlowPagePtr, p_iPageSize);
                            intOverFlowPagePtr = (long)getOverFlowPageData((ulong)intOverFlowPagePtr, p_iPageSize, ref p_objPageData);
                            pageStartIndex += 4;
                            intColStartIndex = pageStartIndex;
                            pageStartIndex = pageStartIndex + (ulong)clmnLength - 1;


                            // When no local bytes were taken, the whole column is read from this
                            // overflow page, starting right after its 4-byte pointer.
                            if (skipLength == clmnLength)
                            {

                                objPageData = GetRange((int)intColStartIndex, (int)pageStartIndex, p_objPageData);
                                tempReadOffset = offsetStart + pageStartIndex;

                                objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = intColStartIndex;
                                objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = pageStartIndex;
                                // The key is the start offset divided by the page size, and the
                                // start recorded here is the in-page index 4, so the key is 0.
                                nameOfOverFlowColumn = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)toSkim);
                                m_ColumnList[recordClumnIndex].m_ListOfOverFlowPageData.Add(nameOfOverFlowColumn, objOverFlowPageDataInfo);
                                //the rest of this overflow page is left for the next columns
                                p_intPaylodeStore = p_objPageData.Length - ((long)pageStartIndex + 1);
                            }
                            else
                            { int skipDataSize = 0;
                                while (skipLength > 0)
                                {
                                    if (p_objPageParams.m_IsStopScan)
                                        break; 
                                    objOverFlowPageDataInfo = new FileItems.OverFlowPageDataInfo();
                                    // The rest of the column fits on this page when skipLength is
                                    // below the page's length; otherwise the page's whole content
                                    // is taken and the next page is loaded.
                                    if (skipLength < p_objPageData.Length)
                                    {

                                        skipDataSize = (int)(intColStartIndex) + skipLength;
                                        objPageData = GetRange((int)intColStartIndex, skipDataSize - 1, p_objPageData);

                                        objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = intColStartIndex + offsetStart;
                                        // Start and end are absolute file offsets here, and the
                                        // end is again one past the last byte.
                                        objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = (ulong)(skipDataSize - 1) + offsetStart + 1;
                                        memStream.Write(objPageData, 0, objPageData.Length);

                                        objPageData = null;
                                        // objPageData becomes the column's full bytes so far: the
                                        // local part followed by every overflow slice.
                                        objPageData = memStream.ToArray();
                                        // The bytes on the page after the column are left for the
                                        // columns that follow.
                                        p_intPaylodeStore = p_intPaylodeStore + (p_objPageData.Length - skipDataSize);

                                        pageStartIndex = (ulong)skipDataSize - 1;
                                        memStream.Close();
                                        memStream.Dispose();
                                        skipLength = 0;
                                        tempReadOffset = offsetStart + pageStartIndex;

                                        // With absolute offsets, the key becomes the 0-based page
                                        // index. Overflow page 7 of 4096 bytes starts at 24576 and
                                        // its content at 24580, and 24580 / 4096 gives key 6.
                                        nameOfOverFlowColumn = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)toSkim);
                                        m_ColumnList[recordClumnIndex].m_ListOfOverFlowPageData.Add(nameOfOverFlowColumn, objOverFlowPageDataInfo);
                                    }
                                    else
                                    {
                                        //skip entire overflow Page store the data in memstream
                                        objPageData = GetRange((int)intColStartIndex, p_objPageData.Length - 1, p_objPageData);
                                        memStream.Write(objPageData, 0, objPageData.Length);
                                        objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = intColStartIndex + offsetStart;
                                        objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = (ulong)p_objPageData.Length - 1 + offsetStart + 1;
                                        // skipLength drops by the bytes taken, and the next page
                                        // in the chain is loaded only while some bytes are still
                                        // missing.
                                        skipLength -= objPageData.Length;

                                        p_objPageData = null;
                                        pageStartIndex = 0;

                                        if (skipLength > 0)
                                        {
                                            offsetStart = CalculatePageStartOffset(intOverFlowPagePtr, p_iPageSize);
                                            intOverFlowPagePtr = (long)getOverFlowPageData((ulong)intOverFlowPagePtr, p_iPageSize, ref p_objPageData);
                                            pageStartIndex += 4;
                                            intColStartIndex = pageStartIndex;
                                            pageStartIndex = pageStartIndex + (ulong)clmnLength - 1;
                                            tempReadOffset = offsetStart + pageStartIndex;
                                        }
                                        nameOfOverFlowColumn = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)toSkim);
                                        m_ColumnList[recordClumnIndex].m_ListOfOverFlowPageData.Add(nameOfOverFlowColumn, objOverFlowPageDataInfo);

                                    }

                                }
                            }

                        }
                        else
                        {
                            // The column fits in what remains of the current buffer, which may be
                            // the cell's page or an overflow page reached by an earlier column.
                            objOverFlowPageDataInfo = new FileItems.OverFlowPageDataInfo();
                            objPageData = GetRange((int)intColStartIndex, (int)pageStartIndex, p_objPageData);
                            tempReadOffset = offsetStart + pageStartIndex;
                            p_intPaylodeStore = p_intPaylodeStore - objPageData.Length;

                            if (intClmnCount == p_objPageParams.m_iPrimaryKeyColumnNo && clmnLength == 0)
                            {
                                //rowid(c0) for empty row
                                m_ColumnList[recordClumnIndex].m_iColumnEndIndex = p_objPageParams.m_intRowIdEndOffset + offsetStart + 1;
                            }
                            else
                            {
                                m_ColumnList[recordClumnIndex].m_iColumnEndIndex = tempReadOffset + 1;
                            }
                            // The offsets stored here are in-page indexes, not file offsets.
                            objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = intColStartIndex;
                            objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = pageStartIndex;
                            nameOfOverFlowColumn = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)toSkim);
                            m_ColumnList[recordClumnIndex].m_ListOfOverFlowPageData.Add(nameOfOverFlowColumn, objOverFlowPageDataInfo);

                        }

                    }
                    // The serial type is passed instead of the byte length, because the decoder
                    // chooses its conversion by type.
                    ReadDataBasedOnSerialtype(item, intClmnCount, p_objPageParams.m_iPrimaryKeyColumnNo, objPageData, recordClumnIndex, p_intEncodingType, p_iRowID);
                    // m_intRecordEndIndex holds the file offset of the last byte read so far.
                    p_objPageParams.m_intRecordEndIndex = tempReadOffset;
                    // The page that holds that byte becomes the base for the next column's
                    // offsets; an end offset of 24600 with 4096-byte pages gives page 24600/4096+1
                    // = 7.
                    readingPageNo = (int)(p_objPageParams.m_intRecordEndIndex / (ulong)p_objPageParams.m_intPageSize) + 1;
                }


            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "ReadRecordData()", e);
            }
        }

        /// <summary>
        /// This method will result the value of the Varient data
        /// </summary>
        /// <param name="p_intVarint"></param>
        /// <param name="p_objData"></param>
        /// <param name="p_intDataIndex"></param>
        /// <param name="p_intCount"></param>
        /// <returns></returns>
        private int getVarint(int p_intVarint, byte[] p_objData, ref int p_intDataIndex, ref int p_intCount)
        {
            // Decodes a varint recursively with integer arithmetic, advancing p_intDataIndex and
            // p_intCount once for each byte above 128. Such a byte adds (byte-128)*128 to the
            // value of the byte that follows, so 0x82 0x2C gives 2*128+44 = 300. -1 is returned if
            // decoding fails.
            int retVal = -1;
            try
            {
                if (p_intVarint > 128)
                {
                    p_intCount = p_intCount + 1;
                    p_intDataIndex = p_intDataIndex + 1;
                    retVal = ((p_intVarint - 128) * 128) + getVarint(Convert.ToInt32(p_objData[p_intDataIndex]), p_objData, ref p_intDataIndex, ref p_intCount);
                }
                else
                {
                    retVal = p_intVarint;
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getVarint()", e);
            }

            return retVal;
        }
        /// <summary>
        /// Decodes the varint whose first byte is in m_intFirstVarint and sits at
        /// m_objPageData[m_intPageStartIndex], collecting 7 data bits per byte as a binary string
        /// in m_strBitString. The caller must reset m_intCount to 0 and m_strBitString to null or
        /// empty. On return, VarintValue holds the value, m_intCount the number of bytes read, and
        /// m_intPageStartIndex the position of the last byte. For 0x82 0x2C, the bits 0000010 and
        /// 0101100 join to give 300.
        /// </summary>
        internal void getVarintValue(GetVariantParams p_objGetVariantParams, PageParams p_objPageParams)
        {
            string varintString = null;
            try
            {

                varintString = Convert.ToString(p_objGetVariantParams.m_intFirstVarint, 2);
                p_objGetVariantParams.m_intCount++;
                // A byte prints as 8 binary digits only when its high bit is set, so this tests
                // for a continuation byte; at most 8 such bytes are followed, because a ninth byte
                // ends every varint.
                if (varintString.Length == 8 && p_objGetVariantParams.m_intCount < 9)
                {
                    if (varintString.StartsWith("1"))
                    {
                        varintString = varintString.Remove(0, 1);
                        p_objGetVariantParams.m_strBitString = p_objGetVariantParams.m_strBitString + varintString;
                        // The next byte is fetched by moving the shared start index forward and is
                        // then handled by the recursive call.
                        p_objGetVariantParams.m_intFirstVarint = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1]);//start offset incrimented to next byte
                        getVarintValue(p_objGetVariantParams, p_objPageParams);
                    }
                }
                else
                {
                    // Up to the eighth byte the high bit is dropped, leaving 7 data bits; the
                    // ninth byte keeps its leading bit.
                    if (p_objGetVariantParams.m_intCount != 9)
                    {
                        if (varintString.Length == 8)
                        {
                            varintString = varintString.Remove(0, 1);
                        }
                    }
                    int length = varintString.Length;
                    // Binary digits come without leading zeros, so 0x2C, printed as 101100, is
                    // padded to 0101100.
                    if (varintString.Length < 7)
                    {
                        //pad to 7 bits, each varint byte carries 7 data bits
                        for (int i = 0; i < 7 - length; i++)
                        {
                            varintString = "0" + varintString;
                        }

                    }
                    p_objGetVariantParams.m_strBitString = p_objGetVariantParams.m_strBitString + varintString;
                    // The joined string is read as base 2; nine bytes supply 8*7+8 = 64 bits.
                    p_objGetVariantParams.VarintValue = Convert.ToInt64(p_objGetVariantParams.m_strBitString, 2);//Transalted the varint to read int
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getVarintValue()", e);
            }
        }
        #endregion


        #region Read Data
        /// <summary>
        /// Reads f_intNumBytes from the database file, starting at byte offset f_intStartOffset,
        /// and opens and closes the file on every call. FileShare.ReadWrite allows the file to stay
        /// open for writing elsewhere while it is read. BinaryReader.ReadBytes returns fewer bytes
        /// when the end of the file comes first, and null is returned if opening or reading fails.
        /// </summary>
        private byte[] readData(ulong f_intStartOffset, int f_intNumBytes)
        {
            FileStream fs = null;
            BinaryReader br = null;
            byte[] btData = null;
            try
            {
                fs = new FileStream(m_strDBFileName,
                                  FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                br = new BinaryReader(fs);
                fs.Position = (long)f_intStartOffset;
                btData = br.ReadBytes(f_intNumBytes);


            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "readData()", e);
            }
            finally
            {
                // The reader and the stream are closed even after a failure.
                if (br != null)
                    br.Close();
                if (fs != null)
                    fs.Close();
            }
            return btData;
        }
        /// <summary>
        /// Adds 0 to the first position of array
        /// </summary>
        /// <param name="f_objData"></param>
        /// <returns></returns>
        private byte[] shiftArray(byte[] f_objData)
        {
            // Returns a copy one byte longer with 0 in front, so {0x80, 0x01} becomes {0x00, 0x80,
            // 0x01}; a null input is logged and null is returned.
            byte[] newArr = null;
            try
            {
                newArr = new byte[f_objData.Length + 1];
                newArr[0] = 0;
                for (int i = 0; i < f_objData.Length; i++)
                {
                    newArr[1 + i] = f_objData[i];
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "shiftArray()", e);
            }
            return newArr;
        }
        #endregion
    }
}
