/*
 * Clears rich-text columns in many database tables that hold no visible text, behind a DevExpress
 * form that an admin starts with a button. The click handler checks the login, clears the result
 * memo, then calls CheckTableRichTextColumn once per fixed table/key/column triple, in sequence.
 * Each call loads the non-null values, sets those whose plain text is empty to database null,
 * saves the table, and adds one localized count line to the memo. The progress bar, the count
 * label and the memo are shared by all calls, and each call resets the bar through SetRecordCount
 * before it moves the bar with UpdateProgress. All work runs on the UI thread, so
 * Application.DoEvents is what lets the form repaint during a run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Needs a DBSetting at construction. It has no other public entry point, and its only action
    /// is the button click.
    /// </summary>
    public class FormSetRtfValueToNull : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once in the constructor and used for every load and save, so all tables are read
        /// from and written to the same database.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Taken from GetOrCreate with the same DBSetting. The click handler reads only its
        /// LoginUserID, for the admin check.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Released in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private Label lblAction;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private Label lblRecordCount;
        private Label label1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        /// <summary>
        /// Read-only memo used as the result log. It is emptied at the start of each run and gets
        /// one line per table/column pass, including passes that found nothing.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit mmEdtSQL;
        private Label label2;

        /// <summary>
        /// Builds the controls first, then stores the settings and the authentication object the
        /// click handler needs, then applies the application icon.
        /// </summary>
        public FormSetRtfValueToNull(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>
        /// Call this once per table before the row loop, so that row positions 1..count fill the
        /// bar exactly. For example, count 250 gives Maximum 250, Position 0 and the label "250".
        /// DoEvents lets the new values paint, because the caller keeps the UI thread busy.
        /// </summary>
        private void SetRecordCount(int count)
        {
            progressBarControl1.Properties.Maximum = count;
            progressBarControl1.Position = 0;
            lblRecordCount.Text = count.ToString();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// pos is the one-based row number, so the last row sets Position equal to the Maximum that
        /// SetRecordCount set, which is a full bar.
        /// </summary>
        private void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Table and column names are placed straight into the SQL text, so callers must pass plain
        /// identifiers; every caller here passes literals. Only the key column and the target
        /// column are loaded, and the key comes along with the rich-text value for the save.
        /// </summary>
        private void CheckTableRichTextColumn(string displayName, string tableName, string primaryKeyColName, string colName)
        {
            // With tableName "Debtor", primaryKeyColName "AccNo" and colName "Note", the query
            // becomes "SELECT AccNo, Note FROM Debtor WHERE Note IS NOT NULL". Rows that are
            // already null are never loaded or counted.
            using (DataTable dataTable = myDBSetting.GetDataTable(String.Format("SELECT {1}, {2} FROM {0} WHERE {2} IS NOT NULL", tableName, primaryKeyColName, colName), false))
            {
                int totalSetCnt = 0;
                // totalSetCnt counts only the rows changed to null, while totalCount counts every
                // non-null row checked. With 250 rows checked and 40 found empty, the two are 250
                // and 40.
                int totalCount = dataTable.Rows.Count;
                // With zero rows, the progress bar and the save are both skipped. The result line
                // is still written, with a count of 0.
                if (totalCount > 0)
                {
                    SetRecordCount(totalCount);
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow dataRow = dataTable.Rows[i];
                        // Passes i + 1 so the message and the bar use one-based positions that
                        // match the total.
                        UpdateProgress(Localizer.GetString(SetRtfValueToNullFormStringId.Checking, displayName, i + 1, totalCount), i + 1);
                        // The value is converted to plain text, and only that plain text decides
                        // the case, so a value with rich-text markup but no text content counts as
                        // empty.
                        string plainText = CYDETOR.Misc.Rtf.RichTextToPlainText(dataRow[colName].ToString());
                        // Non-empty values are left untouched, so the save only has changes for
                        // rows set to null here.
                        if (plainText.Length == 0)
                        {
                            // The edit is wrapped in BeginEdit/EndEdit so that the change to
                            // DBNull is committed on the row before the table is saved.
                            dataRow.BeginEdit();
                            dataRow[colName] = DBNull.Value;
                            dataRow.EndEdit();
                            totalSetCnt++;
                        }
                    }
                    // The save runs once per table, after all rows are checked. Its SELECT names
                    // the same two columns without the NOT NULL filter, and the DataTable loaded
                    // above is passed along with it.
                    myDBSetting.SimpleSaveDataTable(dataTable, String.Format("SELECT {1}, {2} FROM {0}", tableName, primaryKeyColName, colName));
                }
                // The line is written whether or not any rows changed, so the memo shows one entry
                // for every pass in the click handler.
                AppendLineToResult(Localizer.GetString(SetRtfValueToNullFormStringId.SetRTFToNull, totalSetCnt, displayName));
            }
        }

        /// <summary>
        /// The memo's lines are copied into a list, the new text is added, and the whole array is
        /// assigned back. Appending one line therefore rewrites every line already shown.
        /// </summary>
        private void AppendLineToResult(string text)
        {
            List<string> lines = new List<string>();
            lines.AddRange(mmEdtSQL.Lines);
            lines.Add(text);
            mmEdtSQL.Lines = lines.ToArray();
        }

        /// <summary>
        /// The login check ignores case, so "admin" also passes. Any other user gets an error and
        /// nothing is read or changed. There is no try/catch: each pass saves on its own, so if one
        /// pass throws, the earlier passes stay saved, the later ones never run, and the success
        /// message is not shown.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (String.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(SetRtfValueToNullFormStringId.ErrorMessage_AdminCanPerformThisFunc));
                return;
            }
            // Clears the log so that it only shows results from this run.
            mmEdtSQL.Lines = new string[0];

            // Passes run in the order listed. A table with two rich-text columns, such as Item,
            // gets one pass per column and so one load and one save each. Header tables are keyed
            // by DocKey and detail tables by DtlKey.
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ItemPackageFurtherDescription), "Package", "DocKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DebtorNote), "Debtor", "AccNo", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CreditorNote), "Creditor", "AccNo", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ItemNote), "Item", "ItemCode", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ItemFurtherDescription), "Item", "ItemCode", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ItemTypeNote), "ItemType", "ItemType", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ItemGroupNote), "ItemGroup", "ItemGroup", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.LocationNote), "Location", "Location", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PriceHistoryFurtherDescription), "IPHIST", "IPKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.SerialNumTransNote), "SerialNoTrans", "TransKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CashBookEntryNote), "CB", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CashBookEntryDetFurtherDesc), "CBDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.JournalEntryNote), "JE", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.JournalEntryDetFurtherDesc), "JEDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARInvoiceNote), "ARInvoice", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARDebitNoteNote), "ARDN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARCreditNoteNote), "ARCN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARPaymentNote), "ARPayment", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARRefundNote), "ARRefund", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARAndAPContraNote), "ARAPContra", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ARDeposit), "ARDeposit", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.APInvoiceNote), "APInvoice", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.APDebitNoteNote), "APDN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.APCreditNoteNote), "APCN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.APPaymentNote), "APPayment", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.APRefundNote), "APRefund", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.APDeposit), "APDeposit", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.QuotationNote), "QT", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.QuotationDetFurtherDesc), "QTDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.SalesOrderNote), "SO", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.SalesOrderDetFurtherDesc), "SODTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DeliveryOrderNote), "DO", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DeliveryOrderDetFurtherDesc), "DODTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.InvoiceNote), "IV", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.InvoiceDetFurtherDesc), "IVDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CashSaleNote), "CS", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CashSaleDetFurtherDesc), "CSDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CreditNoteNote), "CN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CreditNoteDetFurtherDesc), "CNDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DebitNoteNote), "DN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DebitNoteDetFurtherDesc), "DNDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CancelSONote), "XS", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CancelSODetFurtherDesc), "XSDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DeliveryReturnNote), "DR", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.DeliveryReturnDetFurtherDesc), "DRDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ConsignmentNote), "CSGN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.ConsignmentDetFurtherDesc), "CSGNDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.RequestQuotationNote), "RQ", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.RequestQuotationDetFurtherDesc), "RQDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PurchaseOrderNote), "PO", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PurchaseOrderDetFurtherDesc), "PODTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.GoodsReceivedNoteNote), "GR", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.GoodsReceivedNoteDetFurtherDesc), "GRDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PurchaseInvoiceNote), "PI", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PurchaseInvoiceDetFurtherDesc), "PIDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CashPurchaseNote), "CP", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CashPurchaseDetFurtherDesc), "CPDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PurchaseReturnNote), "PR", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.PurchaseReturnDetFurtherDesc), "PRDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CancelPONote), "XP", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.CancelPODetFurtherDesc), "XPDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.GoodsReturnNote), "GT", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.GoodsReturnDetFurtherDesc), "GTDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.SupplierConsignmentNote), "SupplierCSGN", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.SupplierConsignmentDetFurtherDesc), "SupplierCSGNDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockAdjustmentNote), "ADJ", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockAdjustmentDetFurtherDesc), "ADJDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockIssueNote), "ISS", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockIssueDetFurtherDesc), "ISSDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockReceiveNote), "RCV", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockReceiveDetFurtherDesc), "RCVDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockTransferNote), "XFER", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockTransferDetFurtherDesc), "XFERDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockWriteOffNote), "WOFF", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockWriteOffDetailFurtherDesc), "WOFFDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockUOMConversionNote), "UOMConv", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockUpdateCostNote), "UpdateCost", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockAssemblyOrderNote), "ASMOrder", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockAssemblyOrderDetFurtherDesc), "ASMOrderDTL", "DtlKey", "FurtherDescription");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockAssemblyNote), "ASM", "DocKey", "Note");
            CheckTableRichTextColumn(Localizer.GetString(SetRtfValueToNullFormStringId.StockAssemblyDetFurtherDesc), "ASMDTL", "DtlKey", "FurtherDescription");
            // Reached only after every pass above has returned, so the message means all listed
            // columns were processed.
            CYDETOR.Application.AppMessage.ShowMessage(Localizer.GetString(SetRtfValueToNullFormStringId.ShowMessage_OperationSuccessful));
        }

        /// <summary>
        /// The base Dispose still runs after the container is released, whatever value disposing
        /// has.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their localized layout from resources. The button's
        /// Click handler is the only event wired here. The memo is made read-only so the user
        /// cannot edit the result log, and the BeginInit/EndInit pairs bracket the setup of the
        /// DevExpress properties.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSetRtfValueToNull));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.lblAction = new Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new Label();
            this.label1 = new Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.mmEdtSQL = new DevExpress.XtraEditors.MemoEdit();
            this.label2 = new Label();
            ((ISupportInitialize)this.progressBarControl1.Properties).BeginInit();
            ((ISupportInitialize)this.mmEdtSQL.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
            this.progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
            this.progressBarControl1.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("progressBarControl1.Properties.Appearance.GradientMode");
            this.progressBarControl1.Properties.Appearance.Image = (Image)resources.GetObject("progressBarControl1.Properties.Appearance.Image");
            this.progressBarControl1.Properties.AppearanceDisabled.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.GradientMode");
            this.progressBarControl1.Properties.AppearanceDisabled.Image = (Image)resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.Image");
            this.progressBarControl1.Properties.AppearanceFocused.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("progressBarControl1.Properties.AppearanceFocused.GradientMode");
            this.progressBarControl1.Properties.AppearanceFocused.Image = (Image)resources.GetObject("progressBarControl1.Properties.AppearanceFocused.Image");
            this.progressBarControl1.Properties.AppearanceReadOnly.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.GradientMode");
            this.progressBarControl1.Properties.AppearanceReadOnly.Image = (Image)resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.Image");
            this.progressBarControl1.Properties.AutoHeight = (bool)resources.GetObject("progressBarControl1.Properties.AutoHeight");
            // 
            // mmEdtSQL
            // 
            resources.ApplyResources(this.mmEdtSQL, "mmEdtSQL");
            this.mmEdtSQL.Name = "mmEdtSQL";
            this.mmEdtSQL.Properties.AccessibleDescription = resources.GetString("mmEdtSQL.Properties.AccessibleDescription");
            this.mmEdtSQL.Properties.AccessibleName = resources.GetString("mmEdtSQL.Properties.AccessibleName");
            this.mmEdtSQL.Properties.Appearance.Font = (Font)resources.GetObject("mmEdtSQL.Properties.Appearance.Font");
            this.mmEdtSQL.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("mmEdtSQL.Properties.Appearance.GradientMode");
            this.mmEdtSQL.Properties.Appearance.Image = (Image)resources.GetObject("mmEdtSQL.Properties.Appearance.Image");
            this.mmEdtSQL.Properties.Appearance.Options.UseFont = true;
            this.mmEdtSQL.Properties.NullValuePrompt = resources.GetString("mmEdtSQL.Properties.NullValuePrompt");
            this.mmEdtSQL.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("mmEdtSQL.Properties.NullValuePromptShowForEmptyValue");
            this.mmEdtSQL.Properties.ReadOnly = true;
            this.mmEdtSQL.UseOptimizedRendering = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormSetRtfValueToNull
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mmEdtSQL);
            this.Controls.Add(this.lblAction);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetRtfValueToNull";
            this.SizeGripStyle = SizeGripStyle.Hide;
            ((ISupportInitialize)this.progressBarControl1.Properties).EndInit();
            ((ISupportInitialize)this.mmEdtSQL.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
