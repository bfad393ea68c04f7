/*
 * Every image property calls Blank on each get, so each read builds a new 16 by 16 bitmap. Two
 * reads of the same property therefore never return the same object, and each caller owns the
 * bitmap it receives. Because all of them draw alike, the names are the only way the images
 * differ.
 */
using System.Drawing;

namespace SQLiteForensicExplorer.Properties
{
    /// <summary>
    /// The program's images. They are blank placeholders of the size the buttons and nodes use.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A fresh Bitmap is disposable, so code that reads these properties often, such as in a
        /// paint handler, creates a new GDI+ object on every read unless it keeps or disposes the
        /// result.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// All of these properties share this one shape; a new image needs only another property
        /// returning Blank().
        /// </summary>
        internal static Bitmap ARROW_DOWN
        {
            get { return Blank(); }
        }

        internal static Bitmap ARROW_UP
        {
            get { return Blank(); }
        }

        internal static Bitmap BACKCOLOR_CHECKED_BOX
        {
            get { return Blank(); }
        }

        internal static Bitmap BACKCOLOR_UNCHECKED_BOX
        {
            get { return Blank(); }
        }

        internal static Bitmap Back_Selected
        {
            get { return Blank(); }
        }

        internal static Bitmap Back_search
        {
            get { return Blank(); }
        }

        internal static Bitmap CHECKED_EXPORT_OPTION
        {
            get { return Blank(); }
        }

        internal static Bitmap DATABASE
        {
            get { return Blank(); }
        }

        internal static Bitmap DELETED_BIN
        {
            get { return Blank(); }
        }

        internal static Bitmap Export
        {
            get { return Blank(); }
        }

        internal static Bitmap MENU_CLOSE
        {
            get { return Blank(); }
        }

        internal static Bitmap RECORD_NEXT_1
        {
            get { return Blank(); }
        }

        internal static Bitmap RECORD_NEXT_2
        {
            get { return Blank(); }
        }

        internal static Bitmap RECORD_PREV_1
        {
            get { return Blank(); }
        }

        internal static Bitmap RECORD_PREV_2
        {
            get { return Blank(); }
        }

        internal static Bitmap TABLE
        {
            get { return Blank(); }
        }

        internal static Bitmap UNCHECKED_EXPORT_OPTION
        {
            get { return Blank(); }
        }

        internal static Bitmap btttonExportAfter
        {
            get { return Blank(); }
        }
    }
}
