/*
 * Adds drill-down to a DevExpress report. The constructor walks every band, nested detail-report
 * band, table cell and panel, and hooks print and preview events on each control whose name
 * matches one of the given names, ignoring case. While printing, each matched control stores the
 * report's current row in its Tag. In preview, hovering a brick whose value is a DataRowView with
 * a non-null doc type shows a hand cursor. Clicking such a brick reads the doc type and key from
 * that row, runs them through the optional conversion delegates, checks the drill-down access
 * right and opens the document.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Report {
    public class ReportDrillDown {
        /// <summary>
        /// Column names in the brick's row that hold the document type and the document key.
        /// </summary>
        private string myDocTypeName;
        private string myDocKeyName;
        /// <summary>
        /// Names of the report controls and table cells to hook; matching ignores case.
        /// </summary>
        private string[] myControlNames;
        /// <summary>
        /// Optional hooks that can remap the type and key. They are read only at click time, so
        /// they may be assigned after construction.
        /// </summary>
        private ConvertDocTypeDelegate myConvertDocTypeEvent;
        private ConvertDocKeyDelegate myConvertDocKeyEvent;
        /// <summary>
        /// May be null; OpenDocument then falls back to the application-wide setting.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// The names must be stored before traversal, because traversal matches controls against
        /// myControlNames. Handlers are added with +=, so building two instances over the same
        /// report hooks each control twice.
        /// </summary>
        public ReportDrillDown(DBSetting dbSetting, XtraReport report, string docTypeName, string docKeyName, string[] controlNames) {
            myDBSetting = dbSetting;

            myDocTypeName = docTypeName;
            myDocKeyName = docKeyName;
            myControlNames = controlNames;

            foreach (Band band in report.Bands) {
                TraverseBand(band);
            }
        }

        public ConvertDocTypeDelegate ConvertDocTypeEvent {
            get {
                return myConvertDocTypeEvent;
            }
            set {
                myConvertDocTypeEvent = value;
            }
        }
        public ConvertDocKeyDelegate ConvertDocKeyEvent {
            get {
                return myConvertDocKeyEvent;
            }
            set {
                myConvertDocKeyEvent = value;
            }
        }

        /// <summary>
        /// Returns silently whenever a piece is missing: no brick value, a value that is not a
        /// DataRowView, a missing column or a DBNull doc type. Conversion runs before the access
        /// check, and the check runs before dispatch.
        /// </summary>
        private void OpenDocument(VisualBrick data) {
            if (data == null || data.Value == null) {
                return;
            }
            
            if (data.Value is DataRowView) {
                DataRow row = ((DataRowView)data.Value).Row;
                if (row == null) {
                    return;
                }

                if (!row.Table.Columns.Contains(myDocTypeName)) {
                    return;
                }

                if (!row.Table.Columns.Contains(myDocKeyName)) {
                    return;
                }

                Object obj = row[myDocTypeName];
                if (obj == DBNull.Value) {
                    return;
                }

                string docType = obj.ToString();

                obj = row[myDocKeyName];
                long docKey = CYDETOR.Data.Convert.ToInt64(obj);

                // Each hook receives the raw value read from the row and replaces it with the
                // value it returns.
                if (myConvertDocTypeEvent != null) {
                    docType = myConvertDocTypeEvent.Invoke(docType);
                }

                if (myConvertDocKeyEvent != null) {
                    docKey = myConvertDocKeyEvent.Invoke(docKey);
                }

                // If neither this instance nor the application has a DBSetting, the click does
                // nothing.
                DBSetting theDBSetting = myDBSetting == null ? Application.DBSetting : myDBSetting;
                if (theDBSetting != null) {
                    // A user without the SYS_BHV_DRILLDOWN right gets no feedback; the click is
                    // simply ignored.
                    if (!UserAuthentication.GetOrCreate(theDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                        return;
                    }
                    DocumentDispatcher.Open(theDBSetting, docType, docKey);
                }
            }
        }

        /// <summary>
        /// Uses the same row checks as OpenDocument but does not require the key column.
        /// </summary>
        private void SetHandCursor(VisualBrick data) {
            if (data == null || data.Value == null) {
                return;
            }

            if (data.Value is DataRowView) {
                DataRow row = ((DataRowView)data.Value).Row;
                if (row == null) {
                    return;
                }

                if (!row.Table.Columns.Contains(myDocTypeName)) {
                    return;
                }

                Object obj = row[myDocTypeName];
                if (obj == DBNull.Value) {
                    return;
                }

                // Cursor.Current is set again on every mouse move over a qualifying brick.
                Cursor.Current = Cursors.Hand;
            }
        }

        /// <summary>
        /// Recurses into DetailReportBand children so that controls in nested detail reports are
        /// hooked as well.
        /// </summary>
        private void TraverseBand(Band band) {
            TraverseControls(band.Controls);
            if (band is DetailReportBand) {
                foreach (Band childBand in ((DetailReportBand)band).Bands) {
                    TraverseBand(childBand);
                }
            }
        }

        /// <summary>
        /// A matched XRTable gets handlers itself, and its cells are checked one by one. Panels are
        /// recursed into, but controls inside table cells are not.
        /// </summary>
        private void TraverseControls(XRControlCollection collection) {
            foreach (XRControl control in collection) {
                bool isMatched = false;
                foreach (string name in myControlNames) {
                    if (String.Compare(control.Name, name, true) == 0) {
                        isMatched = true;
                        break;
                    }
                }
                if (isMatched) {
                    control.BeforePrint += new PrintEventHandler(ctrl_BeforePrint);
                    control.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                    control.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                }

                if (control is XRTable) {
                    foreach (XRTableRow row in ((XRTable)control).Rows) {
                        foreach (XRTableCell cell in row.Cells) {
                            isMatched = false;
                            foreach (string name in myControlNames) {
                                if (String.Compare(cell.Name, name, true) == 0) {
                                    isMatched = true;
                                    break;
                                }
                            }
                            if (isMatched) {
                                cell.BeforePrint += new PrintEventHandler(ctrl_BeforePrint);
                                cell.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                                cell.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                            }
                            
                        }
                    }
                }

                if (control is XRPanel) {
                    XRPanel panel = (XRPanel)control;
                    TraverseControls(panel.Controls);
                }
            }
        }

        /// <summary>
        /// The row captured here is the report's current row at the moment this control prints.
        /// </summary>
        private void ctrl_BeforePrint(object sender, PrintEventArgs e) {
            (sender as XRControl).Tag = (sender as XRControl).Report.GetCurrentRow();
        }

        private void ctrl_PreviewMouseMove(object sender, PreviewMouseEventArgs e) {
            SetHandCursor(e.Brick);
        }

        private void ctrl_PreviewClick(object sender, PreviewMouseEventArgs e) {
            OpenDocument(e.Brick);
        }
    }

}
