/*
 * Builds department lookups that share one column layout and one change-count source, differing
 * only in query and cache file. The base class lists active departments that are not the parent of
 * any other department. AllDepartmentsLookupEditBuilder lists every department.
 * DepartmentSelectorLookupEditBuilder lists non-parent departments whether active or not,
 * returning only DeptNo and Description. After each fill, all three append one extra row.
 */
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class DepartmentLookupEditBuilder : LookupEditBuilderEx
    {
        public DepartmentLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"Dept2.Data";
            myCmdString = @"SELECT DeptNo, ParentDeptNo, Description FROM Dept WHERE DeptNo NOT IN (SELECT DISTINCT ParentDeptNo FROM Dept WHERE ParentDeptNo IS NOT NULL) AND IsActive='T' ORDER BY DeptNo";
        }

        /// <summary>
        /// The added row sets only Description to "(null)" and leaves DeptNo unset, so the list
        /// always ends with one row that has no department number; the subclasses inherit it.
        /// </summary>
        protected override void AfterFillDataTable()
        {
            DataRow row = myDataTable.NewRow();
            row["Description"] = "(null)";
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DeptNo";
            lookupEdit.ValueMember = "DeptNo";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DeptNo", Localizer.GetString(GridColumnStringId.DeptNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("ParentDeptNo", Localizer.GetString(GridColumnStringId.ParentDeptNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 400;
        }

        /// <summary>
        /// Ties this builder and both subclasses to the department counter rather than a per-query
        /// one.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetDepartmentChangeCount();
        }
    }

    public class DepartmentSelectorLookupEditBuilder : DepartmentLookupEditBuilder
    {
        public DepartmentSelectorLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"DeptSelector.Data";
            // Unlike the base query, this one has no IsActive filter.
            myCmdString = @"SELECT DeptNo, Description FROM Dept WHERE DeptNo NOT IN (SELECT DISTINCT ParentDeptNo FROM Dept WHERE ParentDeptNo IS NOT NULL) ORDER BY DeptNo";
        }
    }

    public class AllDepartmentsLookupEditBuilder : DepartmentLookupEditBuilder
    {
        public AllDepartmentsLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"AllDepts2.Data";
            myCmdString = @"SELECT DeptNo, ParentDeptNo, Description FROM Dept ORDER BY DeptNo";
        }
    }
}
