/*
 * Asks the user whether to delete a GST document and reports the choice through
 * IsDeleteGSTDocument. The delete button's click handler sets it true and the cancel button's
 * handler sets it false.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public class FormResetGSTDocument : XtraForm
	{
		/// <summary>
		/// Starts false, so closing the form without clicking either button reports no deletion.
		/// </summary>
		bool myIsDeleteGSTDocument = false;
		public bool IsDeleteGSTDocument
		{
			get { return myIsDeleteGSTDocument; }
		}
		public FormResetGSTDocument()
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = TelroNex.Application.Icon;
		}

		#region Designer generated code

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		SimpleButton btnDeleteGSTDoc;
		SimpleButton btnCancelGSTDoc;
		System.Windows.Forms.Label label1;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResetGSTDocument));
			this.btnDeleteGSTDoc = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancelGSTDoc = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnDeleteGSTDoc
			// 
			resources.ApplyResources(this.btnDeleteGSTDoc, "btnDeleteGSTDoc");
			this.btnDeleteGSTDoc.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDeleteGSTDoc.Name = "btnDeleteGSTDoc";
			this.btnDeleteGSTDoc.Click += new System.EventHandler(btnDeleteGSTDoc_Click);
			// 
			// btnCancelGSTDoc
			// 
			resources.ApplyResources(this.btnCancelGSTDoc, "btnCancelGSTDoc");
			this.btnCancelGSTDoc.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnCancelGSTDoc.Name = "btnCancelGSTDoc";
			this.btnCancelGSTDoc.Click += new System.EventHandler(btnCancelGSTDoc_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FormResetGSTDocument
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.btnDeleteGSTDoc);
			this.Controls.Add(this.btnCancelGSTDoc);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormResetGSTDocument";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnCancelGSTDoc_Click(object sender, System.EventArgs e)
		{
			myIsDeleteGSTDocument = false;
		}

		/// <summary>
		/// Runs on the click, before the form closes with the button's dialog result. The caller
		/// therefore sees true once the dialog returns.
		/// </summary>
		private void btnDeleteGSTDoc_Click(object sender, System.EventArgs e)
		{
			myIsDeleteGSTDocument = true;
		}
		#endregion
	}
}
