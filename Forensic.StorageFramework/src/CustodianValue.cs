/*
 * Holds one custodian row as strings. Each public property wraps an internal field and carries a
 * PropertyAttribute naming its column, using the same strings CustodianInfo declares. A new
 * instance starts with every field empty rather than null.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Because the class is marked [Serializable], all six string fields are included when the
    /// runtime serializer copies an instance.
    /// </summary>
    [Serializable]
    public class CustodianValue
    {
        /// <summary>
        /// These fields are internal, so other code in this assembly can read or fill them directly
        /// without going through the properties.
        /// </summary>
        internal string m_Custodian_Id;
        internal string m_Custodain_Name;
        internal string m_Custodain_Address;
        internal string m_Custodain_EmailAddress;
        internal string m_Custodain_PhoneNumber;
        internal string m_CaseID;
        /// <summary>
        /// The column name in the attribute ties this property to a column. Changing either string
        /// without the other leaves them out of step.
        /// </summary>
        [Property("Custodian_Id")]
        public string Custodian_Id
        {
            get
            {
                return m_Custodian_Id;
            }

            set
            {
                m_Custodian_Id = value;
            }
        }
        [Property("Custodain_Name")]
        public string Custodain_Name
        {
            get { return m_Custodain_Name; }
            set { m_Custodain_Name = value; }
        }
        [Property("Custodain_Address")]
        public string Custodain_Address
        {
            get { return m_Custodain_Address; }
            set { m_Custodain_Address = value; }
        }
        [Property("Custodain_EmailAddress")]
        public string Custodain_EmailAddress
        {
            get { return m_Custodain_EmailAddress; }
            set { m_Custodain_EmailAddress = value; }
        }
        [Property("Custodain_PhoneNumber")]
        public string Custodain_PhoneNumber
        {
            get { return m_Custodain_PhoneNumber; }
            set { m_Custodain_PhoneNumber = value; }
        }
        [Property("CaseID")]
        public string CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }
        /// <summary>
        /// Reading an unset property returns "" instead of null.
        /// </summary>
        public CustodianValue()
        {
            m_Custodian_Id = String.Empty;
            m_Custodain_Name = String.Empty;
            m_Custodain_Address = string.Empty;
            m_Custodain_EmailAddress = string.Empty;
            m_Custodain_PhoneNumber = string.Empty;
            m_CaseID = string.Empty;
        }
    }
}
