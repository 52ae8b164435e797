/*
 * Presents a fixed-size dialog for general import options and edits a private copy of the caller's
 * ImportCriteria. The constructor copies every field, access right modes and admin flags included,
 * then builds the controls and loads them from the copy. OK writes the controls back into the
 * copy, bounding the pause and defaulting an empty folder, and closes with an OK result; Cancel
 * only closes. The caller's object is never written, so the choices reach it only if it reads
 * Criteria after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    [LocalizableString]
    public enum XtraFormImportOptionsStringId
    {
        [DefaultString("Import Options")]
        Caption,
        [DefaultString("Show the stack trace of each error in the error log")]
        ShowStackTrack,
        [DefaultString("Do not update a document that already exists")]
        DoNotUpdateSameDoc,
        [DefaultString("Import the local net total as given in the file")]
        ImportLocalNetTotal,
        [DefaultString("Allow bypassing the tax transaction severity")]
        AllowByPassTaxTransSeverity,
        [DefaultString("Pause after each record (milliseconds):")]
        SleepTime,
        [DefaultString("Working folder:")]
        ProcessDirectory,
        [DefaultString("OK")]
        OK,
        [DefaultString("Cancel")]
        Cancel
    }

    /// <summary>
    /// The import options of the import form (ImportCriteria but the access right modes, which
    /// XtraFormAccessRightOption sets). It edits a copy: Criteria is the given criteria with the
    /// choices made, taken by the caller only on OK, so Cancel leaves the caller's criteria as it was.
    /// </summary>
    public class XtraFormImportOptions : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly ImportCriteria myCriteria;
        private CheckEdit chkedtShowStackTrack;
        private CheckEdit chkedtDoNotUpdateSameDoc;
        private CheckEdit chkedtImportLocalNetTotal;
        private CheckEdit chkedtAllowByPassTaxTransSeverity;
        private SpinEdit spinEdtSleepTime;
        private ButtonEdit btnEdtProcessDirectory;
        private SimpleButton sBtnOK;
        private SimpleButton sBtnCancel;

        public XtraFormImportOptions(DBSetting dbSetting, ImportCriteria criteria)
        {
            myDBSetting = dbSetting;
            myCriteria = new ImportCriteria();
            myCriteria.ShowStackTrack = criteria.ShowStackTrack;
            myCriteria.DoNotUpdateSameDoc = criteria.DoNotUpdateSameDoc;
            myCriteria.SleepTime = criteria.SleepTime;
            myCriteria.ProcessDirectory = criteria.ProcessDirectory;
            myCriteria.ImportLocalNetTotal = criteria.ImportLocalNetTotal;
            myCriteria.AllowByPassTaxTransSeverity = criteria.AllowByPassTaxTransSeverity;
            // Fields with no control on this form are copied too, so they pass through Criteria
            // unchanged.
            myCriteria.UserAccessRightUpdateMode = criteria.UserAccessRightUpdateMode;
            myCriteria.UserGroupAccessRightUpdateMode = criteria.UserGroupAccessRightUpdateMode;
            myCriteria.IncludeAdmin2 = criteria.IncludeAdmin2;
            myCriteria.IncludeAdmin3 = criteria.IncludeAdmin3;
            myCriteria.IncludeAdmins2 = criteria.IncludeAdmins2;
            myCriteria.IncludeAdmins3 = criteria.IncludeAdmins3;

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            // Each control starts from the copy, which at this point equals the caller's values.
            chkedtShowStackTrack.Checked = myCriteria.ShowStackTrack;
            chkedtDoNotUpdateSameDoc.Checked = myCriteria.DoNotUpdateSameDoc;
            chkedtImportLocalNetTotal.Checked = myCriteria.ImportLocalNetTotal;
            chkedtAllowByPassTaxTransSeverity.Checked = myCriteria.AllowByPassTaxTransSeverity;
            spinEdtSleepTime.Value = myCriteria.SleepTime;
            btnEdtProcessDirectory.Text = myCriteria.ProcessDirectory;
        }

        public ImportCriteria Criteria
        {
            // The same object on every call; after Cancel it still holds the values copied at
            // construction.
            get { return myCriteria; }
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Values reach the copy only here, so closing by Cancel, Escape or the close box
            // leaves it as constructed; a spin value of 2.7 is stored as 2 by the cast below, and
            // -5 as 0.
            myCriteria.ShowStackTrack = chkedtShowStackTrack.Checked;
            myCriteria.DoNotUpdateSameDoc = chkedtDoNotUpdateSameDoc.Checked;
            myCriteria.ImportLocalNetTotal = chkedtImportLocalNetTotal.Checked;
            myCriteria.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            // A negative pause means none, as the converters sleep only for a positive time.
            myCriteria.SleepTime = Math.Max(0, (int)spinEdtSleepTime.Value);
            // An emptied folder falls back to the temp path, as the import form does on opening.
            string folder = btnEdtProcessDirectory.Text.Trim();
            myCriteria.ProcessDirectory = folder.Length == 0 ? System.IO.Path.GetTempPath() : folder;
            // Setting DialogResult makes ShowDialog return OK once the form closes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnEdtProcessDirectory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser opens at the current text; if it is cancelled, the text stays as it
                // was.
                dialog.SelectedPath = btnEdtProcessDirectory.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    btnEdtProcessDirectory.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Lays the form out in code: the four checkboxes stack 26 pixels apart at tops 12, 38, 64
        /// and 90, followed by the pause row, the folder row and the two buttons. Enter presses OK
        /// and Escape presses Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            chkedtShowStackTrack = NewCheckEdit(XtraFormImportOptionsStringId.ShowStackTrack, 12);
            chkedtDoNotUpdateSameDoc = NewCheckEdit(XtraFormImportOptionsStringId.DoNotUpdateSameDoc, 38);
            chkedtImportLocalNetTotal = NewCheckEdit(XtraFormImportOptionsStringId.ImportLocalNetTotal, 64);
            chkedtAllowByPassTaxTransSeverity = NewCheckEdit(XtraFormImportOptionsStringId.AllowByPassTaxTransSeverity, 90);

            LabelControl lblSleepTime = new LabelControl();
            lblSleepTime.Text = Localizer.GetString(XtraFormImportOptionsStringId.SleepTime);
            lblSleepTime.Location = new Point(12, 122);
            spinEdtSleepTime = new SpinEdit();
            spinEdtSleepTime.Location = new Point(260, 119);
            spinEdtSleepTime.Size = new Size(100, 20);

            LabelControl lblProcessDirectory = new LabelControl();
            lblProcessDirectory.Text = Localizer.GetString(XtraFormImportOptionsStringId.ProcessDirectory);
            lblProcessDirectory.Location = new Point(12, 152);
            btnEdtProcessDirectory = new ButtonEdit();
            btnEdtProcessDirectory.Location = new Point(120, 149);
            btnEdtProcessDirectory.Size = new Size(300, 20);
            btnEdtProcessDirectory.ButtonClick += btnEdtProcessDirectory_ButtonClick;

            sBtnOK = new SimpleButton();
            sBtnOK.Text = Localizer.GetString(XtraFormImportOptionsStringId.OK);
            sBtnOK.Location = new Point(264, 186);
            sBtnOK.Click += sBtnOK_Click;
            sBtnCancel = new SimpleButton();
            sBtnCancel.Text = Localizer.GetString(XtraFormImportOptionsStringId.Cancel);
            sBtnCancel.Location = new Point(345, 186);
            sBtnCancel.DialogResult = DialogResult.Cancel;

            this.Text = Localizer.GetString(XtraFormImportOptionsStringId.Caption);
            this.ClientSize = new Size(432, 222);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = sBtnOK;
            this.CancelButton = sBtnCancel;
            this.Controls.AddRange(new Control[] { chkedtShowStackTrack, chkedtDoNotUpdateSameDoc, chkedtImportLocalNetTotal,
                chkedtAllowByPassTaxTransSeverity, lblSleepTime, spinEdtSleepTime, lblProcessDirectory, btnEdtProcessDirectory, sBtnOK, sBtnCancel });
        }

        /// <summary>
        /// All checkboxes share the left edge and the 408-pixel width, so their captions line up;
        /// only the caption and the top differ.
        /// </summary>
        private static CheckEdit NewCheckEdit(XtraFormImportOptionsStringId caption, int top)
        {
            CheckEdit checkEdit = new CheckEdit();
            checkEdit.Properties.Caption = Localizer.GetString(caption);
            checkEdit.Location = new Point(12, top);
            checkEdit.Size = new Size(408, 19);
            return checkEdit;
        }
    }
}
