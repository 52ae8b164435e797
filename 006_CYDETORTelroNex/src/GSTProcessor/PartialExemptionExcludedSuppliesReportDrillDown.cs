/*
 * Adds click-through drill-down to a DevExpress report preview for controls picked by name. The
 * constructor walks every band once and attaches three handlers to each matching control or table
 * cell. BeforePrint stores the current data row on the control, mouse-move shows a hand cursor
 * over bricks whose row has a from-date, and click opens the partial exemption excluded supplies
 * form for that row's date range. The instance must be created before the report document is
 * generated, so that BeforePrint runs for each printed row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class PartialExemptionExcludedSuppliesReportDrillDown
    {
        /// <summary>
        /// Column names in the report's data table that hold the period bounds; a clicked row's
        /// table must contain both before the form opens.
        /// </summary>
        private string myFromDateName;
        private string myToDateName;
        /// <summary>
        /// Names of the report controls to hook, matched case-insensitively against each control
        /// and table cell name.
        /// </summary>
        private string[] myControlNames;
        private DBSetting myDBSetting;

        public PartialExemptionExcludedSuppliesReportDrillDown(DBSetting dbSetting, XtraReport report,
            string fromDateName, string toDateName, string[] controlNames)
        {
            myDBSetting = dbSetting;
            myFromDateName = fromDateName;
            myToDateName = toDateName;
            myControlNames = controlNames;

            // Only the top-level bands are listed here; TraverseBand recurses into detail report
            // bands.
            foreach (Band band in report.Bands)
            {
                TraverseBand(band);
            }
        }

        private void OpenDrillDown(VisualBrick data)
        {
            // The brick's Value is expected to be the DataRowView that ctrl_BeforePrint put in the
            // control's Tag; any other brick is ignored.
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow dataRow = ((DataRowView)data.Value).Row;

                if (dataRow != null && dataRow.Table.Columns.Contains(myFromDateName) && dataRow.Table.Columns.Contains(myToDateName))
                {
                    DataTable dataTable = dataRow.Table;
                    // The form receives the whole table plus this index, so it can open positioned
                    // on the clicked row.
                    int rowIndex = dataTable.Rows.IndexOf(dataRow);

                    DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(dataRow[myFromDateName]);
                    DateTime toDate = CYDETOR.Data.Convert.ToDateTime(dataRow[myToDateName]);

                    // A null AccessRight counts as full access; otherwise the user needs the
                    // SYS_BHV_DRILLDOWN right.
                    if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight == null || UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    {
                        if (myDBSetting != null)
                        {
                            FormSetPartialExemptionExcludedSupplies frm = new FormSetPartialExemptionExcludedSupplies(myDBSetting, dataTable, rowIndex, false, true, fromDate, toDate);
                            // Shown modelessly, so each click opens a separate form and the
                            // preview stays usable.
                            frm.Show();
                        }
                    }
                }
            }
        }

        private void SetHandCursor(VisualBrick data)
        {
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow dataRow = ((DataRowView)data.Value).Row;
                // Only the from-date column is checked here, and the hand appears only when it
                // holds a non-null value.
                if (dataRow != null && dataRow.Table.Columns.Contains(myFromDateName))
                {
                    if (dataRow[myFromDateName] != DBNull.Value)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                }
            }

        }

        private void TraverseBand(Band band)
        {
            TraverseControls(band.Controls);
            // Detail report bands hold their own band collections, so recursion reaches every
            // nesting level.
            if (band is DetailReportBand)
                foreach (Band detailBand in ((DetailReportBand)band).Bands)
                {
                    TraverseBand(detailBand);
                }
        }

        private void TraverseControls(XRControlCollection collection)
        {
            foreach (XRControl c in collection)
            {
                bool flag = false;
                // The flag ends true if any entry matches; duplicate names still attach each
                // handler only once.
                foreach (string name in myControlNames)
                {
                    if (String.Compare(c.Name, name, true) == 0)
                        flag = true;
                }
                if (flag)
                {
                    c.BeforePrint += new PrintEventHandler(ctrl_BeforePrint);

                    c.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                    c.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                }

                // Cells of a table are matched by name here; their own child controls are not
                // visited.
                if (c is XRTable)
                {
                    foreach (XRTableRow r in ((XRTable)c).Rows)
                    {
                        foreach (XRTableCell cell in r.Cells)
                        {
                            flag = false;
                            foreach (string name in myControlNames)
                            {
                                if (String.Compare(cell.Name, name, true) == 0)
                                    flag = true;
                            }
                            if (flag)
                            {
                                cell.BeforePrint += new PrintEventHandler(ctrl_BeforePrint);
                                cell.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                                cell.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                            }
                        }
                    }
                }

                // Panels hold other controls, so their collection is walked with the same rules.
                if (c is XRPanel)
                {
                    XRPanel panel = (XRPanel)c;
                    TraverseControls(panel.Controls);
                }
            }
        }

        #region Event Hander
        /// <summary>
        /// Runs for each printed instance of the control and stores the current report data row,
        /// which is what the preview handlers later read from the brick.
        /// </summary>
        private void ctrl_BeforePrint(object sender, PrintEventArgs e)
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
        #endregion
    }
}
