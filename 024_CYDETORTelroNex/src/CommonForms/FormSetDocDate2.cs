/*
 * Shows a fixed document date next to a second, optional date that the user can edit, and refuses
 * to close with OK while the second date is later than the first. The caller passes the document
 * date to the constructor, which formats it for display; DocDate2 converts between the date
 * editor's value and DBDateTime in both directions. okButton_Click runs before the OK button's
 * DialogResult closes the dialog, and it cancels that result when the check fails.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.CommonForms
{
	public class FormSetDocDate2 : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting = null;

		private System.DateTime myDocDate;
		
		/// <summary>
		/// Returns the date given to the constructor; nothing in the dialog changes it.
		/// </summary>
		public System.DateTime DocDate
		{
			get { return myDocDate; }
		}
		
		/// <summary>
		/// Reads the editor through CYDETOR.Data.Convert.ToDBDateTime, so an empty editor gives a
		/// value without HasValue. Setting a value with no HasValue writes DBNull to clear the
		/// editor.
		/// </summary>
		public DBDateTime DocDate2
		{
			get { return CYDETOR.Data.Convert.ToDBDateTime(dateEditDocDate2.EditValue); }
			set 
			{ 
				if (value.HasValue)
					dateEditDocDate2.EditValue = (DateTime)value;
				else
					dateEditDocDate2.EditValue = DBNull.Value;
			}
		}

		private GeneralSetting myGeneralSetting = null;
		private UserAuthentication myUserAuthentication = null;

		public FormSetDocDate2(DBSetting dbSetting, DateTime docDate)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.Icon = CYDETOR.TelroNex.Application.Icon;

			this.myDBSetting = dbSetting;
			this.myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
			this.myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

			myDocDate = docDate;
			// The document date is shown as text formatted by the general settings, not bound to a
			// date editor.
			txtEdtDocDate.Text = myGeneralSetting.FormatDate(myDocDate);

			InitForm();		
		}

		private void InitForm()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.SetupRepositoryItem(this.dateEditDocDate2.Properties, "Date");
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// An empty second date is accepted. For example, with a document date of 10 March and
			// a second date of 12 March, CompareTo returns a negative number, so the error is
			// shown. Equal dates give 0 and pass.
			if (DocDate2.HasValue && myDocDate.CompareTo((DateTime)DocDate2) < 0)
			{
				AppMessage.ShowErrorMessage(string.Format("Original doc date({0}) cannot after the Document date({1})", myGeneralSetting.FormatDate((DateTime)DocDate2), myGeneralSetting.FormatDate(myDocDate)));
				// The OK button's DialogResult would close the form; setting None keeps the dialog
				// open so the user can correct the date.
				this.DialogResult = DialogResult.None;
				return;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetDocDate2));
            this.labelDocDate2Note = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditDocDate2 = new DevExpress.XtraEditors.DateEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEdtDocDate = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDocDate2Note
            // 
            resources.ApplyResources(this.labelDocDate2Note, "labelDocDate2Note");
            this.labelDocDate2Note.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelTaxDateNote.Appearance.ForeColor")));
            this.labelDocDate2Note.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelDocDate2Note.Name = "labelDocDate2Note";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // dateEditDocDate2
            // 
            resources.ApplyResources(this.dateEditDocDate2, "dateEditDocDate2");
            this.dateEditDocDate2.Name = "dateEditDocDate2";
            this.dateEditDocDate2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate2.Properties.Buttons"))))});
            this.dateEditDocDate2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtEdtDocDate
            // 
            resources.ApplyResources(this.txtEdtDocDate, "txtEdtDocDate");
            this.txtEdtDocDate.Name = "txtEdtDocDate";
            // 
            // FormSetDocDate2
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.labelDocDate2Note);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dateEditDocDate2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtEdtDocDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetDocDate2";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}		
		#region "Components"

		private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl labelDocDate2Note;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.TextEdit txtEdtDocDate;
		#endregion
	}
}
