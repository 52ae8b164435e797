/*
 * Attaches drill-down behaviour to the controls of an XtraReport whose names match a list,
 * compared without regard to case. Each constructor stores its settings first and then walks every
 * band, so the name list is ready before the walk needs it. The walk goes into detail report
 * bands, panels and table cells. Each matched control gets three handlers. Before printing, the
 * control's Tag is set to the current data row, which later comes back as the preview brick's
 * Value. Hovering shows a hand cursor, and a click reads tax codes and a date range from that row
 * and opens FormTaxTransactionDrillDown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL
{
    public partial class TaxTransReportDrillDown
    {
        /// <summary>
        /// Fixed tax codes, used only when the constructor that takes a List is chosen.
        /// </summary>
        private String[] myTaxCodes;
        /// <summary>
        /// Column names holding the tax codes, read from the clicked row when myUseTaxCodeFieldName
        /// is true.
        /// </summary>
        private String[] myTaxCodeName;
        private String myFromDateName;
        private String myToDateName;
        /// <summary>
        /// Names of the report controls and table cells to hook, matched without regard to case.
        /// </summary>
        private String[] myControlNames;

        private DBSetting myDBSetting;
        /// <summary>
        /// Chooses the tax code source: true means read the codes from the row's columns, false
        /// means pass the fixed myTaxCodes.
        /// </summary>
        private Boolean myUseTaxCodeFieldName;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        public TaxTransReportDrillDown(DBSetting dbSetting, XtraReport report, String[] taxCodeName, String fromDateName, String toDateName, String[] controlNames)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myTaxCodeName = taxCodeName;
            myFromDateName = fromDateName;
            myToDateName = toDateName;
            myControlNames = controlNames;
            myUseTaxCodeFieldName = true;

            foreach (Band band in report.Bands)
            {
                TraverseBand(band);
            }
        }

        public TaxTransReportDrillDown(DBSetting dbSetting, XtraReport report, List<String> taxCodes, String fromDateName, String toDateName, String[] controlNames)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myTaxCodes = taxCodes.ToArray();
            myFromDateName = fromDateName;
            myToDateName = toDateName;
            myControlNames = controlNames;
            myUseTaxCodeFieldName = false;

            foreach (Band band in report.Bands)
            {
                TraverseBand(band);
            }
        }

        /// <summary>
        /// Runs on a preview click; nothing opens unless the brick carries a DataRowView whose
        /// table has both date columns.
        /// </summary>
        private void OpenDrillDown(VisualBrick data)
        {
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow row = ((DataRowView)data.Value).Row;
                if (row != null && row.Table.Columns.Contains(myFromDateName) && row.Table.Columns.Contains(myToDateName))
                {
                    String[] taxCodes;

                    // Builds one entry per configured column, in order. A missing column or a
                    // DBNull value gives String.Empty. For example, with names
                    // {"TaxCode1","TaxCode2"}, a row where TaxCode1 is "SR" and there is no
                    // TaxCode2 column gives {"SR", ""}.
                    if (myUseTaxCodeFieldName)
                    {
                        taxCodes = new String[myTaxCodeName.Length];
                        int i = 0;
                        foreach (String taxCodeField in myTaxCodeName)
                        {
                            taxCodes[i] = String.Empty;
                            if (row.Table.Columns.Contains(taxCodeField))
                            {
                                Object code = row[taxCodeField];
                                if (code != DBNull.Value)
                                {
                                    taxCodes[i] = code.ToString();
                                }
                            }
                            i++;
                        }
                    }
                    else
                    {
                        // Every click passes this same array, fixed at construction.
                        taxCodes = myTaxCodes;
                    }
                    DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(row[myFromDateName]);
                    DateTime toDate = CYDETOR.Data.Convert.ToDateTime(row[myToDateName]);

                    // A null AccessRight lets the drill-down open. Otherwise the user must hold
                    // "SYS_BHV_DRILLDOWN", and a refusal does nothing with no message.
                    if (myUserAuthentication.AccessRight == null || myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    {
                        if (myDBSetting != null)
                        {
                            FormTaxTransactionDrillDown form = new FormTaxTransactionDrillDown(myDBSetting, taxCodes, fromDate, toDate);
                            form.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the hand only when the row has a non-null from-date. The to-date column is not
        /// checked here, so the cursor can appear over a row where a click opens nothing.
        /// </summary>
        private void SetHandCursor(VisualBrick data)
        {
            if (data != null && data.Value != null && data.Value is DataRowView)
            {
                DataRow row = ((DataRowView)data.Value).Row;
                if (row != null && row.Table.Columns.Contains(myFromDateName))
                {
                    if (row[myFromDateName] != DBNull.Value)
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
                }
            }
        }

        /// <summary>
        /// Hooks the named controls of a band, and of the bands of a detail report inside it, as
        /// the GST drill-downs do.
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
        /// Checks top-level controls directly. It then checks the cells of each XRTable, because
        /// cells are not members of this collection, and recurses into each XRPanel's own controls.
        /// </summary>
        private void TraverseControls(XRControlCollection collection)
        {
            foreach (XRControl ctrl in collection)
            {
                bool found = false;
                foreach (String name in myControlNames)
                {
                    // The true argument ignores case, so a control named "cellAmount" matches the
                    // entry "CELLAMOUNT".
                    if (String.Compare(ctrl.Name, name, true) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    ctrl.BeforePrint += new PrintEventHandler(ctrl_BeforePrint);
                    ctrl.PreviewMouseMove += new PreviewMouseEventHandler(ctrl_PreviewMouseMove);
                    ctrl.PreviewClick += new PreviewMouseEventHandler(ctrl_PreviewClick);
                }

                if (ctrl is XRTable)
                {
                    foreach (XRTableRow row in ((XRTable)ctrl).Rows)
                    {
                        foreach (XRTableCell cell in row.Cells)
                        {
                            found = false;
                            foreach (String name in myControlNames)
                            {
                                if (String.Compare(cell.Name, name, true) == 0)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                cell.BeforePrint += new PrintEventHandler(ctrl_BeforePrint);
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
        /// Records the row being printed so the brick made for this control carries it to the
        /// preview mouse handlers.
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
    }
}
