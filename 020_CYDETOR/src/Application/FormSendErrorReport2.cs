/*
 * Collects the user's name, email and description beside a read-only copy of the error text. On
 * Send it writes all of them to a timestamped .txt file in the ErrorReport folder, and writes the
 * captured screen as a .png of the same name when the box is checked. The constructor stores the
 * message and bitmap before building the controls, then fills the report box and sets the checkbox
 * from whether a bitmap was given. A failed save shows the error and keeps the dialog open; a
 * successful one shows the path and closes with OK.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.Application
{
    /// <summary>
    /// Lets the user describe an error and send the report: the report text, the user's contact
    /// and description, and optionally the captured screen are saved together in the ErrorReport
    /// folder of the user's data folder, ready to be passed to support. OK means the report was
    /// saved. The bitmap stays owned by the caller.
    /// </summary>
    public class FormSendErrorReport2 : Form
    {
        private string myMessage;
        private Bitmap myCapturedScreen;

        private TextBox textBoxName;
        private TextBox textBoxEmail;
        private TextBox textBoxDescription;
        private TextBox textBoxReport;
        private CheckBox checkBoxIncludeScreen;
        private Button btnSend;
        private Button btnCancel;

        public FormSendErrorReport2(string message, Bitmap capturedScreen)
        {
            // A null message becomes "", so the report box and BuildReport never get null.
            myMessage = message ?? "";
            myCapturedScreen = capturedScreen;

            InitializeComponent();

            FormUtils.AfterInitializeComponent(this);

            textBoxReport.Text = myMessage;
            // With no bitmap the checkbox is both cleared and disabled, so the picture step in
            // btnSend_Click is skipped.
            checkBoxIncludeScreen.Enabled = myCapturedScreen != null;
            checkBoxIncludeScreen.Checked = myCapturedScreen != null;
        }

        private void InitializeComponent()
        {
            Label labelName = NewLabel("Your &name:", 12, 15);
            textBoxName = new TextBox();
            textBoxName.SetBounds(130, 12, 340, 20);

            Label labelEmail = NewLabel("&Email:", 12, 41);
            textBoxEmail = new TextBox();
            textBoxEmail.SetBounds(130, 38, 340, 20);

            Label labelDescription = NewLabel("&What were you doing when the error occurred?", 12, 68);
            labelDescription.AutoSize = true;
            textBoxDescription = new TextBox();
            textBoxDescription.Multiline = true;
            textBoxDescription.ScrollBars = ScrollBars.Vertical;
            textBoxDescription.AcceptsReturn = true;
            textBoxDescription.SetBounds(12, 86, 458, 80);
            textBoxDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            Label labelReport = NewLabel("Error &report:", 12, 174);
            textBoxReport = new TextBox();
            textBoxReport.Multiline = true;
            textBoxReport.ReadOnly = true;
            textBoxReport.ScrollBars = ScrollBars.Both;
            textBoxReport.WordWrap = false;
            textBoxReport.SetBounds(12, 192, 458, 150);
            textBoxReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            checkBoxIncludeScreen = new CheckBox();
            checkBoxIncludeScreen.Text = "&Include a picture of the screen";
            checkBoxIncludeScreen.AutoSize = true;
            checkBoxIncludeScreen.Location = new Point(12, 352);
            checkBoxIncludeScreen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            btnSend = new Button();
            btnSend.Text = "&Send";
            btnSend.SetBounds(314, 378, 75, 23);
            btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSend.Click += new EventHandler(btnSend_Click);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(395, 378, 75, 23);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Text = "Send Error Report";
            ClientSize = new Size(482, 413);
            MinimumSize = new Size(400, 380);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnSend;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { labelName, textBoxName, labelEmail, textBoxEmail,
                labelDescription, textBoxDescription, labelReport, textBoxReport,
                checkBoxIncludeScreen, btnSend, btnCancel });
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x, y);
            return label;
        }

        /// <summary>
        /// The report as saved: contact and description first, then the error text given to the
        /// form.
        /// </summary>
        private string BuildReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Name: " + textBoxName.Text.Trim());
            sb.AppendLine("Email: " + textBoxEmail.Text.Trim());
            sb.AppendLine("Description:");
            sb.AppendLine(textBoxDescription.Text.Trim());
            sb.AppendLine();
            sb.Append(myMessage);
            return sb.ToString();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string reportPath;
            try
            {
                string folder = Path.Combine(PathHelper.ApplicationDataPath, "ErrorReport");
                Directory.CreateDirectory(folder);
                // The text file and the picture share this base name, so they pair up by name; the
                // milliseconds keep two reports made in the same second apart.
                string baseName = "ErrorReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");

                reportPath = Path.Combine(folder, baseName + ".txt");
                File.WriteAllText(reportPath, BuildReport(), Encoding.UTF8);

                if (checkBoxIncludeScreen.Checked && myCapturedScreen != null)
                    myCapturedScreen.Save(Path.Combine(folder, baseName + ".png"), ImageFormat.Png);
            }
            catch (Exception ex)
            {
                // Any failure (folder, text or picture) lands here and DialogResult stays unset,
                // so the user can try again or cancel. If only the picture fails, the text file
                // already written stays on disk.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            AppMessage.ShowMessage(this, "The error report has been saved to:" + Environment.NewLine + reportPath
                + Environment.NewLine + "Please pass it to your software support.");
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
