/*
 * Finds serial numbers with zero quantity and no transaction, lists them with a tick box each, and
 * deletes the ticked ones. Search has the ClearNoTransactionSerialNumber helper fill the grid's
 * table with zero-quantity serials and a second table with their transactions, then drops every
 * serial a transaction covers. Confirm removes ticked rows from the grid and passes their serial
 * and item codes to the helper in one call. Both loops run on the UI thread and call DoEvents, so
 * flags set by button clicks are seen between rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
namespace CYDETOR.TelroNex.Tools
{
	[SingleInstanceThreadForm]
	public class FormClearNoTransactionSerialNumber : DevExpress.XtraEditors.XtraForm
	{
		#region Private Members
        private DBSetting myDBSetting;
        private ClearNoTransactionSerialNumber myClearSN;
        /// <summary>
        /// The helper's DataTableSerialNo, bound to the grid; search fills it and confirm deletes
        /// from it.
        /// </summary>
        private DataTable myDataTableSN;
        /// <summary>
        /// Set while confirm runs; it blocks a second confirm and makes Close ask before closing.
        /// </summary>
        private bool isInClearProcess = false;
        /// <summary>
        /// Set when the user agrees to stop a running clear; the confirm loop checks it before each
        /// row.
        /// </summary>
        private bool isCancelProcess = false;
        /// <summary>
        /// Set by Cancel Search; read by the search loop after each row and by its finally block to
        /// skip the final percentage.
        /// </summary>
        private bool isCancelSearch = false;
        #endregion
        #region Designer Members
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gCtlSN;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSN;
        private DevExpress.XtraEditors.SimpleButton sBtnConfirm;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemChkedtTick;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton sBtnSearch;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.LabelControl lblPercentage;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lblPercentage2;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl2;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        #endregion
        #region Constructor
        public FormClearNoTransactionSerialNumber(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myClearSN = new ClearNoTransactionSerialNumber(dbSetting);
            // Confirm stays off until a search has finished.
            this.sBtnConfirm.Enabled = false;
            // Starts short so only the filter area shows; search grows it to 720. Both heights are
            // at 96 DPI and scaled by CalcNewY.
            this.Height = CalcNewY(186);
            myDataTableSN = myClearSN.DataTableSerialNo;
            gCtlSN.DataSource = myDataTableSN;
            InitializeUserControl();
        }
        #endregion
        #region InitializeUserControl
        private void InitializeUserControl()
        {
            // The selector receives the helper's StockItemFilter together with the database
            // setting.
            this.ucItemSelector1.Initialize(myDBSetting, myClearSN.StockItemFilter);
        }
        #endregion
        #region sBtnSearch_Click
        private void sBtnSearch_Click(object sender, EventArgs e)
        {
            Cursor sCursor = Cursor.Current;
            try
            {
                // The caption is the state. Start Search runs a whole search. Cancel Search only
                // sets the flag the running loop polls. A cancel click can only arrive through
                // that loop's DoEvents while the first call is still running.
                if (this.sBtnSearch.Text.ToString() == "Start Search >>")
                {
                    this.Height = CalcNewY(720);
                    myDataTableSN.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    SearchNonTransSerialNumber();
                    return;
                }
                if (this.sBtnSearch.Text.ToString() == "Cancel Search >>")
                {
                    isCancelSearch = true;
                    return;
                }
            }
            finally
            {
                // Runs on every click, cancel clicks included, so each click logs an activity
                // entry.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.RunningClearNoTransactionSerialNumber, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
                Cursor.Current = sCursor;
            }
        }
        #endregion
        #region sBtnConfirm_Click
        private void sBtnConfirm_Click(object sender, EventArgs e)
        {
            Cursor sCursor = Cursor.Current;

            // Pushes a pending grid edit, such as a tick just clicked, into the table before it is
            // read.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvSN);
            if (myDataTableSN == null) return;
            if (myDataTableSN.Rows.Count == 0) return;
            // The check editor writes 'T' or 'F' into Tick.
            DataRow[] tickSNRow = myDataTableSN.Select("Tick='T'");
            if (tickSNRow.Length == 0) return;

            // Snapshot used to restore the grid if the delete throws AppException.
            DataTable dtBack = myDataTableSN.Copy();
            if (isInClearProcess) return;
            try
            {
                List<string[]> dataList = new List<string[]>();
                isInClearProcess = true;
                Cursor.Current = Cursors.WaitCursor;

                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ClearNoTransSNStringId.ConfirmMessage_ClearSelectedSN)))
                {
                    return;
                }

                // Maximum is the ticked count, so with 4 ticked rows each deletion adds 25%.
                progressBarControl1.Properties.Maximum = tickSNRow.Length;
                progressBarControl1.Position = 0;
                sBtnSearch.Enabled = false;
                foreach (DataRow row in myDataTableSN.Rows)
                {
                    if (isCancelProcess)
                    {
                        return;
                    }
                    // Every row is visited, but only ticked rows are deleted and counted.
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Tick"]))
                    {
                        lblStatus.Text = Localizer.GetString(ClearNoTransSNStringId.ItemCodeAndSerialNum, row["ItemCode"].ToString(), row["SerialNumber"].ToString());
                        dataList.Add(new string[] { row["SerialNumber"].ToString(), row["ItemCode"].ToString() });
                        // The search's AcceptChanges leaves rows unchanged, so Delete only marks
                        // them and the foreach keeps going. The AcceptChanges after the loop
                        // removes them.
                        row.Delete();
                        progressBarControl1.Position += 1;
                        // Position 3 of maximum 4 gives 75.00%.
                        decimal decPercentage = (decimal)(progressBarControl1.Position / (decimal)progressBarControl1.Properties.Maximum * 100);
                        this.lblPercentage.Text = decPercentage.ToString("n2") + "%";
                        // Lets the grid repaint and a Close click run between rows.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                myDataTableSN.AcceptChanges();
                // Reached only when the loop ends without a stop, so a stopped clear deletes
                // nothing in the database. Each entry is {SerialNumber, ItemCode}.
                myClearSN.DeleteSerialNumber(dataList);
                AppMessage.ShowMessage(Localizer.GetString(ClearNoTransSNStringId.ShowMessage_CompletedProcess));
                return;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // Rebinds the snapshot, so the grid shows the rows and ticks from before the
                // attempt.
                myDataTableSN = dtBack;
                gCtlSN.DataSource = myDataTableSN;
                progressBarControl1.Position = 0;
                return;
            }
            finally
            {
                // Runs on every exit, including the early return when the user declines the
                // confirmation.
                sBtnSearch.Enabled = true;
                isInClearProcess = false;
                Cursor.Current = sCursor;
            }
        }
        #endregion
        #region sBtnClose_Click
        private void sBtnClose_Click(object sender, EventArgs e)
        {
            // During a clear, Yes sets the stop flag the confirm loop polls and closes the form.
            // No leaves the clear running.
            if (isInClearProcess)
            {
                isCancelProcess = AppMessage.ShowConfirmMessage(Localizer.GetString(ClearNoTransSNStringId.ConfirmMessage_StopRunningClearSNProcess));
                if (isCancelProcess)
                {
                    this.Close();
                    return;
                }
            }
            else
                this.Close();
        }
        #endregion
        #region SearchNonTransSerialNumber
        private void SearchNonTransSerialNumber()
        {
            Cursor sCursor = Cursor.Current;
            // Rows processed and row total; the finally block reads them to show the final
            // percentage.
            int inICNo = 0, inTotalICNo = 0;
            try
            {
                DataTable dt = new DataTable();
                Cursor.Current = Cursors.WaitCursor;
                this.sBtnSearch.Text = "Cancel Search >>";
                this.ucItemSelector1.Enabled = false;
                this.gCtlSN.Enabled = false;
                this.sBtnConfirm.Enabled = false;
                this.lblPercentage2.Text = "";

                isCancelSearch = false;
                // Off during the two helper queries, which don't poll the cancel flag. It is
                // turned back on for the per-row loop, where Cancel Search can take effect.
                this.sBtnSearch.Enabled = false;

                this.lblPercentage2.Text = "Searching item serial number...";
                myClearSN.GetZeroQtySerialNumber(myDataTableSN);

                this.lblPercentage2.Text = "Searching item serial number transaction...";
                myClearSN.GetZeroQtySerialNumberTrans(dt);

                this.sBtnSearch.Enabled = true;
                // Total taken after the fill and before any rows are removed.
                inTotalICNo = myDataTableSN.Rows.Count;
                progressBarControl2.Properties.Maximum = inTotalICNo;
                progressBarControl2.Position = 0;

                foreach (DataRow row in myDataTableSN.Rows)
                {
                    inICNo++;

                    // A serial is covered when it falls between FromSerialNo and ToSerialNo by
                    // string order, or equals FromSerialNo. For example, SN005 falls inside the
                    // range SN001–SN010.
                    string sFilter = String.Format("(FromSerialNo<='{0}' AND ToSerialNo>='{0}') OR FromSerialNo='{0}'", StringHelper.ToSingleQuoteString(row["SerialNumber"].ToString()));
                    // A serial with any matching transaction is not a candidate, so its row is
                    // dropped.
                    if (dt.Select(sFilter).Length != 0)
                    {
                        row.Delete();
                    }
                    // Checked after each row. The form may have been closed during DoEvents, or a
                    // cancel requested. Either way the progress is reset and the table emptied.
                    if (this.IsDisposed || isCancelSearch)
                    {
                        progressBarControl2.Properties.Maximum = 100;
                        progressBarControl2.Position = 0;
                        this.lblPercentage2.Text = "";
                        myDataTableSN.Clear();
                        return;
                    }
                    progressBarControl2.Position = inICNo;
                    // Row 50 of 200 shows "(50/200) 25.00%".
                    decimal decPercentage = CYDETOR.Data.Convert.ToDecimal(inICNo) / CYDETOR.Data.Convert.ToDecimal(inTotalICNo) * 100;
                    this.lblPercentage2.Text = "(" + inICNo + "/" + inTotalICNo + ") " + decPercentage.ToString("n2") + "%";
                    System.Windows.Forms.Application.DoEvents();
                }
                // Removes the rows marked deleted, leaving only serials without transactions.
                myDataTableSN.AcceptChanges();
                return;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                if (!this.IsDisposed)
                {
                    progressBarControl2.Position = 0;
                }
                return;
            }
            finally
            {
                // UI updates are skipped once the form is disposed.
                if (!this.IsDisposed)
                {
                    if (!isCancelSearch)
                    {
                        // A search that found nothing shows 100% rather than dividing by zero.
                        decimal decPercentage = inTotalICNo == 0 ? 100 : (CYDETOR.Data.Convert.ToDecimal(inICNo) / CYDETOR.Data.Convert.ToDecimal(inTotalICNo) * 100);
                        this.lblPercentage2.Text = "(" + inICNo + "/" + inTotalICNo + ") " + decPercentage.ToString("n2") + "%";
                    }
                    this.sBtnSearch.Text = "Start Search >>";
                    this.gCtlSN.Enabled = true;
                    this.ucItemSelector1.Enabled = true;
                    // Confirm is enabled after any search, even a cancelled or failed one.
                    this.sBtnConfirm.Enabled = true;
                }
                Cursor.Current = sCursor;
            }
        }
        #endregion
        #region CalcNewY
        private int CalcNewY(int y)
		{
			// Scales a height designed at 96 DPI by AutoScaleDimensions.Height: at 120, 720
			// becomes 900.
			return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96));
		}
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClearNoTransactionSerialNumber));
            this.gCtlSN = new DevExpress.XtraGrid.GridControl();
            this.gvSN = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemChkedtTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sBtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.lblPercentage = new DevExpress.XtraEditors.LabelControl();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblPercentage2 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl2 = new DevExpress.XtraEditors.ProgressBarControl();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemChkedtTick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gCtlSN
            // 
            this.gCtlSN.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlSN.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlSN.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlSN.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlSN.EmbeddedNavigator.Buttons.Remove.Visible = false;
            resources.ApplyResources(this.gCtlSN, "gCtlSN");
            this.gCtlSN.MainView = this.gvSN;
            this.gCtlSN.Name = "gCtlSN";
            this.gCtlSN.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemChkedtTick});
            this.gCtlSN.UseEmbeddedNavigator = true;
            this.gCtlSN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSN});
            // 
            // gvSN
            // 
            this.gvSN.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colItemCode,
            this.colSerialNo});
            this.gvSN.GridControl = this.gCtlSN;
            this.gvSN.Name = "gvSN";
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemChkedtTick;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            // 
            // repositoryItemChkedtTick
            // 
            resources.ApplyResources(this.repositoryItemChkedtTick, "repositoryItemChkedtTick");
            this.repositoryItemChkedtTick.Name = "repositoryItemChkedtTick";
            this.repositoryItemChkedtTick.ValueChecked = "T";
            this.repositoryItemChkedtTick.ValueUnchecked = "F";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colSerialNo
            // 
            resources.ApplyResources(this.colSerialNo, "colSerialNo");
            this.colSerialNo.FieldName = "SerialNumber";
            this.colSerialNo.Name = "colSerialNo";
            this.colSerialNo.OptionsColumn.AllowEdit = false;
            this.colSerialNo.OptionsColumn.ReadOnly = true;
            // 
            // sBtnConfirm
            // 
            resources.ApplyResources(this.sBtnConfirm, "sBtnConfirm");
            this.sBtnConfirm.Name = "sBtnConfirm";
            this.sBtnConfirm.Click += new System.EventHandler(this.sBtnConfirm_Click);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // sBtnSearch
            // 
            this.sBtnSearch.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnSearch.Appearance.ForeColor")));
            this.sBtnSearch.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sBtnSearch, "sBtnSearch");
            this.sBtnSearch.Name = "sBtnSearch";
            this.sBtnSearch.Click += new System.EventHandler(this.sBtnSearch_Click);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lblPercentage
            // 
            resources.ApplyResources(this.lblPercentage, "lblPercentage");
            this.lblPercentage.Name = "lblPercentage";
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // lblPercentage2
            // 
            resources.ApplyResources(this.lblPercentage2, "lblPercentage2");
            this.lblPercentage2.Name = "lblPercentage2";
            // 
            // progressBarControl2
            // 
            resources.ApplyResources(this.progressBarControl2, "progressBarControl2");
            this.progressBarControl2.Name = "progressBarControl2";
            // 
            // ucItemSelector1
            // 
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // FormClearNoTransactionSerialNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.ucItemSelector1);
            this.Controls.Add(this.lblPercentage2);
            this.Controls.Add(this.progressBarControl2);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.sBtnClose);
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.sBtnSearch);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.sBtnConfirm);
            this.Controls.Add(this.gCtlSN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormClearNoTransactionSerialNumber";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemChkedtTick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
