/*
 * Modal dialog that asks for a bank statement date for one bank account and sorts the
 * reconciliation into new or existing. The constructor keeps the command, account number,
 * description and general settings. Load builds the header and sets the date editor to today. On
 * OK the date must be present, must not fall before the fiscal year's actual data start date, and
 * is then looked up through the command to set IsEdit and IsNew for the caller.
 */
#region Name Space

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.XtraUtils;

#endregion

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public class DialogBankStatementDate : DevExpress.XtraEditors.XtraForm
	{
		#region Fields

			/// <summary>
			/// Provides the database setting for settings, fiscal year and formatting, and answers
			/// whether a statement already exists for this account and date.
			/// </summary>
			private CYDETOR.TelroNex.GL.BankRecon.BankReconCommand myBankReconCmd;
			private string myAccNo;
			private string myAccDesc;
            private bool isToEdit;
            private bool isToNew;
            /// <summary>
            /// Used only to format dates in the error and confirmation messages.
            /// </summary>
            private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		#endregion

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.DateEdit dateEdtStatementDate;
		private System.Windows.Forms.Label lblDescription;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.PanelControl panelControl1;

        #region Constructor

		public DialogBankStatementDate(BankReconCommand bankReconCmd, string accNo, string accDesc)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myBankReconCmd = bankReconCmd;
            myGeneralSetting = GeneralSetting.GetOrCreate(myBankReconCmd.DBSetting);
			this.myAccNo = accNo;
			this.myAccDesc = accDesc;
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Bank_Slip.htm");
		}
        #endregion

        #region Properties

        /// <summary>
        /// The time part is dropped in both directions, so setting 15 March 14:30 reads back as 15
        /// March 00:00.
        /// </summary>
        public DateTime BankStatementDateTime
		{
			get{return this.dateEdtStatementDate.DateTime.Date;}
			set{this.dateEdtStatementDate.DateTime = value.Date;}
		}

        /// <summary>
        /// Set only by the OK click. If a statement exists and the user declines the confirmation,
        /// IsEdit and IsNew are both false while the dialog still closes with OK.
        /// </summary>
        public bool IsEdit
        {
            get { return isToEdit; }
            set { isToEdit = value; }
        }

        public bool IsNew
        {
            get { return isToNew; }
            set { isToNew = value; }
        }

        #endregion

		private void myOKButton_Click(object sender, System.EventArgs e)
		{
			// NullDate is an empty string, so a cleared editor gives a null EditValue. Setting
			// DialogResult to None cancels the OK result assigned to the button, which keeps the
			// form open.
			if (dateEdtStatementDate.EditValue == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_SpecifyBankStatementDate));
				this.DialogResult = DialogResult.None;
				return;
			}

            FiscalYear objFiscalYear = FiscalYear.GetOrCreate(myBankReconCmd.DBSetting);
            // Only the date part is compared with the fiscal year's ActualDataStartDate, so a
            // statement dated on that start date passes.
            if (dateEdtStatementDate.DateTime.Date < objFiscalYear.ActualDataStartDate)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_BankStatementDateNotBeEarlier, myGeneralSetting.FormatDate(objFiscalYear.ActualDataStartDate)));
                this.DialogResult = DialogResult.None;
                return;
            }

			// The lookup uses the account number and the date without time, which matches what
			// BankStatementDateTime returns.
			if (myBankReconCmd.IsBankStatementExist(myAccNo, dateEdtStatementDate.DateTime.Date))
			{
                // The user's answer becomes IsEdit. DialogResult stays OK whatever the answer, so
                // the caller must read these flags.
                IsEdit = AppMessage.ShowConfirmMessage(Localizer.GetString(BankReconStringId.ConfirmMessage_BankReconciliationExist, myAccNo,dateEdtStatementDate.DateTime.ToString(myGeneralSetting.ShortDateFormat)));
                IsNew = false;
			}
			else
            {
                IsEdit = false;
                IsNew = true;
            
            }
										
		}

		private void DialogBankStatementDate_Load(object sender, System.EventArgs e)
		{
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            CYDETOR.TelroNex.Controls.PanelHeader objHeader = new CYDETOR.TelroNex.Controls.PanelHeader(this,
                Localizer.GetString(BankReconStringId.Code_CreateNewBankReconciliation),
                Localizer.GetString(BankReconStringId.ShowMessage_CreateNewBankReconciliationHint,myAccNo,myAccDesc));
			
			// The editor is set up as a date field from the database setting before today's date
			// is put in as the default.
			FormControlUtil formControlUtil = new FormControlUtil(myBankReconCmd.DBSetting);
			formControlUtil.SetupRepositoryItem(this.dateEdtStatementDate.Properties, "Date");
			this.dateEdtStatementDate.DateTime = DateTime.Today;

		}

        #region Windows Form Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBankStatementDate));
            this.dateEdtStatementDate = new DevExpress.XtraEditors.DateEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateEdtStatementDate
            // 
            resources.ApplyResources(this.dateEdtStatementDate, "dateEdtStatementDate");
            this.dateEdtStatementDate.Name = "dateEdtStatementDate";
            this.dateEdtStatementDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtStatementDate.Properties.Buttons"))))});
            this.dateEdtStatementDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtStatementDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtStatementDate.Properties.NullDate = "";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.dateEdtStatementDate);
            this.panelControl1.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // DialogBankStatementDate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBankStatementDate";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DialogBankStatementDate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
