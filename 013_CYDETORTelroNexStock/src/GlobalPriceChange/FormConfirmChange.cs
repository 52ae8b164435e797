/*
 * Builds the confirmation dialog entirely in code. The constructor calls AddPage for each price
 * table of the GlobalPriceChange object, and AddPage skips a table that is null or has no rows.
 * Each tab's grid is bound straight to that shared table, so ticking ToBeUpdate edits those same
 * rows. Its Check All and Uncheck All buttons call the object's own methods and then refresh the
 * view. OK and Cancel close the dialog only through their DialogResult; the form itself writes
 * nothing to the database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// Shows the price changes ProcessMain worked out, one tab a price list (standard price, price
    /// book, customer, supplier, currency, location and member prices), before global price change
    /// saves them. Each row's ToBeUpdate tick says whether SaveData writes it; each tab can tick or
    /// clear all of its rows. OK accepts (the caller then saves); Cancel saves nothing. With
    /// allowUpdate false the window only shows the changes.
    /// </summary>
    public class FormConfirmChange : XtraForm
    {
        private readonly GlobalPriceChange myGlobalPriceChange;
        private readonly XtraTabControl tabControl = new XtraTabControl();

        public FormConfirmChange(DBSetting dbSetting, GlobalPriceChangCommand cmd, GlobalPriceChangeEntity entity,
            GlobalPriceChange globalPriceChange, GlobalPriceChangeFormCriteria criteria, bool allowUpdate)
        {
            myGlobalPriceChange = globalPriceChange;
            Text = "Confirm Global Price Change";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(760, 480);

            // The order of these calls is the order of the tabs. If only the customer and member
            // tables have rows, the dialog shows two tabs, Customer Price then Member Price, and
            // PageCount is 2.
            AddPage("Standard Price", globalPriceChange.UpdateGlobalPriceChangeTable, globalPriceChange.CheckAllforUpdateStandardPrice, globalPriceChange.UncheckAllforUpdateStandardPrice);
            AddPage("Price Book", globalPriceChange.UpdatePriceCategoryTable, globalPriceChange.CheckAllforUpdatePriceBook, globalPriceChange.UncheckAllforUpdatePriceBook);
            AddPage("Customer Price", globalPriceChange.UpdateDebtorTable, globalPriceChange.CheckAllforUpdateCustomerPrice, globalPriceChange.UncheckAllforUpdateCustomerPrice);
            AddPage("Supplier Price", globalPriceChange.UpdateCreditorTable, globalPriceChange.CheckAllforUpdateSupplierPrice, globalPriceChange.UnCheckAllforUpdateSupplierPrice);
            AddPage("Currency Price", globalPriceChange.UpdateCurrencyTable, globalPriceChange.CheckAllforUpdateCurrency, globalPriceChange.UncheckAllforUpdateCurrency);
            AddPage("Location Price", globalPriceChange.UpdateLocationTable, globalPriceChange.CheckAllforUpdateLocation, globalPriceChange.UncheckAllforUpdateLocation);
            AddPage("Member Price", globalPriceChange.UpdateMemberTable, globalPriceChange.CheckAllforUpdateMember, globalPriceChange.UncheckAllforUpdateMember);
            tabControl.Dock = DockStyle.Fill;

            PanelControl panelButton = new PanelControl();
            panelButton.Dock = DockStyle.Bottom;
            panelButton.Height = 36;
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            // With allowUpdate false, OK is hidden and the one remaining button returns Cancel, so
            // the caller never receives an OK result.
            btnOK.Visible = allowUpdate;
            btnOK.SetBounds(8, 6, 75, 23);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = allowUpdate ? "Cancel" : "Close";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(90, 6, 75, 23);
            panelButton.Controls.Add(btnOK);
            panelButton.Controls.Add(btnCancel);
            // Escape presses this button and returns DialogResult.Cancel.
            CancelButton = btnCancel;

            // WinForms docks controls in reverse order of addition, so the button panel added last
            // takes the bottom strip and the tab control fills the rest.
            Controls.Add(tabControl);
            Controls.Add(panelButton);
        }

        /// <summary>The number of price lists that have changes to confirm (one tab each).</summary>
        public int PageCount
        {
            get { return tabControl.TabPages.Count; }
        }

        private void AddPage(string caption, DataTable table, MethodInvoker checkAll, MethodInvoker uncheckAll)
        {
            // Leaving out empty lists keeps PageCount equal to the number of lists with changes;
            // it is 0 when nothing changed.
            if (table == null || table.Rows.Count == 0)
                return;
            XtraTabPage page = new XtraTabPage();
            page.Text = caption;
            DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl();
            DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();
            grid.MainView = view;
            view.GridControl = grid;
            grid.Dock = DockStyle.Fill;
            grid.DataSource = table;
            // The grid gets one column for each column the table carries, so the tabs can differ
            // in what they show.
            view.PopulateColumns();
            // Only ToBeUpdate can be edited, so the user can choose which rows are saved but
            // cannot alter any other value shown.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
                column.OptionsColumn.AllowEdit = column.FieldName == "ToBeUpdate";

            PanelControl panel = new PanelControl();
            panel.Dock = DockStyle.Top;
            panel.Height = 32;
            SimpleButton btnCheckAll = new SimpleButton();
            btnCheckAll.Text = "Check All";
            btnCheckAll.SetBounds(4, 4, 90, 23);
            // The tick values are changed through the price change object rather than through the
            // grid, so RefreshData is needed to redraw them.
            btnCheckAll.Click += delegate { checkAll(); view.RefreshData(); };
            SimpleButton btnUncheckAll = new SimpleButton();
            btnUncheckAll.Text = "Uncheck All";
            btnUncheckAll.SetBounds(100, 4, 90, 23);
            btnUncheckAll.Click += delegate { uncheckAll(); view.RefreshData(); };
            panel.Controls.Add(btnCheckAll);
            panel.Controls.Add(btnUncheckAll);

            // The grid is added before the top panel so that, with reverse-order docking, the
            // panel keeps the top strip and the grid fills the space below.
            page.Controls.Add(grid);
            page.Controls.Add(panel);
            tabControl.TabPages.Add(page);
        }
    }
}
