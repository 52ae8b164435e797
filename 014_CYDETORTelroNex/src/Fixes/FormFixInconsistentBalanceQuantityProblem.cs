/*
 * Compares stored balance quantities in ItemUOM, ItemBatch, ItemBalQty and ItemBatchBalQty against
 * totals summed from StockDTL, and recomputes each table that has mismatches once the user
 * confirms. The first button runs that check for an ADMIN login only, with transaction date
 * checking disabled around it. The second button has no login check and rebuilds CSGNItemBalQty
 * and ItemUOM.CSGNQty from customer and supplier consignment documents. Every query runs through
 * the DBSetting passed to the constructor.
 */
using System;
using System.Text;

using CYDETOR.TelroNex.Controls ; 
using System.Windows.Forms;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.Fixes
{
    public class FormFixInconsistentBalanceQuantityProblem : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;

        public FormFixInconsistentBalanceQuantityProblem(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.Icon = Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Case-insensitive match on "ADMIN"; any other login gets an error message and no
            // query runs.
            if (string.Compare(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, "ADMIN", true) != 0)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FixInconsistentBalQtyStringId.ErrorMessage_AdminCanPerformThisFunc));
                return;
            }

            // Date checking is re-enabled in the finally block even if a query or update throws.
            CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            fiscalYear.DisableTransactionDateChecking();
            try
            {
                FixInconsistentBalanceQty();
            }
            finally
            {
                fiscalYear.EnableTransactionDateChecking();
            }

        }

        private void FixInconsistentBalanceQty()
        {
            // Counts ItemUOM rows whose BalQty differs from the StockDTL total for the same item
            // and UOM; the LEFT JOIN gives a null sum when there is no stock, read as 0. Example:
            // BalQty 10 with stock rows 4 and 3 gives 7, so the row is counted.
            string sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.BalQty, SUM(B.Qty) AS BatchQty FROM ItemUOM A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM GROUP BY A.ItemCode, A.UOM, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
            int iP = (int)myDBSetting.ExecuteScalar(sql);

            // Batch totals ignore UOM: each quantity is multiplied by its UOM rate, with rate 1
            // when no ItemUOM row matches. Example: 2 at rate 12 plus 5 at rate 1 gives 29.
            sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.BatchNo, A.BalQty, SUM(ISNULL(B.Qty,0)*ISNULL(C.Rate,1)) AS BatchQty FROM ItemBatch A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.BatchNo = B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM GROUP BY A.ItemCode, A.BatchNo, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
            int iBatch = (int)myDBSetting.ExecuteScalar(sql);

            // Counts from the balance side: ItemBalQty rows whose item, UOM and location total in
            // StockDTL differs, with no stock read as 0.
            sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, A.BalQty, SUM(B.Qty) AS BatchQty FROM ItemBalQty A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location GROUP BY A.ItemCode, A.UOM, A.Location, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
            int iQty = (int)myDBSetting.ExecuteScalar(sql);

            // Counts from the stock side, so StockDTL groups with no ItemBalQty row are caught as
            // well; a row that exists but differs is counted by both queries, and only the test
            // against zero depends on iQty.
            sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, SUM(A.Qty) AS BatchQty, B.BalQty FROM StockDTL A LEFT OUTER JOIN ItemBalQty B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location GROUP BY A.ItemCode, A.UOM, A.Location, B.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
            iQty += (int)myDBSetting.ExecuteScalar(sql);

            // Same two-sided check per batch, with a null StockDTL BatchNo matched against an
            // empty BatchNo.
            sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, A.BatchNo, A.BalQty, SUM(B.Qty) AS BatchQty FROM ItemBatchBalQty A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location AND ISNULL(B.BatchNo, '') = A.BatchNo GROUP BY A.ItemCode, A.UOM, A.Location, A.BatchNo, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
            int iBatchQty = (int)myDBSetting.ExecuteScalar(sql);

            sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, A.BatchNo, SUM(A.Qty) AS BatchQty, B.BalQty FROM StockDTL A LEFT OUTER JOIN ItemBatchBalQty B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location AND ISNULL(A.BatchNo, '') = B.BatchNo GROUP BY A.ItemCode, A.UOM, A.Location, A.BatchNo, B.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
            iBatchQty += (int)myDBSetting.ExecuteScalar(sql);


 
            // When all four counts are zero nothing is updated and a "none found" message is
            // shown.
            if ((iP > 0) || (iBatch > 0) || (iQty > 0) || (iBatchQty > 0))
            {
                // The confirmation shows all four counts; if the user declines, no table is
                // changed.
                if (CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(FixInconsistentBalQtyStringId.ConfirmMessage_FixInconsistencyBalQty, iP, iBatch, iQty, iBatchQty)))
                {
                    if (iP > 0)
                    {
                        // Updates every ItemUOM row, not only mismatched ones; ISNULL stores 0 for
                        // a UOM with no stock lines.
                        sql = "UPDATE ItemUOM SET BalQty=(SELECT ISNULL(SUM(Qty),0) FROM StockDTL WHERE ItemUOM.ItemCode=StockDTL.ItemCode AND ItemUOM.UOM=StockDTL.UOM)";
                        myDBSetting.ExecuteNonQuery(sql);
                    }

                    if (iBatch > 0)
                    {
                        // Uses the same rate conversion as the check; a batch with no StockDTL
                        // lines gets a null BalQty, which the check reads as 0.
                        sql = "UPDATE ItemBatch SET BalQty=(SELECT SUM(ISNULL(StockDTL.Qty,0)*ISNULL(ItemUOM.Rate,1)) FROM StockDTL LEFT OUTER JOIN ItemUOM ON StockDTL.ItemCode=ItemUOM.ItemCode AND StockDTL.UOM=ItemUOM.UOM WHERE ItemBatch.ItemCode=StockDTL.ItemCode AND ItemBatch.BatchNo=StockDTL.BatchNo)";
                        myDBSetting.ExecuteNonQuery(sql);
                    }

                    if (iQty > 0)
                    {
                        // ItemBalQty is emptied and refilled from StockDTL groups, so combinations
                        // with no stock lines no longer have a row.
                        sql = "DELETE FROM ItemBalQty";
                        myDBSetting.ExecuteNonQuery(sql);

                        sql = "INSERT INTO ItemBalQty (ItemCode, UOM, Location, BalQty) SELECT ItemCode, UOM, Location, SUM(Qty) FROM StockDTL GROUP BY ItemCode, UOM, Location";
                        myDBSetting.ExecuteNonQuery(sql);
                    }

                    if (iBatchQty > 0)
                    {
                        sql = "DELETE FROM ItemBatchBalQty";
                        myDBSetting.ExecuteNonQuery(sql);

                        // A null BatchNo is stored as an empty string, which is the form the check
                        // queries join on.
                        sql = "INSERT INTO ItemBatchBalQty (ItemCode, UOM, Location, BatchNo, BalQty) SELECT ItemCode, UOM, Location, ISNULL(BatchNo,''), SUM(Qty) FROM StockDTL GROUP BY ItemCode, UOM, Location, ISNULL(BatchNo,'')";
                        myDBSetting.ExecuteNonQuery(sql);
                    }

                    CYDETOR.Application.AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(FixInconsistentBalQtyStringId.ShowMessage_InconsistentBalQtyFixed));

                }
            }
            else
            {
                CYDETOR.Application.AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(FixInconsistentBalQtyStringId.ShowMessage_InconsistentBalQtyNoFound));
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Clears the consignment balances before both inserts refill them. The inserts list no
            // target columns, so the order of their SELECT columns must match the table's column
            // order.
            string sql = "DELETE FROM CSGNItemBalQty";
            myDBSetting.ExecuteNonQuery(sql);

            // Customer consignments are keyed by DebtorCode; cancelled documents ('T') and lines
            // without an item are left out.
            sql = "INSERT INTO CSGNItemBalQty SELECT A.DebtorCode AS AccNo, B.ItemCode, B.UOM, B.Location, A.BranchCode, B.BatchNo, B.ProjNo, B.DeptNo, SUM(ISNULL(B.Qty,0)) AS Qty FROM CSGN A, CSGNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND B.ItemCode IS NOT NULL GROUP BY DebtorCode, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo";
            myDBSetting.ExecuteNonQuery(sql);

            // Supplier consignments add rows keyed by CreditorCode, with the same exclusions.
            sql = "INSERT INTO CSGNItemBalQty SELECT A.CreditorCode AS AccNo, B.ItemCode, B.UOM, B.Location, A.BranchCode, B.BatchNo, B.ProjNo, B.DeptNo, SUM(ISNULL(B.Qty,0)) AS Qty FROM SupplierCSGN A, SupplierCSGNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND B.ItemCode IS NOT NULL GROUP BY CreditorCode, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo";
            myDBSetting.ExecuteNonQuery(sql);

            // CSGNQty per item and UOM adds the customer and supplier totals through UNION ALL.
            // Example: 4 on customer lines and 6 on supplier lines gives 10; an item on neither
            // side gets null.
            sql = "Update ItemUOM SET CSGNQty = (SELECT SUM(A1.Qty) FROM (SELECT SUM(ISNULL(B.Qty,0)) AS Qty FROM CSGN A, CSGNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND ItemUOM.ItemCode = B.ItemCode AND ItemUOM.UOM = B.UOM UNION ALL SELECT SUM(ISNULL(B.Qty,0)) AS Qty FROM SupplierCSGN A, SupplierCSGNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND ItemUOM.ItemCode = B.ItemCode AND ItemUOM.UOM = B.UOM )A1 Where A1.Qty is not null)";
            myDBSetting.ExecuteNonQuery(sql);

            CYDETOR.Application.AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(FixInconsistentBalQtyStringId.ShowMessage_RebuiltConsigmentBalQty ));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and captions come from resources; simpleButton1 is wired to the balance check and
        /// simpleButton2 to the consignment rebuild.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixInconsistentBalanceQuantityProblem));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Controls.Add(this.simpleButton1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFixInconsistentBalanceQuantityProblem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixInconsistentBalanceQuantityProblem";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
