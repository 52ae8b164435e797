/*
 * Collects a batch number, a description and two optional dates for one item, checks that the item
 * has no such batch in ItemBatch, and inserts the row. The constructor builds the controls through
 * InitializeComponent and AddRow, then applies the book's short date format when a DBSetting is
 * given. btnOK_Click does the check and the insert, and the caller reads AddedBatchNo after an OK
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.XtraUtils {
    /// <summary>
    /// Dialog that adds a new batch to an item from a receiving screen's batch picker
    /// (ItemBatchForReceiveLookupEditBuilder). OK inserts the ItemBatch row and leaves the new
    /// batch number in AddedBatchNo; a batch number the item already has is refused.
    /// </summary>
    public class FormAddBatchNo : XtraForm {
        private DBSetting myDBSetting;
        private string myItemCode;
        /// <summary>
        /// Stays null until an insert succeeds, so it is still null after Cancel.
        /// </summary>
        private string myAddedBatchNo;

        private TextEdit txtBatchNo;
        private TextEdit txtDescription;
        private DateEdit dateEditManufactured;
        private DateEdit dateEditExpiry;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FormAddBatchNo(string itemCode, DBSetting dbSetting) {
            myItemCode = itemCode;
            myDBSetting = dbSetting;
            InitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Without a DBSetting the date editors keep their default display format.
            if (myDBSetting != null) {
                string dateFormat = GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat;
                dateEditManufactured.Properties.DisplayFormat.FormatString = dateFormat;
                dateEditExpiry.Properties.DisplayFormat.FormatString = dateFormat;
            }
        }

        /// <summary>The batch number inserted when the dialog closed with OK.</summary>
        public string AddedBatchNo {
            get { return myAddedBatchNo; }
        }

        private void InitializeComponent() {
            txtBatchNo = new TextEdit();
            txtDescription = new TextEdit();
            dateEditManufactured = new DateEdit();
            dateEditExpiry = new DateEdit();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();

            AddRow(0, Localizer.GetString(GridColumnStringId.BatchNo), txtBatchNo);
            AddRow(1, Localizer.GetString(GridColumnStringId.Description), txtDescription);
            AddRow(2, Localizer.GetString(GridColumnStringId.ManufacturedDate), dateEditManufactured);
            AddRow(3, Localizer.GetString(GridColumnStringId.ExpiryDate), dateEditExpiry);
            txtBatchNo.Properties.MaxLength = 20;
            txtDescription.Properties.MaxLength = 100;

            btnOK.Text = "&OK";
            btnOK.SetBounds(172, 130, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "&Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(253, 130, 75, 23);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(340, 165);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormAddBatchNo";
            Text = Localizer.GetString(GridColumnStringId.BatchNo);
        }

        /// <summary>
        /// Each row sits 28 pixels below the one before it. Row 2, for example, puts the label at y
        /// 71 (15 + 2 * 28) and the editor at y 68 (12 + 2 * 28).
        /// </summary>
        private void AddRow(int row, string caption, Control editor) {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.SetBounds(12, 15 + row * 28, 110, 20);
            editor.SetBounds(128, 12 + row * 28, 200, 20);
            Controls.Add(label);
            Controls.Add(editor);
        }

        /// <summary>
        /// A blank batch number keeps the dialog open. The number is checked against the item's
        /// batches before the row is inserted with the given description and dates (blank dates
        /// are stored as NULL).
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            string batchNo = txtBatchNo.Text.Trim();
            if (batchNo.Length == 0) {
                txtBatchNo.Focus();
                return;
            }

            // Counts the rows that already have this item and batch number, passing 0 as the
            // default value.
            int count = System.Convert.ToInt32(myDBSetting.ExecuteScalarDefaultValue("SELECT COUNT(*) FROM ItemBatch WHERE ItemCode=? AND BatchNo=?", 0, myItemCode, batchNo));
            if (count > 0) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormAddBatchNoStringId.BatchNoAlreadyExists));
                txtBatchNo.Focus();
                return;
            }

            // The description is stored exactly as typed, while the batch number was trimmed
            // above.
            myDBSetting.ExecuteNonQuery("INSERT INTO ItemBatch (ItemCode, BatchNo, Description, ManufacturedDate, ExpiryDate) VALUES (?, ?, ?, ?, ?)",
                myItemCode, batchNo, txtDescription.Text, DateValue(dateEditManufactured), DateValue(dateEditExpiry));
            myAddedBatchNo = batchNo;
            // btnOK carries no DialogResult of its own, so a caller of ShowDialog sees OK only
            // after the insert has run.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// An empty editor (EditValue null or DBNull) gives DBNull, so the column gets NULL. Any
        /// other value keeps only its date part, so a value at 14:30 is stored at midnight of that
        /// day.
        /// </summary>
        private static object DateValue(DateEdit edit) {
            if (edit.EditValue == null || edit.EditValue == DBNull.Value)
                return DBNull.Value;
            return edit.DateTime.Date;
        }
    }
}
