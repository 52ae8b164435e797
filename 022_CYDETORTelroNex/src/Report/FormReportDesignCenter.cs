/*
 * Rebuilds a sorted, filtered list of report type names on every change of the find box. The
 * Design button or a double-click passes the selected name, with the form's DBSetting, to
 * ReportTool.DesignReport. The list is filled once in the constructor, so every type shows before
 * anything is typed.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// The report design center the Tools menu opens (LaunchAppForm, DBSetting only; the caller
    /// checks TOOLS_RPT_OPEN): every report type registered with TelroNexReport (Startup
    /// registers them), filtered by a typed text; Design opens the chosen type with its
    /// designer data source (ReportTool.DesignReport). Written from its callers (023
    /// MainFormHelper), TelroNexReport and ReportTool.
    /// </summary>
    public class FormReportDesignCenter : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly TextBox txtFind = new TextBox();
        private readonly ListBox lstTypes = new ListBox();

        public FormReportDesignCenter(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = "Report Design Center";
            ClientSize = new System.Drawing.Size(420, 420);
            Label lblFind = new Label { Text = "Find" };
            lblFind.SetBounds(12, 14, 40, 20);
            txtFind.SetBounds(56, 12, 352, 20);
            // The anchors keep the find box stretching sideways, the list stretching both ways and
            // the two buttons pinned bottom-right when the form is resized.
            txtFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lstTypes.SetBounds(12, 40, 396, 336);
            lstTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Sorted orders the names alphabetically, whatever order GetReportTypes returns them
            // in.
            lstTypes.Sorted = true;
            Button btnDesign = new Button { Text = "Design" };
            Button btnClose = new Button { Text = "Close" };
            btnDesign.SetBounds(252, 386, 75, 24);
            btnClose.SetBounds(333, 386, 75, 24);
            btnDesign.Anchor = btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtFind.TextChanged += delegate { FillTypes(); };
            btnDesign.Click += delegate { Design(); };
            lstTypes.DoubleClick += delegate { Design(); };
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lblFind, txtFind, lstTypes, btnDesign, btnClose });
            FillTypes();
        }

        private void FillTypes()
        {
            // BeginUpdate and EndUpdate hold off redrawing while the list is cleared and refilled;
            // clearing also drops any selection.
            lstTypes.BeginUpdate();
            lstTypes.Items.Clear();
            string find = txtFind.Text.Trim();
            // Blank find text keeps every type; otherwise the match is a case-insensitive
            // substring, so "inv" keeps a type named SalesInvoice.
            foreach (string reportType in TelroNexReport.GetReportTypes())
                if (find.Length == 0 || reportType.IndexOf(find, StringComparison.OrdinalIgnoreCase) >= 0)
                    lstTypes.Items.Add(reportType);
            lstTypes.EndUpdate();
        }

        private void Design()
        {
            string reportType = lstTypes.SelectedItem as string;
            // With no selection, for example after a filter emptied the list, Design does nothing.
            if (reportType == null) return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReportTool.DesignReport(reportType, myDBSetting);
            }
            catch (Exception ex)
            {
                // Any exception from designing is shown as a message owned by this form, and the
                // form stays open; finally restores the cursor on both paths.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
    }
}
