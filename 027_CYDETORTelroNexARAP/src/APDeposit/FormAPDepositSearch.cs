// FormAPDepositSearch: the "copy from other A/P Deposit" search window FormAPDepositEntry opens.
// It exists nowhere in the tree; written from its caller (command, DBSetting, caption,
// multi-select; SelectedDocKeys after OK) and its A/R twin FormARDepositSearch, with a plain
// layout: a keyword (document no. or description) searched through the command's SearchMaster,
// the found deposits in a grid, OK takes the ticked rows (or the focused row).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    /// <summary>
    /// Dialog that searches A/P deposits by one keyword and returns the chosen document keys.
    /// Search fills one shared table that the grid shows. OK accepts the selection only when
    /// TakeSelection approves it, and then closes with DialogResult.OK.
    /// </summary>
    public class FormAPDepositSearch : DevExpress.XtraEditors.XtraForm
    {
        private readonly APDepositCommand myAPDepositCmd;
        private readonly CYDETOR.Data.DBSetting myDBSetting;
        private readonly bool myMultiSelect;
        /// <summary>
        /// This single table is reused by every search: SearchMaster refills it and the grid stays
        /// bound to the same instance.
        /// </summary>
        private readonly DataTable mySearchDataTable = new DataTable();
        /// <summary>
        /// Starts empty and is only replaced when OK succeeds, so a caller reading it after Cancel
        /// gets an empty array.
        /// </summary>
        private long[] mySelectedDocKeys = new long[0];
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraGrid.GridControl gridControlMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMain;

        public FormAPDepositSearch(APDepositCommand apDepositCmd, CYDETOR.Data.DBSetting dbSetting, string caption, bool multiSelect)
        {
            myAPDepositCmd = apDepositCmd;
            myDBSetting = dbSetting;
            myMultiSelect = multiSelect;
            Text = caption;
            Icon = CYDETOR.TelroNex.Application.Icon;
            Width = 640;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;

            Panel top = new Panel { Dock = DockStyle.Top, Height = 32 };
            textEditKeyWord = new DevExpress.XtraEditors.TextEdit { Left = 8, Top = 6, Width = 300 };
            DevExpress.XtraEditors.SimpleButton sbtnSearch = new DevExpress.XtraEditors.SimpleButton { Text = "Search", Left = 316, Top = 4, Width = 80 };
            sbtnSearch.Click += delegate { Search(); };
            top.Controls.Add(textEditKeyWord);
            top.Controls.Add(sbtnSearch);

            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            DevExpress.XtraEditors.SimpleButton sbtnOK = new DevExpress.XtraEditors.SimpleButton { Text = "OK", Left = 456, Top = 6, Width = 80 };
            DevExpress.XtraEditors.SimpleButton sbtnCancel = new DevExpress.XtraEditors.SimpleButton { Text = "Cancel", Left = 544, Top = 6, Width = 80, DialogResult = DialogResult.Cancel };
            // If TakeSelection refuses, the dialog stays open with its message shown and the
            // result is unchanged.
            sbtnOK.Click += delegate { if (TakeSelection()) { DialogResult = DialogResult.OK; Close(); } };
            bottom.Controls.Add(sbtnOK);
            bottom.Controls.Add(sbtnCancel);
            // Setting CancelButton lets Esc close the dialog through the Cancel button, with
            // DialogResult.Cancel.
            CancelButton = sbtnCancel;

            gridControlMain = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
            gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridControlMain.MainView = gridViewMain;
            gridControlMain.DataSource = mySearchDataTable;

            // Controls are docked in reverse order of adding, so the bottom and top panels take
            // their edges before the grid fills the rest.
            Controls.Add(gridControlMain);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        private void Search()
        {
            // The same keyword goes into both DocNo and Description with MatchAll off, so a
            // deposit need not match both fields to be found.
            APDepositCriteria criteria = new APDepositCriteria();
            criteria.MatchAll = false;
            criteria.DocNo = textEditKeyWord.Text;
            criteria.Description = textEditKeyWord.Text;
            try
            {
                // The grid is unbound while the table is refilled. The finally block rebinds it,
                // so the grid shows the table again even after a failed search.
                gridControlMain.DataSource = null;
                myAPDepositCmd.SearchMaster(criteria, "A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.Description, A.PaymentAmt", mySearchDataTable, "Tick");
                // "Tick" is passed to SearchMaster as the check column. When the table still lacks
                // it, a bool column defaulting to false is added so rows can be ticked and
                // TakeSelection can filter on it.
                if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
                    mySearchDataTable.Columns.Add(new DataColumn("Tick", typeof(bool)) { DefaultValue = false });
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                gridControlMain.DataSource = mySearchDataTable;
            }
        }

        /// <summary>
        /// Ticked rows win over the focused row, and the focused row is only used when nothing is
        /// ticked. Returns false with a message when no key is found, or when single select gets
        /// more than one. For example, two ticked rows without multi-select give "Please select one
        /// deposit." and no change to SelectedDocKeys.
        /// </summary>
        private bool TakeSelection()
        {
            List<long> keys = new List<long>();
            if (mySearchDataTable.Columns.IndexOf("Tick") >= 0)
            {
                foreach (DataRow row in mySearchDataTable.Select("Tick = True"))
                    keys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
            if (keys.Count == 0)
            {
                // When no data row has focus, such as on an empty grid, focused is null and no key
                // is added.
                DataRow focused = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
                if (focused != null)
                    keys.Add(CYDETOR.Data.Convert.ToInt64(focused["DocKey"]));
            }
            if (keys.Count == 0 || (!myMultiSelect && keys.Count > 1))
            {
                AppMessage.ShowMessage(this, myMultiSelect ? "Please select a deposit." : "Please select one deposit.");
                return false;
            }
            // The keys keep the table's order for ticked rows.
            mySelectedDocKeys = keys.ToArray();
            return true;
        }
    }
}
