using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
    public partial class AddInsertGSTControlsIntoReportDesigner
    {
        /// <summary>
        /// "Insert GST Controls": puts the tax code label at the left of the detail lines (the
        /// detail report over MasterDetailRelation, else the report's own detail band) and the
        /// GST summary table below the report footer's controls (adding a report footer when the
        /// report has none). A control already there by name is not added twice.
        /// </summary>
        private void btnInsertGSTControls_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myDesignPanel == null || myDesignPanel.Report == null)
                return;
            XtraReport report = myDesignPanel.Report;

            Band detail = null;
            foreach (Band band in report.Bands)
            {
                DetailReportBand detailReport = band as DetailReportBand;
                if (detailReport != null && detailReport.DataMember != null && detailReport.DataMember.EndsWith("MasterDetailRelation"))
                {
                    detail = detailReport.Bands[BandKind.Detail];
                    break;
                }
            }
            if (detail == null)
                detail = report.Bands[BandKind.Detail];
            if (detail != null && detail.FindControl("xrTaxCode", true) == null)
                detail.Controls.Add(CreateTaxCodeLabel(report));

            Band footer = report.Bands[BandKind.ReportFooter];
            if (footer == null)
            {
                footer = new ReportFooterBand();
                footer.HeightF = 0;
                report.Bands.Add(footer);
            }
            if (footer.FindControl("xrTaxSummaryTable", true) == null)
            {
                XRTable table = CreateTaxSummaryTable(report);
                table.TopF = footer.HeightF;
                footer.HeightF = footer.HeightF + table.HeightF;
                footer.Controls.Add(table);
            }
        }
    }
}
