using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Tax transaction drill-down: the tax transactions (TaxTrans, with the tax type's IRAS code)
    /// of some tax codes between two tax dates, opened from the GST-03 report's boxes, the GST
    /// processor, the partial exemption and capital goods windows and 021's tax report drill-down.
    /// It exists nowhere else in the tree; it is written from those calls as the accrual-basis twin
    /// of 021's FormTaxTransactionPaymentBasisDrillDown (same constructors and GST-03 flags), over a
    /// plain parameterised query because 021's TaxTransactionListing has no SQL class yet. The
    /// second constructor lists one side (S or P) of the transactions whose taxable account
    /// carries one of the MSIC codes given (TaxTransactionDrillDown's account list). With
    /// ShowZeroRatedGST03Field or ShowOtherSuppliesGST03Field set and a period that spans two GST
    /// versions, rows that the version-3 return counts elsewhere are hidden, as in the twin.
    /// Double-clicking a row opens its source document.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormTaxTransactionDrillDown : XtraForm
    {
        private static readonly List<string> myVersion3ZeroRatedCodes = new List<string>(new string[] { "NTX" });
        private static readonly List<string> myVersion3OtherSuppliesCodes = new List<string>(new string[] { "OS", "OS-TXM", "GS", "NTX" });

        private readonly DBSetting myDBSetting;
        private readonly string[] myTaxCodes;
        private readonly string[] myMSICCodes;
        private readonly string mySupplyPurchase;
        private readonly DateTime myStartDate;
        private readonly DateTime myEndDate;
        private bool myShowZeroRatedGST03Field;
        private bool myShowOtherSuppliesGST03Field;

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private LabelControl lblCriteria;

        public FormTaxTransactionDrillDown(DBSetting dbSetting, string[] taxCodes, DateTime startDate, DateTime endDate)
            : this(dbSetting, null, taxCodes, null, startDate, endDate)
        {
        }

        public FormTaxTransactionDrillDown(DBSetting dbSetting, string supplyPurchase, string[] msicCodes, DateTime startDate, DateTime endDate)
            : this(dbSetting, supplyPurchase, null, msicCodes, startDate, endDate)
        {
        }

        private FormTaxTransactionDrillDown(DBSetting dbSetting, string supplyPurchase, string[] taxCodes, string[] msicCodes, DateTime startDate, DateTime endDate)
        {
            myDBSetting = dbSetting;
            mySupplyPurchase = supplyPurchase;
            myTaxCodes = taxCodes ?? new string[0];
            myMSICCodes = msicCodes;
            myStartDate = startDate;
            myEndDate = endDate;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            lblCriteria.Text = string.Format("{0}: {1}    {2} - {3}", myMSICCodes != null ? "MSIC Code" : "Tax Code",
                JoinNonEmpty(myMSICCodes ?? myTaxCodes), startDate.ToString("dd/MM/yyyy"), endDate.ToString("dd/MM/yyyy"));
        }

        public bool ShowZeroRatedGST03Field
        {
            get { return myShowZeroRatedGST03Field; }
            set { myShowZeroRatedGST03Field = value; }
        }

        public bool ShowOtherSuppliesGST03Field
        {
            get { return myShowOtherSuppliesGST03Field; }
            set { myShowOtherSuppliesGST03Field = value; }
        }

        /// <summary>"SR,ZR" from {"SR", "", "ZR"}: the non-empty codes joined with commas.</summary>
        public static string JoinNonEmpty(string[] codes)
        {
            List<string> list = new List<string>();
            foreach (string c in codes)
                if (!string.IsNullOrEmpty(c))
                    list.Add(c);
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// The query and its parameters: tax date range, then the tax codes (an empty list
        /// matches none), then the side when one is given.
        /// </summary>
        public string BuildSQL(List<object> parameters)
        {
            StringBuilder sql = new StringBuilder("SELECT T.*, TT.IRASTaxCode FROM TaxTrans T LEFT OUTER JOIN TaxType TT ON TT.TaxType = T.TaxType WHERE T.TaxDate >= ? AND T.TaxDate <= ?");
            parameters.Add(myStartDate.Date);
            parameters.Add(myEndDate.Date);
            if (myMSICCodes == null)
            {
                if (myTaxCodes.Length == 0)
                    sql.Append(" AND 1 = 0");
                else
                {
                    sql.Append(" AND T.TaxType IN (");
                    for (int i = 0; i < myTaxCodes.Length; i++)
                    {
                        sql.Append(i == 0 ? "?" : ", ?");
                        parameters.Add(myTaxCodes[i]);
                    }
                    sql.Append(")");
                }
            }
            if (!string.IsNullOrEmpty(mySupplyPurchase))
            {
                sql.Append(" AND T.SupplyPurchase = ?");
                parameters.Add(mySupplyPurchase);
            }
            sql.Append(" ORDER BY T.TaxDate, T.DocNo");
            return sql.ToString();
        }

        /// <summary>
        /// Hides, in a period that spans two GST versions and ends in version 3, the rows the
        /// version-3 return reports in another box: in the zero-rated box the version-3 rows with
        /// those codes, in the other-supplies box the older rows with theirs.
        /// </summary>
        public void FilterGSTVersion(DataTable table)
        {
            if (!(myShowZeroRatedGST03Field || myShowOtherSuppliesGST03Field) || !GSTProcessorInfo.IsMixedGSTVersion(myStartDate, myEndDate))
                return;
            int version = GSTProcessorInfo.GetGSTVersion(myEndDate);
            if (version != 3)
                return;
            foreach (DataRow row in table.Select())
            {
                string code = row["IRASTaxCode"].ToString();
                bool compatible = GSTProcessorInfo.IsCompatibleGSTVersion(version, CYDETOR.Data.Convert.ToDateTime(row["TaxDate"]));
                if ((compatible && myShowZeroRatedGST03Field && myVersion3ZeroRatedCodes.Contains(code))
                    || (!compatible && myShowOtherSuppliesGST03Field && myVersion3OtherSuppliesCodes.Contains(code)))
                    row.Delete();
            }
            table.AcceptChanges();
        }

        private void Inquire()
        {
            Cursor saved = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                List<object> parameters = new List<object>();
                DataTable table = myDBSetting.GetDataTable(BuildSQL(parameters), false, parameters.ToArray());
                if (myMSICCodes != null)
                {
                    TaxTransactionDrillDown accounts = new TaxTransactionDrillDown(myDBSetting);
                    accounts.ListGLMastMSICCode(myMSICCodes);
                    foreach (DataRow row in table.Select())
                        if (accounts.GLMastTable.Rows.Find(row["TaxableAccNo"].ToString()) == null)
                            row.Delete();
                    table.AcceptChanges();
                    accounts.AddMSICCol(table);
                }
                FilterGSTVersion(table);
                gridControl1.DataSource = table;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = saved;
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
                DocumentDispatcher.Open(myDBSetting, row["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["SourceKey"]));
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            lblCriteria = new LabelControl();
            lblCriteria.Dock = DockStyle.Top;
            lblCriteria.Padding = new Padding(8);
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.DoubleClick += new EventHandler(gridView1_DoubleClick);
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            this.Controls.Add(gridControl1);
            this.Controls.Add(lblCriteria);
            this.Name = "FormTaxTransactionDrillDown";
            this.Text = "Tax Transaction Drill Down";
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Load += delegate { Inquire(); };
            this.ResumeLayout(false);
        }
    }
}
