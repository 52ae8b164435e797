/*
 * Shows a message and asks for a unit of up to eight characters. OK closes only when a non-blank
 * unit was entered, and the caller then reads NewUOM and IsAlways.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    /// <summary>
    /// Modal prompt for the unit of an imported item row that has none (ImportMaster and the older
    /// stock import). OK succeeds only with a unit entered; IsAlways asks for it to be reused on the
    /// later rows. Written after its sibling FormAddRate.
    /// </summary>
    public class FormAddUOM : DevExpress.XtraEditors.XtraForm
    {
        private CheckEdit chkedtAlways;
        private SimpleButton sbtnOK;
        private TextEdit txtNewValue;
        private Label lblMessage;
        private Label label1;

        /// <summary>The unit entered, trimmed.</summary>
        public object NewUOM
        {
            // A null value gives an empty string rather than null, and whitespace trims away.
            get { return txtNewValue.EditValue == null ? "" : txtNewValue.EditValue.ToString().Trim(); }
        }

        public bool IsAlways
        {
            get { return chkedtAlways.Checked; }
        }

        public FormAddUOM(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // A unit of spaces only counts as empty.
            if (txtNewValue.EditValue == null || txtNewValue.EditValue.ToString().Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_EnterUOM));
                txtNewValue.Focus();
                // Cancels the close the OK button's DialogResult would make.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// There is no control box and no cancel button, so OK, which Enter also presses, is the
        /// only way to close.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.label1 = new Label();
            this.txtNewValue = new TextEdit();
            this.chkedtAlways = new CheckEdit();
            this.sbtnOK = new SimpleButton();

            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Size = new System.Drawing.Size(360, 40);
            this.label1.Text = "UOM";
            this.label1.Location = new System.Drawing.Point(12, 58);
            this.label1.AutoSize = true;
            this.txtNewValue.Location = new System.Drawing.Point(70, 55);
            this.txtNewValue.Size = new System.Drawing.Size(150, 20);
            this.txtNewValue.Properties.MaxLength = 8;
            this.chkedtAlways.Location = new System.Drawing.Point(68, 82);
            this.chkedtAlways.Size = new System.Drawing.Size(250, 19);
            this.chkedtAlways.Properties.Caption = "Always use this UOM";
            this.sbtnOK.Text = "OK";
            this.sbtnOK.DialogResult = DialogResult.OK;
            this.sbtnOK.Location = new System.Drawing.Point(297, 108);
            this.sbtnOK.Size = new System.Drawing.Size(75, 23);
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);

            this.AcceptButton = this.sbtnOK;
            this.ClientSize = new System.Drawing.Size(384, 141);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNewValue);
            this.Controls.Add(this.chkedtAlways);
            this.Controls.Add(this.sbtnOK);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormAddUOM";
            this.Text = "UOM";
        }
    }
}
