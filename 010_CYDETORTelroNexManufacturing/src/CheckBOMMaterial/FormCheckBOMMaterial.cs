/*
 * Runs a check of the materials needed to build an item: the form's inputs and two checkboxes are
 * copied onto a CheckBOMMaterialFormHelper, then the static Inquire builds a DataSet from a
 * CheckBOMMaterialItemInquiry. That DataSet holds a "SubItem" tree of BOM lines and a summary
 * table. The "SubItem" table is bound to the grid, and the helper keeps the whole set as the
 * report's data. Preview needs a result, so it runs the inquiry first when there is none. Design
 * needs no result. The report options are saved when the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial
{
    /// <summary>
    /// Check BOM Material: for an item with a BOM and a quantity to manufacture, lists every
    /// material the BOM needs, sub-assemblies expanded (CheckBOMMaterialItemInquiry.AddSubDetail),
    /// and the materials' totals against their stock (BuildSummary); optionally counting
    /// outstanding orders and stock in all UOMs. Previews or designs the "Check BOM Material"
    /// report over the result (CheckBOMMaterialFormHelper). Written from the main window's call
    /// and the helper and inquiry classes of its folder, which the form does not otherwise exist for.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCheckBOMMaterial : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Null until the first inquiry succeeds; Preview checks this to decide whether an inquiry
        /// must run first.
        /// </summary>
        private DBSetting myDBSetting;
        private CheckBOMMaterialFormHelper myHelper;
        private DataSet myResult;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private DevExpress.XtraEditors.TextEdit txtQty;
        private DevExpress.XtraEditors.CheckEdit chkIncludePOSO;
        private DevExpress.XtraEditors.CheckEdit chkAllUOMs;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormCheckBOMMaterial(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = new CheckBOMMaterialFormHelper(dbSetting);
            InitializeComponent();
            // The all-UOMs choice is shown only when the multi-UOM module is enabled; the inquiry
            // handler also requires Visible, so a hidden box never counts even if checked.
            chkAllUOMs.Visible = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiUOM.Enable;
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(CheckBOMMaterialString.OpenedCheckBOMMaterial,
                Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID), "");
        }

        /// <summary>
        /// The check for itemCode built qty times: its BOM lines (the query the two choices name),
        /// each sub-assembly expanded under its line, into table "SubItem", and the materials'
        /// totals into "Summary".
        /// </summary>
        public static DataSet Inquire(CheckBOMMaterialItemInquiry inquiry, CheckBOMMaterialFormHelper helper, string itemCode, decimal qty)
        {
            // The two flags pick one of four queries, e.g. CalculateAllUOMs true and IncludePOSO
            // false gives GetBOMItem_2, and both true gives GetBOMItem_4.
            DataTable lines;
            if (helper.CalculateAllUOMs)
                lines = helper.IncludePOSO ? inquiry.GetBOMItem_4(itemCode, qty) : inquiry.GetBOMItem_2(itemCode, qty);
            else
                lines = helper.IncludePOSO ? inquiry.GetBOMItem_3(itemCode, qty) : inquiry.GetBOMItem_1(itemCode, qty);
            // Fills inquiry.ItemBOMTable, which the null check below and AddSubDetail's expansion
            // of sub-assemblies both read, so it must run before them.
            inquiry.QueryItemBOM();

            DataTable result = NewResultTable();
            // If either table is missing the result stays empty, but a summary is still built from
            // it and both tables are returned.
            if (lines != null && inquiry.ItemBOMTable != null)
            {
                // Passed by reference so the keys AddSubDetail hands out start at 1 and keep
                // counting across the whole tree, giving every row a distinct Key for ParentKey to
                // point at.
                int nextKey = 1;
                inquiry.AddSubDetail(result, lines.Select(), inquiry.ItemBOMTable, 0, ref nextKey, qty, helper, 0);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(result);
            // Built after the tree is complete, since BuildSummary reads the filled result table.
            ds.Tables.Add(inquiry.BuildSummary(result, helper));
            return ds;
        }

        /// <summary>The columns AddSubDetail fills: the BOM line's, its place in the tree, and the outstanding-order counts.</summary>
        private static DataTable NewResultTable()
        {
            // The handler binds the grid to this table by the name "SubItem".
            DataTable table = new DataTable("SubItem");
            foreach (string name in new string[] { "SubItemCode", "SubItemDesc", "SubItemDesc2", "ItemType", "ItemGroup", "UOM", "IsBomItem" })
                table.Columns.Add(name);
            foreach (string name in new string[] { "Key", "ParentKey", "Level" })
                table.Columns.Add(name, typeof(int));
            foreach (string name in new string[] { "RequiredQty", "TotalRequiredQty", "BalanceQty", "AvailableQty", "OnHandQty", "POQty", "SOQty", "AOQty1" })
                table.Columns.Add(name, typeof(decimal));
            return table;
        }

        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            txtItemCode = new DevExpress.XtraEditors.TextEdit();
            txtQty = new DevExpress.XtraEditors.TextEdit();
            chkIncludePOSO = new DevExpress.XtraEditors.CheckEdit();
            chkAllUOMs = new DevExpress.XtraEditors.CheckEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 96, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 184, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 272, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            Label lblItem = new Label();
            Label lblQty = new Label();

            lblItem.Text = "Item Code";
            lblItem.SetBounds(8, 12, 90, 20);
            txtItemCode.SetBounds(100, 10, 160, 22);
            lblQty.Text = "Qty to Manufacture";
            lblQty.SetBounds(270, 12, 110, 20);
            txtQty.SetBounds(384, 10, 80, 22);
            txtQty.EditValue = 1m;
            chkIncludePOSO.Text = "Include outstanding PO/SO";
            chkIncludePOSO.SetBounds(8, 40, 200, 22);
            chkAllUOMs.Text = "Calculate all UOMs";
            chkAllUOMs.SetBounds(216, 40, 200, 22);
            foreach (Control button in new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose })
                button.Top = 68;
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 100;
            panelCriteria.Controls.AddRange(new Control[] { lblItem, txtItemCode, lblQty, txtQty, chkIncludePOSO, chkAllUOMs, sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormCheckBOMMaterial";
            Text = "Check BOM Material";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormCheckBOMMaterial_KeyDown);
            FormClosed += new FormClosedEventHandler(FormCheckBOMMaterial_FormClosed);
        }

        /// <summary>
        /// Every button is placed at top 8 here; InitializeComponent then moves them all to top 68
        /// below the criteria.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // Blank or all-space input stops here with a message and no query, leaving any earlier
            // result in place.
            string itemCode = txtItemCode.Text.Trim();
            if (itemCode.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, "Please enter the item code to check.");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myHelper.IncludePOSO = chkIncludePOSO.Checked;
                // The hidden box never counts, even when it is checked.
                myHelper.CalculateAllUOMs = chkAllUOMs.Visible && chkAllUOMs.Checked;
                // The quantity comes from the editor, which starts at 1.
                myHelper.QtyManufactured = CYDETOR.Data.Convert.ToDecimal(txtQty.EditValue);
                myResult = Inquire(CheckBOMMaterialItemInquiry.Create(myDBSetting), myHelper, itemCode, myHelper.QtyManufactured);
                // The helper keeps the result as the report's data source, read later by
                // GetReportDataSource in Preview.
                myHelper.DsCheckBOMMaterial = myResult;
                gridControl1.DataSource = myResult.Tables["SubItem"];
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(CheckBOMMaterialString.InquiredCheckBOMMaterial,
                    Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
            catch (AppException ex)
            {
                // The error is shown, and the earlier result and grid contents are kept.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // With no result yet, the inquiry is run first through its button.
            if (myResult == null)
                sbtnInquiry.PerformClick();
            // Checked again because that inquiry can stop at a blank item code or fail with an
            // error, leaving no result.
            if (myResult == null)
                return;
            ReportTool.PreviewReport(CheckBOMMaterialFormHelper.ReportType, myHelper.GetReportDataSource(), myDBSetting, true, false,
                myHelper.ReportOption, new ReportInfo(Localizer.GetString(CheckBOMMaterialString.CheckBOMMaterialReport), "INQ_BOM_MATERIAL_PRINT", "INQ_BOM_MATERIAL_EXPORT", ""));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Designing uses the helper's own data and needs no inquiry first.
            myHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCheckBOMMaterial_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry the same way as its button.
            if (e.KeyCode == Keys.F5)
                sbtnInquiry.PerformClick();
        }

        private void FormCheckBOMMaterial_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A failure to save the report options is ignored so it never keeps the form from
                // closing.
                myHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
