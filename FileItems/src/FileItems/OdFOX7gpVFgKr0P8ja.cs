/*
 * Defines folder kinds as serializable numeric codes from 0x01 to 0x11. No member has the value
 * 0x02.
 */
using System;

namespace FileItems
{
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
        OTHERS      = 0x09,
        TABLE       = 0x0A,
        DELETED     = 0x0B,
        INBOX       = 0x0C,
        OUTBOX      = 0x0D,
        SENT        = 0x0E,
        DRAFTS      = 0x0F,
        ARCHIVEDROOT= 0x10,
        ARCHIVED    = 0x11
    }
}
