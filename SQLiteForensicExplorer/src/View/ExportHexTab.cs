/*
 * Provides the Hex View export options: Hex View and Records checkboxes write the matching export
 * flags into the shared ViewDTO's export settings, and a Select All box checks or clears both. The
 * two handlers keep a running count of checked boxes. They tick Select All when the count reaches
 * 2 and clear it at 0. ChangeBackGround restyles each box and, when one is cleared while Select
 * All is on, clears Select All and re-checks the other box. Setting Checked inside these handlers
 * raises the other handlers, so one click can cascade through several of them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.View
{
    public partial class ExportHexTab : UserControl
    {
        /// <summary>
        /// Shared view state; the Hex and Records handlers write export flags through it, so it
        /// must be non-null before either box changes.
        /// </summary>
        private ViewDTO m_objViewDTO = null;
        /// <summary>
        /// Number of the two individual boxes (Hex, Records) that are checked; 2 means both, 0
        /// means none.
        /// </summary>
        private int m_iSelectedItemCount = 0;

        #region constructors
        public ExportHexTab()
        {
            InitializeComponent();
            m_objViewDTO = null;
            m_iSelectedItemCount = 0;
        }

        public ExportHexTab(ViewDTO p_objViewDTO)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
        }
        #endregion

        #region change background
        /// <summary>
        /// Clearing an individual box while Select All is on first clears Select All, whose handler
        /// unchecks both boxes; the switch then re-checks the box that was not cleared. Example:
        /// both checked with count 2, then unchecking Hex leaves Records checked and the count at
        /// 1.
        /// </summary>
        private void ChangeBackGround(DevComponents.DotNetBar.Controls.CheckBoxX p_checkBox)
        {
            if (p_checkBox.Checked)
            {
                p_checkBox.BackgroundImage = global::SQLiteForensicExplorer.Properties.Resources.BACKCOLOR_CHECKED_BOX;
                p_checkBox.ForeColor = ColorTranslator.FromHtml("#ffffff");
            }
            else
            {
                p_checkBox.BackgroundImage = global::SQLiteForensicExplorer.Properties.Resources.BACKCOLOR_UNCHECKED_BOX;
                p_checkBox.ForeColor = ColorTranslator.FromHtml("#565656");
                if (chbxSelectAll.Checked)
                {
                    chbxSelectAll.Checked = false;

                    switch (p_checkBox.Name)
                    {
                        case "chbxHex":
                            {
                                chbxRows.Checked = true;
                                break;
                            }

                        case "chbxRows":
                            {
                                chbxHex.Checked = true;
                                break;
                            }

                        case "chbxProperties":
                            {
                                chbxRows.Checked = true;
                                chbxHex.Checked = true;
                                break;
                            }
                    }
                }
            }
        }
        #endregion

        #region select all
        private void ChangeSelection(bool p_flag)
        {
            chbxRows.Checked = p_flag;
            chbxHex.Checked = p_flag;
        }
        #endregion

        #region event handlers
        private void chbxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            ChangeBackGround(chbxSelectAll);

            if (chbxSelectAll.Checked)
                ChangeSelection(true);
            else
                ChangeSelection(false);
        }

        private void chbxHex_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxHex.Checked)
            {
                m_objViewDTO.m_objExportViewDTO.IsHexExport = true;
                m_iSelectedItemCount++;
            }
            else
            {
                m_objViewDTO.m_objExportViewDTO.IsHexExport = false;
                m_iSelectedItemCount--;
            }

            // Example: with Records already checked (count 1), checking Hex makes the count 2 and
            // ticks Select All.
            if (m_iSelectedItemCount == 2)
                chbxSelectAll.Checked = true;

            if (m_iSelectedItemCount == 0)
                chbxSelectAll.Checked = false;

            ChangeBackGround(chbxHex);
        }

        private void chbxRows_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxRows.Checked)
            {
                m_objViewDTO.m_objExportViewDTO.IsRecordsViewExport = true;
                m_iSelectedItemCount++;
            }
            else
            {
                m_objViewDTO.m_objExportViewDTO.IsRecordsViewExport = false;
                m_iSelectedItemCount--;
            }

            if (m_iSelectedItemCount == 2)
                chbxSelectAll.Checked = true;

            if (m_iSelectedItemCount == 0)
                chbxSelectAll.Checked = false;

            ChangeBackGround(chbxRows);
        }
        #endregion
    }
}
