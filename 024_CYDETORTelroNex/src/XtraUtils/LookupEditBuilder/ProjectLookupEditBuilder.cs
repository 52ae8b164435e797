/*
 * Builds project lookups that share one column layout and one change-count source, differing only
 * in query and cache file. The base class lists active projects that are not the parent of any
 * other project. AllProjectsLookupEditBuilder lists every project.
 * ProjectSelectorLookupEditBuilder lists non-parent projects whether active or not, returning only
 * ProjNo and Description. After each fill, all three append one extra row.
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
    public class ProjectLookupEditBuilder : LookupEditBuilderEx
    {
        public ProjectLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"Project2.Data";
            // A project whose ProjNo appears as any row's ParentProjNo is excluded; the IS NOT
            // NULL check keeps NULL parents out of the NOT IN list.
            myCmdString = @"SELECT ProjNo, ParentProjNo, Description FROM Project WHERE ProjNo NOT IN (SELECT DISTINCT ParentProjNo FROM Project WHERE ParentProjNo IS NOT NULL) AND IsActive='T' ORDER BY ProjNo";
        }

        protected override void AfterFillDataTable()
        {
            // The added row sets only Description to "(null)" and leaves ProjNo unset; both
            // subclasses inherit it.
            DataRow row = myDataTable.NewRow();
            row["Description"] = "(null)";
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "ProjNo";
            lookupEdit.ValueMember = "ProjNo";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("ProjNo", Localizer.GetString(GridColumnStringId.ProjNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("ParentProjNo", Localizer.GetString(GridColumnStringId.ParentProjNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetProjectChangeCount();
        }
    }

    public class ProjectSelectorLookupEditBuilder : ProjectLookupEditBuilder
    {
        public ProjectSelectorLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"ProjectSelector2.Data";
            // Unlike the base query, this one has no IsActive filter.
            myCmdString = @"SELECT ProjNo, Description FROM Project WHERE ProjNo NOT IN (SELECT DISTINCT ParentProjNo FROM Project WHERE ParentProjNo IS NOT NULL) ORDER BY ProjNo";
        }
    }

    public class AllProjectsLookupEditBuilder : ProjectLookupEditBuilder
    {
        public AllProjectsLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"AllProjects2.Data";
            myCmdString = @"SELECT ProjNo, ParentProjNo, Description FROM Project ORDER BY ProjNo";
        }
    }
}
