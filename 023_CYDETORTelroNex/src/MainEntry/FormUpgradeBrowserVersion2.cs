using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// The upgrade window the login opens when the upgrade-notice service lists newer versions:
    /// the notices the service returned, the version in use, and Download, which opens the
    /// download address the service gave in the browser and closes with OK (the login then
    /// closes too, so the upgrade can run).
    /// </summary>
    public class FormUpgradeBrowserVersion2 : DevExpress.XtraEditors.XtraForm
    {
        private readonly string myUpgradeURL;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl lblCurrentVersion;
        private DevExpress.XtraEditors.SimpleButton sbtnDownload;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;

        /// <summary>
        /// upgradeURL is kept only for Download. The grid shows upgradeNoticeTable exactly as
        /// given.
        /// </summary>
        public FormUpgradeBrowserVersion2(DataTable upgradeNoticeTable, string upgradeURL, string currVersion, string currDBVersion, bool isExpress, bool is64Bit)
        {
            myUpgradeURL = upgradeURL;
            InitializeComponent();
            Icon = Application.Icon;
            // Shows the program version followed by the database version in brackets: "2.3" and
            // "1.86" give "2.3 (1.86)".
            lblCurrentVersion.Text = string.Format("{0} ({1})", currVersion, currDBVersion);
            gridControl1.DataSource = upgradeNoticeTable;
        }

        private void InitializeComponent()
        {
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblCurrentVersion = new DevExpress.XtraEditors.LabelControl();
            sbtnDownload = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            Panel panelBottom = new Panel();

            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            lblCurrentVersion.SetBounds(8, 12, 300, 16);
            sbtnDownload.Text = Localizer.GetString(FormUpgradeBrowserVersion2StringId.DownloadAction);
            sbtnDownload.SetBounds(400, 8, 88, 24);
            sbtnDownload.Click += new EventHandler(sbtnDownload_Click);
            sbtnClose.Text = "&Close";
            sbtnClose.SetBounds(496, 8, 88, 24);
            sbtnClose.DialogResult = DialogResult.Cancel;
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 40;
            panelBottom.Controls.AddRange(new Control[] { lblCurrentVersion, sbtnDownload, sbtnClose });

            Controls.Add(gridControl1);
            Controls.Add(panelBottom);
            CancelButton = sbtnClose;
            Name = "FormUpgradeBrowserVersion2";
            Text = "Upgrade";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(592, 360);
        }

        private void sbtnDownload_Click(object sender, EventArgs e)
        {
            // Without a download address, the error is shown and the window stays open with no
            // DialogResult, so the login does not close.
            if (string.IsNullOrEmpty(myUpgradeURL))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpgradeBrowserVersion2StringId.FailToGetUpgradeDownloadLink, ""));
                return;
            }
            try
            {
                // Passing an address to Process.Start opens it through the shell, normally in the
                // default browser. Any failure lands in the catch and keeps the window open.
                Process.Start(myUpgradeURL);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpgradeBrowserVersion2StringId.ErrorOnGettingUpgradeDownloadLink, ex.Message));
                return;
            }
            // OK closes this modal window only after the browser was started, which tells the
            // caller to close the login.
            DialogResult = DialogResult.OK;
        }
    }
}
