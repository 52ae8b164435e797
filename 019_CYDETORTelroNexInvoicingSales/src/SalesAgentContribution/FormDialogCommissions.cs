/*
 * Dialog that lets the user pick one account number. The constructor fills the lookup editor
 * through NormalAccountLookupEditBuilder and preselects the first row's value when the data source
 * is a non-empty DataView with the value-member column. OK stores the choice and returns
 * DialogResult.OK; Cancel closes through its own DialogResult. The caller reads AccNo after
 * ShowDialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution {
    public partial class FormDialogCommissions : DevExpress.XtraEditors.XtraForm {
        private CYDETOR.Data.DBSetting myDBSetting;
        private NormalAccountLookupEditBuilder myAccountLookupEditBuilder;

        public string AccNo {
            // Calls ToString on EditValue directly, so it depends on EditValue not being null.
            get { return lookUpEditAccNo.EditValue.ToString(); }
            set { lookUpEditAccNo.EditValue = value; }
        }


        public FormDialogCommissions(CYDETOR.Data.DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();
             myDBSetting = dbSetting;

            myAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myAccountLookupEditBuilder.BuildLookupEdit(lookUpEditAccNo.Properties, myDBSetting);


            // Preselection runs only when the builder supplied a DataView; any other source leaves
            // the editor empty.
            DataView tmpDataView = lookUpEditAccNo.Properties.DataSource as DataView;
            if (tmpDataView != null) {
                DataTable tmpTable = tmpDataView.Table;
                if (tmpTable != null && tmpTable.Rows.Count > 0) {
                    // IndexOf returns -1 when ValueMember names no column, and then nothing is
                    // preselected.
                    if (tmpTable.Columns.IndexOf(lookUpEditAccNo.Properties.ValueMember) >= 0)
                        lookUpEditAccNo.EditValue = tmpTable.Rows[0][lookUpEditAccNo.Properties.ValueMember];
                }
            }
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }






        private void sbtnOK_Click(object sender, EventArgs e) {
            // Convert.ToString turns a null selection into "", so the AccNo getter the caller uses
            // afterwards does not hit a null EditValue.
            AccNo = Convert.ToString(lookUpEditAccNo.EditValue);
            this.DialogResult = DialogResult.OK;
        }
  }
}
