// Written for round 14: the shared shape of Management Studio's fix windows that FormStudio opens
// and that are not part of the project (FormFixBankTrans, FormRepostGLARAPTrans,
// FormRecompressGLTransactionIDTrash). Modelled on FormFixPartialTransferedIncorrectDocNo and
// FormRepostSalesPurchaseStockTrans: the ADMIN-only rule, transaction date checking switched off
// while a fix runs, a progress bar with the current action and the record count, and a plain
// layout (the designer resources are not in the tree) with optional date range, options and
// buttons in rows under the header.

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormFixProgress : DevExpress.XtraEditors.XtraForm
    {
        protected DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;

        protected CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        protected DevExpress.XtraEditors.PanelControl panelControl1;
        protected DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label lblAction;
        protected System.Windows.Forms.Label lblRecordCount;
        protected DevExpress.XtraEditors.DateEdit edtFromDate;
        protected DevExpress.XtraEditors.DateEdit edtToDate;
        private int myNextRowTop = 8;

        /// <summary>For the designer only.</summary>
        protected FormFixProgress()
        {
            InitializeComponent();
        }

        protected FormFixProgress(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        private void InitializeComponent()
        {
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAction = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.panelHeader1.Dock = DockStyle.Top;
            this.panelHeader1.Height = 56;
            this.panelHeader1.Name = "panelHeader1";
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";

            this.label1.Text = "Record Count:";
            this.label1.Name = "label1";
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblAction.Name = "lblAction";
            this.progressBarControl1.Name = "progressBarControl1";

            this.ClientSize = new System.Drawing.Size(480, 200);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts a control on the next row of the plain layout, with a caption to its left when one
        /// is given, and grows the window to fit.
        /// </summary>
        protected void AddRow(string caption, Control control, int height = 22)
        {
            int left = 12;
            if (caption != null)
            {
                Label captionLabel = new Label();
                captionLabel.Text = caption;
                captionLabel.SetBounds(left, myNextRowTop + 3, 110, 18);
                panelControl1.Controls.Add(captionLabel);
                left += 116;
            }
            control.SetBounds(left, myNextRowTop, 456 - left, height);
            panelControl1.Controls.Add(control);
            myNextRowTop += height + 6;
        }

        protected DevExpress.XtraEditors.CheckEdit AddOption(string name, string text, bool isChecked)
        {
            DevExpress.XtraEditors.CheckEdit option = new DevExpress.XtraEditors.CheckEdit();
            option.Name = name;
            option.Text = text;
            option.Checked = isChecked;
            AddRow(null, option, 20);
            return option;
        }

        /// <summary>Options two to a row, in the order given.</summary>
        protected DevExpress.XtraEditors.CheckEdit[] AddOptions(bool isChecked, params string[] texts)
        {
            DevExpress.XtraEditors.CheckEdit[] options = new DevExpress.XtraEditors.CheckEdit[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                options[i] = new DevExpress.XtraEditors.CheckEdit();
                options[i].Text = texts[i];
                options[i].Checked = isChecked;
                options[i].SetBounds(i % 2 == 0 ? 12 : 240, myNextRowTop, 216, 20);
                panelControl1.Controls.Add(options[i]);
                if (i % 2 == 1 || i == texts.Length - 1)
                    myNextRowTop += 26;
            }
            return options;
        }

        /// <summary>
        /// As in the sibling repost windows, the tax transaction severity bypass shows only when
        /// tax types are in use; hidden, it stays unticked, so the commands get false.
        /// </summary>
        protected DevExpress.XtraEditors.CheckEdit AddByPassTaxOption()
        {
            DevExpress.XtraEditors.CheckEdit option = AddOption("chkedtAllowByPassTaxTransSeverity", "Allow bypass tax transaction severity", false);
            option.Visible = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());
            return option;
        }

        protected DevExpress.XtraEditors.SimpleButton AddButton(string name, string text, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Name = name;
            button.Text = text;
            button.Click += click;
            AddRow(null, button, 26);
            return button;
        }

        /// <summary>
        /// The From and To dates of the documents to run over, both starting at today as in
        /// FormRepostSalesPurchaseStockTrans, with the system's Date format.
        /// </summary>
        protected void AddDateRange()
        {
            edtFromDate = new DevExpress.XtraEditors.DateEdit();
            edtFromDate.Name = "edtFromDate";
            edtToDate = new DevExpress.XtraEditors.DateEdit();
            edtToDate.Name = "edtToDate";
            AddRow("From Date", edtFromDate);
            AddRow("To Date", edtToDate);
            edtFromDate.DateTime = DateTime.Today;
            edtToDate.DateTime = DateTime.Today;
            if (myDBSetting != null)
            {
                new XtraUtils.FormControlUtil(myDBSetting).SetupRepositoryItem(edtFromDate.Properties, "Date");
                new XtraUtils.FormControlUtil(myDBSetting).SetupRepositoryItem(edtToDate.Properties, "Date");
            }
        }

        /// <summary>The progress rows go last, under the window's own rows.</summary>
        protected void AddProgressRows()
        {
            AddRow(null, lblAction, 18);
            AddRow(null, progressBarControl1, 20);
            label1.SetBounds(12, myNextRowTop, 100, 18);
            lblRecordCount.SetBounds(116, myNextRowTop, 100, 18);
            panelControl1.Controls.Add(label1);
            panelControl1.Controls.Add(lblRecordCount);
            myNextRowTop += 24;
            this.ClientSize = new System.Drawing.Size(480, panelHeader1.Height + myNextRowTop + 8);
        }

        /// <summary>
        /// Only the login ID ADMIN, compared case-insensitively, may run a fix; anyone else gets
        /// the window's own error text and nothing is changed.
        /// </summary>
        protected bool CheckAdmin(Enum errorMessageId)
        {
            if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(errorMessageId));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a fix with transaction date checking off, so documents dated in any period can be
        /// saved again, and shows the success text when it ends. An AppException stops the run
        /// with its message; what was saved before it stays saved.
        /// </summary>
        protected void RunFix(Enum successMessageId, Action fix)
        {
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            fiscalYear.DisableTransactionDateChecking();
            try
            {
                fix();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            finally
            {
                fiscalYear.EnableTransactionDateChecking();
            }
            AppMessage.ShowMessage(Localizer.GetString(successMessageId));
        }

        protected void SetRecordCount(int count)
        {
            progressBarControl1.Properties.Maximum = count;
            progressBarControl1.Position = 0;
            lblRecordCount.Text = count.ToString();
            System.Windows.Forms.Application.DoEvents();
        }

        protected void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Reads the DocKey and DocNo of the documents the query selects and hands each key to
        /// repost, with the window's action text for its DocNo on the progress line. The list is
        /// read before the first save.
        /// </summary>
        protected void ForEachDocument(string sql, Enum actionId, Action<long> repost, params SqlParameter[] parameters)
        {
            DataTable tb = myDBSetting.GetDataTable(sql, false, parameters);
            SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                UpdateProgress(Localizer.GetString(actionId, row["DocNo"].ToString()), i++);
                repost(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
        }

        /// <summary>
        /// The documents of a table dated within the window's date range (@FromDate and @ToDate,
        /// both inclusive) that also meet the condition, when one is given.
        /// </summary>
        protected void ForEachDocumentInRange(string table, Enum actionId, Action<long> repost, string condition = null)
        {
            ForEachDocument("SELECT DocKey, DocNo FROM " + table + " WHERE " + (condition == null ? "" : condition + " AND ") + "DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo",
                actionId, repost, new SqlParameter("@FromDate", edtFromDate.DateTime.Date), new SqlParameter("@ToDate", edtToDate.DateTime.Date));
        }
    }
}
