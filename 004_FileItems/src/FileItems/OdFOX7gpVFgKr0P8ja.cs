using System;

namespace FileItems
{
    public enum DatabaseRecordTypes
    {
        SQLITE,
        SQLITE_JOURNAL
    };

    /// <summary>
    /// These values are explicit and have gaps, so do not renumber them.
    /// </summary>
    [Serializable]
    public enum FolderType
    {
        APPOINTMENT = 0x01,
        JOURNAL     = 0x03,
        NOTE        = 0x04,
        STICKYNOTE  = 0x05,
        TASK        = 0x06,
        CONTACT     = 0x07,
        CONTACTGROUP= 0x08,
        OTHERS      = 0x09
    }
}
