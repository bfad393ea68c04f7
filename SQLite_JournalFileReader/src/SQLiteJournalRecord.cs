/*
 * Decodes single SQLite B-tree cells from page buffers held in a JournalPageParams into column
 * values with file offsets. readRecord dispatches on page type: interior cells yield a child
 * pointer and key, while leaf cells go through readTableRecords. readTableRecords reads the
 * payload size, checks for overflow, collects the header serial types (GetRecordMetadata) and then
 * slices and decodes each column (ReadRecordData, ReadDataBasedOnSerialtype). All steps share the
 * cursor m_intPageStartIndex, so their order matters. Overflow pages are read from the file named
 * at construction. Errors are logged through SQLiteLog and swallowed, so results can be partial,
 * null or default.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using FileItems;
using SQLiteReader;
using System.Runtime.InteropServices;

namespace SQLite_JournalFileReader
{
    /// <summary>
    /// Holds the decoded state of one cell, and each readRecord call overwrites it. Column values
    /// and offsets land in the inherited m_ColumnList, which ReadRecordData reallocates for every
    /// leaf record.
    /// </summary>
    [Serializable()]
    public class SQLiteJournalRecord : Record
    {
        #region Variables
        /// <summary>
        /// Set in CheckGivenPayloadIsOverFlow from the first rowid byte of a table-leaf cell.
        /// ReadDataBasedOnSerialtype substitutes it for a NULL in the primary-key column.
        /// </summary>
        public long m_rowId;
        public int m_RecordId;
        public int m_clmn_count;
        /// <summary>
        /// Child page number taken from the first four bytes of an interior cell, converted from
        /// big-endian.
        /// </summary>
        public int m_left_child_pointer;
        /// <summary>
        /// Holds the first byte of an interior cell's key varint; a longer key is decoded into a
        /// local GetVariantParams instead.
        /// </summary>
        public long m_integer_key;
        public int m_ColumnCount;
        /// <summary>
        /// Path that readData reopens for every overflow-page read; nothing else in the class uses
        /// it.
        /// </summary>
        private string m_strDBFileName;
        #endregion

        #region Constructor
        /// <summary>
        /// Only stores the path; no file is opened until an overflow page has to be read.
        /// </summary>
        public SQLiteJournalRecord(string p_strFileName)
        {
            m_strDBFileName = p_strFileName;
        }
        #endregion

        #region Read Record
        /// <summary>
        /// READ RECORDS FROM THE PAGE
        /// </summary>
        public void readRecord(JournalPageParams p_objPageParams)
        {
            // The page type decides the cell layout. Page types other than the four handled below
            // leave the instance unchanged.
            IDatabaseFile.pageType p_objPageType = p_objPageParams.m_objPageType;
            GetVariantParams objGetVariantParams=new GetVariantParams();
            try
            {
                // Table and index leaf cells both start with a payload-size varint, so both take
                // the payload path.
                if ((p_objPageType).Equals(IDatabaseFile.pageType.TableLeaf) || (p_objPageType).Equals(IDatabaseFile.pageType.IndexLeaf))
                {
                   
                    readTableRecords(p_objPageParams);
                   
                }
                else if ((p_objPageType).Equals(IDatabaseFile.pageType.TableInterior) || (p_objPageType).Equals(IDatabaseFile.pageType.IndexInterior))
                {
                    // Interior cells start with a 4-byte big-endian child page number followed by
                    // the key varint.
                    byte[] byteSwapArray = null;
                    // Keeps the cursor's position before it moves four bytes ahead, so the pointer
                    // is copied from where the cell starts.
                    int NoOftimes = (int)p_objPageParams.m_intPageStartIndex;
                    p_objPageParams.m_intPageStartIndex = (ushort)(p_objPageParams.m_intPageStartIndex + 4);
                    byteSwapArray = new byte[4];
                    Array.Copy(p_objPageParams.m_objPageData, NoOftimes, byteSwapArray, 0, 4);
                    // Reversing turns SQLite's big-endian bytes into the little-endian order
                    // BitConverter expects on little-endian hosts.
                    Array.Reverse(byteSwapArray);
                    m_left_child_pointer = BitConverter.ToInt32(byteSwapArray, 0);

                    // Unlike the other reads, there is no pre-increment here: the +4 above already
                    // left the cursor on the first key byte.
                    m_integer_key = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex]);
                    // A first byte above 128 means more bytes follow; the full value ends up in
                    // objGetVariantParams.VarintValue and the cursor stops on the key's last byte.
                    if (m_integer_key > 128)
                    {
                        objGetVariantParams.m_intFirstVarint = m_integer_key;
                        objGetVariantParams.VarintValue = m_integer_key;
                        objGetVariantParams.m_strBitString = null;
                        objGetVariantParams.m_intCount = 0;
                        getVarintValue(objGetVariantParams, p_objPageParams);
                    }
                }                
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the fields may be only partly updated.
                SQLiteLog.Instance.LogError("SQLiteRecord", "readRecord()", ex);
            }
        }
        #endregion

        #region ColumnLength

        /// <summary>
        /// GIVEN SERIAL TYPE, RETRIEVE COLUMN LENGTH
        /// </summary>
        internal int getColumnLength(int p_intClmnLength)
        {
            // Maps a record serial type to the number of content bytes it occupies in the record
            // body. For example, type 5 gives 6 bytes and type 7 gives 8.
            int lc = 0;
            try
            {
                int intSerialType = p_intClmnLength;
                switch (intSerialType)
                {
                    case 0:
                        lc = 0;
                        break;
                    case 1:
                        lc = 1;
                        break;
                    case 2:
                        lc = 2;
                        break;
                    case 3:
                        lc = 3;
                        break;
                    case 4:
                        lc = 4;
                        break;
                    case 5:
                        lc = 6;
                        break;
                    case 6:
                        lc = 8;
                        break;
                    case 7:
                        lc = 8;
                        break;
                    // Types 8 and 9 are the constants 0 and 1 and store no bytes. Types 10 and 11
                    // are not listed and also give 0.
                    case 8:
                        lc = 0;
                        break;
                    case 9:
                        lc = 0;
                        break;
                    case 12:
                        lc = 0;
                        break;
                    case 13:
                        lc = 0;
                        break;
                }

                // Above 13, even types are blobs of (N-12)/2 bytes and odd types are text of
                // (N-13)/2 bytes. For example, 20 gives a 4-byte blob and 25 gives 6 bytes of
                // text. For 13 the odd branch is skipped and the switch's 0 stands.
                if (p_intClmnLength > 12)
                {
                    if (p_intClmnLength % 2 == 0)
                    {
                        lc = ((p_intClmnLength - 12) / 2);
                    }
                    else if (p_intClmnLength != 13)
                    {
                        lc = ((p_intClmnLength - 13) / 2);
                    }
                }
            }
            catch (Exception ex)
            {             
                SQLiteLog.Instance.LogError("SQLiteRecord", "getColumnLength()", ex);
            }
            // Types not matched anywhere return 0, so the caller's slice for them is empty.
            return lc;
        }
        #endregion

        #region GetRange
        /// <summary>
        /// GIVEN START AND END INDEXES, GET RANGE OF VALUES BETWEEN BOTH INDEXES
        /// </summary>
        public byte[] GetRange(int p_intStartIndex, int p_intEndIndex, byte[] p_objArray)
        {
            // Copies the inclusive range from start to end. GetRange(0, 3, x) returns four bytes,
            // and end = start - 1 gives an empty array, which is how zero-length columns come out.
            // Out-of-range indexes or a failing copy are logged and return null, so callers must
            // handle null.
            byte[] newByteArray = null;
            try
            {
                // Only a negative start or an end past the array is checked here; a null array or
                // an end before start - 1 fails inside Length or Array.Copy and reaches the same
                // catch.
                if (p_intStartIndex < 0 || p_intEndIndex >= p_objArray.Length)
                {
                    throw new ArgumentOutOfRangeException("p_intEndIndex");
                }
                int intArraySize = p_intEndIndex - p_intStartIndex + 1;
                newByteArray = new byte[intArraySize];

                Array.Copy(p_objArray, p_intStartIndex, newByteArray, 0, intArraySize);
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "GetRange()", ex);
            }
            return newByteArray;
        }
        #endregion

        #region Smaller
        /// <summary>
        ///COMPARES TWO VALUES AND RETRIEVES THE SMALLER VALUE
        /// </summary>
        private int smaller(int p_intFirstNumber, int p_intSecondNumber)
        {
            // Returns the lesser of the two; on equal values either is the same number.
            if (p_intFirstNumber > p_intSecondNumber)
            {
                return p_intSecondNumber;
            }
            else
            {
                return p_intFirstNumber;
            }

        }
        #endregion

        #region ReadHeader

        /// <summary>
        /// Maps raw free-block bytes onto DeleteRecord_Header's marshalled field layout without
        /// swapping bytes, so multi-byte fields are taken in host order. If anything fails, a
        /// freshly constructed header is returned.
        /// </summary>
        public DeleteRecord_Header ReadFreeBlockHeader(byte[] f_objFreeBlockData)
        {
            SQLiteLog.Instance.LogDebug("\nIN: Fun ReadHeader\n");
            byte[] databytes = null;
            DeleteRecord_Header theStructure;
            theStructure = new DeleteRecord_Header();

            try
            {
                databytes = f_objFreeBlockData;
                // Pinning keeps the array at a fixed address while PtrToStructure reads from it.
                GCHandle pinnedPacket = GCHandle.Alloc(databytes, GCHandleType.Pinned);
                IntPtr pointer = pinnedPacket.AddrOfPinnedObject();
                try
                {

                    Marshal.Copy(databytes, 0, pointer, databytes.Length);
                    theStructure = (DeleteRecord_Header)Marshal.PtrToStructure(pointer, typeof(DeleteRecord_Header));
                }
                catch (Exception ex)
                {
                    SQLiteLog.Instance.LogError("SQLiteRecord", "ReadHeader()", ex);                    
                }

                // Released after the inner try, so the pin is freed whether or not marshaling
                // threw.
                pinnedPacket.Free();
            }

            catch (Exception)
            {

            }

            return (theStructure);
        }
        #endregion

        #region getOverFlow
        /// <summary>
        /// Loads the whole of 1-based page p_intPageNumber into p_objData and returns the next page
        /// number stored in its first four bytes, where 0 ends a chain. For example, page 5 with
        /// 1024-byte pages starts at offset 4096. A page number of 0 or less returns -1 and leaves
        /// p_objData as it was; a failed read also ends in -1.
        /// </summary>
        internal int getOverFlowPageData(int p_intPageNumber, int p_intPageSize, ref byte[] p_objData)
        {
            byte[] ptrOfOverFlowPageNum = null;
            int intOverFlowPageStart = -1;
            int PageNumber = -1;
            try
            {
                //Read Page Number is non-zero..
                if (p_intPageNumber > 0)
                {
                    //Calculate start index of overflow page ..
                    intOverFlowPageStart = (p_intPageNumber - 1) * p_intPageSize;
                    //First 4 bytes has the ptr to the next OverFlow Page..
                   
                    p_objData = readData(intOverFlowPageStart, p_intPageSize);
                    // Takes bytes 0 to 3 inclusive; after reversal they read as the big-endian
                    // next-page number.
                    ptrOfOverFlowPageNum = GetRange(0, 3, p_objData);                                       
                    Array.Reverse(ptrOfOverFlowPageNum);
                    PageNumber = BitConverter.ToInt32(ptrOfOverFlowPageNum, 0);                  
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getOverFlowPageData()", ex);
            }            
            return PageNumber;
        }

        /// <summary>
        /// Appends the content of an overflow chain to p_objData, one page per recursive call,
        /// until the p_overFlowSize bytes still wanted are read. For example, with 1024-byte pages
        /// and 2000 bytes wanted, the first page gives 1020 bytes and the call recurses for 980.
        /// p_intPayLoadSize is passed along unchanged.
        /// </summary>
        private void getOverFlowData(int p_intPageNumber, int p_intPageSize, int p_overFlowSize, int p_intPayLoadSize, ref byte[] p_objData)
        {
            byte[] intOverFlowPageData = null;
            byte[] dummy = null;
            byte[] ptrOfOverFlowPageNum = null;
            int intOverFlowPageStart = -1;
            int PageNumber = -1;
            int endIndex = -1;
            int overflowAfterReadSize = 0;
            try
            {
                //Read Page Number is non-zero..
                if (p_intPageNumber > 0)
                {
                    //Calculate start index of overflow page ..
                    intOverFlowPageStart = (p_intPageNumber - 1) * p_intPageSize;
                    //First 4 bytes has the ptr to the next OverFlow Page..
                    
                    //To read the DATA Availed in the Current Block                    

                    if (p_overFlowSize < p_intPageSize)
                    {
                        dummy = readData(intOverFlowPageStart, p_overFlowSize + 4);
                        p_overFlowSize = p_overFlowSize + 4;
                        overflowAfterReadSize = 0;
                    }
                    else
                    {
                        dummy = readData(intOverFlowPageStart, p_intPageSize);
                        overflowAfterReadSize = p_overFlowSize - (p_intPageSize - 4);
                        p_overFlowSize = p_intPageSize;
                    }


                    ptrOfOverFlowPageNum = GetRange(0, 3, dummy);                    

                    
                    Array.Reverse(ptrOfOverFlowPageNum);
                    PageNumber = BitConverter.ToInt32(ptrOfOverFlowPageNum, 0);                    

                    // A next-page number of 0 ends the chain. The range 4 to 3 + (size - 4) takes
                    // every content byte read past the pointer, for example bytes 4 to 103 for 100
                    // wanted.
                    if (PageNumber == 0)
                    {
                        endIndex = 4;
                        intOverFlowPageData = GetRange(endIndex, (endIndex + (p_overFlowSize - 4)) - 1, dummy);
                        // The earlier bytes are written first, so content keeps chain order across
                        // the recursion.
                        System.IO.MemoryStream ms = new System.IO.MemoryStream();
                        if (p_objData != null)
                        {
                            ms.Write(p_objData, 0, p_objData.Length);
                        }
                        if (intOverFlowPageData != null)
                        {
                            ms.Write(intOverFlowPageData, 0, intOverFlowPageData.Length);
                        }
                        p_objData = ms.ToArray();
                    }
                    else
                    {
                        endIndex = 4;
                        intOverFlowPageData = GetRange(endIndex, p_overFlowSize - 1, dummy);
                        System.IO.MemoryStream ms = new System.IO.MemoryStream();
                        if (p_objData != null)
                        {
                            ms.Write(p_objData, 0, p_objData.Length);
                        }
                        if (intOverFlowPageData != null)
                        {
                            ms.Write(intOverFlowPageData, 0, intOverFlowPageData.Length);
                        }
                        p_objData = ms.ToArray();
                        // Only recurses while bytes remain; a non-zero pointer with nothing left
                        // to read stops the chain here.
                        if (overflowAfterReadSize > 0)
                        {
                            getOverFlowData(PageNumber, p_intPageSize, overflowAfterReadSize, p_intPayLoadSize, ref p_objData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getOverFlowData()", ex);
            }            
        }
#endregion

        #region READ RECORD DATA BASED ON DIFFERENT SERIAL TYPES
        /// <summary>
        /// Turns one column's bytes into display text by serial type f_intLen and stores it in the
        /// column slot p_iColumnIndex. f_objData is the slice ReadRecordData already cut, and
        /// several branches reverse it in place. The only call passes -1 as the key column number,
        /// which no column count (counting from 1) equals, so NULL always shows as &lt;Null&gt;
        /// from there.
        /// </summary>
        private void ReadDataBasedOnSerialtype(long f_intLen, int f_intClmnCount, int p_intPrimaryKey_Clmn_Num, byte[] f_objData, int p_iColumnIndex, int p_objEncodingType)
        {
            string data = null;

            try
            {
                #region Field Type Determination
                string bitString;
               
                switch (f_intLen)
                {
                    // Serial type 0 is NULL. An INTEGER PRIMARY KEY column is stored as NULL in
                    // the record, which is why the rowid can stand in for it.
                    case 0:
                        if (f_intClmnCount == p_intPrimaryKey_Clmn_Num)
                        {
                            data = m_rowId.ToString();
                        }
                        else
                        {
                            data = "<Null>";
                        }
                        break;
                    case 1:                        
                        // The single byte goes through hex text and back and is then taken as a
                        // signed 8-bit value, so it comes out in -128..127.
                        data = BitConverter.ToString(f_objData).Replace("-", string.Empty);                        
                        data = unchecked((sbyte)System.Int32.Parse(data, System.Globalization.NumberStyles.AllowHexSpecifier)).ToString();
                        break;
                    // Big-endian signed 16-bit value; reversal puts it into BitConverter's order.
                    case 2:                       
                        Array.Reverse(f_objData);
                        data = BitConverter.ToInt16(f_objData, 0).ToString();
                        break;
                    case 3:                        
                        // Serial type 3 is a 24-bit big-endian signed integer. The bytes are
                        // joined as an 8-digit-per-byte bit string and parsed, then shifting left
                        // 8 and arithmetically right 8 spreads bit 23 as the sign. For example, FF
                        // FF FE parses to 16777214, becomes -512 after <<8 and -2 after >>8.
                        bitString = null;                        
                        try
                        {
                            foreach (byte bt in f_objData)
                            {
                                string val = Convert.ToString(bt, 2);
                                if (val.Length < 8)
                                {
                                    int val1 = val.Length;
                                    for (int i = 0; i < 8 - val1; i++)
                                    {
                                        val = "0" + val;
                                    }
                                }
                                bitString += val;
                            }
                        }
                        catch (Exception ex)
                        {
                            SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", ex);
                        }
                        data = ((Convert.ToInt32(bitString, 2) << 8) >> 8).ToString();
                        break;
                    case 4:                        
                        Array.Reverse(f_objData);
                        data = BitConverter.ToInt32(f_objData, 0).ToString();
                        break;
                    case 5:                        
                        // Serial type 5 is a 48-bit signed integer, handled the same way in 64
                        // bits with a 16-bit shift pair. For example, six FF bytes become -1.
                        bitString = null;                        
                        try
                        {
                            foreach (byte bt in f_objData)
                            {
                                string val = Convert.ToString(bt, 2);
                                if (val.Length < 8)
                                {
                                    int val1 = val.Length;
                                    for (int i = 0; i < 8 - val1; i++)
                                    {
                                        val = "0" + val;
                                    }
                                }
                                bitString += val;
                            }
                        }
                        catch (Exception ex)
                        {
                            SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", ex);
                        }
                        data = ((Convert.ToInt64(bitString, 2) << 16) >> 16).ToString();
                        break;
                    case 6:

                        // Big-endian signed 64-bit integer.
                        Array.Reverse(f_objData);
                        data = BitConverter.ToInt64(f_objData, 0).ToString();
                        break;
                    case 7:



                        // Big-endian IEEE 754 double; ToString formats it with the current
                        // culture.
                        Array.Reverse(f_objData);
                        data = BitConverter.ToDouble(f_objData, 0).ToString();
                        break;
                    // Types 8 and 9 carry no bytes and stand for the integers 0 and 1.
                    case 8:
                        data = "0";
                        break;
                    case 9:
                        data = "1";
                        break;
                    // Serial types 12 and 13 are a zero-length blob and zero-length text.
                    case 12:
                        data = "<Blob Data>";
                        break;
                    case 13:
                        data = string.Empty;
                        break;
                }

                // Types above 12 hold content: even types are blobs and are shown only as a
                // placeholder, while odd types above 13 are text.
                if (f_intLen > 12)
                {
                    if (f_intLen % 2 == 0)
                    {
                        data = "<Blob Data>";
                    }
                    else if (f_intLen != 13)
                    {
                        try
                        {
                            // The encoding numbers follow the text encoding field of the SQLite
                            // database header; any other value falls back to UTF-8.
                            switch (p_objEncodingType)
                            {
                                case 1:// UTF8
                                    data = System.Text.Encoding.UTF8.GetString(f_objData);
                                    break;
                                case 2:// UTF16LE
                                    data = System.Text.Encoding.Unicode.GetString(f_objData);
                                    break;
                                case 3:// UTF16BE
                                    data = System.Text.Encoding.BigEndianUnicode.GetString(f_objData);
                                    break;
                                default:
                                    data = System.Text.Encoding.UTF8.GetString(f_objData);
                                    break;
                            }

                            // Single quotes are doubled so the value can sit inside an SQL string
                            // literal.
                            if (data.Contains("'"))
                            {
                                data = data.Replace("'", "''");
                            }
                        }
                        catch (Exception ex)
                        {
                            SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", ex);
                        }
                        // Removes NUL characters from both ends of the decoded text.
                        data=data.Trim('\0');
                    }
                }
                #endregion

                // Serial types 10 and 11 reach here with data still null. A slot index outside
                // m_ColumnList throws, and the catch below logs it.
                m_ColumnList[p_iColumnIndex].m_strColumnValue = data;
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "ReadDataBasedOnSerialtype()", ex);
            }
        }
        #endregion
        #region READ RECORDS FROM TABLE
        /// <summary>
        /// Decodes one leaf cell: payload size, rowid for table leaves, overflow decision, header
        /// serial types, and then column values. The cursor m_intPageStartIndex must start on the
        /// cell's first byte. Each step leaves it on the last byte it consumed, so the order of the
        /// calls below cannot change.
        /// </summary>
        private void readTableRecords(JournalPageParams p_objPageParams)
        {
            GetVariantParams objGetVarinatParams;
            RecordMetaDataParams objRecordMetaDataParams;
            int CheckPayloadOveFlow = 0;
            int p_GivenPayLoad = 0;
            int Count = 0;
            try
            {
                // With the stop flag set, nothing is read and the instance keeps its previous
                // values.
                if (!p_objPageParams.m_IsStopScan)
                {                                                 
                    objGetVarinatParams = new GetVariantParams();
                    objRecordMetaDataParams = new RecordMetaDataParams();
                    // Read without pre-increment because the cursor is already on the cell's first
                    // byte.
                    objGetVarinatParams.m_intFirstVarint = Convert.ToInt64(p_objPageParams.m_objPageData[(int)(p_objPageParams.m_intPageStartIndex)]);
                    
                    string strBitString = null;
                    objGetVarinatParams.m_intCount = Count;
                    objGetVarinatParams.VarintValue = objGetVarinatParams.m_intFirstVarint;
                    objGetVarinatParams.m_strBitString = strBitString;
                 
                    #region Payload Area

                    // A first byte above 128 is decoded with the bytes that follow, and the cursor
                    // then sits on the varint's last byte.
                    if (objGetVarinatParams.m_intFirstVarint > 128)
                    {                        
                        getVarintValue(objGetVarinatParams, p_objPageParams);
                        Count = 0;
                    }
                    
                    // Must run after the payload size, because for table leaves it consumes the
                    // rowid varint that comes next. It returns the largest payload that stays
                    // wholly on the page.
                    CheckPayloadOveFlow = CheckGivenPayloadIsOverFlow(p_objPageParams);

                    // Example with 4096-byte table-leaf pages: a 5000-byte payload exceeds the
                    // 4061 limit. Only part of it is kept on this page, and the first overflow
                    // page number is taken from just after that part.
                    if (objGetVarinatParams.VarintValue > CheckPayloadOveFlow)//Check the Payload Size is over flow or not 
                    {
                        objRecordMetaDataParams.m_intOverFlowPagePtr = GetPayloadStoreAndOverFlowPageNo(objGetVarinatParams.VarintValue, CheckPayloadOveFlow, p_objPageParams, out p_GivenPayLoad);
                        objRecordMetaDataParams.m_bIsOverFlowPage = true;//If So, set true
                    }
                    else
                    {
                        p_GivenPayLoad = (int)objGetVarinatParams.VarintValue;//Total Payload Size is given..
                    }

                    #endregion

                    #region Record MetaData Area   

                    // The record header size is read at the next position as a single byte.
                    objRecordMetaDataParams.m_intPayloadHeaderSize = Convert.ToInt32(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1]);
                    // The header size counts its own byte, so one is taken off both the header
                    // bytes still to read and the local payload bytes.
                    objRecordMetaDataParams.m_intPayloadHeaderSize -= 1;
                    p_GivenPayLoad -= 1;
                    objRecordMetaDataParams.m_IsOverFlowPageRead = false;
                    // Starts at 1 to account for the header-size byte already consumed.
                    int intPayloadReadsize = 1;
                    // Must come before ReadRecordData, which starts slicing columns from the
                    // cursor GetRecordMetadata leaves on the last serial-type byte.
                    GetRecordMetadata(objRecordMetaDataParams, p_objPageParams, ref p_GivenPayLoad, ref intPayloadReadsize);

                   

                    #endregion

                    #region Record Payload Area

                    // Consumes the serial types collected above, along with the overflow page
                    // pointer and the remaining local payload count.
                    ReadRecordData(objRecordMetaDataParams, p_objPageParams, ref p_GivenPayLoad);

                    #endregion
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "readTableRecords()" , ex);
            }
        }
        #endregion

        #region CheckGivenPayloadIsOverFlow

        /// <summary>
        /// PAYLOAD SIZE CHECK OVER FLOW OR NOT
        /// </summary>
        private int CheckGivenPayloadIsOverFlow(JournalPageParams p_objPageParams)
        {
            // Returns the overflow threshold for this page type. For table leaves, it also
            // consumes the rowid as a side effect.
            IDatabaseFile.pageType p_objPageType = p_objPageParams.m_objPageType;
            byte[] p_objData = p_objPageParams.m_objPageData;
            int intPageSize = p_objPageParams.m_intPageSize;
            GetVariantParams objGetVarinatParams;
            int CheckPayloadOveFlow = 0;
            int intCount = 0;
            string strBitString = null;
            objGetVarinatParams = new GetVariantParams();
            try
            {
                objGetVarinatParams.m_intCount = intCount;
                objGetVarinatParams.m_strBitString = strBitString;
                // In table-leaf cells the rowid varint follows the payload size, so it is read at
                // the next position and the cursor moves past it.
                if ((p_objPageType).Equals(IDatabaseFile.pageType.TableLeaf))
                {
                    m_rowId = Convert.ToInt64(p_objData[(int)(p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1)]);
                    objGetVarinatParams.m_intFirstVarint = m_rowId;
                    objGetVarinatParams.VarintValue = m_rowId;
                    if (m_rowId > 128)
                    {
                        getVarintValue(objGetVarinatParams, p_objPageParams);
                        intCount = 0;
                    }

                    //Given Payload Size is over flow or not, check.............
                    CheckPayloadOveFlow = intPageSize - 35;
                }
                else
                {
                    // SQLite's largest local payload for index cells; 4096-byte pages give 4084 *
                    // 64 / 255 - 23 = 1025 - 23 = 1002.
                    CheckPayloadOveFlow = (intPageSize - 12) * 64 / 255 - 23;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "CheckGivenPayloadIsOverFlow()", ex);
            }
            return CheckPayloadOveFlow;
        }
        #endregion

        #region GetPayloadStoreAndOverFlowPageNo
        /// <summary>
        /// Calculates the payload stored in the current page and returns the first overflow page number
        /// </summary>
        private int GetPayloadStoreAndOverFlowPageNo(long f_intPayloadSize, int f_intOverflowCompare, JournalPageParams p_objPageParams, out int p_PayLoadStore)
        {
            // Works out how many payload bytes stay on the page (p_PayLoadStore) for an
            // overflowing cell, and returns the first overflow page number stored right after
            // them. f_intOverflowCompare is the page type's maximum from
            // CheckGivenPayloadIsOverFlow.
            int intPageSize;
            byte[] p_objData;
            int p_PayLoadMinLocal = 0;
            int p_surplus = 0;
            int intOverFlowPageStart = 0;
            byte[] PageNumber = null;
            int intOverFlowPageNo = 0;
            p_PayLoadStore = 0;
            try
            {
                intPageSize = p_objPageParams.m_intPageSize;
                p_objData = p_objPageParams.m_objPageData;
                // SQLite's minimum local payload; 4096-byte pages give 4084 * 32 / 255 - 23 = 512
                // - 23 = 489.
                p_PayLoadMinLocal = ((intPageSize - 12) * 32 / 255) - 23;
                // Surplus = minimum + (payload - minimum) mod (page size - 4). For a 5000-byte
                // payload on 4096-byte pages: 489 + 4511 mod 4092 = 489 + 419 = 908.
                p_surplus = (int)(p_PayLoadMinLocal + ((int)f_intPayloadSize - p_PayLoadMinLocal) % (intPageSize - 4));

                // A surplus below the maximum is kept in full (908 < 4061 in the example);
                // otherwise only the minimum stays local.
                if (f_intOverflowCompare > p_surplus)
                {
                    p_PayLoadStore = p_surplus;
                }
                else
                {
                    p_PayLoadStore = p_PayLoadMinLocal;
                }
                //get the OverFlow Page number
                intOverFlowPageStart = (int)(p_objPageParams.m_intPageStartIndex);
                // The cursor is on the last byte before the payload, so cursor + stored size is
                // the payload's last local byte and the pointer starts one byte later.
                intOverFlowPageStart = intOverFlowPageStart + p_PayLoadStore;
                try
                {
                    PageNumber = new byte[4];
                    Array.Copy(p_objData, intOverFlowPageStart + 1, PageNumber, 0, 4);
                }
                catch (Exception ex)
                {
                    SQLiteLog.Instance.LogError("SQLiteRecord", "GetPayloadStoreAndOverFlowPageNo()", ex);
                }
                // If the copy failed, the array is still all zeros and 0 is returned.
                Array.Reverse(PageNumber);
                intOverFlowPageNo = BitConverter.ToInt32(PageNumber, 0);
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "GetPayloadStoreAndOverFlowPageNo()", ex);
            }
            return intOverFlowPageNo;
        }
        #endregion

        #region GetRecordMetadata
        /// <summary>
        /// READ THE COLUMN SERIAL TYPES FROM THE RECORD HEADER
        /// </summary>
        private void GetRecordMetadata(RecordMetaDataParams p_objRecordMetaDataParams, JournalPageParams p_objPageParams, ref int payLoadStore, ref int PayloadReadBytes)
        {
            // Collects the column serial types from the record header into m_ColumnLenList in
            // column order. Each byte is charged against the header bytes and local payload still
            // to read, and PayloadReadBytes reports how far the header reading moved. Header bytes
            // may continue onto overflow pages, in which case p_objPageParams's page buffer and
            // cursor are replaced with the overflow page's.
            p_objRecordMetaDataParams.m_ColumnLenList = new ArrayList();//ArrayList 
            int intOverFlowVarIntReadbytes = 0;
            bool isOverFlowPageRead = false;
            ushort p_OverFlowPageStartIndex = 0;
            int intPayloadStartOffset = 0;

            bool isForOverFlow = p_objRecordMetaDataParams.m_bIsOverFlowPage;
            int intPayloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize;

            GetVariantParams objGetVarinatParams = null;
            try
            {
                objGetVarinatParams = new GetVariantParams();

                intPayloadStartOffset = (int)p_objPageParams.m_intPageStartIndex;

                // Local path, used when the cell does not overflow and the header fits inside the
                // payload stored on the page.
                if (!isForOverFlow && intPayloadHeaderSize < (int)payLoadStore)// Record Data don't cross page boundary, page field not overflowing
                {
                    while (intPayloadHeaderSize > 0)
                    {
                        if (p_objPageParams.m_IsStopScan) break;
                        //Read Metadata of a [single] Record header field ...                    
                        //Read Variant values ..                    
                        long intField = Convert.ToInt64(p_objPageParams.m_objPageData[(int)(p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1)]);

                        objGetVarinatParams.m_intFirstVarint = intField;
                        objGetVarinatParams.m_intCount = intOverFlowVarIntReadbytes;
                        objGetVarinatParams.VarintValue = intField;
                        objGetVarinatParams.m_strBitString = null;
                        
                        //Record Header field is more than 128, process the VarInt bytes
                        if (intField > 128)
                        {
                            getVarintValue(objGetVarinatParams, p_objPageParams);
                            // A multi-byte varint used m_intCount bytes; the extra ones beyond the
                            // single byte charged below are taken off the header size, the stored
                            // payload and the loop counter.
                            p_objRecordMetaDataParams.m_intPayloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize - ((objGetVarinatParams.m_intCount) - 1);
                            payLoadStore = payLoadStore - ((objGetVarinatParams.m_intCount) - 1);
                            intOverFlowVarIntReadbytes = 0;
                            intPayloadHeaderSize -= (objGetVarinatParams.m_intCount - 1);

                            //Get the VarInt value..
                            intField = objGetVarinatParams.VarintValue;
                        }

                        p_objRecordMetaDataParams.m_ColumnLenList.Add(intField);                        

                        //Update Header Bytes and Store Header
                        intPayloadHeaderSize -= 1;
                        payLoadStore -= 1;
                        // Measured from where header reading began, so it includes every varint
                        // byte consumed so far.
                        PayloadReadBytes = (int)p_objPageParams.m_intPageStartIndex - intPayloadStartOffset;
                    }
                }
                else
                {
                    //Record Data cross page boundary!
                    int intPageHeaderPayloadReadBytes = 0;
                    while (intPayloadHeaderSize > 0)
                    {
                        if (p_objPageParams.m_IsStopScan) break;
                        // Reads from the current page while no overflow page has been loaded and
                        // the cursor is still inside the buffer.
                        if (!isOverFlowPageRead && ((int)p_objPageParams.m_intPageStartIndex < p_objPageParams.m_objPageData.Length)) //field value is unfinished but a portion is in current page (after header record)
                        {
                            long intField = Convert.ToInt64(p_objPageParams.m_objPageData[(int)(p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1)]);
                            objGetVarinatParams.m_intFirstVarint = intField;
                            objGetVarinatParams.VarintValue = intField;
                            objGetVarinatParams.m_strBitString = null;
                            objGetVarinatParams.m_intCount = 0;
                            if (intField > 128)
                            {
                                getVarintValue(objGetVarinatParams, p_objPageParams);
                                // Assigns to both the local counter and the stored header size so
                                // the loop bound matches the extra varint bytes.
                                intPayloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize = p_objRecordMetaDataParams.m_intPayloadHeaderSize - ((objGetVarinatParams.m_intCount) - 1);
                                payLoadStore = payLoadStore - ((objGetVarinatParams.m_intCount) - 1);
                                intOverFlowVarIntReadbytes = 0;
               
                                intField = objGetVarinatParams.VarintValue;             
                            }

                            p_objRecordMetaDataParams.m_ColumnLenList.Add(intField);                            

                            intPayloadHeaderSize--;
                            p_objRecordMetaDataParams.m_intPayloadHeaderSize--;
                            payLoadStore = payLoadStore - 1;
                            PayloadReadBytes = (int)p_objPageParams.m_intPageStartIndex - intPayloadStartOffset;
                        }
                        else
                        {
                            //Get new overFlow page....
                            if (!isOverFlowPageRead || p_OverFlowPageStartIndex > p_objPageParams.m_objPageData.Length)
                            {
                                if (isOverFlowPageRead)
                                {
                                    // Before moving to another overflow page, the bytes taken from
                                    // the previous one are added to the running total.
                                    PayloadReadBytes = PayloadReadBytes + intPageHeaderPayloadReadBytes;
                                }
                                // Cleared so that getOverFlowPageData fills the buffer through its
                                // ref argument.
                                p_objPageParams.m_objPageData = null;
                                p_OverFlowPageStartIndex = 0;

                                // The returned next-page number replaces the stored pointer, so
                                // ReadRecordData later continues from the page after this one.
                                p_objRecordMetaDataParams.m_intOverFlowPagePtr =
                                    getOverFlowPageData(p_objRecordMetaDataParams.m_intOverFlowPagePtr, p_objPageParams.m_intPageSize, ref p_objPageParams.m_objPageData);
                                
                                //First 4 bytes of the overflow page hold the ptr to the next overflow page
                                p_OverFlowPageStartIndex = (ushort)(p_OverFlowPageStartIndex + 4);
                            }
                            isOverFlowPageRead = true;
                            p_objRecordMetaDataParams.m_IsOverFlowPageRead = true;

                            //Read the Metadata values of a Record field.                        
                            long intField = Convert.ToInt64(p_objPageParams.m_objPageData[(int)(p_OverFlowPageStartIndex = (ushort)(p_OverFlowPageStartIndex + 1))]);
                            
                            objGetVarinatParams.m_intFirstVarint = intField;
                            objGetVarinatParams.VarintValue = intField;
                            objGetVarinatParams.m_strBitString = null;
                            objGetVarinatParams.m_intCount = 0;
                                
                            //Match with the Header Colum Length
                            if (intField > 128)
                            {
                                // getVarintValue reads through m_intPageStartIndex, so the cursor
                                // is moved to the overflow index for the call and its end position
                                // is copied back.
                                p_objPageParams.m_intPageStartIndex = p_OverFlowPageStartIndex;
                                getVarintValue(objGetVarinatParams, p_objPageParams);
                                p_OverFlowPageStartIndex = (ushort)p_objPageParams.m_intPageStartIndex;
                                //Get the VarInt value..                                
                                // Two of the varint's bytes are counted by the decrements below.
                                intPayloadHeaderSize -= (objGetVarinatParams.m_intCount - 2);
                                payLoadStore = payLoadStore - (objGetVarinatParams.m_intCount - 2);
                                intOverFlowVarIntReadbytes = 0;
                                //Update Header Bytes and Store Header
                                intPayloadHeaderSize--;
                                payLoadStore = payLoadStore - 1;                                
                                intField = objGetVarinatParams.VarintValue; 
                            }

                            p_objRecordMetaDataParams.m_ColumnLenList.Add(intField);                            
                            intPayloadHeaderSize--;
                            payLoadStore = payLoadStore - 1;

                            ///Update Counting .... and jump to next page start offset...
                            p_objPageParams.m_intPageStartIndex = p_OverFlowPageStartIndex;

                            // Bytes consumed on this overflow page, not counting its 4-byte
                            // pointer.
                            intPageHeaderPayloadReadBytes = p_OverFlowPageStartIndex - 4;//Consider OF Page No                           
                            
                        }
                    }
                    PayloadReadBytes = PayloadReadBytes + intPageHeaderPayloadReadBytes;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "GetRecordMetadata()", ex);
            }
        }
        #endregion

        #region CalculatePageStartOffset
        /// <summary>
        /// Calculates the file offset at which the given page starts
        /// </summary>
        private int CalculatePageStartOffset(int p_iPageNo, int p_iPageSize)
        {
            // Converts a 1-based page number to a byte offset in the file; for example, page 3 of
            // 1024-byte pages starts at 2048.
            int intPageStartOffset = 0;
            try
            {
                intPageStartOffset = (p_iPageNo - 1) * p_iPageSize;
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "CalculatePageStartOffset()", ex);
            }
            return intPageStartOffset;
        }
        #endregion

        #region Store the Column Value
        /// <summary>
        ///  STORE COLUMN VALUE FOR GIVEN PAGE NO
        /// </summary>
        private void ReadRecordData(RecordMetaDataParams p_objRecordMetaDataParams, JournalPageParams p_objPageParams, ref int p_intPaylodeStore)
        {
            // Slices each column's bytes in the order of the serial types. It takes local payload
            // first and then follows the overflow chain, records start, end and overflow offsets
            // per Column, and decodes each value. p_intPaylodeStore counts the bytes left in the
            // current buffer for later columns; after a column spills over, it counts what remains
            // on the overflow page.
            ArrayList Column_lenList = p_objRecordMetaDataParams.m_ColumnLenList;
            int intCurrIndex = (int)p_objPageParams.m_intPageStartIndex;
            bool isOverFlowPage = p_objRecordMetaDataParams.m_bIsOverFlowPage;
            byte[] p_objData = p_objPageParams.m_objPageData;
            int intOverFlowPageNo = p_objRecordMetaDataParams.m_intOverFlowPagePtr;
            int intPageSize = p_objPageParams.m_intPageSize;
            int intEncodingType = p_objPageParams.m_intEncodingType;
 
            int intClmnColIndex = -1;
            int intTempPageNo = -1;

            byte[] byteArray = null;
            int intClmnCount = 0;
            
            int intRecordPayloadEndOffset = 0;
            
            OverFlowPageDataInfo objOverFlowPageDataInfo = null;
            try
            {
                // One Column per serial type, replacing any list from an earlier record.
                m_ColumnList = new Column[Column_lenList.Count];
       
                foreach (long intClumnLen in Column_lenList)
                {
                    if (p_objPageParams.m_IsStopScan) break;

                    m_ColumnList[(intClmnColIndex = intClmnColIndex + 1)] = new Column();

                    byteArray = null;
                    intClmnCount++;

                    int currindex = intCurrIndex + 1; // Difference is due to saving 1 byte for column count which can be a varint.                    

                    // Builds the base offset for the column offsets from the start of page
                    // m_PageNo + 1, plus 516, plus 8 per page number. For example, page 2 of
                    // 1024-byte pages gives 2048 + 516 + 16 = 2580.
                    int intOverFlowPageStartOffset = CalculatePageStartOffset(p_objPageParams.m_PageNo + 1, p_objPageParams.m_intPageSize);
                    intOverFlowPageStartOffset = intOverFlowPageStartOffset + 516;
                    intOverFlowPageStartOffset = intOverFlowPageStartOffset + (p_objPageParams.m_PageNo * 8);
                    m_ColumnList[intClmnColIndex].m_iColumnStartIndex = (ulong)(currindex + intOverFlowPageStartOffset);

                    int columnLength = getColumnLength((int)intClumnLen);
                    // intCurrIndex becomes the column's inclusive last byte. A zero-length column
                    // gives currindex - 1, which GetRange turns into an empty array.
                    intCurrIndex = currindex + columnLength - 1;//-1 is the index -- length relationship
                    if (!isOverFlowPage)
                    {
                        // Non-overflow cells are sliced straight from the page, and the end offset
                        // is recorded one past the last byte.
                        byteArray = GetRange(currindex, intCurrIndex, p_objData);
                        intRecordPayloadEndOffset = intOverFlowPageStartOffset + intCurrIndex;
                        p_intPaylodeStore = 0;
                        m_ColumnList[intClmnColIndex].m_bIsOverFlowPage = false;
                        m_ColumnList[intClmnColIndex].m_iColumnEndIndex = (ulong)intRecordPayloadEndOffset + 1;
                     }
                    else
                    {
                        m_ColumnList[intClmnColIndex].m_bIsOverFlowPage = true;
                        m_ColumnList[intClmnColIndex].m_ListOfOverFlowPageData = new Dictionary<int, OverFlowPageDataInfo>();

                        // True when the column is at least as long as the bytes left in the
                        // buffer, so part or all of it continues on the next overflow page.
                        if ((intCurrIndex - currindex) >= p_intPaylodeStore)//Payload is overFlow or not.
                        {
                            int intReadColumnLength = 0;
                            // The last byte still held locally; the local part goes into the
                            // stream, and intReadColumnLength keeps what is still missing.
                            int endIndex = p_intPaylodeStore + currindex - 1;
                            MemoryStream objMemoryStream = new MemoryStream();
                            byteArray = GetRange(currindex, endIndex, p_objData);
                            if (byteArray != null)
                            {
                                intReadColumnLength = columnLength - p_intPaylodeStore;
                                objMemoryStream.Write(byteArray, 0, byteArray.Length);
                                p_intPaylodeStore = p_intPaylodeStore - byteArray.Length;
                                intRecordPayloadEndOffset = intOverFlowPageStartOffset + intCurrIndex;
                                m_ColumnList[intClmnColIndex].m_iColumnPaylodIndex = (ulong)(intOverFlowPageStartOffset + endIndex);
                                m_ColumnList[intClmnColIndex].m_iColumnEndIndex = (ulong)(intOverFlowPageStartOffset + endIndex);
                                m_iRecordPayloadEndIndex = (ulong)(intOverFlowPageStartOffset + endIndex);
                                byteArray = null;
                            }
                            else
                            {
                                intReadColumnLength = columnLength;
                            }

                            // The buffer is replaced by the next overflow page, and the index
                            // restarts after that page's 4-byte pointer.
                            p_objData = null;
                            intCurrIndex = 0;

                            objOverFlowPageDataInfo = new OverFlowPageDataInfo();

                            intOverFlowPageStartOffset = CalculatePageStartOffset(intOverFlowPageNo, intPageSize);
                            intOverFlowPageNo = getOverFlowPageData(intOverFlowPageNo, intPageSize, ref p_objData);
                            intCurrIndex += 4;//Because first 4 bytes of the Over Flow Page has the ptr to the next Over Flow Page

                            //we already read the core Record from Main Page ..                            
                            currindex = intCurrIndex;//Start Index of Record Data         
                            intCurrIndex = currindex + columnLength - 1;

                            // The whole column is on this overflow page; whatever follows it on
                            // the page becomes local store for the next columns.
                            if (intReadColumnLength == columnLength)
                            {
                                byteArray = GetRange(currindex, intCurrIndex, p_objData);
                                p_intPaylodeStore = p_intPaylodeStore + (p_objData.Length - (intCurrIndex + 1));
                                intRecordPayloadEndOffset = intOverFlowPageStartOffset + intCurrIndex;

                                objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = (ulong)currindex;
                                objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = (ulong)intCurrIndex;
                                intTempPageNo = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)intPageSize);
                                // Keyed by start offset divided by page size. Dictionary.Add
                                // throws on a repeated key, and the outer catch logs it, which
                                // ends the column loop.
                                m_ColumnList[intClmnColIndex].m_ListOfOverFlowPageData.Add(intTempPageNo, objOverFlowPageDataInfo);
                            }
                            else
                            {
                                int intSmall = 0;
                                // Takes the missing bytes page by page until the column is
                                // complete or the stop flag is set.
                                while (intReadColumnLength > 0)
                                {
                                    if (p_objPageParams.m_IsStopScan) break;
                                    objOverFlowPageDataInfo = new OverFlowPageDataInfo();
                                    // The rest fits here: it is appended, byteArray becomes the
                                    // joined column, and the page's leftover bytes are added to
                                    // the local store.
                                    if (intReadColumnLength <= p_objData.Length - currindex)
                                    {
                                        intSmall = currindex + intReadColumnLength;
                                        byteArray = GetRange(currindex, intSmall - 1, p_objData);
                                        objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = (ulong)currindex;
                                        objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = (ulong)intCurrIndex;
                                        objMemoryStream.Write(byteArray, 0, byteArray.Length);
                                        byteArray = null;
                                        byteArray = objMemoryStream.ToArray();
                                        p_intPaylodeStore = p_intPaylodeStore + (p_objData.Length - intSmall);
                                        intCurrIndex = intSmall - 1;
                                        objMemoryStream.Close();
                                        objMemoryStream.Dispose();
                                        intReadColumnLength = 0;
                                        intRecordPayloadEndOffset = intOverFlowPageStartOffset + intCurrIndex;
                                        intTempPageNo = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)intPageSize);
                                        m_ColumnList[intClmnColIndex].m_ListOfOverFlowPageData.Add(intTempPageNo, objOverFlowPageDataInfo);
                                    }
                                    else
                                    {
                                        // The rest does not fit: the whole remaining page is
                                        // taken, and the next overflow page is loaded if bytes are
                                        // still missing.
                                        byteArray = GetRange(currindex, p_objData.Length - 1, p_objData);
                                        objMemoryStream.Write(byteArray, 0, byteArray.Length);
                                        objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = (ulong)(currindex + intOverFlowPageStartOffset);
                                        objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = (ulong)(p_objData.Length - 1 + intOverFlowPageStartOffset);
                                        intReadColumnLength = intReadColumnLength - byteArray.Length;
                                        p_objData = null;
                                        intCurrIndex = 0;
                                        if (intReadColumnLength > 0)
                                        {
                                            intOverFlowPageStartOffset = CalculatePageStartOffset(intOverFlowPageNo, intPageSize);
                                            intOverFlowPageNo = getOverFlowPageData(intOverFlowPageNo, intPageSize, ref p_objData);
                                            intCurrIndex += 4; //Because first 4 bytes of the Over Flow Page has the ptr to the next Over Flow Page
                                            currindex = intCurrIndex;
                                            intCurrIndex = currindex + columnLength - 1;
                                            intRecordPayloadEndOffset = intOverFlowPageStartOffset + intCurrIndex;
                                        }
                                        intTempPageNo = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)intPageSize);
                                        m_ColumnList[intClmnColIndex].m_ListOfOverFlowPageData.Add(intTempPageNo, objOverFlowPageDataInfo);
                                    }
                                }
                            }
                        }
                        else//No
                        {
                            // The column lies wholly within the bytes left in the buffer, so it is
                            // sliced directly and its length is taken off the store.
                            objOverFlowPageDataInfo = new OverFlowPageDataInfo();
                            byteArray = GetRange(currindex, intCurrIndex, p_objData);
                            intRecordPayloadEndOffset = intOverFlowPageStartOffset + intCurrIndex;
                            p_intPaylodeStore = p_intPaylodeStore - byteArray.Length;
                            m_ColumnList[intClmnColIndex].m_iColumnEndIndex = (ulong)intRecordPayloadEndOffset;

                            objOverFlowPageDataInfo.m_iOverFlowPageStartOffset = (ulong)currindex;
                            objOverFlowPageDataInfo.m_iOverFlowPageEndOffset = (ulong)intCurrIndex;
                            intTempPageNo = (int)(objOverFlowPageDataInfo.m_iOverFlowPageStartOffset / (ulong)intPageSize);
                            m_ColumnList[intClmnColIndex].m_ListOfOverFlowPageData.Add(intTempPageNo, objOverFlowPageDataInfo);
                        }
                    }
                    // Passes -1 as the key column, so no rowid substitution happens here.
                    ReadDataBasedOnSerialtype(intClumnLen, intClmnCount, -1, byteArray, intClmnColIndex, intEncodingType);
                    // Updated after each column, so it ends on the last column's end offset.
                    p_objPageParams.m_intRecordEndIndex = (ulong)intRecordPayloadEndOffset;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "ReadRecordData()", ex);
            }
        }
        #endregion
        #region Varint
        /// <summary>
        /// In the SQLite file format, a 64-bit signed integer is encoded as a variable length integer, also called "varint". 
        /// Decodes the varint starting at the given value, advancing the data index and count for every extra byte read.
        /// </summary>
        private int getVarint(int p_intVarint, byte[] p_objData, ref int p_intDataIndex, ref int p_intCount)
        {
            // Decodes recursively: a value above 128 adds one byte, and the result is (value -
            // 128) * 128 plus the decoding of the next byte. For example, 0x81 0x05 gives 1 * 128
            // + 5 = 133, with the index and count each moved once. Returns -1 if the decode
            // throws.
            int PageNo = -1;
            try
            {
                if (p_intVarint > 128)
                {
                    p_intCount++;
                    p_intDataIndex++;
                    PageNo = ((p_intVarint - 128) * 128) + getVarint(Convert.ToInt32(p_objData[p_intDataIndex]), p_objData, ref p_intDataIndex, ref p_intCount);
                }
                else
                {
                    PageNo = p_intVarint;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getVarint()", ex);
            }
            return PageNo;
        }

        /// <summary>
        /// Decodes a varint from the page data, starting with the first byte already read.
        /// Bytes with the high bit set are followed by further bytes; the 7-bit groups are joined into the final value.
        /// </summary>
        internal void getVarintValue(GetVariantParams p_objGetVariantParams, JournalPageParams p_objPageParams)
        {
            // Builds the value as a bit string of 7-bit groups. Each byte whose high bit is set is
            // stripped and appended, and the next byte is read at the pre-incremented cursor. For
            // example, 0x81 0x05 gives "0000001" + "0000101" = 133 with m_intCount 2. The cursor
            // ends on the varint's last byte, and callers must reset m_strBitString and m_intCount
            // first.
            string strBitString = null;

            try
            {
                strBitString = Convert.ToString(p_objGetVariantParams.m_intFirstVarint, 2);
                p_objGetVariantParams.m_intCount++;
                // Exactly eight binary digits means the high bit is set, so another byte follows.
                if (strBitString.Length == 8)
                {
                    if (strBitString.StartsWith("1"))
                    {
                        strBitString = strBitString.Remove(0, 1);
                        p_objGetVariantParams.m_strBitString = p_objGetVariantParams.m_strBitString + strBitString;                       
                        p_objGetVariantParams.m_intFirstVarint = Convert.ToInt64(p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1]);
                        getVarintValue(p_objGetVariantParams, p_objPageParams);
                    }
                }
                else
                {
                    if (p_objGetVariantParams.m_intCount != 9)
                    {
                        if (strBitString.Length == 8)
                        {
                            strBitString = strBitString.Remove(0, 1);
                        }
                    }
                    int bslen = strBitString.Length;
                    // The final group is padded to seven digits so earlier groups keep their
                    // weight; for example, 5 becomes "0000101".
                    if (strBitString.Length < 7)
                    {
                        for (int i = 0; i < 7 - bslen; i++)
                        {
                            strBitString = "0" + strBitString;
                        }
                    }
                    p_objGetVariantParams.m_strBitString = p_objGetVariantParams.m_strBitString + strBitString;                
                    // Parsed only after the terminating byte, so VarintValue keeps the caller's
                    // first-byte value until the whole varint has been read.
                    p_objGetVariantParams.VarintValue = Convert.ToInt64(p_objGetVariantParams.m_strBitString, 2);

                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "getVarintValue()", ex);
            }
        }
        #endregion

        #region ReadData
        /// <summary>
        /// Read data from the database at specified offset, to specifed number of bytes
        /// </summary>
        private byte[] readData(int f_intStartOffset, int f_intNumBytes)
        {
            // Opens the file read-only on every call, seeks to f_intStartOffset and reads up to
            // f_intNumBytes. BinaryReader.ReadBytes returns fewer bytes near the end of the file,
            // and any failure is logged and returns null.
            FileStream objFStream = null;
            BinaryReader objReader = null;
            byte[] chData = null;

            try
            {
                objFStream = new FileStream(m_strDBFileName, FileMode.Open, FileAccess.Read);
                objReader = new BinaryReader(objFStream);
                objFStream.Position = f_intStartOffset;
                chData = objReader.ReadBytes(f_intNumBytes);
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "readData()", ex);
            }
            finally
            {
                // Closed in finally so the file handle is released even when the seek or read
                // throws.
                if (objReader != null)
                {
                    objReader.Close();
                }
                if (objFStream != null)
                {
                    objFStream.Close();
                }
            }
            return chData;
        }
        #endregion

        #region ShifiArray
        /// <summary>
        /// Inserts zero as first byte of the byte array
        /// </summary>
        private byte[] shiftArray(byte[] f_objData)
        {
            // Returns a copy one byte longer with 0 in front; for example, { 0xFF } becomes {
            // 0x00, 0xFF }. A null input is logged and returns null.
            byte[] newByteArray = null;
            try
            {
                newByteArray = new byte[f_objData.Length + 1];
                newByteArray[0] = 0;
                for (int i = 0; i < f_objData.Length; i++)
                {
                    newByteArray[i + 1] = f_objData[i];

                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError("SQLiteRecord", "shiftArray()", ex);
            }
            return newByteArray;
        }

        #endregion
    }
}
