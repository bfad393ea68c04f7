using System;
using System.Windows.Forms;
using System.Drawing;

using SQLiteForensicExplorer.Common;
using DevComponents.DotNetBar.SuperGrid;

using Logger;

namespace SQLiteForensicExplorer.View
{
    public partial class ExportTabulerTab : UserControl
    {
        #region Private Member Variables

        /// <summary>
        /// The export settings that the option handlers write into. The parameterless constructor
        /// leaves this null, and the handlers dereference it.
        /// </summary>
        private ViewDTO m_objViewDTO;
        /// <summary>
        /// How many of the two option boxes are ticked, from 0 to 2. Each option handler raises or
        /// lowers it once per change. At 2 it ticks Select All, and at 0 it clears it.
        /// </summary>
        private int m_iSelectedItemCount = 0;

        #endregion

        #region Constructor

        /// <summary> 
        /// Constructor
        /// </summary>
        public ExportTabulerTab()
        {
            m_objViewDTO = null;
            InitializeComponent();
        }

        /// <summary> 
        /// Constructor
        /// </summary>
        public ExportTabulerTab(ViewDTO p_ObjViewDTO)
        {
            InitializeComponent();
            m_objViewDTO = p_ObjViewDTO;
        }
        #endregion
        
        #region Private&protected Functions

        /// <summary>
        /// This for change check box background color according to the checked states
        /// </summary>
        /// <param name="p_checkBox"></param>
        private void ChangeBackGround(DevComponents.DotNetBar.Controls.CheckBoxX p_checkBox)
        {
            if (p_checkBox.Checked)
            {
                p_checkBox.BackgroundImage = Properties.Resources.BACKCOLOR_CHECKED_BOX;
                p_checkBox.ForeColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            }
            else
            {
                p_checkBox.BackgroundImage = Properties.Resources.BACKCOLOR_UNCHECKED_BOX;
                p_checkBox.ForeColor = System.Drawing.ColorTranslator.FromHtml("#565656");

                //if all or some items are checked and when some item is unchecked, the check all box will be unchecked
                if (chbxSelectAll.Checked)
                {
                    // Clearing Select All runs its handler, which unchecks both options and drops
                    // the count to 0. The switch below then re-ticks the other option, so only the
                    // box the user cleared ends up unchecked.
                    chbxSelectAll.Checked = false;

                    //if user unchecks any export option, then other export options should be checked
                    switch (p_checkBox.Name)
                    {
                        case "chbxRows":
                            chbxHex.Checked = true;
                            break;
                        case "chbxHex":
                            chbxRows.Checked = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// This function to change the selection of all check boxes
        /// </summary>
        /// <param name="p_flag"></param>
        private void ChangeSelection(bool p_flag)
        {
            chbxHex.Checked = p_flag;
            chbxRows.Checked = p_flag;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Event handler for select all checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Restyling comes first, so the Select All box already shows its new state while the
            // cascade through ChangeSelection fires the option handlers.
            ChangeBackGround(chbxSelectAll);
            if (chbxSelectAll.Checked == true)
                ChangeSelection(true);
            else
                ChangeSelection(false);

        }

        /// <summary>
        /// Event handler for hexview checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbxHex_CheckedChanged(object sender, EventArgs e)
        {
            // The Hex View box drives IsRecordsViewExport, not the Rows flag.
            if (chbxHex.Checked == true)
            {
                m_objViewDTO.m_objExportViewDTO.IsRecordsViewExport = true;
                m_iSelectedItemCount++;
            }
            else
            {
                m_objViewDTO.m_objExportViewDTO.IsRecordsViewExport = false;
                m_iSelectedItemCount--;
            }

            // The count is updated before this test, so ticking the second option (count 2) also
            // ticks Select All.
            if (m_iSelectedItemCount == 2)
                chbxSelectAll.Checked = true;
            if (m_iSelectedItemCount == 0)
                chbxSelectAll.Checked = false;

            // This runs after the count check, so Select All already matches the options before
            // the unchecked-option logic in ChangeBackGround looks at it.
            ChangeBackGround(chbxHex);
        }

        /// <summary>
        /// Event handler for row checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbxRows_CheckedChanged(object sender, EventArgs e)
        {
            // The Records box drives IsActiveRecordsExport.
            if (chbxRows.Checked == true)
            {
                m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport = true;
                m_iSelectedItemCount++;
            }
            else
            {
                m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport = false;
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
