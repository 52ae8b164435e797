/*
 * Searches item packages by keyword and lists what it finds. Search_Click builds an
 * ItemPackageCriteria from the keyword and the three check boxes and passes it to the command's
 * BasicSearch. BasicSearch fills a new table with SearchColumns, and the grid is then bound to
 * that table. The same table is exposed through ResultTable, so the form that opens this dialog
 * can read what the user found.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Find of the item package command form: a keyword looked up in the package code and/or
    /// the description (ItemPackageCriteria, the command's BasicSearch), the packages found
    /// listed below. Expired packages are included only when asked.
    /// </summary>
    public class FormItemPackageFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// DocKey is fetched but has no grid column, so it reaches only the users of ResultTable.
        /// </summary>
        private const string SearchColumns = "DocKey, PackageCode, Description, ExpiryDate";
        private readonly ItemPackageMaintainanceCommand myCommand;
        private readonly TextBox myKeyword = new TextBox();
        private readonly CheckBox myByCode = new CheckBox();
        private readonly CheckBox myByDescription = new CheckBox();
        private readonly CheckBox myIncludeExpired = new CheckBox();
        private readonly GridControl myGridControl = new GridControl();
        private readonly GridView myGridView = new GridView();
        /// <summary>
        /// A new table is made for every search.
        /// </summary>
        private DataTable myResultTable;

        public FormItemPackageFind(ItemPackageMaintainanceCommand command, FormItemPackageCmdDataTables cmdDataTables)
        {
            myCommand = command;
            Text = "Find Item Package";
            ClientSize = new Size(560, 380);
            StartPosition = FormStartPosition.CenterParent;

            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 66;
            myKeyword.SetBounds(8, 8, 300, 22);
            Button search = new Button();
            search.Text = "&Search";
            search.SetBounds(316, 7, 80, 24);
            search.Click += new EventHandler(Search_Click);
            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            close.SetBounds(470, 7, 80, 24);
            myByCode.Text = "Package Code";
            myByCode.Checked = true;
            myByCode.SetBounds(8, 36, 120, 22);
            myByDescription.Text = "Description";
            myByDescription.Checked = true;
            myByDescription.SetBounds(136, 36, 120, 22);
            myIncludeExpired.Text = "Include expired";
            myIncludeExpired.SetBounds(264, 36, 140, 22);
            top.Controls.AddRange(new Control[] { myKeyword, search, close, myByCode, myByDescription, myIncludeExpired });

            myGridControl.Dock = DockStyle.Fill;
            myGridControl.MainView = myGridView;
            // The view is tied to the control both ways, which is needed before the columns added
            // below can show.
            myGridView.GridControl = myGridControl;
            myGridView.OptionsBehavior.Editable = false;
            myGridView.Columns.AddVisible("PackageCode", "Package Code");
            myGridView.Columns.AddVisible("Description", "Description");
            myGridView.Columns.AddVisible("ExpiryDate", "Expiry Date");
            // The grid is added before the top panel, so the panel docks first and the grid fills
            // the space below it.
            Controls.AddRange(new Control[] { myGridControl, top });
            AcceptButton = search;
            CancelButton = close;
        }

        /// <summary>The packages the last search found (null before any search).</summary>
        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            string keyword = myKeyword.Text.Trim();
            // An empty keyword, or neither the code box nor the description box ticked, ends the
            // search without a message. The grid and ResultTable then keep the last search's rows.
            if (keyword.Length == 0 || (!myByCode.Checked && !myByDescription.Checked))
                return;
            ItemPackageCriteria criteria = new ItemPackageCriteria();
            criteria.MatchAll = false;
            if (myByCode.Checked)
                criteria.PackageCode = keyword;
            if (myByDescription.Checked)
                criteria.Description = keyword;
            criteria.IncludeExpiredPackage = myIncludeExpired.Checked;
            // The table is replaced before the search runs, so after an AppException ResultTable
            // already holds this new table while the grid still shows the previous one.
            myResultTable = new DataTable();
            try
            {
                myCommand.BasicSearch(criteria, SearchColumns, myResultTable, "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            myGridControl.DataSource = myResultTable;
        }
    }
}
