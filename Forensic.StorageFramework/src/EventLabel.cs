/*
 * Labels event categories; each member's Description text is the same as its name, so reading
 * either one gives, for example, "Scan" for Scan.
 */
namespace Forensic.StorageFramework.Table_Column
{
    using System.ComponentModel;

    public enum EventLabel
    {
        [Description("BookMark")]
        BookMark,

        [Description("Export")]
        Export,

        [Description("General")]
        General,

        [Description("Privilege")]
        Privilege,

        [Description("Review")]
        Review,

        [Description("Scan")]
        Scan,

        [Description("Search")]
        Search,

        [Description("Tag")]
        Tag
    }
}
