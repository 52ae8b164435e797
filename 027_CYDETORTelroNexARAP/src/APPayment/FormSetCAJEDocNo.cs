/*
 * Shows a modal dialog that collects a journal entry document number and, optionally, a number
 * format. The caller sets JEDate and JEDocNo before showing it. Load copies the number into the
 * text box and fills the format lookup, and each edit to either control refreshes the caption. On
 * OK, the entered number and the format text are copied back into JEDocNo and DocNoFormat.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment {
	public class FormSetCAJEDocNo : DevExpress.XtraEditors.XtraForm {
		private CYDETOR.Data.DBSetting myDBSetting;
		private DateTime myJEDate;
		public DateTime JEDate {
			get { return myJEDate; }
			// Only the date part is kept, so the time of day never reaches the number preview in
			// SetWindowCaption.
			set { myJEDate = value.Date; }
		}
		private string myJEDocNo = string.Empty;
		public string JEDocNo {
			get { return myJEDocNo; }
			set { myJEDocNo = value; }
		}
		private string myDocNoFormat = string.Empty;
		public string DocNoFormat {
			get { return myDocNoFormat; }
		}

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit textEditDocNo;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;

		public FormSetCAJEDocNo(CYDETOR.Data.DBSetting dbSetting, bool showDocNoFormat) {
			InitializeComponent();
			this.AfterInitializeComponent();
			myDBSetting = dbSetting;
			// When the lookup is hidden, SetWindowCaption returns early and the caption is never
			// replaced.
			lookUpEditDocNoFormat.Visible = showDocNoFormat;
		}

		#region Dispose
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void FormSetCAJEDocNo_Load(object sender, EventArgs e) {
			textEditDocNo.EditValue = myJEDocNo;
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
			SetWindowCaption();
		}

		private void textEditDocNo_EditValueChanged(object sender, EventArgs e) {
			SetWindowCaption();
		}

		private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e) {
			SetWindowCaption();
		}

		private void okButton_Click(object sender, EventArgs e) {
			if (textEditDocNo.Visible && textEditDocNo.Text.Length == 0) {
				CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterDocumentNo));
				textEditDocNo.Focus();
				// The OK button's preset OK result would otherwise close the dialog, so clearing
				// it keeps the user on the empty field.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			myJEDocNo = textEditDocNo.Text;
			// This takes the lookup's display text, even when the lookup is hidden.
			myDocNoFormat = lookUpEditDocNoFormat.Text;
		}

		private void SetWindowCaption() {
			if (!lookUpEditDocNoFormat.Visible) return;
			string caption = Localizer.GetString(ARAPStringId.Code_JournalEntryForCustomerAccounting);
			// The comparison ignores case, so <<new>> also shows the next possible number for the
			// current format and date.
			if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0) {
				string nextDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).GetDocumentNo("JE", lookUpEditDocNoFormat.Text, myJEDate);
				caption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, nextDocNo);
			}
			this.Text = caption;
		}

		#region Windows Form Designer generated code

		/// 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetCAJEDocNo));
			this.textEditDocNo = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.lookUpEditDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// textEditDocNo
			// 
			resources.ApplyResources(this.textEditDocNo, "textEditDocNo");
			this.textEditDocNo.Name = "textEditDocNo";
			this.textEditDocNo.Properties.MaxLength = 20;
			this.textEditDocNo.EditValueChanged += new System.EventHandler(this.textEditDocNo_EditValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			// lookUpEditDocNoFormat
			// 
			resources.ApplyResources(this.lookUpEditDocNoFormat, "lookUpEditDocNoFormat");
			this.lookUpEditDocNoFormat.Name = "lookUpEditDocNoFormat";
			this.lookUpEditDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDocNoFormat.Properties.Buttons"))))});
			this.lookUpEditDocNoFormat.Properties.NullText = resources.GetString("lookUpEditDocNoFormat.Properties.NullText");
			this.lookUpEditDocNoFormat.TabStop = false;
			this.lookUpEditDocNoFormat.EditValueChanged += new System.EventHandler(this.lookUpEditDocNoFormat_EditValueChanged);
			// 
			// FormSetCAJEDocNo
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.textEditDocNo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.lookUpEditDocNoFormat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetCAJEDocNo";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormSetCAJEDocNo_Load);
			((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
