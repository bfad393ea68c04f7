/*
 * Identifies a file's type from its leading bytes by matching them against signature rows loaded
 * from a comma-separated file beside the assembly. The constructor fills a dictionary, keyed by
 * type name, with one FileTypeInfo per type. Each entry's MarkerList holds every byte signature
 * and offset listed for that type. GetFileType walks each type and marker, calling checkMarker to
 * compare the marker bytes against the data at the marker's offset, and returns the first matching
 * type name or "File". Errors at each stage are written to one static logger rather than thrown to
 * the caller.
 */
namespace FileTypeIdentifier
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    ///     This FileTypeTdentifier is used for indetifying the type of file
    ///     by its header marker
    /// </summary>
    public class FileTypeInfo
    {
        /// <summary>
        ///     FileType
        /// </summary>
        public string FileType;

        /// <summary>
        ///     MarkerList
        /// </summary>
        public List<Marker> MarkerList;

        /// <summary>
        ///     TrailerList
        /// </summary>
        public List<Trailer> TrailerList;

        /// <summary>
        ///     Constructor
        /// </summary>
        public FileTypeInfo()
        {
            // Starts with an empty name and empty lists, so markers can be added to a new entry
            // without null checks.
            FileType = string.Empty;
            MarkerList = new List<Marker>();
            TrailerList = new List<Trailer>();
        }
    }

    /// <summary>
    ///     Marker
    /// </summary>
    public class Marker
    {
        /// <summary>
        ///     bytes markers
        /// </summary>
        public byte[] marker;

        /// <summary>
        ///     starting offset
        /// </summary>
        public int startOffset;
    }

    /// <summary>
    ///     Termination marker
    /// </summary>
    public class Trailer
    {
        /// <summary>
        ///     bytes markers
        /// </summary>
        public byte[] trailer;

        /// <summary>
        ///     Starting offset
        /// </summary>
        public int startOffset;
    }

    /// <summary>
    ///     This function contain all function relate to identify file type
    ///     by header markers
    /// </summary>
    public class FileMarkerIdentifier
    {
        /// <summary>
        ///     The log file for error logging
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile;

        /// <summary>
        ///     dictionary for holding list of markers
        ///     for file type
        /// </summary>
        public Dictionary<string, FileTypeInfo> m_dictFileType;

        /// <summary>
        ///     object of FileTypeInfo
        /// </summary>
        private FileTypeInfo m_objFileTypeInfo;

        /// <summary>
        ///     constructor
        /// </summary>
        public FileMarkerIdentifier()
        {
            m_dictFileType = new Dictionary<string, FileTypeInfo>();

            // Loading runs inside the constructor, so the dictionary is filled before GetFileType
            // can be called; a failed load leaves it empty or partly filled instead of throwing.
            loadFileType();
        }

        /// <summary>
        ///     static constructor
        /// </summary>
        static FileMarkerIdentifier()
        {
            // The shared logger is created once, before the type is first used, so every method
            // can log without checking it for null.
            m_objLogFile = new Logger.ExceptionLogger("FileTypeIdentifier");
        }

        /// <summary>
        ///     This function is used to load header markers
        ///     for file types from a csv file
        /// </summary>
        private void loadFileType()
        {
            StreamReader objSreader = null;
            string strDataLine;
            string[] arrDelimiters = { "," };
            byte[] arrMarker = null;
            Marker objMarker = null;
            // These hold the parsed columns outside the row loop, so a row that lacks a marker or
            // offset column reuses the value from the row before it.
            int StartOffset = 0;
            string strFiletype = string.Empty;
            try
            {
                // The table is read from FileType.csv in the folder of the executing assembly, not
                // from the current working directory.
                string strfilepath =
                    Path.GetDirectoryName(
                        System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + "FileType.csv";

                objSreader = new StreamReader(strfilepath);
                // A do-while reads at least one line, then continues while Peek reports more
                // characters in the stream.
                do
                {
                    strDataLine = objSreader.ReadLine();
                    string[] strData = strDataLine.Split(arrDelimiters, StringSplitOptions.None);
                    FileTypeInfo objFileTypeInfo;

                    // Column 0 is the type name, column 1 the hex marker and every later column an
                    // offset, with the last one winning; for example TYPE,0xA1B2,4 gives marker
                    // bytes A1 B2 expected at offset 4.
                    for (int intItemCount = 0; intItemCount < strData.Length; intItemCount++)
                    {
                        if (intItemCount == 0)
                        {
                            strFiletype = strData[intItemCount];
                        }
                        else if (intItemCount == 1)
                        {
                            arrMarker = new byte[strData[intItemCount].Length / 2];
                            getByte(strData[intItemCount], out arrMarker);
                        }
                        else
                            StartOffset = Convert.ToInt32(strData[intItemCount]);
                    }

                    objMarker = new Marker();
                    objMarker.marker = arrMarker;
                    objMarker.startOffset = StartOffset;

                    // Rows with the same type name add to one entry, so a type can have several
                    // alternative markers, any one of which identifies it.
                    if (!m_dictFileType.TryGetValue(strFiletype, out objFileTypeInfo))
                    {
                        objFileTypeInfo = new FileTypeInfo();
                        objFileTypeInfo.FileType = strFiletype;
                        objFileTypeInfo.MarkerList.Add(objMarker);
                        m_dictFileType.Add(strFiletype, objFileTypeInfo);
                    }
                    else
                    {
                        objFileTypeInfo.MarkerList.Add(objMarker);
                        m_dictFileType[strFiletype] = objFileTypeInfo;
                    }
                } while (objSreader.Peek() != -1);
            }
            catch (Exception ee)
            {
                // Any read or parse error ends the load at that row; rows already added stay in
                // the dictionary.
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "loadFileType", " Exception :" + ee);
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "loadFileType", " Stack :" + ee.StackTrace);
            }
            finally
            {
                // The reader is closed here so the file handle is released whether or not loading
                // failed.
                if (objSreader != null)
                    objSreader.Close();
            }
        }

        /// <summary>
        ///     this function return byte arrary from a string
        /// </summary>
        /// <param name="p_strData">string</param>
        /// <param name="p_btData">byte[]</param>
        private void getByte(string p_strData, out byte[] p_btData)
        {
            p_btData = null;

            try
            {
                // Every "0x" is removed, not only a leading one, so what remains must be bare
                // pairs of hex digits.
                p_strData = p_strData.Trim();
                p_strData = p_strData.Replace("0x", "");

                // Takes each even index and parses the two characters starting there as one hex
                // byte, so "0xA1B2" becomes "A1B2" and then bytes A1, B2. An odd-length string
                // makes the final Substring throw; the exception is logged and p_btData stays
                // null.
                p_btData = Enumerable.Range(0, p_strData.Length).Where(x =>
                    x % 2 == 0).Select(
                        x =>
                        Convert.ToByte(p_strData.Substring(x, 2), 16)).ToArray();
            }
            catch (Exception ee)
            {
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "getByte", " Exception :" + ee);
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "getByte", " Stack :" + ee.StackTrace);
            }
        }

        /// <summary>
        ///     This function compares the byte markers for a file type marking
        /// </summary>
        /// <param name="f_btData">byte[] of data</param>
        public string GetFileType(byte[] f_btData)
        {
            bool blnFileTypeFound = false;
            string strFileType = string.Empty;
            try
            {
                Marker objMarker;

                // Types and their markers are tried in dictionary enumeration order and the search
                // stops at the first match, so if markers of two types both match, the one reached
                // first wins.
                foreach (FileTypeInfo objFileTypeInfo in m_dictFileType.Values)
                {
                    foreach (object objFileMarker in objFileTypeInfo.MarkerList)
                    {
                        objMarker = new Marker();
                        objMarker = (Marker)objFileMarker;

                        // Markers whose hex text failed to parse are stored as null and skipped
                        // here.
                        if (objMarker.marker != null)
                        {
                            blnFileTypeFound = checkMarker(objMarker, f_btData);

                            if (blnFileTypeFound)
                            {
                                strFileType = objFileTypeInfo.FileType;
                                break;
                            }
                        }
                    }

                    if (blnFileTypeFound)
                        break;
                }
            }
            catch (Exception ee)
            {
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "GetFileType", " Exception :" + ee);
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "GetFileType", " Stack :" + ee.StackTrace);
            }

            // When nothing matches, or an exception interrupts the search, the generic name "File"
            // is returned instead of an empty string.
            if (blnFileTypeFound)
                return strFileType;
            else
                return "File";
        }
        /// <summary>
        ///     This function is used to check marker in supplied byte array
        /// </summary>
        private bool checkMarker(Marker p_objMarker, byte[] p_btData)
        {
            byte[] btTempData = null;

            try
            {
                int intFileOffsetCounter = p_objMarker.startOffset;

                // Compares only when the data reaches the end of the marker: a two-byte marker at
                // offset 3 needs at least five bytes, so data of length 4 is logged and reported
                // as no match.
                if (p_btData.Length >= intFileOffsetCounter + p_objMarker.marker.Length)
                {
                    btTempData = new byte[p_objMarker.marker.Length];

                    // Copies marker.Length bytes starting at the marker's offset into a separate
                    // buffer that is compared afterwards.
                    for (int intItemCount = 0; intItemCount < btTempData.Length; intItemCount++)
                    {
                        btTempData[intItemCount] = p_btData[intFileOffsetCounter];
                        intFileOffsetCounter++;
                    }
                }
                else
                {
                    m_objLogFile.LogError("FileTypeIdentifier",
                           "checkMarker", "Starting offset of marker is greater than data ");
                }
            }
            catch (Exception ee)
            {
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "checkMarker", " Exception :" + ee);
                m_objLogFile.LogError("FileTypeIdentifier",
                                      "checkMarker", " Stack :" + ee.StackTrace);
            }

            // A null buffer means the length check failed or the data itself was null, and counts
            // as no match; otherwise the copied bytes must equal the marker byte for byte.
            return btTempData != null && p_objMarker.marker.SequenceEqual(btTempData);
        }
    }
}
