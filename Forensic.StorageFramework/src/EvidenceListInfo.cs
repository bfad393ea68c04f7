/*
 * Column names for an evidence list table: an int EvidenceID key, an archive path, a bool deleted
 * flag and a CaseID string, each tagged with CustomAttribute.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class EvidenceListInfo
    {
        [Custom(true, typeof(int))]
        public const string EvidenceID = "EvidenceID";
        [Custom(false, typeof(string))]
        public const string EvidenceArchivePath = "EvidenceArchivePath";
        [Custom(false, typeof(bool))]
        public const string EvidenceListDeleted = "EvidenceListDeleted";
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";
    }
}
