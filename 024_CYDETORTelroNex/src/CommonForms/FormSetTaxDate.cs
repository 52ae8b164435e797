using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.CommonForms
{
	/// <summary>
	/// Dialog the document windows (cash book, journal entry, A/R and A/P documents, cash sale and
	/// purchase) open from their "Set Tax Date" command: it shows the document date read-only and
	/// collects the tax date. OK refuses a tax date earlier than the document date (the documents
	/// refuse to save one: "document date can't be after the tax date"). An empty tax date is
	/// accepted and means the document date.
	/// </summary>
	public class FormSetTaxDate : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;
		private DateTime myDocDate;
		private GeneralSetting myGeneralSetting;

		private LabelControl labelDocDate;
		private LabelControl labelTaxDate;
		private TextEdit txtEdtDocDate;
		private DateEdit dateEditTaxDate;
		private SimpleButton okButton;
		private SimpleButton cancelButton;

		public DateTime DocDate
		{
			get { return myDocDate; }
		}

		/// <summary>
		/// Read from the editor on every access; an empty editor gives an empty date.
		/// </summary>
		public DBDateTime TaxDate
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime(dateEditTaxDate.EditValue); }
			set
			{
				if (value.HasValue)
					dateEditTaxDate.EditValue = (DateTime)value;
				else
					dateEditTaxDate.EditValue = DBNull.Value;
			}
		}

		public FormSetTaxDate(DBSetting dbSetting, DateTime docDate)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			myDBSetting = dbSetting;
			myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
			myDocDate = docDate;
			txtEdtDocDate.Text = myGeneralSetting.FormatDate(myDocDate);
		}

		/// <summary>
		/// True when the tax date is empty or not earlier than the document date.
		/// </summary>
		public bool IsValidTaxDate()
		{
			DBDateTime taxDate = TaxDate;
			return !taxDate.HasValue || ((DateTime)taxDate).Date.CompareTo(myDocDate.Date) >= 0;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (!IsValidTaxDate())
			{
				AppMessage.ShowErrorMessage(string.Format("Tax date({0}) cannot be before the Document date({1})", myGeneralSetting.FormatDate((DateTime)TaxDate), myGeneralSetting.FormatDate(myDocDate)));
				// okButton closes the form with OK unless the result is reset.
				this.DialogResult = DialogResult.None;
			}
		}

		private void InitializeComponent()
		{
			this.labelDocDate = new LabelControl();
			this.labelTaxDate = new LabelControl();
			this.txtEdtDocDate = new TextEdit();
			this.dateEditTaxDate = new DateEdit();
			this.okButton = new SimpleButton();
			this.cancelButton = new SimpleButton();
			this.SuspendLayout();

			this.labelDocDate.Text = "Document Date:";
			this.labelDocDate.Location = new System.Drawing.Point(12, 15);
			this.labelTaxDate.Text = "Tax Date:";
			this.labelTaxDate.Location = new System.Drawing.Point(12, 45);
			this.txtEdtDocDate.Location = new System.Drawing.Point(110, 12);
			this.txtEdtDocDate.Size = new System.Drawing.Size(120, 20);
			this.txtEdtDocDate.Properties.ReadOnly = true;
			this.dateEditTaxDate.Location = new System.Drawing.Point(110, 42);
			this.dateEditTaxDate.Size = new System.Drawing.Size(120, 20);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(74, 80);
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(155, 80);

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(250, 115);
			this.Controls.Add(this.labelDocDate);
			this.Controls.Add(this.labelTaxDate);
			this.Controls.Add(this.txtEdtDocDate);
			this.Controls.Add(this.dateEditTaxDate);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Set Tax Date";
			this.ResumeLayout(false);
		}
	}
}
