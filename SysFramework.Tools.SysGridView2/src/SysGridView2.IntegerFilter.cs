/*
 * Shows a borderless dialog that collects a numeric filter: an operator picked from a
 * resource-loaded list and either one value or, for BETWEEN, a pair of range values. Picking an
 * operator swaps which text boxes are visible, and the OK handler checks that the visible boxes
 * are filled before it stores their text and the operator in the public string fields and closes
 * with Selected set. Ticking the checkbox clears and disables all inputs and turns m_FilterEnabled
 * off, after which OK closes without storing anything. Cancel sets Canceled and closes.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data.Common;
using Logger;
using SysFramework.Tools.SysUtils;

namespace SysFramework.Tools.SysGridView2
{
    public partial class NumericFilter : System.Windows.Forms.Form 
    {
        internal bool m_bCanceled = false;
        internal static ExceptionLogger m_objLogFile = new ExceptionLogger("NumericFilter");
        /// <summary>
        /// Raw text as typed; OK only checks that the boxes are non-empty, so any numeric parsing
        /// is left to the caller. m_SecondNumberValue is written only for BETWEEN and otherwise
        /// stays as it was, empty on a new form.
        /// </summary>
        public string m_FirstNumberValue = string.Empty;
        public string m_SecondNumberValue = string.Empty;
        public string m_Operator = string.Empty;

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
        public NumericFilter()
        {
            InitializeComponent();
            // Selecting the first item fires SelectedValueChanged, which sets the starting text
            // box visibility; this must follow InitializeComponent, where the items are loaded and
            // the handler is attached.
            comboBox1_Operator.SelectedIndex = 0;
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
                m_objLogFile.LogError("NumericFilter", "button_Cancel_Click", ex);
            }
        }

        /// <summary>
        /// read the operator and the filter values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // With the filter off, OK still reports Selected but never writes the value or
                // operator fields.
                if (m_FilterEnabled == true)
                {
                    // Compared case-sensitively with the item's text, so the resource string must
                    // read exactly BETWEEN for the range branch to run.
                    if (comboBox1_Operator.SelectedItem.ToString() == "BETWEEN")
                    {
                        // Both range boxes must be non-empty; if either is blank an alert is shown
                        // and the dialog stays open so the input can be corrected.
                        if (textBox_RangeFirstNumber.Text != "" && textBox_RangeSecondNumber.Text != "")
                        {
                            m_FirstNumberValue = textBox_RangeFirstNumber.Text; ;
                            m_SecondNumberValue = textBox_RangeSecondNumber.Text;
                            m_Operator = comboBox1_Operator.SelectedItem.ToString();
                            m_Operator = comboBox1_Operator.SelectedItem.ToString();
                            m_bOkClicked = true;
                            Close();
                        }
                        else
                        {
                            SysUtil.ShowAlert("", "Please input valid data");
                        }
                    }

                    else
                    {
                        // Every operator other than BETWEEN uses the single value box, whose text
                        // is stored as m_FirstNumberValue.
                        if (textBox1_NumberValue.Text != "")
                        {
                            m_FirstNumberValue = textBox1_NumberValue.Text;
                            m_Operator = comboBox1_Operator.SelectedItem.ToString();
                            m_bOkClicked = true;
                            Close();
                        }

                        else
                        {
                            SysUtil.ShowAlert("", "Please input valid data");
                        }
                    }
                }
                else
                {
                    m_bOkClicked = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("NumericFilter", "button_OK_Click", ex);
            }
        }
        #endregion Events

        private void checkBox_EnableFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBox_EnableFilter.Checked ==false)
                {
                    m_FilterEnabled = true;
                    groupBox_NumericFilter.Enabled = true;
                }   

                else
                {
                    // The inputs are cleared before the group is disabled, so unticking the box
                    // later starts from blank boxes rather than the earlier values.
                    textBox_RangeFirstNumber.Text = ""; ;
                    textBox_RangeSecondNumber.Text = "";
                    textBox1_NumberValue.Text = "";
                    comboBox1_Operator.Text = "";
                    groupBox_NumericFilter.Enabled = false;
                    m_FilterEnabled = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("NumericFilter", "checkBox_EnableFilter_CheckedChanged", ex);
            }
        }

        //Operator SelectedValueChange Event
        private void comboBox1_Operator_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // BETWEEN shows the two range boxes and hides the single-value box, and any other
                // operator does the reverse, so only one input mode is visible at a time.
                if(comboBox1_Operator.SelectedItem.ToString().ToUpper()=="BETWEEN")
                {
                    textBox_RangeFirstNumber.Visible = true;
                    textBox_RangeSecondNumber.Visible = true;
                    textBox1_NumberValue.Visible = false;
                }
                else
                {
                    textBox_RangeFirstNumber.Visible =  false;
                    textBox_RangeSecondNumber.Visible = false;
                    textBox1_NumberValue.Visible = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("NumericFilter", "comboBox1_Operator_SelectedValueChanged", ex);
            }
        }
    }
}
