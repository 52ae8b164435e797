/*
 * Edits a BasicReportOption in a modal dialog built in code. The constructor copies the four
 * settings into check boxes, and only the OK button's Click handler copies them back, so
 * cancelling or closing the window leaves the object untouched. ShowReportOption creates, shows
 * and disposes the form, and reports whether OK closed it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonForms
{
    /// <summary>
    /// Dialog for a report's BasicReportOption (the "Report Option" button of listing and
    /// inquiry screens): a check box per option; OK writes them into the option object, Cancel
    /// leaves it as it was. The caller saves the option afterwards.
    /// </summary>
    public class FormBasicReportOption : XtraForm
    {
        private readonly BasicReportOption myReportOption;
        private CheckEdit chkEdtShowCriteria;
        private CheckEdit chkEdtShowPrintedDateTime;
        private CheckEdit chkEdtShowPageNumber;
        private CheckEdit chkEdtLandscape;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;

        public FormBasicReportOption(BasicReportOption reportOption)
        {
            if (reportOption == null)
                throw new ArgumentNullException("reportOption");
            myReportOption = reportOption;
            // The check boxes exist only after InitializeComponent, so they are filled after it.
            InitializeComponent();
            chkEdtShowCriteria.Checked = reportOption.ShowCriteria;
            chkEdtShowPrintedDateTime.Checked = reportOption.ShowPrintedDateTime;
            chkEdtShowPageNumber.Checked = reportOption.ShowPageNumber;
            chkEdtLandscape.Checked = reportOption.Landscape;
        }

        /// <summary>Shows the dialog; true (and the option changed) when the user pressed OK.</summary>
        public static bool ShowReportOption(BasicReportOption reportOption)
        {
            // A null option shows nothing and counts as not confirmed.
            if (reportOption == null)
                return false;
            using (FormBasicReportOption form = new FormBasicReportOption(reportOption))
            {
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Creates a localized check box at the left margin and adds it to the form. Callers space
        /// these 24 apart (12, 36, 60, 84), above the buttons at 120.
        /// </summary>
        private CheckEdit NewCheckEdit(string name, FormBasicReportOptionStringId text, int top)
        {
            CheckEdit edit = new CheckEdit();
            edit.Name = name;
            edit.Text = Localizer.GetString(text);
            edit.Location = new Point(12, top);
            edit.Size = new Size(260, 20);
            Controls.Add(edit);
            return edit;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            chkEdtShowCriteria = NewCheckEdit("chkEdtShowCriteria", FormBasicReportOptionStringId.ShowCriteria, 12);
            chkEdtShowPrintedDateTime = NewCheckEdit("chkEdtShowPrintedDateTime", FormBasicReportOptionStringId.ShowPrintedDateTime, 36);
            chkEdtShowPageNumber = NewCheckEdit("chkEdtShowPageNumber", FormBasicReportOptionStringId.ShowPageNumber, 60);
            chkEdtLandscape = NewCheckEdit("chkEdtLandscape", FormBasicReportOptionStringId.Landscape, 84);

            sbtnOK = new SimpleButton();
            sbtnOK.Name = "sbtnOK";
            sbtnOK.Text = Localizer.GetString(FormBasicReportOptionStringId.OK);
            sbtnOK.Location = new Point(116, 120);
            sbtnOK.Size = new Size(75, 23);
            sbtnOK.DialogResult = DialogResult.OK;
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            sbtnCancel = new SimpleButton();
            sbtnCancel.Name = "sbtnCancel";
            sbtnCancel.Text = Localizer.GetString(FormBasicReportOptionStringId.Cancel);
            sbtnCancel.Location = new Point(197, 120);
            sbtnCancel.Size = new Size(75, 23);
            sbtnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(sbtnOK);
            Controls.Add(sbtnCancel);

            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            ClientSize = new Size(284, 155);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBasicReportOption";
            StartPosition = FormStartPosition.CenterParent;
            Text = Localizer.GetString(FormBasicReportOptionStringId.Caption);
            ResumeLayout(false);
        }

        /// <summary>
        /// This handler also runs when Enter triggers the accept button, and it runs before the
        /// dialog closes with the OK result. The option therefore holds the new values by the time
        /// ShowDialog returns.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            myReportOption.ShowCriteria = chkEdtShowCriteria.Checked;
            myReportOption.ShowPrintedDateTime = chkEdtShowPrintedDateTime.Checked;
            myReportOption.ShowPageNumber = chkEdtShowPageNumber.Checked;
            myReportOption.Landscape = chkEdtLandscape.Checked;
        }
    }
}
