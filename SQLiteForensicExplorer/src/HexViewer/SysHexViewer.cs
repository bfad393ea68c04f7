/*
 * Reads a byte range from a file and paints it as a scrolling dump: an offset column, sixteen hex
 * cells a line, then the printable characters. HexViewOfNode loads the bytes through
 * GetByteProvider and sizes the scroll bar to their line count, and OnPaint draws only the lines
 * that fit from the scroll bar's value down. Highlights and the selection are indexes into the
 * loaded bytes, not file offsets, and are applied cell by cell as OnPaint draws. A click is mapped
 * back to a byte index and raised through OnGetPosition as a file offset, start offset plus index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;

namespace HexViewer
{
    /// <summary> Where a view's bytes are taken from; each reads from the offset it is given. </summary>
    public enum STREAM_POSITION
    {
        BEGIN,
        CURRENT,
        DATAPAGE,
        SEQ_CURRENT,
        STREAM_START,
        WHOLE
    }

    /// <summary>
    /// Shows bytes of a file as offset, hex and text, sixteen to a line. Ranges can be coloured
    /// and one range selected; a click on a byte reports its offset in the file.
    /// </summary>
    public class SysHexViewer : UserControl
    {
        #region Declarations

        /// <summary>
        /// Raised with the file offset of a clicked hex cell, not its index in the shown bytes.
        /// </summary>
        public delegate void GetPosition(long p_iPosition);
        public event GetPosition OnGetPosition;

        private const int BYTES_PER_LINE = 16;
        private readonly VScrollBar m_objScrollBar = new VScrollBar { Dock = DockStyle.Right };
        private readonly Font m_objFont = new Font(FontFamily.GenericMonospace, 9f);
        private readonly List<Highlight> m_objHighlights = new List<Highlight>();
        /// <summary>
        /// The bytes shown; index 0 stands at file offset m_iStartOffset.
        /// </summary>
        private byte[] m_objData = new byte[0];
        private long m_iStartOffset;
        /// <summary>
        /// -1 means nothing is selected; OnPaint tests m_iSelectStart &gt;= 0 before colouring a
        /// selection.
        /// </summary>
        private long m_iSelectStart = -1;
        private long m_iSelectLength;

        private class Highlight
        {
            /// <summary>
            /// Index into m_objData, not a file offset.
            /// </summary>
            internal long m_iStart;
            internal long m_iLength;
            internal Color m_objFore;
            internal Color m_objBack;
        }

        #endregion

        public SysHexViewer()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Controls.Add(m_objScrollBar);
            // Scrolling only repaints, because OnPaint reads the scroll bar's value each time it
            // draws.
            m_objScrollBar.Scroll += (sender, e) => Invalidate();
        }

        #region Public Methods

        /// <summary> Shows p_iLength bytes of the file from p_iOffset on. </summary>
        public void HexViewOfNode(long p_iOffset, int p_iLength, STREAM_POSITION p_ePosition, string p_strFilePath)
        {
            m_objData = GetByteProvider(p_iOffset, p_iLength, p_strFilePath);
            // Highlights and the selection are left in place and apply to the new bytes at the
            // same indexes.
            m_iStartOffset = p_iOffset;
            m_objScrollBar.Value = 0;
            // Maximum is the number of lines, rounded up: 40 bytes give (40 + 15) / 16 = 3.
            m_objScrollBar.Maximum = Math.Max(0, (m_objData.Length + BYTES_PER_LINE - 1) / BYTES_PER_LINE);
            Invalidate();
        }

        /// <summary> The bytes of the file from the offset on; fewer at its end. </summary>
        public byte[] GetByteProvider(long p_iOffset, int p_iLength, string p_strFilePath)
        {
            byte[] l_objData = new byte[0];
            try
            {
                // FileShare.ReadWrite lets the file be opened while another process has it open
                // for writing.
                using (FileStream l_objStream = new FileStream(p_strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // An offset past the end seeks to the end, so the array below gets length 0; a
                    // negative offset makes the seek throw, and the catch returns an empty array.
                    l_objStream.Position = Math.Min(p_iOffset, l_objStream.Length);
                    // Example: a 100-byte file, offset 90 and length 32 give min(32, 10) = 10
                    // bytes; a negative length gives 0.
                    l_objData = new byte[Math.Max(0, Math.Min(p_iLength, l_objStream.Length - l_objStream.Position))];
                    int l_iRead = 0;
                    // Read may return fewer bytes than asked, so reading goes on until the array
                    // is filled.
                    while (l_iRead < l_objData.Length)
                        l_iRead += l_objStream.Read(l_objData, l_iRead, l_objData.Length - l_iRead);
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and l_objData is returned as it stands: empty if
                // the open or seek failed.
                LogClass.Instance.LogError("SysHexViewer", "GetByteProvider", ex);
            }
            return l_objData;
        }

        public byte[] GetByteProvider(ulong p_iOffset, int p_iLength, string p_strFilePath)
        {
            // The unchecked cast turns offsets above long.MaxValue negative, so the seek throws
            // and the result is empty.
            return GetByteProvider((long)p_iOffset, p_iLength, p_strFilePath);
        }

        /// <summary> Colours p_iLength bytes from p_iStart, counted from the first byte shown. </summary>
        public void ShowHighlightRecord(long p_iStart, long p_iLength, Color p_objFore, Color p_objBack)
        {
            // The hex tab's record reads may add colours from their own thread.
            lock (m_objHighlights)
                m_objHighlights.Add(new Highlight { m_iStart = p_iStart, m_iLength = p_iLength, m_objFore = p_objFore, m_objBack = p_objBack });
            Invalidate();
        }

        /// <summary>
        /// Drops every highlight and the selection but keeps the bytes and the scroll position.
        /// </summary>
        public void RemoveHighlightPosition()
        {
            lock (m_objHighlights)
                m_objHighlights.Clear();
            m_iSelectStart = -1;
            Invalidate();
        }

        /// <summary> Selects p_iLength bytes from p_iStart, counted from the first byte shown, and scrolls to them. </summary>
        public void SelectRecordPosition(long p_iStart, long p_iLength)
        {
            m_iSelectStart = p_iStart;
            m_iSelectLength = p_iLength;
            int l_iLine = (int)(p_iStart / BYTES_PER_LINE);
            if (l_iLine <= m_objScrollBar.Maximum)
                m_objScrollBar.Value = l_iLine;
            Invalidate();
        }

        public void CleanUp()
        {
            m_objData = new byte[0];
            lock (m_objHighlights)
                m_objHighlights.Clear();
            m_iSelectStart = -1;
            m_objScrollBar.Maximum = 0;
            Invalidate();
        }

        #endregion

        #region Drawing and mouse

        private int LineHeight { get { return m_objFont.Height + 2; } }
        /// <summary>
        /// Ten digits are measured and divided by ten to get one monospaced glyph's width.
        /// </summary>
        private int CharWidth { get { return TextRenderer.MeasureText("0000000000", m_objFont, Size.Empty, TextFormatFlags.NoPadding).Width / 10; } }
        /// <summary>
        /// Room for the eight-digit offset plus a gap.
        /// </summary>
        private int HexLeft { get { return CharWidth * 12; } }
        /// <summary>
        /// Each byte takes three characters, two digits and a space, then one character of gap:
        /// with CharWidth 7, HexLeft is 84 and TextLeft is 84 + 336 + 7 = 427.
        /// </summary>
        private int TextLeft { get { return HexLeft + CharWidth * 3 * BYTES_PER_LINE + CharWidth; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int l_iFirstLine = m_objScrollBar.Value;
            // One line more than fits whole, so a part-shown line at the bottom is drawn too.
            int l_iLines = ClientSize.Height / LineHeight + 1;
            Highlight[] l_arrHighlights;
            // A copy is taken under the lock, so drawing does not hold it.
            lock (m_objHighlights)
                l_arrHighlights = m_objHighlights.ToArray();
            for (int l_iLine = 0; l_iLine < l_iLines; l_iLine++)
            {
                long l_iIndex = (long)(l_iFirstLine + l_iLine) * BYTES_PER_LINE;
                if (l_iIndex >= m_objData.Length)
                    break;
                int l_iTop = l_iLine * LineHeight;
                TextRenderer.DrawText(e.Graphics, (m_iStartOffset + l_iIndex).ToString("X8"), m_objFont, new Point(2, l_iTop), Color.Gray);
                StringBuilder l_objText = new StringBuilder();
                for (int l_iByte = 0; l_iByte < BYTES_PER_LINE && l_iIndex + l_iByte < m_objData.Length; l_iByte++)
                {
                    long l_iAt = l_iIndex + l_iByte;
                    byte l_bValue = m_objData[l_iAt];
                    Color l_objFore = ForeColor;
                    Color l_objBack = Color.Empty;
                    foreach (Highlight l_objHighlight in l_arrHighlights)
                    {
                        // There is no break, so where ranges overlap the one added last wins.
                        if (l_iAt >= l_objHighlight.m_iStart && l_iAt < l_objHighlight.m_iStart + l_objHighlight.m_iLength)
                        {
                            l_objFore = l_objHighlight.m_objFore;
                            l_objBack = l_objHighlight.m_objBack;
                        }
                    }
                    // The selection is tested after the highlights, so it overrides them.
                    if (l_iAt >= m_iSelectStart && l_iAt < m_iSelectStart + m_iSelectLength && m_iSelectStart >= 0)
                    {
                        l_objFore = SystemColors.HighlightText;
                        l_objBack = SystemColors.Highlight;
                    }
                    Rectangle l_objCell = new Rectangle(HexLeft + l_iByte * CharWidth * 3, l_iTop, CharWidth * 3, LineHeight);
                    // Color.Empty means no highlight; the cell gets no fill.
                    if (l_objBack != Color.Empty)
                        using (Brush l_objBrush = new SolidBrush(l_objBack))
                            e.Graphics.FillRectangle(l_objBrush, l_objCell);
                    TextRenderer.DrawText(e.Graphics, l_bValue.ToString("X2"), m_objFont, l_objCell.Location, l_objFore);
                    // Bytes outside printable ASCII (32 to 126) show as '.'; the text column is
                    // never highlighted.
                    l_objText.Append(l_bValue >= 32 && l_bValue < 127 ? (char)l_bValue : '.');
                }
                TextRenderer.DrawText(e.Graphics, l_objText.ToString(), m_objFont, new Point(TextLeft, l_iTop), ForeColor);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Only the wheel's direction counts: three lines a notch, clamped to 0 through
            // Maximum.
            m_objScrollBar.Value = Math.Max(0, Math.Min(m_objScrollBar.Maximum, m_objScrollBar.Value - Math.Sign(e.Delta) * 3));
            Invalidate();
        }

        /// <summary> A click on a byte reports that byte's offset in the file. </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Integer division truncates toward zero, so a point just left of HexLeft also gives
            // column 0; the e.X >= HexLeft test below rejects it.
            int l_iColumn = (e.X - HexLeft) / (CharWidth * 3);
            long l_iIndex = (long)(m_objScrollBar.Value + e.Y / LineHeight) * BYTES_PER_LINE + l_iColumn;
            // Clicks in the text column give a column of 16 or more and are ignored, as are clicks
            // below the data and clicks while disabled.
            if (e.X >= HexLeft && l_iColumn < BYTES_PER_LINE && l_iIndex < m_objData.Length && Enabled && OnGetPosition != null)
                OnGetPosition(m_iStartOffset + l_iIndex);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A new height changes how many lines OnPaint draws.
            Invalidate();
        }

        #endregion
    }
}
