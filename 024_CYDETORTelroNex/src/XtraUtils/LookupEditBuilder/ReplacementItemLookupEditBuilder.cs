/*
 * Supplies a lookup of active items that hides one item code, for choosing a replacement.
 * FilterItemCode reloads every active item when NeedUpdate reports a change. It then hides the
 * given code through the table's DefaultView RowFilter, so a change of code alone does not query
 * again. Editors are bound to that DefaultView, which carries the filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class ReplacementItemLookupEditBuilder : LookupEditBuilderEx {
        /// <summary>
        /// A fixed placeholder, so the first FilterItemCode call with any other code applies the
        /// filter.
        /// </summary>
        protected String myLastItemCode = "!@#!@#!!@#";

        public ReplacementItemLookupEditBuilder() {
            myCmdString = "SELECT A.ItemCode, A.Description FROM Item A WHERE IsActive='T' ORDER BY A.ItemCode";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("ItemCode", Localizer.GetString(GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 300));
            lookupEdit.PopupWidth = 400;
            lookupEdit.DataSource = myDataTable.DefaultView;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetItemChangeCount();
        }

        protected override void Refresh() {
            if (NeedUpdate()) {
                FilterItemCode(myLastItemCode);
            }
        }

        protected override void BindLookupEdits(RepositoryItemLookUpEdit[] lookupEdits) {
            lock (this) {
                foreach (RepositoryItemLookUpEdit repositoryLookupEdit in lookupEdits) {
                    // Only editors not already showing this DefaultView are rebound; all editors
                    // share the one filtered view.
                    if ((repositoryLookupEdit.DataSource == null) || (!repositoryLookupEdit.DataSource.Equals(myDataTable.DefaultView))) {
                        repositoryLookupEdit.DataSource = myDataTable.DefaultView;
                    }
                }
            }
        }

        public void FilterItemCode(String itemCode) {
            // NeedUpdate is read once, so the reload and the filter step act on the same answer.
            Boolean needUpdated = NeedUpdate();

            if (needUpdated && (myDBSetting.ServerType == DBServerType.SQLSERVER)) {
                lock (this) {
                    myDataTable.Clear();
                    myDBSetting.LoadDataTable(myDataTable, "SELECT A.ItemCode, A.Description FROM Item A WHERE IsActive='T' ORDER BY A.ItemCode", false);
                    AfterFillDataTable();
                }
            }

            if (needUpdated || (myLastItemCode != itemCode)) {
                lock (this) {
                    // For itemCode A100 the filter is ItemCode <> 'A100'; the code passes through
                    // StringHelper.ToSingleQuoteString before it is quoted, and the filter is set
                    // even on servers where no reload happens.
                    myDataTable.DefaultView.RowFilter = String.Format("ItemCode <> '{0}'", StringHelper.ToSingleQuoteString(itemCode));
                }
            }

            myLastItemCode = itemCode;
        }

    }
}
