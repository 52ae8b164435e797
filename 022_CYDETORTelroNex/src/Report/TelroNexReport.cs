using System;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// The register of report types: each report type name (for example "Journal Entry
    /// Document") has the handler class that makes its reports (IReportTypeHandler). Modules
    /// register their types at start-up; ReportTool asks here for the handler of the type it
    /// prints. FixReportScriptEvent lets the program mend each report before it is used.
    /// </summary>
    public class TelroNexReport
    {
        private static readonly TelroNexReport myInstance = new TelroNexReport();
        private static readonly Dictionary<string, Type> myReportTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static readonly object myLock = new object();

        /// <summary>Raised for each report ReportTool makes, before its handler initialises it.</summary>
        public static event FixReportScriptEventHandler FixReportScriptEvent;

        private TelroNexReport()
        {
        }

        public static TelroNexReport GetInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// Registers (or replaces) the handler class of a report type. The class must implement
        /// IReportTypeHandler and have a public constructor without parameters.
        /// </summary>
        public static void RegisterReportType(string reportType, Type reportTypeHandler)
        {
            if (reportType == null || reportType.Length == 0)
                throw new ArgumentException("A report type needs a name.", "reportType");
            if (reportTypeHandler == null || !typeof(IReportTypeHandler).IsAssignableFrom(reportTypeHandler))
                throw new ArgumentException("The handler of report type " + reportType + " must implement IReportTypeHandler.", "reportTypeHandler");
            lock (myLock)
            {
                myReportTypes[reportType] = reportTypeHandler;
            }
        }

        public static bool IsReportTypeRegistered(string reportType)
        {
            lock (myLock)
            {
                return reportType != null && myReportTypes.ContainsKey(reportType);
            }
        }

        /// <summary>Names of the registered report types, sorted.</summary>
        public static string[] GetReportTypes()
        {
            lock (myLock)
            {
                List<string> names = new List<string>(myReportTypes.Keys);
                names.Sort(StringComparer.OrdinalIgnoreCase);
                return names.ToArray();
            }
        }

        /// <summary>
        /// A new handler of the report type; a BaseReportTypeHandler when the type is not
        /// registered, so an unknown type still prints its data plainly.
        /// </summary>
        public static IReportTypeHandler CreateReportTypeHandler(string reportType)
        {
            Type handlerType = null;
            lock (myLock)
            {
                if (reportType != null)
                    myReportTypes.TryGetValue(reportType, out handlerType);
            }
            if (handlerType == null)
                return new BaseReportTypeHandler();
            return (IReportTypeHandler)Activator.CreateInstance(handlerType);
        }

        /// <summary>
        /// The user report named reportName, kept in the book's Report table (ReportDBUtil), with
        /// dataSource as its data source when one is given. With defaultReport, reportName names
        /// a report type and the template holds that type's own report (ReportTool.CreateReport),
        /// since this build keeps no default templates. Throws ArgumentException when the book has
        /// no report of that name, NotSupportedException when its layout cannot be read here.
        /// </summary>
        public ReportTemplate GetReport(string reportName, object dataSource, CYDETOR.Data.DBSetting dbSetting, bool defaultReport)
        {
            if (defaultReport)
            {
                BaseReport report = ReportTool.CreateReport(reportName, dataSource, dbSetting, null, null);
                if (report == null)
                    throw new InvalidOperationException("Report type " + reportName + " made no report.");
                return new ReportTemplate(reportName, reportName, report);
            }
            ReportTemplate template = ReportDBUtil.Create(dbSetting).LoadReport(reportName);
            if (template == null)
                throw new ArgumentException("There is no report named " + reportName + ".", "reportName");
            if (dataSource != null)
                template.Report.DataSource = dataSource;
            if (template.Report is BaseReport)
                ((BaseReport)template.Report).DBSetting = dbSetting;
            return template;
        }

        internal static void RaiseFixReportScript(BaseReport report)
        {
            FixReportScriptEventHandler handler = FixReportScriptEvent;
            if (handler != null)
                handler(report);
        }
    }
}
