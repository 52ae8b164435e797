using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.CommonForms
{
    #region FormConfirmChangeTaxTransStringId
    [LocalizableString]
    public enum FormConfirmChangeTaxTransStringId
    {
        [DefaultString("Confirm Change of Tax Transactions")]
        Caption,
        /// <summary>
        /// {0} is the highest severity found among the listed changes.
        /// </summary>
        [DefaultString("Saving this document changes tax transactions already recorded (severity: {0}). Do you want to continue?")]
        Message,
        [DefaultString("&Continue")]
        Continue,
        [DefaultString("C&ancel")]
        Cancel
    }
    #endregion

    /// <summary>
    /// Asks the user to confirm a save, cancel or delete that changes tax transactions already
    /// recorded. It lists the audit rows (TaxTransAudit.TaxTransAuditDtlTable) and names the highest
    /// severity. Document commands call ConfirmChangeTaxTransForm through their
    /// ConfirmChangeTaxTransFormEvent; false makes them abort the change.
    /// </summary>
    public class FormConfirmChangeTaxTrans : XtraForm
    {
        private readonly DataTable myTable;
        private readonly TaxTransSeverity mySeverity;
        private LabelControl labelMessage;
        private GridControl gridControl;
        private GridView gridView;
        private SimpleButton btnContinue;
        private SimpleButton btnCancel;

        public FormConfirmChangeTaxTrans(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
        {
            myTable = table;
            mySeverity = taxTransSeverity;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The label and grid exist only after InitializeComponent, so the text and data source
            // are set here.
            labelMessage.Text = MessageText(taxTransSeverity);
            gridControl.DataSource = table;
        }

        public DataTable Table { get { return myTable; } }
        public TaxTransSeverity Severity { get { return mySeverity; } }

        /// <summary>
        /// The question the form asks, naming the severity.
        /// </summary>
        public static string MessageText(TaxTransSeverity taxTransSeverity)
        {
            // The severity enum is itself localized and fills {0} of the message.
            return Localizer.GetString(FormConfirmChangeTaxTransStringId.Message, Localizer.GetString(taxTransSeverity));
        }

        /// <summary>
        /// Shows the changes and returns true when the user chooses to continue.
        /// </summary>
        public static bool ConfirmChangeTaxTransForm(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
        {
            using (FormConfirmChangeTaxTrans form = new FormConfirmChangeTaxTrans(dbSetting, table, taxTransSeverity))
            {
                // Only Continue returns OK. Cancel, Esc or closing the window yields false, and
                // the caller then aborts the change.
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            labelMessage = new LabelControl();
            gridControl = new GridControl();
            gridView = new GridView();
            btnContinue = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            labelMessage.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelMessage.Dock = DockStyle.Top;
            labelMessage.Padding = new Padding(8);

            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            gridView.GridControl = gridControl;
            gridView.OptionsBehavior.Editable = false;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            btnContinue.Text = Localizer.GetString(FormConfirmChangeTaxTransStringId.Continue);
            btnContinue.DialogResult = DialogResult.OK;
            btnContinue.Location = new Point(8, 8);
            btnCancel.Text = Localizer.GetString(FormConfirmChangeTaxTransStringId.Cancel);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(96, 8);
            buttons.Controls.Add(btnContinue);
            buttons.Controls.Add(btnCancel);

            Controls.Add(gridControl);
            Controls.Add(labelMessage);
            Controls.Add(buttons);
            AcceptButton = btnContinue;
            CancelButton = btnCancel;
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            Text = Localizer.GetString(FormConfirmChangeTaxTransStringId.Caption);
            ResumeLayout(false);
        }
    }
}
