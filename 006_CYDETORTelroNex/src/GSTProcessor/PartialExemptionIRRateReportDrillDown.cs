/*
 * Adds click-through drill-down to a DevExpress report preview for controls picked by name,
 * opening the calculation text of the clicked row. The constructor walks every band, nested detail
 * band, table cell and panel, and attaches BeforePrint, mouse-move and click handlers to each
 * control whose name matches. BeforePrint stores the current row on the control, mouse-move shows
 * a hand cursor when the row's calculation column has a value, and click opens a rich text editor
 * on that column. The object must exist before the report document is generated, or rows are never
 * stored.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class PartialExemptionIRRateReportDrillDown
    {
        /// <summary>
        /// Column whose content is shown in the editor; the clicked row's table must contain it.
        /// </summary>
        private string myCalcContentName;
        /// <summary>
        /// Names of the report controls to hook, compared case-insensitively.
        /// </summary>
        private string[] myControlNames;
        private DBSetting myDBSetting;

        public PartialExemptionIRRateReportDrillDown(DBSetting dbSetting, XtraReport report,
            string calcContentName, string[] controlNames)
        {
            myDBSetting = dbSetting;
            myCalcContentName = calcContentName;
            myControlNames = controlNames;

            foreach (Band band in report.Bands)
            {
                TraverseBand(band);
            }
        }

        private void OpenDrillDown(VisualBrick data)
        {
            // Bricks without a DataRowView value, such as those from unhooked controls, do
            // nothing.
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow dataRow = ((DataRowView)data.Value).Row;

                // Only the column's presence is checked here, so a row whose calculation is DBNull
                // still opens the editor.
                if (dataRow != null && dataRow.Table.Columns.Contains(myCalcContentName))
                {
                    DataTable dataTable = dataRow.Table;
                    int rowIndex = dataTable.Rows.IndexOf(dataRow);

                    // A null AccessRight is treated as full access; otherwise the
                    // SYS_BHV_DRILLDOWN right is required.
                    if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight == null || UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    {
                        if (myDBSetting != null)
                        {
                            // The editor gets the whole table, the row index, the column to edit
                            // and a localized title, so it can work on that single cell of the
                            // clicked row.
                            FormRichTextEditor frm = new FormRichTextEditor(myDBSetting, dataTable, rowIndex, myCalcContentName, Localizer.GetString(GSTPartialExemptionStringId.Calculation), false);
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
                if (dataRow != null && dataRow.Table.Columns.Contains(myCalcContentName))
                {
                    // Rows with a DBNull calculation keep the normal cursor, though a click on
                    // them still opens the editor.
                    if (dataRow[myCalcContentName] != DBNull.Value)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                }
            }

        }

        private void TraverseBand(Band band)
        {
            TraverseControls(band.Controls);
            // Recursion covers detail report bands nested at any depth.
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
                // A control is hooked if its name matches any entry.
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

                // Table cells are matched individually by name; a table's own name match hooks the
                // table itself.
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

                // Panels are walked recursively with the same matching.
                if (c is XRPanel)
                {
                    XRPanel panel = (XRPanel)c;
                    TraverseControls(panel.Controls);
                }
            }
        }

        #region Event Hander
        /// <summary>
        /// Stores the current data row on each printed instance so the preview handlers can find it
        /// through the brick.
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
