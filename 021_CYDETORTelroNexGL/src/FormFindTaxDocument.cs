/*
 * Shows the unused, non-void tax document numbers whose series has no date limits or a date range
 * covering the document date, and lets the user tick exactly one. Load fills the grid and adds a
 * string Select column, which the check editor sets to T or F. OK checks the ticks and stores the
 * chosen Number in FindResult, which stays null otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL
{
    public partial class FormFindTaxDocument : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private DateTime myDocDate;

        public FormFindTaxDocument(DBSetting dbSetting, DateTime docDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = dbSetting;
            this.myDocDate = docDate;
        }

        /// <summary>
        /// Set only when OK is pressed with exactly one row ticked.
        /// </summary>
        private string myFindResult;
        public string FindResult
        {
            get
            {
                return this.myFindResult;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // PostEditor and UpdateCurrentRow push a tick still being edited into the DataTable,
            // so the Select filter below sees it.
            this.myGridControl.MainView.PostEditor();
            this.myGridControl.MainView.UpdateCurrentRow();
            DataTable dt = (DataTable)this.myGridControl.DataSource;
            if (dt.PrimaryKey.Length == 0)
                dt.PrimaryKey = new DataColumn[] { dt.Columns["TaxDocNoDtlKey"] };

            // Rows never ticked hold null in Select and are not matched. Setting DialogResult to
            // None keeps the dialog open after either message.
            DataRow[] rows = dt.Select("Select = 'T'");
            if (rows.Length >= 2)
            {
                AppMessage.ShowInformationMessage(this, CYDETOR.Localization.Localizer.GetString(FindTaxDocumentStringId.ErrorMsg_OverTaxDocumentNoSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            if (rows.Length == 0)
            {
                AppMessage.ShowInformationMessage(this, CYDETOR.Localization.Localizer.GetString(FindTaxDocumentStringId.ErrorMsg_NoTaxDocumentNoSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            this.myFindResult = rows[0]["Number"].ToString();
        }

        private void FormFindTaxDocument_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // A key listed twice by UNION ALL does not change the IN result. Only detail rows with
            // no UseInDocKey and Void 'F' are offered.
            string sql =
                "SELECT * FROM TaxDocNoDtl WHERE TaxDocNoKey IN " +
                    "( SELECT TaxDocNoKey FROM TaxDocNo WHERE FromDate IS NULL AND ToDate IS NULL " +
                        "UNION ALL " +
                        "SELECT TaxDocNoKey FROM TaxDocNo WHERE FromDate <= @docDate AND ToDate >= @docDate) " +
                    "AND UseInDocKey IS NULL AND Void = 'F'";
            DataTable dt = new DataTable();

            myDBSetting.LoadDataTable(dt, sql, false, new SqlParameter("@docdate", myDocDate));
            // The Select column is added only when the query did not return one.
            if (!dt.Columns.Contains("Select")) dt.Columns.Add("Select", typeof(string));
            this.myGridControl.DataSource = dt;
        }
    }
}
