using System;

namespace FileItems
{
    /// <summary>
    /// Class defines each Folder of one mail box of one specified IPhoneImage ID
    /// </summary>
    [Serializable]
    public class Folder
    {
        /// <summary>
        /// Variable holds the mail box name to which this folder belong to
        /// </summary>
        public string m_strMailboxName;

        /// <summary>
        /// Variable Hold the name of this folder displayed by the IPhone in the Main Mail Folder Screen
        /// </summary>
        public string m_strFolderName;

        /// <summary>
        /// Variable Hold the ID of the parent folder
        /// </summary>
        public string m_parentFolderID;

        /// <summary>
        /// Path of Folder
        /// </summary>
        public string m_folderPath;

        /// <summary>
        /// Variable defines the FOlder Reference ID i,e the Object that refer this folder in the System
        /// </summary>
        public FolderID m_objFolderID;

        /// <summary>
        /// ENUM defines the Folder Type
        /// </summary>
        public FolderType m_FolderType;

        /// <summary>
        /// constructor creates the Folder object with norvmal defualt procedures ... DO NOT CALL
        /// </summary>
        public Folder()
        {
            // Path and folder id stay null here, unlike the three names set empty.
            m_strMailboxName = string.Empty;
            m_strFolderName = string.Empty;
            m_parentFolderID = string.Empty;
        }

        /// <summary>
        /// constructor creates the Folder object with provided details ..
        /// </summary>
        /// <param name="p_objFolderID">Folder ID w.r.t to the system</param>
        /// <param name="p_strMailboxName"> Mail box name to which this folder belong to </param>
        /// <param name="p_parentFolderID"> The Parent ID of the Folder</param>
        /// <param name="p_strFolderName">Name of the folder displayed by the IPhone in the Main Mail Folder Screen</param>
        public Folder(FolderID p_objFolderID, string p_strMailboxName, string p_parentFolderID, string p_strFolderName)
        {
            // Stores the FolderID reference itself; changes to the caller's object show through
            // this folder.
            m_objFolderID = p_objFolderID;
            m_strMailboxName = p_strMailboxName;
            // Parent id is a plain string, not a FolderID, so it carries no reader or mailbox
            // context.
            m_parentFolderID = p_parentFolderID;
            m_strFolderName = p_strFolderName;
        }
    }
}
