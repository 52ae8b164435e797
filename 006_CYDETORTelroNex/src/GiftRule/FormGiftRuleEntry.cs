/*
 * Builds its editors in code, one labelled row per field, fills them from the entity's row, and
 * enables them according to the entity's Action. Edits reach the entity through StoreFields, which
 * both save and close call before their checks. The Name and Total editors also push their values
 * as soon as focus leaves them, so the status line can show the year's running total. Save runs
 * ValidateAndConfirm on the stored values and hands the entity to the command. The Edit button
 * switches a viewed document into edit mode through the entity and then reapplies the mode.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GiftRule
{
    /// <summary>
    /// Entry window of one gift rule document (GST on gifts to one recipient: once the year's
    /// gifts to a name pass RM500, GiftRuleCommand posts the GST to a journal entry). It is opened
    /// by FormGiftRuleCmd.StartEntryForm through ThreadForm with the setting and the entity, in
    /// New, Edit or View mode; it exists nowhere else in the tree and is written from those calls,
    /// the entity's columns and FormGiftRuleEntryStringId's texts. The fields edit the entity's
    /// row; Save checks the name, the document date, the currency rate, asks before saving a zero
    /// total, before the save that takes the year past RM500 and before one that drops a posted
    /// year to RM500 or less, then saves through GiftRuleCommand.SaveGift (which numbers the
    /// document and posts or cancels the journal entry).
    /// </summary>
    public class FormGiftRuleEntry : XtraForm
    {
        /// <summary>
        /// The yearly gift total above which the save asks for confirmation; a total of exactly 500
        /// does not count as passing it.
        /// </summary>
        private const decimal GSTThreshold = 500m;

        private readonly DBSetting myDBSetting;
        /// <summary>
        /// The document being shown; the form reads and writes its row directly and never replaces
        /// it.
        /// </summary>
        private readonly GiftRuleEntity myEntity;

        private TextEdit txtDocNo;
        private DateEdit dateDocDate;
        private TextEdit txtName;
        private TextEdit txtAddress1;
        private TextEdit txtAddress2;
        private TextEdit txtAddress3;
        private TextEdit txtAddress4;
        private TextEdit txtPhone;
        private TextEdit txtEmail;
        private MemoEdit memoDescription;
        private TextEdit txtCurrencyCode;
        private CalcEdit calcCurrencyRate;
        private CalcEdit calcTotalAmount;
        private LabelControl lblStatus;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnClose;

        /// <summary>
        /// Fields are loaded before SetMode, so the status line that SetMode refreshes reads the
        /// entity's stored name and total.
        /// </summary>
        public FormGiftRuleEntry(DBSetting dbSetting, GiftRuleEntity entity)
        {
            myDBSetting = dbSetting;
            myEntity = entity;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            LoadFields();
            SetMode();
        }

        public GiftRuleEntity Entity
        {
            get { return myEntity; }
        }

        private void LoadFields()
        {
            // Address, contact and description columns are read from the row with ToString, so a
            // DBNull column shows as an empty field.
            DataRow r = myEntity.Row;
            txtDocNo.Text = myEntity.DocNo;
            dateDocDate.DateTime = myEntity.DocDate;
            txtName.Text = myEntity.Name;
            txtAddress1.Text = r["Address1"].ToString();
            txtAddress2.Text = r["Address2"].ToString();
            txtAddress3.Text = r["Address3"].ToString();
            txtAddress4.Text = r["Address4"].ToString();
            txtPhone.Text = r["Phone"].ToString();
            txtEmail.Text = r["EmailAddress"].ToString();
            memoDescription.Text = r["GiftDescription"].ToString();
            txtCurrencyCode.Text = myEntity.CurrencyCode;
            // Rate and total go through the data library's decimal conversion of the raw column
            // values.
            calcCurrencyRate.Value = CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]);
            calcTotalAmount.Value = CYDETOR.Data.Convert.ToDecimal(r["GiftTotalAmount"]);
        }

        /// <summary>Writes the fields into the entity's row (the command's column handler recomputes the home and tax amounts).</summary>
        private void StoreFields()
        {
            DataRow r = myEntity.Row;
            // The date is written straight to the row with its time part dropped, not through an
            // entity property.
            r["DocDate"] = dateDocDate.DateTime.Date;
            myEntity.Name = txtName.Text.Trim();
            myEntity.Address1 = txtAddress1.Text;
            myEntity.Address2 = txtAddress2.Text;
            myEntity.Address3 = txtAddress3.Text;
            myEntity.Address4 = txtAddress4.Text;
            myEntity.Phone = txtPhone.Text;
            myEntity.EmailAddress = txtEmail.Text;
            myEntity.GiftDescription = memoDescription.Text;
            // Name and currency code are trimmed. A name of only spaces therefore becomes empty
            // and fails the name check in ValidateAndConfirm.
            myEntity.CurrencyCode = txtCurrencyCode.Text.Trim();
            myEntity.CurrencyRate = calcCurrencyRate.Value;
            myEntity.GiftTotalAmount = calcTotalAmount.Value;
        }

        private void SetMode()
        {
            // Only New and Edit allow changes. Any other action, such as View, leaves every editor
            // and Save disabled and shows the Edit button instead.
            bool editable = myEntity.Action == Action.New || myEntity.Action == Action.Edit;
            foreach (Control c in new Control[] { dateDocDate, txtName, txtAddress1, txtAddress2, txtAddress3, txtAddress4, txtPhone, txtEmail, memoDescription, txtCurrencyCode, calcCurrencyRate, calcTotalAmount })
                c.Enabled = editable;
            sbtnSave.Enabled = editable;
            sbtnEdit.Visible = myEntity.Action == Action.View;

            // The Edit caption carries the document number; the New and View captions do not.
            if (myEntity.Action == Action.New)
                this.Text = Localizer.GetString(FormGiftRuleEntryStringId.Code_NewGiftRule);
            else if (myEntity.Action == Action.Edit)
                this.Text = Localizer.GetString(FormGiftRuleEntryStringId.Code_EditGiftRule, myEntity.DocNo);
            else
                this.Text = Localizer.GetString(FormGiftRuleEntryStringId.Code_ViewGiftRule);
            ShowAccumulatedAmount();
        }

        /// <summary>Shows the year's gifts to this name: the other documents' total plus this one's.</summary>
        private void ShowAccumulatedAmount()
        {
            // With no name there is no recipient to total, so the status is cleared without asking
            // the command.
            if (myEntity.Name.Length == 0)
            {
                lblStatus.Text = "";
                return;
            }
            try
            {
                decimal total = YearlyTotal();
                lblStatus.Text = Localizer.GetString(FormGiftRuleEntryStringId.StatusMessage, myEntity.Name, total.ToString("#,##0.00"));
            }
            catch (Exception)
            {
                // The status line is only informative; a book that cannot answer leaves it blank.
                lblStatus.Text = "";
            }
        }

        private decimal YearlyTotal()
        {
            // Adds the command's total of this year's other documents for the entity to this
            // document's own amount, so this document is counted once whether or not it was saved
            // before. For example, 420.00 on other documents plus 100.00 here gives 520.00.
            return myEntity.GiftCommand.GetYearlyTotalAmountOtherDoc(myEntity) + myEntity.GiftTotalAmount;
        }

        /// <summary>
        /// The checks made before a save; false when one fails or the user declines. Exposed so the
        /// rules can be run without showing the window.
        /// </summary>
        public bool ValidateAndConfirm()
        {
            // Checks run in order and stop at the first failure, moving focus to the editor
            // concerned. They read the entity, not the editors, so StoreFields must have run
            // first.
            if (myEntity.Name.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.Msg_EmptyName));
                txtName.Focus();
                return false;
            }
            // DateTime.MinValue is taken as no date having been set.
            if (myEntity.DocDate == DateTime.MinValue)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ErrorMsg_InvalidDocumentDate));
                dateDocDate.Focus();
                return false;
            }
            FiscalYear fiscalYear = myEntity.GiftCommand.FiscalYear;
            DateTime fromDate, toDate;
            // The range check applies only when a fiscal year exists and reports a valid range;
            // otherwise any date passes. The message shows both ends of the range in the book's
            // date format.
            if (fiscalYear != null && fiscalYear.GetValidTransactionDateRange(out fromDate, out toDate) && (myEntity.DocDate < fromDate || myEntity.DocDate > toDate))
            {
                GeneralSetting gs = GeneralSetting.GetOrCreate(myDBSetting);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ErrorMsg_ValidDocumentDate, gs.FormatDate(fromDate), gs.FormatDate(toDate)));
                dateDocDate.Focus();
                return false;
            }
            // Zero and negative rates are both refused.
            if (myEntity.CurrencyRate <= 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.CurrencyRateMustBiggerThanZero));
                calcCurrencyRate.Focus();
                return false;
            }
            // A zero total is allowed, but only after the user confirms it.
            if (myEntity.GiftTotalAmount == 0 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ConfirmMsg_TotalAmountIsZero)))
                return false;

            decimal yearly = YearlyTotal();
            // A JEDocKey of zero means no journal entry is posted yet, so the only question is
            // whether the year now passes 500. For example, 520.00 asks for confirmation and
            // 480.00 asks nothing.
            if (myEntity.JEDocKey == 0)
            {
                if (yearly > GSTThreshold && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ConfirmMsg_Exceeded500TotalAmount)))
                    return false;
            }
            else if (yearly <= GSTThreshold)
            {
                // An entry is already posted and the year is now 500 or less (for example 480.00),
                // so the save will cancel that entry. Its document number is looked up for the
                // question; a missing row or a null DocNo shows an empty number.
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM JE WHERE DocKey=?", myEntity.JEDocKey);
                string jeDocNo = docNo == null || docNo == DBNull.Value ? "" : docNo.ToString();
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ConfirmMsg_CancelJEAutomatically, jeDocNo)))
                    return false;
            }
            // Reached when every check has passed. A posted document whose year stays above 500
            // saves without any question.
            return true;
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Fields are stored before validation because ValidateAndConfirm and SaveGift both
                // read the entity, not the editors.
                StoreFields();
                if (!ValidateAndConfirm())
                    return;
                // OK is set only after SaveGift returns. A failure therefore leaves the window
                // open with the entry intact, and the closing check still active.
                myEntity.GiftCommand.SaveGift(myEntity);
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (AppException ex)
            {
                // Also the concurrency and database errors the command raises (DataAccessException).
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Edit changes the Action that SetMode reads. If Edit throws, the form stays in
                // View mode and shows the message.
                myEntity.Edit();
                SetMode();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close without a successful save, in New or Edit mode, checks for changes. A
            // save has set DialogResult to OK, and View mode has nothing to lose.
            if (this.DialogResult != DialogResult.OK && (myEntity.Action == Action.New || myEntity.Action == Action.Edit))
            {
                // Current editor values are written to the entity first so IsModified sees them.
                // If the user confirms, the window closes with those values left in the entity.
                StoreFields();
                if (myEntity.IsModified() && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ConfirmMsg_CloseWithoutSaving)))
                    e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Vertical position for the next row. AddRow and then the status line advance it, and its
        /// final value places the buttons and sets the client height.
        /// </summary>
        private int myRowY = 12;

        /// <summary>
        /// Places a caption label at left 12 and the editor at left 128, 300 wide with the given
        /// height, then moves down by that height plus 6. A 20-high row takes 26, and the 60-high
        /// description takes 66.
        /// </summary>
        private T AddRow<T>(string caption, T editor, int height) where T : Control
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.SetBounds(12, myRowY + 3, 110, 16);
            editor.SetBounds(128, myRowY, 300, height);
            this.Controls.Add(label);
            this.Controls.Add(editor);
            myRowY += height + 6;
            return editor;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "FormGiftRuleEntry";
            this.StartPosition = FormStartPosition.CenterScreen;
            txtDocNo = AddRow(Localizer.GetString(GridColumnStringId.DocNo), new TextEdit(), 20);
            txtDocNo.Properties.ReadOnly = true;
            dateDocDate = AddRow(Localizer.GetString(GridColumnStringId.DocDate), new DateEdit(), 20);
            txtName = AddRow(Localizer.GetString(GridColumnStringId.Name), new TextEdit(), 20);
            txtName.Leave += delegate { if (txtName.Enabled) { myEntity.Name = txtName.Text.Trim(); ShowAccumulatedAmount(); } };
            txtAddress1 = AddRow(Localizer.GetString(GridColumnStringId.Address1), new TextEdit(), 20);
            txtAddress2 = AddRow(Localizer.GetString(GridColumnStringId.Address2), new TextEdit(), 20);
            txtAddress3 = AddRow(Localizer.GetString(GridColumnStringId.Address3), new TextEdit(), 20);
            txtAddress4 = AddRow(Localizer.GetString(GridColumnStringId.Address4), new TextEdit(), 20);
            txtPhone = AddRow(Localizer.GetString(GridColumnStringId.Phone1), new TextEdit(), 20);
            txtEmail = AddRow(Localizer.GetString(GridColumnStringId.EmailAddress), new TextEdit(), 20);
            memoDescription = AddRow(Localizer.GetString(GridColumnStringId.Description), new MemoEdit(), 60);
            txtCurrencyCode = AddRow(Localizer.GetString(GridColumnStringId.CurrencyCode), new TextEdit(), 20);
            calcCurrencyRate = AddRow(Localizer.GetString(GridColumnStringId.CurrencyRate), new CalcEdit(), 20);
            calcTotalAmount = AddRow(Localizer.GetString(GridColumnStringId.Total), new CalcEdit(), 20);
            calcTotalAmount.Leave += delegate { if (calcTotalAmount.Enabled) { myEntity.GiftTotalAmount = calcTotalAmount.Value; ShowAccumulatedAmount(); } };

            lblStatus = new LabelControl();
            lblStatus.SetBounds(12, myRowY + 4, 416, 16);
            this.Controls.Add(lblStatus);
            myRowY += 28;

            sbtnEdit = new SimpleButton();
            sbtnEdit.Text = Localizer.GetString(FormGiftRuleEntryStringId.Code_Edit);
            sbtnEdit.SetBounds(166, myRowY, 84, 26);
            sbtnEdit.Click += new EventHandler(sbtnEdit_Click);
            sbtnSave = new SimpleButton();
            sbtnSave.Text = Localizer.GetString(BaseStringId.ToolTipSave);
            sbtnSave.SetBounds(256, myRowY, 84, 26);
            sbtnSave.Click += new EventHandler(sbtnSave_Click);
            sbtnClose = new SimpleButton();
            sbtnClose.Text = Localizer.GetString(BaseStringId.ToolTipCancelOrClose);
            sbtnClose.SetBounds(346, myRowY, 84, 26);
            sbtnClose.Click += delegate { Close(); };
            this.Controls.AddRange(new Control[] { sbtnEdit, sbtnSave, sbtnClose });
            this.ClientSize = new System.Drawing.Size(442, myRowY + 38);
            this.ResumeLayout(false);
        }
    }
}
