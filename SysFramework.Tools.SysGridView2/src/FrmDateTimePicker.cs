/*
 * Shows a borderless dialog for picking a From and a To date, which on open are set to one
 * calendar month before today and to the current time. The OK handler copies both pickers' text
 * into the public string fields and sets Selected, the Cancel handler sets Canceled, and both then
 * close the form, so the caller reads those fields once the dialog has closed. Ticking the
 * checkbox turns the filter off by disabling both pickers and clearing m_FilterEnabled, which the
 * caller has to check itself because OK copies the dates either way.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data.Common;
using Logger;
using SysFramework.Tools.SysUtils;

namespace SysFramework.Tools.SysGridView2
{
    public partial class FrmDateTimePicker : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Set only by the Cancel handler; it and m_bOkClicked both stay false if the form closes
        /// without either button handler running.
        /// </summary>
        internal bool m_bCanceled = false;
        /// <summary>
        /// Static, so one logger is shared by every instance; each handler logs here instead of
        /// rethrowing, which leaves the form open when a step fails.
        /// </summary>
        internal static ExceptionLogger m_objLogFile = new ExceptionLogger("FrmDateTimePicker");
        /// <summary>
        /// Hold the pickers' display text as read when OK is clicked, not DateTime values, so the
        /// caller must parse them back.
        /// </summary>
        public string m_FromDate = string.Empty;
        public string m_ToDate = string.Empty;

        private bool m_bOkClicked = false;
        public bool m_FilterEnabled = true;

        #region Class Methods..
        public bool Canceled
        {
            get { return m_bCanceled; }
        }

        public bool Selected
        {
            get { return m_bOkClicked; }
        }

        public FrmDateTimePicker()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the pickers exist and their designer-set values
            // are replaced.
            initializeDates();
        }
        
        /// <summary>
        /// initialize gridview datepicker
        /// </summary>
        private void initializeDates()
        {
            try
            {
                // Values go in through Text, so each date is turned into a string and parsed back
                // by the picker; From starts at midnight one month back, To at the current time.
                dateTimePicker_From.Text = DateTime.Today.AddMonths(-1).ToString();
                dateTimePicker_To.Text = DateTime.Now.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FrmDateTimePicker", "initializeDates", ex);
            }
        } 
        #endregion Class Methods

        #region Events..

        /// <summary>
        /// cancel event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                m_bCanceled = true;
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FrmDateTimePicker", "button_Cancel_Click", ex);
            }
        }

        /// <summary>
        /// gettting the values of date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Copied even when the filter has been switched off; m_FilterEnabled tells the
                // caller whether to use them.
                this.m_FromDate = dateTimePicker_From.Text;
                this.m_ToDate = dateTimePicker_To.Text;

                m_bOkClicked = true;
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FrmDateTimePicker", "button_OK_Click", ex);
            }
        }
        #endregion Events
        
        /// <summary>
        /// this is the checkbox event for Enable Filters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_EnableFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A ticked box means no date filter: both pickers are greyed out, and unticking
                // makes them editable again.
                if (checkBox_EnableFilter.Checked == false)
                {
                    this.dateTimePicker_From.Enabled = true;
                    this.dateTimePicker_To.Enabled = true;
                    this.m_FilterEnabled = true;
                }

                else
                {
                    this.dateTimePicker_From.Enabled = false;
                    this.dateTimePicker_To.Enabled = false;
                    this.m_FilterEnabled = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FrmDateTimePicker", "checkBox_EnableFilter_CheckedChanged", ex);
            }
        }
    }
}
