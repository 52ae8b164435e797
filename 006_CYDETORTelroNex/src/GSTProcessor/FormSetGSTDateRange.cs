/*
 * Lets the user pick the start and end dates of a GST processing period. The caller reads them
 * back from GSTProcessorStartDate and GSTProcessorEndDate. The editors start with the dates passed
 * in. Leaving the From editor recomputes To from a period length in months, read from the database
 * registry. Only OK copies the editor values into the fields, so Cancel leaves the caller's
 * original dates in the properties.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public class FormSetGSTDateRange : XtraForm
	{
		#region private variables

		DBSetting myDBSetting;
		DateTime myGSTProcessorStartDate;
		DateTime myGSTProcessorEndDate;
		DBRegistry myDBReg;
		/// <summary>
		/// Period length in months, taken from the GSTTaxablePeriod registry setting when the form
		/// is built.
		/// </summary>
		int myDuration;

		#endregion private variables

		#region public properties

		public DateTime GSTProcessorStartDate
		{
			get { return myGSTProcessorStartDate; }
		}
		public DateTime GSTProcessorEndDate
		{
			get { return myGSTProcessorEndDate; }
		}

		#endregion public properties

		#region Constructor/Destructor
		public FormSetGSTDateRange(DBSetting dbSetting, DateTime gstProcessorStartDate, DateTime gstProcessorEndDate)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = TelroNex.Application.Icon;
			myDBSetting = dbSetting;

			myGSTProcessorStartDate = gstProcessorStartDate;
			myGSTProcessorEndDate = gstProcessorEndDate;
			myDBReg = DBRegistry.Create(myDBSetting);
			myDuration = myDBReg.GetInt32(new RegistryID.Misc.GSTTaxablePeriod());

			this.dateEditFrom.Time = myGSTProcessorStartDate;
			this.dateEditTo.Time = myGSTProcessorEndDate;
		}

		#endregion Constructor/Destructor

		#region UI Events

		/// <summary>
		/// Cancel has no handler, so after Cancel the properties still hold the dates passed to the
		/// constructor.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			myGSTProcessorStartDate = this.dateEditFrom.Time;
			myGSTProcessorEndDate = this.dateEditTo.Time;
		}

		/// <summary>
		/// Snaps To to the end of a period that starts on the first day of From's month and runs
		/// myDuration months. For example, a From in the middle of a quarter's first month with a
		/// duration of 3 gives the last day of that quarter's third month. Any exception is
		/// swallowed and leaves To unchanged.
		/// </summary>
		private void dateEditFrom_Leave(object sender, System.EventArgs e)
		{
			try
			{
				DateTime monthStart = new DateTime(CYDETOR.Data.Convert.ToInt32(this.dateEditFrom.Time.ToString("yyyy")), CYDETOR.Data.Convert.ToInt32(this.dateEditFrom.Time.ToString("MM")), 1);
				// Adding the months lands on the first day of the month after the period, and the
				// minus one day steps back to the last day of the period.
				this.dateEditTo.Time = monthStart.AddMonths(myDuration).AddDays(-1);
			}
			catch { }
		}

		private void FormSetGSTDateRange_Load(object sender, System.EventArgs e)
		{
			// Starts with focus in From, so moving to another control fires the Leave handler that
			// fills in To.
			this.dateEditFrom.Focus();
		}
		#endregion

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
		SimpleButton cancelButton;
		SimpleButton okButton;
		TimeEdit dateEditTo;
		TimeEdit dateEditFrom;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label1;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetGSTDateRange));
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.dateEditTo = new DevExpress.XtraEditors.TimeEdit();
			this.dateEditFrom = new DevExpress.XtraEditors.TimeEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
			this.SuspendLayout();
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
			// dateEditTo
			// 
			resources.ApplyResources(this.dateEditTo, "dateEditTo");
			this.dateEditTo.Name = "dateEditTo";
			this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
			this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
			this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
			// 
			// dateEditFrom
			// 
			resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
			this.dateEditFrom.Name = "dateEditFrom";
			this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
			this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
			this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
			this.dateEditFrom.Leave += new System.EventHandler(this.dateEditFrom_Leave);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FormSetGSTDateRange
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.dateEditTo);
			this.Controls.Add(this.dateEditFrom);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetGSTDateRange";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormSetGSTDateRange_Load);
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
