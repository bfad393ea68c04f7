/*
 * Column-name constants for a custodian table, each tagged with a CustomAttribute giving whether
 * it is the primary key and its type. Only Custodian_Id is marked as the key, and every column is
 * declared string.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class CustodianInfo
    {
        [Custom(true, typeof(string))]
        public const string Custodian_Id = "Custodian_Id";
        /// <summary>
        /// These column strings must equal the PropertyAttribute strings in CustodianValue,
        /// spelling included.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string Custodain_Name = "Custodain_Name";
        [Custom(false, typeof(string))]
        public const string Custodain_Address = "Custodain_Address";
        [Custom(false, typeof(string))]
        public const string Custodain_EmailAddress = "Custodain_EmailAddress";
        [Custom(false, typeof(string))]
        public const string Custodain_PhoneNumber = "Custodain_PhoneNumber";
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";
    }
}
