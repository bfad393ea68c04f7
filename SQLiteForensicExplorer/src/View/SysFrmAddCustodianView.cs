/*
 * A modal dialog that collects a custodian's name, e-mail, phone and address, and requires only
 * the name. On OK it copies the trimmed fields into a CustodianInfoParams. The presenter then
 * stores it and updates the custodian by name, and the dialog closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Asks for a custodian's details and stores the custodian in the open case.
    /// </summary>
    public partial class SysFrmAddCustodianView : Form
    {
        private readonly SysCustodianPresenter m_objPresenter = null;

        public SysFrmAddCustodianView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objPresenter = new SysCustodianPresenter(p_objViewDTO, p_objNavigator, this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A name of only spaces counts as empty; the other fields may stay blank.
                if (txtName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, "Type the custodian's name.", Text);
                    return;
                }
                CustodianInfoParams l_objCustodian = new CustodianInfoParams();
                l_objCustodian.m_Custodain_Name = txtName.Text.Trim();
                l_objCustodian.m_Custodain_EmailAddress = txtEmail.Text.Trim();
                l_objCustodian.m_Custodain_PhoneNumber = txtPhone.Text.Trim();
                l_objCustodian.m_Custodain_Address = txtAddress.Text.Trim();
                // The custodian is stored before UpdateCustodian is called with the same name; if
                // either call throws, the catch logs it and the dialog stays open.
                m_objPresenter.addCustodianInfoToStorage(l_objCustodian);
                m_objPresenter.UpdateCustodian(l_objCustodian.m_Custodain_Name);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmAddCustodianView", "btnOK_Click", ex);
            }
        }
    }
}
