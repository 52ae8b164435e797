/*
 * Shows item prices per location in a read-only grid and lets the user refresh it, open an entry
 * window for editing, or delete the focused row. The constructor loads the browse table through
 * ItemLocationPriceCommand and binds it to the grid. It also registers UpdateDataSet with the
 * static AsyncDataSetUpdate so that datasets pushed through it are merged into the grid; Dispose
 * removes that registration. Edit and Delete check access rights first, and F2, Delete and F5 go
 * through the same button handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemLocationPrice
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormItemLocationPrice : DevExpress.XtraEditors.XtraForm
    {
        #region " Constructor "

        /// <summary>
        /// Order matters here: the controls must exist before the selectors and grid are set up,
        /// and myItemLocationPriceCmd must be created before InitializeFormControl reads its
        /// ArrayLocation.
        /// </summary>
        public FormItemLocationPrice(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, myGridView);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myItemLocationPriceCmd = ItemLocationPriceCommand.Create(myDBSetting);
            myFilterCriteria = new FilterCriteria();
            // The selectors get the ItemFilter and LocationFilter of the same myFilterCriteria
            // object that sBtnEdit_Click later passes to LoadAllData.
            ucItemSelector1.Initialize(myDBSetting, myFilterCriteria.ItemFilter);
            ucLocationSelector1.Initialize(myDBSetting, myFilterCriteria.LocationFilter);
            myBrowseTable = myItemLocationPriceCmd.LoadBrowseTable();
            myGridCtl.DataSource = myBrowseTable;

            InitializeFormControl();
            // The sort columns are looked up by name, so they come from the table bound just
            // above.
            myGridView.SortInfo.AddRange(new GridColumnSortInfo[]{
                new GridColumnSortInfo(myGridView.Columns["ItemCode"],DevExpress.Data.ColumnSortOrder.Ascending),
                new GridColumnSortInfo(myGridView.Columns["UOM"],DevExpress.Data.ColumnSortOrder.Ascending)});

            // The delegate is kept in a field so Dispose can remove this exact instance from the
            // static AsyncDataSetUpdate, which outlives the form.
            myCmdDataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new CYDETOR.Application.AsyncDataSetUpdateDelegate(UpdateDataSet));

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Item_Price_by_Location_Mainten.htm");

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemLocationPriceString.OpenedItemLocationPriceWindow,
                myUserAuthentication.LoginUserID), "");
        }

        #endregion

        #region " Private methods "

        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil cUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            // Adds one "Price" field per location code, so the number of added fields follows the
            // number of locations returned by the command.
            foreach (string locationCode in myItemLocationPriceCmd.ArrayLocation)
            {
                cUtil.AddField(locationCode, "Price");
            }
            cUtil.InitControls(this);
        }

        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // Reads the grid's current DataSource rather than myBrowseTable, because
            // sBtnRefresh_Click replaces the bound table.
            DataTable dt = (DataTable)myGridCtl.DataSource;
            DataTable dtNew = ds.Tables["ItemLocationPriceDisplay"];
            // The primary key is set on every call, so Rows.Find works on (ItemCode, UOM) even
            // after a refresh has swapped in a table without a key.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["ItemCode"], dt.Columns["UOM"] };

            
            // GetChanges returns null when the incoming table has no pending changes, and then
            // nothing is merged.
            DataTable dtChanges = dtNew.GetChanges();
            if (dtChanges != null)
            {
                foreach (DataRow drNew in dtChanges.Rows)
                {
                    object[] key = new object[] { drNew["ItemCode"], drNew["UOM"] };
                    DataRow drCurrent = dt.Rows.Find(key);
                    // Example: an incoming row keyed (A, PCS) that is not in the grid becomes a
                    // new row when DeleteValue is false, and is ignored when it is true.
                    if (drCurrent == null)
                    {
                        if (!CYDETOR.Data.Convert.TextToBoolean(drNew["DeleteValue"]))
                        {
                            drCurrent = dt.NewRow();
                            foreach (DataColumn column in drCurrent.Table.Columns)
                            {
                                // Columns are matched by name; grid columns missing from the
                                // incoming table keep their default or current values.
                                int index = dtNew.Columns.IndexOf(column.ColumnName);
                                if (index >= 0)
                                {
                                    drCurrent[column] = drNew[index];
                                }

                            }
                            drCurrent.EndEdit();
                            dt.Rows.Add(drCurrent);
                        }
                    }
                    else
                    {
                        // For a row already in the grid, DeleteValue true marks it deleted, while
                        // false overwrites it column by column.
                        if (CYDETOR.Data.Convert.TextToBoolean(drNew["DeleteValue"]))
                        {
                            drCurrent.Delete();
                        }
                        else
                        {
                            foreach (DataColumn column in drCurrent.Table.Columns)
                            {
                                int index = dtNew.Columns.IndexOf(column.ColumnName);
                                if (index >= 0)
                                {
                                    drCurrent[column] = drNew[index];
                                }

                            }
                            drCurrent.EndEdit();
                        }
                    }                    
                }
            }
        }
        #endregion

        private void sBtnRefresh_Click(object sender, System.EventArgs e)
        {
            // The new table has no primary key until UpdateDataSet next runs.
            myGridCtl.DataSource = myItemLocationPriceCmd.LoadBrowseTable();
        }

        private void sBtnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_LOCATION_PRICE_EDIT", this))
                return;

            ItemLocationPriceEntity items = null;
            try
            {
                // On a DataAccessException the message is shown and items stays null, so no entry
                // window opens.
                items = myItemLocationPriceCmd.LoadAllData(myFilterCriteria);

            }
            catch (DataAccessException dae)
            {
                AppMessage.ShowErrorMessage(dae.Message);
            }
            if (items != null)
            {
                // The entry form is opened through ThreadForm by its assembly-qualified type name,
                // with the loaded entity as its constructor argument.
                CYDETOR.Application.ThreadForm f = new CYDETOR.Application.ThreadForm(typeof(FormItemLocationPriceEntry).AssemblyQualifiedName, new object[] { items });
                f.Show();
            }
        }


        private void sBtnDelete_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_LOCATION_PRICE_DELETE", this))
                return;

            // If the focused handle is not a data row, GetDataRow returns null and nothing
            // happens.
            DataRow dr = myGridView.GetDataRow(myGridView.FocusedRowHandle);
            if (dr != null)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ItemLocationPriceStringId.ConfirmMessage_DeleteRecord)))
                    return;

                string itemCode = dr["ItemCode"].ToString();
                try
                {
                    // The grid row is removed only when DeleteData reports at least one affected
                    // row.
                    if (myItemLocationPriceCmd.DeleteData(dr["ItemCode"].ToString(), dr["UOM"]) > 0)
                        myGridView.DeleteRow(myGridView.FocusedRowHandle);
                }
                finally
                {
                    // Logged in finally, so the activity is written even when DeleteData throws or
                    // deletes nothing.
                    ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemLocationPriceString.DeletedItemLocationPrice,
                        myUserAuthentication.LoginUserID, itemCode), "");
                }
            }
        }

        /// <summary>
        /// The keys call PerformClick instead of the handlers directly, so the access-right checks
        /// and the delete confirmation still apply.
        /// </summary>
        private void FormItemLocationPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                sBtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                sBtnDelete.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F5)
            {
                sBtnRefresh.PerformClick();
                e.Handled = true;
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
