/*
 * Adapts the credit note report handler to listing reports: the designer gets listing-shaped data
 * built from new default criteria, and the SortID hook works from supplier credit note numbers.
 */
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.Application;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class APCreditNoteListingReportTypeHandler : APCreditNoteReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return APCreditNoteReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new APCreditNoteReportingCriteria());
        }

        protected override void ChangeSortIDToSupplierDocNo(DataSet ds)
        {
            // Works on Tables[0], which is the master table in DataSets built by
            // LoadListingReportData.
            CYDETOR.TelroNex.ARAP.Report.Helper.ChangeSortIDToSupplierDocNo(ds.Tables[0], "SortID", "DocNo", "SupplierCNNo");
        }
    }
}
