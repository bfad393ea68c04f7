using System;
using Forensic.FileCommon;

namespace Forensic.FileReader
{
    /// <summary>
    /// A reader of one source file: it scans the file, raising its progress and completion.
    /// </summary>
    public interface ISysFileReader
    {
        event ScanCompleted eScanCompleted;
        event ScanProgress eScanProgress;
        bool Scan(ScanParams p_ScanParams);
        bool StopScan(StopParam p_StopParams);
        void GenerateReport(ReportParams p_ReportParams);
        void GetRecordData(ref RecordMetaData p_RecordMetaData);
        Guid m_ReaderGuid { get; set; }
        string m_strDestinationFolderPath { get; set; }
        string m_strSrcFilePath { get; set; }
    }

    public delegate void ScanCompleted(object p_objScanCompleted);
    public delegate void ScanProgress(object p_objScanProgress);
}

namespace SysFile
{
    /// <summary> The base of every reader factory that the host loads. </summary>
    public abstract class ISysFileReaderFactory
    {
        public abstract Forensic.FileReader.ISysFileReader CreateInstance(CreateFileParams p_objCreateParams, string p_strKey);
    }
}
