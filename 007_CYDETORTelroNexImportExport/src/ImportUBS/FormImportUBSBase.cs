using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// The window shared by the two UBS 9.1 imports Management Studio opens (FormImportUBSAcc,
    /// FormImportUBSStock; each is made with the book's DBSetting and shown as a dialog): the UBS
    /// data folder, what to import, the text encoding of the UBS tables, whether '/' in codes
    /// becomes '-', and a progress line fed by the importer's SetRecordCount and UpdateProgress
    /// callbacks. Import runs the importer on this thread (the bar moves through DoEvents); the
    /// window cannot be closed while it runs. Laid out plainly after the fix windows with a
    /// progress bar (031 FormFixPartialTransferedIncorrectDocNo).
    /// </summary>
    public abstract class FormImportUBSBase : DevExpress.XtraEditors.XtraForm
    {
        protected DBSetting myDBSetting;
        private bool myIsImporting;

        private LabelControl labelFolder;
        private TextEdit textEditFolder;
        private SimpleButton sbtnBrowse;
        protected GroupControl groupOptions;
        private LabelControl labelEncoding;
        private ComboBoxEdit cbEncoding;
        private CheckEdit checkEditUseHyphen;
        private LabelControl lblAction;
        private ProgressBarControl progressBarControl1;
        private SimpleButton sbtnImport;
        private SimpleButton sbtnClose;

        protected FormImportUBSBase(DBSetting dbSetting, string caption)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            myDBSetting = dbSetting;
            InitializeComponent();
            this.Text = caption;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>The UBS data folder chosen.</summary>
        protected string DataFolder
        {
            get { return textEditFolder.Text.Trim(); }
        }

        /// <summary>The encoding of the UBS tables' texts (Unicode, GB or BIG5).</summary>
        protected Encoding DataEncoding
        {
            get { return (Encoding)Math.Max(0, cbEncoding.SelectedIndex); }
        }

        protected bool UseHyphen
        {
            get { return checkEditUseHyphen.Checked; }
        }

        /// <summary>The message shown when no folder is given.</summary>
        protected abstract string SpecifyFolderMessage { get; }

        /// <summary>Whether at least one part is chosen for import.</summary>
        protected abstract bool HasImportOption { get; }

        /// <summary>A window's further checks of its options; false stops the import (it has said why).</summary>
        protected virtual bool ValidateOptions()
        {
            return true;
        }

        /// <summary>Runs the import with the callbacks given; it throws AppException when it refuses.</summary>
        protected abstract void RunImport(SetRecordCountDelegate setRecordCount, UpdateProgressDelegate updateProgress);

        /// <summary>Tells the user the import is done.</summary>
        protected abstract void ShowDone();

        /// <summary>Adds an option check box to the options group, one a line.</summary>
        protected CheckEdit AddOption(string name, string caption, bool isChecked)
        {
            CheckEdit check = new CheckEdit();
            check.Name = name;
            check.Text = caption;
            check.Checked = isChecked;
            check.Location = new Point(12, 24 + 24 * CountOptionLines());
            check.Width = 360;
            groupOptions.Controls.Add(check);
            return check;
        }

        /// <summary>The next free line of the options group.</summary>
        protected int CountOptionLines()
        {
            return groupOptions.Controls.Count;
        }

        private void sbtnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = DataFolder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textEditFolder.Text = dialog.SelectedPath;
            }
        }

        private void sbtnImport_Click(object sender, EventArgs e)
        {
            if (DataFolder.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, SpecifyFolderMessage);
                return;
            }
            if (!HasImportOption)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_SpecifyOneImportOption));
                return;
            }
            if (!ValidateOptions())
                return;

            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            myIsImporting = true;
            sbtnImport.Enabled = false;
            sbtnClose.Enabled = false;
            try
            {
                RunImport(new SetRecordCountDelegate(SetRecordCount), new UpdateProgressDelegate(UpdateProgress));
                lblAction.Text = "";
                ShowDone();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (System.Data.Common.DbException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                // Raised by OleDb where no OLE DB provider can be had (no Visual FoxPro provider).
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                myIsImporting = false;
                sbtnImport.Enabled = true;
                sbtnClose.Enabled = true;
                Cursor.Current = savedCursor;
            }
        }

        private void SetRecordCount(int count)
        {
            progressBarControl1.Properties.Maximum = Math.Max(0, count);
            progressBarControl1.Position = 0;
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>The window stays open while an import runs.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (myIsImporting)
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelFolder = new LabelControl();
            this.textEditFolder = new TextEdit();
            this.sbtnBrowse = new SimpleButton();
            this.groupOptions = new GroupControl();
            this.labelEncoding = new LabelControl();
            this.cbEncoding = new ComboBoxEdit();
            this.checkEditUseHyphen = new CheckEdit();
            this.lblAction = new LabelControl();
            this.progressBarControl1 = new ProgressBarControl();
            this.sbtnImport = new SimpleButton();
            this.sbtnClose = new SimpleButton();

            this.labelFolder.Text = "UBS Data Folder";
            this.labelFolder.Location = new Point(12, 15);
            this.textEditFolder.Name = "textEditFolder";
            this.textEditFolder.Location = new Point(110, 12);
            this.textEditFolder.Size = new Size(300, 20);
            this.sbtnBrowse.Text = "...";
            this.sbtnBrowse.Location = new Point(416, 10);
            this.sbtnBrowse.Size = new Size(30, 24);
            this.sbtnBrowse.Click += new EventHandler(this.sbtnBrowse_Click);

            this.groupOptions.Text = "Import";
            this.groupOptions.Location = new Point(12, 44);
            this.groupOptions.Size = new Size(434, 176);

            this.labelEncoding.Text = "Data Encoding";
            this.labelEncoding.Location = new Point(12, 233);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Location = new Point(110, 230);
            this.cbEncoding.Size = new Size(120, 20);
            // In the order of the UBS import's Encoding.
            this.cbEncoding.Properties.Items.AddRange(new object[] { "Unicode", "GB", "BIG5" });
            this.cbEncoding.SelectedIndex = 0;
            this.checkEditUseHyphen.Name = "checkEditUseHyphen";
            this.checkEditUseHyphen.Text = "Replace '/' with '-' in codes";
            this.checkEditUseHyphen.Location = new Point(240, 230);
            this.checkEditUseHyphen.Width = 206;

            this.lblAction.Location = new Point(12, 264);
            this.lblAction.Text = "";
            this.progressBarControl1.Location = new Point(12, 284);
            this.progressBarControl1.Size = new Size(434, 18);

            this.sbtnImport.Text = "Import";
            this.sbtnImport.Location = new Point(276, 314);
            this.sbtnImport.Size = new Size(80, 24);
            this.sbtnImport.Click += new EventHandler(this.sbtnImport_Click);
            this.sbtnClose.Text = "Close";
            this.sbtnClose.Location = new Point(366, 314);
            this.sbtnClose.Size = new Size(80, 24);
            this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);

            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.textEditFolder);
            this.Controls.Add(this.sbtnBrowse);
            this.Controls.Add(this.groupOptions);
            this.Controls.Add(this.labelEncoding);
            this.Controls.Add(this.cbEncoding);
            this.Controls.Add(this.checkEditUseHyphen);
            this.Controls.Add(this.lblAction);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.sbtnImport);
            this.Controls.Add(this.sbtnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(458, 350);
        }
    }
}
