/*
 * Adds click-through drill-down to a DevExpress report. The constructor walks every band,
 * including nested detail report bands, table cells and panels, and hooks print and preview events
 * on each control whose name matches one of the given names, ignoring case. In preview, moving
 * over such a control shows a hand cursor when its row has a document type. Clicking reads the
 * document type, key, number and date range from that row and passes the type and key through the
 * optional converters. It then opens a FormJEBadDebtRecoveredTransactionDrillDown if the user's
 * access right allows it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public class JEBadDebtRecoveredReportDrillDown
    {
        /// <summary>
        /// Column names to read from the clicked row; all five must exist for a drill-down to open.
        /// </summary>
        private string myDocTypeName;
        private string myDocKeyName;
        private string myDocNoName;
        private string myFromDateName;
        private string myToDateName;
        /// <summary>
        /// Names of the report controls to hook, matched without regard to case.
        /// </summary>
        private string[] myControlNames;
        private Report.ConvertDocTypeDelegate myConvertDocTypeEvent;
        private Report.ConvertDocKeyDelegate myConvertDocKeyEvent;
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Optional hooks that rewrite the row's document type before the form opens; when left
        /// null, the value passes through unchanged.
        /// </summary>
        public Report.ConvertDocTypeDelegate ConvertDocTypeEvent
        {
            get { return myConvertDocTypeEvent; }
            set { myConvertDocTypeEvent = value; }
        }

        /// <summary>
        /// Same as ConvertDocTypeEvent, but for the document key.
        /// </summary>
        public Report.ConvertDocKeyDelegate ConvertDocKeyEvent
        {
            get { return myConvertDocKeyEvent; }
            set { myConvertDocKeyEvent = value; }
        }

        public JEBadDebtRecoveredReportDrillDown(DBSetting dbSetting, XtraReport report, string docTypeName, string docKeyName, string docNoName, string fromDateName, string toDateName, string[] controlNames)
        {
            myDBSetting = dbSetting;
            myDocTypeName = docTypeName;
            myDocKeyName = docKeyName;
            myDocNoName = docNoName;
            myFromDateName = fromDateName;
            myToDateName = toDateName;
            myControlNames = controlNames;
            foreach (Band band in report.Bands)
            {
                TraverseBand(band);
            }
        }

        /// <summary>
        /// Acts only when the brick's value is a DataRowView. A row missing any of the five
        /// columns, or whose document type is DBNull, is ignored.
        /// </summary>
        private void OpenDrillDown(VisualBrick data)
        {
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow row = (data.Value as DataRowView).Row;
                if (row != null && row.Table.Columns.Contains(myDocTypeName) && row.Table.Columns.Contains(myDocKeyName) && row.Table.Columns.Contains(myDocNoName)
                    && row.Table.Columns.Contains(myFromDateName) && row.Table.Columns.Contains(myToDateName))
                {
                    object valueObj;
                    valueObj = row[myDocTypeName];
                    if (valueObj != DBNull.Value)
                    {
                        string docType = valueObj.ToString();
                        valueObj = row[myDocKeyName];
                        long docKey = System.Convert.ToInt64(valueObj);
                        string docNo = row[myDocNoName].ToString();
                        DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(row[myFromDateName]);
                        DateTime toDate = CYDETOR.Data.Convert.ToDateTime(row[myToDateName]);

                        if (ConvertDocTypeEvent != null)
                        {
                            docType = ConvertDocTypeEvent(docType);
                        }
                        if (ConvertDocKeyEvent != null)
                        {
                            docKey = ConvertDocKeyEvent(docKey);
                        }

                        // The drill-down opens when the user has no access-right object, or when
                        // the SYS_BHV_DRILLDOWN right is accessible.
                        if (TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight == null
                            || TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                        {
                            CYDETOR.Data.DBSetting dbSetting;
                            // Falls back to the application-wide DBSetting when none was given to
                            // the constructor.
                            if (myDBSetting == null)
                                dbSetting = TelroNex.Application.DBSetting;
                            else
                                dbSetting = myDBSetting;
                            if (dbSetting != null)
                            {
                                FormJEBadDebtRecoveredTransactionDrillDown frmDocDrillDown = new FormJEBadDebtRecoveredTransactionDrillDown(dbSetting, docKey, docType, docNo, fromDate, toDate);
                                frmDocDrillDown.Show();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only switches the cursor to a hand; nothing here resets it.
        /// </summary>
        private void SetHandCursor(VisualBrick data)
        {
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow row = (data.Value as DataRowView).Row;
                if (row != null)
                {
                    if (row.Table.Columns.Contains(myDocTypeName) && row[myDocTypeName] != DBNull.Value)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Hand;
                    }
                }
            }
        }

        /// <summary>
        /// Recurses into DetailReportBand children so that nested detail bands are hooked too.
        /// </summary>
        private void TraverseBand(Band band)
        {
            TraverseControls(band.Controls);
            if (band is DetailReportBand)
            {
                foreach (Band childBand in (band as DetailReportBand).Bands)
                {
                    TraverseBand(childBand);
                }
            }
        }

        /// <summary>
        /// A matching control gets all three handlers. Table cells are checked in their own loop
        /// because they sit in table rows rather than in this collection. Panels are walked
        /// recursively.
        /// </summary>
        private void TraverseControls(XRControlCollection collection)
        {
           
            foreach (XRControl ctrl in collection)
            {
                bool isControlNameExists = false;
                foreach (string controlName in myControlNames)
                {
                    if (String.Compare(ctrl.Name, controlName, true) == 0)
                    {
                        isControlNameExists = true;
                        break;
                    }
                }

                if (isControlNameExists)
                {
                    ctrl.BeforePrint += new System.Drawing.Printing.PrintEventHandler(ctrl_BeforePrint);
                    ctrl.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                    ctrl.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                }

                if (ctrl is XRTable)
                {
                    foreach (XRTableRow row in (ctrl as XRTable).Rows)
                    {
                        foreach (XRTableCell cell in row.Cells)
                        {
                            isControlNameExists = false;
                            foreach (string controlName in myControlNames)
                            {
                                if (String.Compare(cell.Name, controlName, true) == 0)
                                {
                                    isControlNameExists = true;
                                    break;
                                }
                            }

                            if (isControlNameExists)
                            {
                                cell.BeforePrint += new System.Drawing.Printing.PrintEventHandler(ctrl_BeforePrint);
                                cell.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                                cell.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                            }
                        }
                    }
                }

                if (ctrl is XRPanel)
                {
                    XRPanel panel = (XRPanel)ctrl;
                    TraverseControls(panel.Controls);
                }
            }
        }

        /// <summary>
        /// Stores the report's current data row in the control's Tag each time the control is
        /// printed.
        /// </summary>
        private void ctrl_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            (sender as XRControl).Tag = (sender as XRControl).Report.GetCurrentRow();
        }

        private void ctrl_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            SetHandCursor(e.Brick);
        }

        private void ctrl_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            OpenDrillDown(e.Brick);
        }
    }
}
