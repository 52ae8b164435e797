/*
 * Supplies a fixed three-row table of cash flow categories, coded "O", "I" and "F" with localized
 * descriptions, for a lookup edit that stores the code and shows the description.
 */
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Data;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using DevExpress.XtraEditors;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class CashFlowCategoryLookupEditBuilder : LookupEditBuilderEx {
        /// <summary>
        /// Builds the rows in code and ignores SQLSelect. Because GetChangeCount returns 0,
        /// NeedUpdate sees a change only against the initial -1, so this runs on the first build
        /// and not on later refreshes.
        /// </summary>
        protected override void FillDataTable(string SQLSelect) {
            myDataTable.Columns.Add("CashFlowCategory", typeof(string));
            myDataTable.Columns.Add("Description", typeof(string));
            myDataTable.Rows.Add(new object[] { "O", CashFlowActivities.OperatingActivities.GetString() });
            myDataTable.Rows.Add(new object[] { "I", CashFlowActivities.InvestingActivities.GetString() });
            myDataTable.Rows.Add(new object[] { "F", CashFlowActivities.FinancingActivities.GetString() });
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            // With the text editor hidden, the user can only pick from the list and cannot type a
            // value.
            lookupEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            lookupEdit.DisplayMember = "Description";
            lookupEdit.ValueMember = "CashFlowCategory";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CashFlowCategory", GridColumnStringId.CashFlowCategory.GetString(), 130));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", GridColumnStringId.Description.GetString(), 200));
            lookupEdit.PopupWidth = 330;
        }

        protected override int GetChangeCount() {
            return 0;
        }
    }
}
