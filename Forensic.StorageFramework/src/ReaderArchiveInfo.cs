/*
 * Describes a table of reader archive records in two halves. ReaderArchiveInfo lists the column
 * names as string constants, each tagged with a Custom attribute that gives a flag and a .NET
 * type. ReaderArchValue carries one row's values, and each of its properties has a Property
 * attribute whose text equals one of those column names. That shared text is what links a value
 * property to its column, so renaming one side without the other breaks the match. Every value in
 * ReaderArchValue is held as a string.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace Forensic.StorageFramework.Table_Column
{
    public class ReaderArchiveInfo
    {
        [Custom(true, typeof(string))] // PK
        public const string ReaderID = "ReaderID";

        /// <summary>
        /// The constant's name differs from its column text. The column is MD5Value, and that is
        /// the string the value class's SrcFileMd5 property refers to.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string SrcFileMD5 = "MD5Value";

        [Custom(false, typeof(string))]
        public const string XmlString = "XmlString";

        [Custom(false, typeof(string))]
        public const string ReaderArchiveFile = "ReaderArchiveFile";

        /// <summary>
        /// This column is declared with type bool here, while ReaderArchValue stores it as a
        /// string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string ReaderArchiveFileDeleted = "ReaderArchiveFileDeleted";
    }

    public class ReaderArchValue
    {
        internal String m_ReaderID;
        internal String m_SrcFileMD5;
        internal String m_XmlString;
        internal String m_ReaderArchiveFile;
        internal String m_ReaderArchiveFileDeleted;

        [Property("ReaderID")]
        public String ReaderID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_ReaderID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_ReaderID = value;
            }
        }

        [Property("MD5Value")]
        public String SrcFileMd5
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SrcFileMD5; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_SrcFileMD5 = value;
            }
        }

        [Property("XmlString")]
        public String XmlString
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_XmlString; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_XmlString = value;
            }
        }

        [Property("ReaderArchiveFile")]
        public String ReaderArchiveFile
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_ReaderArchiveFile; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_ReaderArchiveFile = value;
            }
        }

        [Property("ReaderArchiveFileDeleted")]
        public String ReaderArchiveFileDeleted
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_ReaderArchiveFileDeleted; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_ReaderArchiveFileDeleted = value;
            }
        }

        /// <summary>
        /// Every field starts as an empty string, so a fresh row reads as empty text rather than
        /// null until a caller assigns a value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ReaderArchValue()
        {
            m_ReaderID = string.Empty;
            m_SrcFileMD5 = string.Empty;
            m_XmlString = string.Empty;
            m_ReaderArchiveFile = string.Empty;
            m_ReaderArchiveFileDeleted = string.Empty;
        }
    }
}
