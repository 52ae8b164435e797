/*
 * Adds an "Insert GST Controls" item to a report designer's edit menu, but only when the database
 * registry's UseTaxType flag is true, and builds the controls that item inserts: a tax-code label
 * and a GST summary table bound to the report's data source. Both constructors go through one
 * initialiser and differ only in the master table name, which defaults to "Master". The summary
 * table's binding paths join the stored master table name and tax summary relation name, so
 * initialisation must run before the table is built. Clicks on the item are routed to
 * btnInsertGSTControls_ItemClick, which works on the design panel stored here.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.Report
{
    public partial class AddInsertGSTControlsIntoReportDesigner
    {
        #region Private Variables
        /// <summary>
        /// Set only inside the UseTaxType branch, so it stays null when the menu item is not added.
        /// </summary>
        private XRDesignPanel myDesignPanel;
        /// <summary>
        /// Joined with the master table name to form each data-row binding path in
        /// CreateTaxSummaryTable.
        /// </summary>
        private string myTaxSummaryRelationName;
        private string myMasterTableName;
        GeneralSetting myGeneralSetting;
        #endregion

        #region Constructors & Dispose
        public AddInsertGSTControlsIntoReportDesigner(CYDETOR.Data.DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel, string taxSummaryRelationName, string masterTableName)
        {
            InitAddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, taxSummaryRelationName, masterTableName);
        }

        public AddInsertGSTControlsIntoReportDesigner(CYDETOR.Data.DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel, string taxSummaryRelationName)
        {
            InitAddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, taxSummaryRelationName, "Master");
        }

        /// <summary>
        /// The names and general setting are stored whatever the registry says; everything after
        /// that, including keeping the design panel, depends on the UseTaxType flag.
        /// </summary>
        private void InitAddInsertGSTControlsIntoReportDesigner(CYDETOR.Data.DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel, string taxSummaryRelationName, string masterTableName)
        {
            myTaxSummaryRelationName = taxSummaryRelationName;
            myMasterTableName = masterTableName;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            if (CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()))
            {
                BarButtonItem barButtonItem = new BarButtonItem();
                // Taking the id from the bar manager keeps this item from clashing with the ids of
                // the designer's own bar items.
                barButtonItem.Id = xrDesignBarManager.GetNewItemId();
                barButtonItem.Name = "btnInsertGSTControls";
                barButtonItem.ItemClick += new ItemClickEventHandler(btnInsertGSTControls_ItemClick);
                barButtonItem.Caption = "Insert GST Controls";
                // The item is registered in the manager's Items before the menu links to it,
                // because the link added below only refers to an item the manager already holds.
                xrDesignBarManager.Items.Add(barButtonItem);
                myDesignPanel = designPanel;
                editMenu.LinksPersistInfo.Add(new LinkPersistInfo(barButtonItem));
            }
        }

        #endregion

        #region Private Utility Methods

        /// <summary>
        /// Builds a 40 by 15 label at the origin, bound to IRASTaxCode under the fixed path
        /// Master.MasterDetailRelation, which does not use myMasterTableName; "Tax Code" is the
        /// design-time text until binding fills it.
        /// </summary>
        private XRLabel CreateTaxCodeLabel(XtraReport report)
        {
            XRLabel xrTaxCode = new XRLabel();
            xrTaxCode.DataBindings.AddRange(new XRBinding[] {
                        new XRBinding("Text", report.DataSource, "Master.MasterDetailRelation.IRASTaxCode")});
            xrTaxCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrTaxCode.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTaxCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTaxCode.SizeF = new System.Drawing.SizeF(40F, 15F);
            // Clearing these StylePriority flags makes the label's own font and alignment take
            // priority over any style applied by the report.
            xrTaxCode.StylePriority.UseFont = false;
            xrTaxCode.StylePriority.UseTextAlignment = false;
            xrTaxCode.Text = "Tax Code";
            xrTaxCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTaxCode.Name = "xrTaxCode";
            return xrTaxCode;
        }

        /// <summary>
        /// Builds a borderless 400 by 100 table of 4 rows by 3 columns: a bold header row and three
        /// data rows, each bound to one numbered slot of the tax summary relation.
        /// </summary>
        private XRTable CreateTaxSummaryTable(XtraReport report)
        {
            XRTable table = new XRTable();
            table.Name = "xrTaxSummaryTable";
            table.Borders = DevExpress.XtraPrinting.BorderSide.None;
            table.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            table.SizeF = new System.Drawing.SizeF(400.0F, 100.0F);
            table.StylePriority.UseBorders = false;

            // The cells array keeps a [row, col] handle on every cell, so the loops below can
            // style and bind cells after their rows are attached to the table.
            XRTableRow[] rows = new XRTableRow[4];
            XRTableCell[,] cells = new XRTableCell[4, 3];
            for (int row = 0; row < 4; row++)
            {
                rows[row] = new XRTableRow();
                rows[row].Weight = 1;
                table.Rows.Add(rows[row]);
                for (int col = 0; col < 3; col++)
                {
                    cells[row, col] = new XRTableCell();
                    rows[row].Cells.Add(cells[row, col]);
                }
            }
            // Row 0 is the header: bold and centred, with the amount columns showing
            // currency-symbol captions taken from the master table.
            for (int col = 0; col < 3; col++)
            {
                cells[0, col].Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                cells[0, col].StylePriority.UseFont = false;
                cells[0, col].StylePriority.UseTextAlignment = false;
                cells[0, col].TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                cells[0, col].Weight = 2;
            }
            cells[0, 0].Text = "GST Summary";
            cells[0, 0].TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            cells[0, 1].DataBindings.Add(new XRBinding("Text", report.DataSource, myMasterTableName + ".DescriptionAmtCurrencySymbol"));
            cells[0, 1].TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            cells[0, 2].DataBindings.Add(new XRBinding("Text", report.DataSource, myMasterTableName + ".DescriptionTaxAmtCurrencySymbol"));
            cells[0, 2].TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            // Data rows 1 to 3 bind to slots 0 to 2: with master "Master" and relation
            // "TaxSummary", row 2 column 1 binds to "Master.TaxSummary.LocalTaxableAmt1".
            for (int row = 1; row < 4; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    XRTableCell cell = cells[row, col];
                    cell.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    cell.StylePriority.UseFont = false;
                    cell.StylePriority.UseTextAlignment = false;
                    // The tax code column is left-aligned and the two amount columns are
                    // right-aligned.
                    if (col == 0)
                        cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    else
                        cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                    // Every cell in every row has weight 2, so the three columns split the
                    // 400-unit width equally, about 133 units each.
                    cell.Weight = 2;
                }
                cells[row, 0].DataBindings.AddRange(new XRBinding[] {
           		    new XRBinding("Text", report.DataSource, myMasterTableName + "." + myTaxSummaryRelationName + ".TaxCode" + (row - 1).ToString())});
                cells[row, 1].DataBindings.AddRange(new XRBinding[] {
           		    new XRBinding("Text", report.DataSource, myMasterTableName + "." + myTaxSummaryRelationName + ".LocalTaxableAmt" + (row - 1).ToString())});
                cells[row, 2].DataBindings.AddRange(new XRBinding[] {
           		    new XRBinding("Text", report.DataSource, myMasterTableName + "." + myTaxSummaryRelationName + ".LocalTax" + (row - 1).ToString())});
            }
            return table;
        }
        #endregion
    }
}
