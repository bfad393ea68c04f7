using System;
using System.Linq;
using System.Text;

namespace FileItems
{
    /// <summary>
    /// Class defines each Folder of one mail box of one specified IPhoneImage ID
    /// </summary>
    [Serializable]
    public class FolderID
    {

        /// <summary>
        /// Variable defines the file Object Associated with the Message well i,e Mailbox File
        /// </summary>
        public FileID m_objMailboxId;

        /// <summary>
        /// Variable defines the folder ID i,e Name of the folder i,e SQL DB File containing the message is availalbe as string ex "Attachments.SQL"
        /// </summary>
        public string m_strFolderID;

        /// <summary>
        /// Variable defines the File Type of this folder ID , The type can be Inbox, Trash, Sent etc...
        /// </summary>
        public int m_FolderType;

        /// <summary>
        /// constructor creates the Folder id object with norvmal defualt procedures ... DO NOT CALL
        /// </summary>
        public FolderID()
        {
            // Default type is TABLE until a caller or the parser sets a mail folder type.
            m_FolderType = (int)FolderType.TABLE;
        }

        /// <summary>
        /// constructor creates the Folder id object witht he specified Folder object. I.e copy construcor
        /// </summary>
        /// <param name="p_objFolderID"> reference to Holder the folder information</param>
        public FolderID(FolderID p_objFolderID)
        {
            // The copy constructor copies m_FolderType from the source.
            m_FolderType = p_objFolderID.m_FolderType;
            // Deep-copies the mailbox id so the copy never shares a FileID with the source; throws
            // if the source mailbox id is null.
            m_objMailboxId = new FileID(p_objFolderID.m_objMailboxId);
            m_strFolderID = p_objFolderID.m_strFolderID;
        }

        /// <summary>
        /// constructor creates the Folder id object with the provided reader, mailbox and folder ids
        /// </summary>
        public FolderID(string p_strReaderID, string p_strMailboxID, string p_strFolderID)
        {
            m_FolderType = (int)FolderType.TABLE;
            m_objMailboxId = new FileID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
        }


        /// <summary>
        /// constructor creates the Folder id object with the provided reader, mailbox and folder ids and folder type
        /// </summary>
        public FolderID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, FolderType p_strFolderType )
        {
            // Overwritten three lines below; kept so the field is set before the parameter is
            // applied.
            m_FolderType = (int)FolderType.TABLE;
            m_objMailboxId = new FileID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
            m_FolderType = (int) p_strFolderType;
        }


        /// <summary>
        /// Compares the object with provided Object
        /// </summary>
        /// <param name="obj">object to be compared with</param>
        /// <returns>return bool ... True if the object is completly match with the provided object, else false</returns>
        public override bool Equals(object obj)
        {
            // Exact type match, so a subclass instance never equals a FolderID.
            if (obj == null || obj.GetType() != typeof(FolderID))
            {
                return false;
            }

            FolderID objFolderID = (FolderID)obj;

            // Folder type is not compared, so two ids differing only in type are equal;
            // GetHashCode is not overridden to match. Throws if this mailbox id or the other
            // folder id string is null.
            if (m_objMailboxId.Equals(objFolderID.m_objMailboxId) && objFolderID.m_strFolderID.Equals(m_strFolderID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds "Reader_Mailbox_Folder_Type", for example reader "R", mailbox "sms.db", folder
        /// "Inbox", type 2 gives "R_sms.db_Inbox_2".
        /// </summary>
        public string GetUniqueFolderID()
        {
            //ReaderID + _ + MailBoxID + _ + FolderID + _ + FolderType
            StringBuilder l_strBuilder = new StringBuilder(this.m_objMailboxId.m_strReaderID);
            l_strBuilder.Append("_");
            l_strBuilder.Append(this.m_objMailboxId.m_strFileID);
            l_strBuilder.Append("_");
            l_strBuilder.Append(this.m_strFolderID);
            l_strBuilder.Append("_");
            l_strBuilder.Append(this.m_FolderType.ToString());
            return l_strBuilder.ToString();
        }

        /// <summary>
        /// Parses the string made by GetUniqueFolderID; returns null on null, empty or fewer than
        /// four parts.
        /// </summary>
        public static FolderID GetFolderObject(string p_str)
        {
            FolderID l_folderID = null;
            string[] l_arrValues = null;
            char[] l_Const = new char[] { '_' };
            int l_iFolderType = 0;

            // split the string into its parts
            // ReaderID + _ + MailBoxID + _ + FolderID + _ + FolderType
            if (string.IsNullOrEmpty(p_str))
            {
                return null;
            }
            l_arrValues = (p_str).Split(l_Const);

            // Reader and file ids are GUIDs or MD5 values, with no underscore, so any more parts
            // belong to the folder name, as in "R_sms.db_my_table_0".
            if (l_arrValues.Length >= 4)
            {
                l_folderID = new FolderID(l_arrValues[0], l_arrValues[1], string.Join("_", l_arrValues, 2, l_arrValues.Length - 3));
                // Throws FormatException if the last part is not an integer.
                l_iFolderType = Convert.ToInt32(l_arrValues[l_arrValues.Length - 1]);

                // An unlisted number leaves the type at the constructor default TABLE.
                switch (l_iFolderType)
                {
                    case (int)FolderType.DELETED:
                        l_folderID.m_FolderType = (int)FolderType.DELETED;
                        break;
                    case (int)FolderType.INBOX:
                        l_folderID.m_FolderType = (int)FolderType.INBOX;
                        break;
                    case (int)FolderType.OUTBOX:
                        l_folderID.m_FolderType = (int)FolderType.OUTBOX;
                        break;
                    case (int)FolderType.SENT:
                        l_folderID.m_FolderType = (int)FolderType.SENT;
                        break;
                    case (int)FolderType.DRAFTS:
                        l_folderID.m_FolderType = (int)FolderType.DRAFTS;
                        break;
                    case (int)FolderType.ARCHIVEDROOT:
                        l_folderID.m_FolderType = (int)FolderType.ARCHIVEDROOT;
                        break;
                    case (int)FolderType.ARCHIVED:
                        l_folderID.m_FolderType = (int)FolderType.ARCHIVED;
                        break;
                    case (int)FolderType.TABLE:
                        l_folderID.m_FolderType = (int)FolderType.TABLE;
                        break;
                }
             }            
            return l_folderID;
        }
    }
}
