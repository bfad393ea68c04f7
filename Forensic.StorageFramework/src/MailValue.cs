/*
 * Pairs a mail id and a tag list with an arbitrary object, each tagged with a MailInfo column
 * string; the constructor leaves the object null and both strings empty.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class MailValue      
    {
        internal String m_Mail_Id;
        internal Object m_MailObject;
        internal String m_TagList;
        [Property("Mail_ID")]
        public String Mail_UniqueId
        {
            get { return m_Mail_Id; }            
            set { m_Mail_Id = value; }
        }
        [Property("TagList")]
        public String TagList
        {
            get { return m_TagList; }            
            set { m_TagList = value; }
        }
        /// <summary>
        /// The only Property attribute here that takes a second argument, true, and it sits on the
        /// object-typed column.
        /// </summary>
        [Property("Mail_Object",true)]
        public Object Mail_Object
        {
            get { return m_MailObject; }            
            set { m_MailObject = value; }
        }

        public MailValue()
        {
            m_Mail_Id = String.Empty;
            m_MailObject = null;
            m_TagList = String.Empty;
        }
    }
}
