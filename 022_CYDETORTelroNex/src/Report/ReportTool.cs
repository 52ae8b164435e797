using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// Prints, previews, exports and designs the reports of a report type for the screens of the
    /// suite. A report is made by the report type's handler (TelroNexReport): an instance of its
    /// report class, bound to the data source, mended by TelroNexReport.FixReportScriptEvent and
    /// initialised by the handler; a report class without a layout of its own gets a plain one
    /// laid out from the data source (title, criteria, one column per data column). Before the
    /// report is laid out the handler's BeforePrint sets its formats (it may cancel). Printing
    /// and exporting first pass the ReportInfo's access right and "check before" events, and a
    /// print adds one to the document's print count when ReportInfo names the table.
    /// User-designed report templates are not kept by this build: each report type has its own
    /// report, named as the type, so a report list (defaultReport false) holds that one report.
    /// </summary>
    public static class ReportTool
    {
        private static bool myUseRibbonPreviewForm;

        /// <summary>Whether preview screens use the ribbon preview form (default no).</summary>
        public static bool UseRibbonPreviewForm
        {
            get { return myUseRibbonPreviewForm; }
            set { myUseRibbonPreviewForm = value; }
        }

        #region Print, preview, export, design
        public static void PrintReport(string reportType, object dataSource, DBSetting dbSetting, bool defaultReport, BasicReportOption reportOption, ReportInfo reportInfo)
        {
            PrintReportByName(reportType, reportType, dataSource, dbSetting, reportOption, reportInfo);
        }

        public static void PrintReportByName(string reportName, object dataSource, DBSetting dbSetting, BasicReportOption reportOption, ReportInfo reportInfo)
        {
            PrintReportByName(reportName, reportName, dataSource, dbSetting, reportOption, reportInfo);
        }

        public static void PreviewReport(string reportType, object dataSource, DBSetting dbSetting, bool defaultReport, bool showModal, BasicReportOption reportOption, ReportInfo reportInfo)
        {
            PreviewReportByName(reportType, dataSource, dbSetting, showModal, reportOption, reportInfo);
        }

        public static void PreviewReportByName(string reportName, object dataSource, DBSetting dbSetting, bool showModal, BasicReportOption reportOption, ReportInfo reportInfo)
        {
            BaseReport report = CreateReport(reportName, dataSource, dbSetting, reportOption, reportInfo);
            if (report == null)
                return;
            if (showModal)
                report.ShowPreviewDialog();
            else
                report.ShowPreview();
        }

        /// <summary>
        /// Exports the report to fileName in the given format, after the export access right and
        /// the ReportInfo's CheckBeforeExport event allow it.
        /// </summary>
        public static void ExportReportByName(string reportName, object dataSource, DBSetting dbSetting, BasicReportOption reportOption, ReportInfo reportInfo, string fileName, ExportFormat exportFormat)
        {
            if (!CheckExport(dbSetting, reportInfo))
                return;
            BaseReport report = CreateReport(reportName, dataSource, dbSetting, reportOption, reportInfo);
            if (report == null)
                return;
            report.CreateDocument();
            Export(report, fileName, exportFormat);
        }

        /// <summary>
        /// The designer is not part of this build: the report is made with the designer's sample
        /// data (the handler's GetDesignerDataSource) when none is given, and shown as it prints.
        /// </summary>
        public static void DesignReport(string reportType, DBSetting dbSetting)
        {
            DesignReport(reportType, null, dbSetting);
        }

        public static void DesignReport(string reportType, object dataSource, DBSetting dbSetting)
        {
            if (dataSource == null && dbSetting != null)
                dataSource = TelroNexReport.CreateReportTypeHandler(reportType).GetDesignerDataSource(dbSetting);
            BaseReport report = CreateReport(reportType, dataSource, dbSetting, null, null);
            if (report != null)
                report.ShowPreviewDialog();
        }

        public static void DesignUserReportByName(IWin32Window owner, string reportName, DBSetting dbSetting)
        {
            DesignReport(reportName, null, dbSetting);
        }

        /// <summary>
        /// The reports of the report type, made over the data source, for a caller that prints
        /// or exports them itself (for example one statement per debtor).
        /// </summary>
        public static List<NameReportEntity> SelectReport(string reportType, object dataSource, DBSetting dbSetting, bool defaultReport, BasicReportOption reportOption)
        {
            List<NameReportEntity> list = new List<NameReportEntity>();
            BaseReport report = CreateReport(reportType, dataSource, dbSetting, reportOption, null);
            if (report != null)
                list.Add(new NameReportEntity(report, reportType));
            return list;
        }
        #endregion

        #region Making a report
        /// <summary>
        /// The report of the report type over the data source, ready to lay out; null when the
        /// handler's BeforePrint cancelled it.
        /// </summary>
        public static BaseReport CreateReport(string reportType, object dataSource, DBSetting dbSetting, BasicReportOption reportOption, ReportInfo reportInfo)
        {
            IReportTypeHandler handler = TelroNexReport.CreateReportTypeHandler(reportType);
            BaseReport report = null;
            Type reportClass = handler.GetReportClass();
            if (reportClass != null && typeof(BaseReport).IsAssignableFrom(reportClass))
                report = (BaseReport)Activator.CreateInstance(reportClass);
            if (report == null)
                report = new BaseReport();

            report.DBSetting = dbSetting;
            report.DataSource = dataSource;
            string title = reportInfo != null && !string.IsNullOrEmpty(reportInfo.ReportTitle) ? reportInfo.ReportTitle : reportType;
            report.DisplayName = title ?? "";
            if (reportOption == null)
                reportOption = new BasicReportOption();
            report.Landscape = reportOption.Landscape;
            SetParameter(report, "ReportTitle", title ?? "");
            SetParameter(report, "CriteriaText", reportInfo != null ? reportInfo.CriteriaText ?? "" : "");
            if (reportInfo != null)
            {
                foreach (Parameter p in reportInfo.ReportParameters)
                    SetParameter(report, p.Name, p.Value);
            }

            TelroNexReport.RaiseFixReportScript(report);
            if (report.Bands.Count == 0)
                LayOutDefaultReport(report, title ?? "", reportInfo, reportOption);
            handler.InitReport(report);

            System.Drawing.Printing.PrintEventArgs e = new System.Drawing.Printing.PrintEventArgs();
            handler.BeforePrint(report, e);
            if (e.Cancel)
            {
                report.Dispose();
                return null;
            }
            return report;
        }

        private static void SetParameter(XtraReport report, string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                return;
            Parameter p = report.Parameters[name];
            if (p == null)
            {
                p = new Parameter();
                p.Name = name;
                p.Visible = false;
                report.Parameters.Add(p);
            }
            p.Value = value;
            if (value != null)
                p.Type = value.GetType();
        }

        /// <summary>
        /// A plain layout over the data source: the title and (when the option asks) the criteria
        /// in the report header, one column per column of the main table ("Master" when the data
        /// set has it, else its first table) with captions in the page header, and the printing
        /// time and page number in the page footer as the option asks.
        /// </summary>
        private static void LayOutDefaultReport(BaseReport report, string title, ReportInfo reportInfo, BasicReportOption option)
        {
            DataTable table = MainTable(report.DataSource);
            float width = report.PageWidth - report.Margins.Left - report.Margins.Right;
            Font font = new Font("Tahoma", 8f);
            Font bold = new Font("Tahoma", 8f, FontStyle.Bold);

            ReportHeaderBand header = new ReportHeaderBand();
            float y = 0;
            XRLabel titleLabel = NewLabel("lblReportTitle", title, new Font("Tahoma", 12f, FontStyle.Bold), 0, y, width, 24);
            header.Controls.Add(titleLabel);
            y += 26;
            string criteria = reportInfo != null ? reportInfo.CriteriaText : null;
            if (option.ShowCriteria && !string.IsNullOrEmpty(criteria))
            {
                XRLabel criteriaLabel = NewLabel("lblCriteria", criteria, font, 0, y, width, 16 * Math.Max(1, criteria.Split('\n').Length));
                criteriaLabel.Multiline = true;
                criteriaLabel.WordWrap = true;
                header.Controls.Add(criteriaLabel);
                y += criteriaLabel.HeightF + 2;
            }
            header.HeightF = y + 4;
            report.Bands.Add(header);

            if (table != null && table.Columns.Count > 0)
            {
                report.DataMember = table.DataSet != null ? table.TableName : "";
                string prefix = table.DataSet != null ? table.TableName + "." : "";
                List<DataColumn> columns = new List<DataColumn>();
                foreach (DataColumn column in table.Columns)
                {
                    if (column.DataType != typeof(byte[]))
                        columns.Add(column);
                }
                float columnWidth = columns.Count > 0 ? width / columns.Count : width;

                PageHeaderBand pageHeader = new PageHeaderBand();
                DetailBand detail = new DetailBand();
                float x = 0;
                foreach (DataColumn column in columns)
                {
                    string caption = column.Caption != null && column.Caption.Length > 0 ? column.Caption : column.ColumnName;
                    XRLabel captionLabel = NewLabel("lblCaption" + column.ColumnName, caption, bold, x, 0, columnWidth, 18);
                    captionLabel.Borders = BorderSide.Bottom;
                    pageHeader.Controls.Add(captionLabel);

                    XRLabel valueLabel = NewLabel("lbl" + column.ColumnName, "", font, x, 0, columnWidth, 16);
                    valueLabel.DataBindings.Add(new XRBinding("Text", null, prefix + column.ColumnName));
                    if (IsNumber(column.DataType))
                    {
                        valueLabel.TextAlignment = TextAlignment.TopRight;
                        captionLabel.TextAlignment = TextAlignment.TopRight;
                    }
                    detail.Controls.Add(valueLabel);
                    x += columnWidth;
                }
                pageHeader.HeightF = 20;
                detail.HeightF = 16;
                report.Bands.Add(pageHeader);
                report.Bands.Add(detail);
            }
            else
            {
                DetailBand detail = new DetailBand();
                detail.HeightF = 0;
                report.Bands.Add(detail);
            }

            if (option.ShowPrintedDateTime || option.ShowPageNumber)
            {
                PageFooterBand footer = new PageFooterBand();
                if (option.ShowPrintedDateTime)
                    footer.Controls.Add(NewLabel("lblPrintedDateTime", DateTime.Now.ToString("g"), font, 0, 2, width / 2, 16));
                if (option.ShowPageNumber)
                {
                    XRLabel pageLabel = NewLabel("lblPageNumber", "", font, width / 2, 2, width / 2, 16);
                    pageLabel.TextAlignment = TextAlignment.TopRight;
                    pageLabel.PrintOnPage += delegate (object sender, PrintOnPageEventArgs e)
                    {
                        ((XRControl)sender).Text = (e.PageIndex + 1).ToString() + " / " + e.PageCount.ToString();
                    };
                    footer.Controls.Add(pageLabel);
                }
                footer.HeightF = 20;
                report.Bands.Add(footer);
            }
        }

        private static XRLabel NewLabel(string name, string text, Font font, float x, float y, float width, float height)
        {
            XRLabel label = new XRLabel();
            label.Name = name;
            label.Text = text;
            label.Font = font;
            label.LocationF = new PointF(x, y);
            label.SizeF = new SizeF(width, height);
            return label;
        }

        private static bool IsNumber(Type type)
        {
            return type == typeof(decimal) || type == typeof(double) || type == typeof(float)
                || type == typeof(int) || type == typeof(long) || type == typeof(short);
        }

        private static DataTable MainTable(object dataSource)
        {
            if (dataSource is DataTable)
                return (DataTable)dataSource;
            if (dataSource is DataView)
                return ((DataView)dataSource).Table;
            DataSet ds = dataSource as DataSet;
            if (ds == null || ds.Tables.Count == 0)
                return null;
            return ds.Tables.Contains("Master") ? ds.Tables["Master"] : ds.Tables[0];
        }
        #endregion

        #region Rights, print count, export
        private static void PrintReportByName(string reportType, string reportName, object dataSource, DBSetting dbSetting, BasicReportOption reportOption, ReportInfo reportInfo)
        {
            if (!CheckPrint(dbSetting, reportInfo))
                return;
            BaseReport report = CreateReport(reportName, dataSource, dbSetting, reportOption, reportInfo);
            if (report == null)
                return;
            try
            {
                report.Print();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ReportToolStringId.AccessDeniedToPrinter, ex.Message));
                return;
            }
            UpdatePrintCount(dbSetting, reportInfo);
        }

        internal static bool CheckPrint(DBSetting dbSetting, ReportInfo reportInfo)
        {
            if (reportInfo == null)
                return true;
            if (dbSetting != null)
                reportInfo.SetDBSetting(dbSetting);
            return reportInfo.CheckPrintAccessRight() && reportInfo.CheckBeforePrint();
        }

        internal static bool CheckExport(DBSetting dbSetting, ReportInfo reportInfo)
        {
            if (reportInfo == null)
                return true;
            if (dbSetting != null)
                reportInfo.SetDBSetting(dbSetting);
            return reportInfo.CheckExportAccessRight() && reportInfo.CheckBeforeExport();
        }

        /// <summary>
        /// Adds one to PrintCount of the printed document's row, when ReportInfo names the table
        /// (UpdatePrintCountTableName) and the document (DocKey).
        /// </summary>
        internal static void UpdatePrintCount(DBSetting dbSetting, ReportInfo reportInfo)
        {
            if (dbSetting == null || reportInfo == null || reportInfo.UpdatePrintCountTableName.Length == 0 || reportInfo.DocKey == 0)
                return;
            dbSetting.ExecuteNonQuery("UPDATE " + reportInfo.UpdatePrintCountTableName + " SET PrintCount = ISNULL(PrintCount, 0) + 1 WHERE "
                + reportInfo.UpdatePrintCountPrimaryKeyName + " = ?", reportInfo.DocKey);
        }

        /// <summary>Writes the laid-out report to fileName; Image and Mht are not made by this build.</summary>
        public static void Export(XtraReport report, string fileName, ExportFormat exportFormat)
        {
            switch (exportFormat)
            {
                case ExportFormat.Csv: report.ExportToCsv(fileName); break;
                case ExportFormat.Html: report.ExportToHtml(fileName); break;
                case ExportFormat.Pdf: report.ExportToPdf(fileName); break;
                case ExportFormat.Rtf: report.ExportToRtf(fileName); break;
                case ExportFormat.Text: report.ExportToText(fileName); break;
                case ExportFormat.Xls: report.ExportToXls(fileName); break;
                case ExportFormat.Xlsx: report.ExportToXlsx(fileName); break;
                default:
                    throw new NotSupportedException("Export to " + exportFormat.ToString() + " is not available.");
            }
        }
        #endregion

        /// <summary>
        /// Joins a report made elsewhere (for example a financial statement laid out in code) to
        /// the ReportTool rules: it takes the title, the database setting and the ReportInfo, and
        /// CanPrint/CanExport and Printed give the print and export checks and the print count for
        /// the preview screen or caller that prints it.
        /// </summary>
        public class PrintFix
        {
            private readonly XtraReport myReport;
            private readonly DBSetting myDBSetting;
            private readonly ReportInfo myReportInfo;
            private readonly string myReportName;
            private readonly bool myIsPrint;

            public PrintFix(XtraReport report, string reportTitle, DBSetting dbSetting, BasicReportOption reportOption, string reportName, ReportInfo reportInfo, bool isPrint)
            {
                myReport = report;
                myDBSetting = dbSetting;
                myReportInfo = reportInfo;
                myReportName = reportName ?? "";
                myIsPrint = isPrint;
                if (report != null)
                {
                    if (!string.IsNullOrEmpty(reportTitle))
                        report.DisplayName = reportTitle;
                    if (report is BaseReport && ((BaseReport)report).DBSetting == null)
                        ((BaseReport)report).DBSetting = dbSetting;
                    if (reportOption != null)
                        report.Landscape = reportOption.Landscape;
                }
                if (reportInfo != null && dbSetting != null)
                    reportInfo.SetDBSetting(dbSetting);
            }

            public XtraReport Report
            {
                get { return myReport; }
            }

            public string ReportName
            {
                get { return myReportName; }
            }

            /// <summary>True when the report was made to be printed (not previewed).</summary>
            public bool IsPrint
            {
                get { return myIsPrint; }
            }

            public bool CanPrint()
            {
                return CheckPrint(myDBSetting, myReportInfo);
            }

            public bool CanExport()
            {
                return CheckExport(myDBSetting, myReportInfo);
            }

            /// <summary>Call after the report has been printed: adds to the document's print count.</summary>
            public void Printed()
            {
                UpdatePrintCount(myDBSetting, myReportInfo);
            }
        }
    }
}
