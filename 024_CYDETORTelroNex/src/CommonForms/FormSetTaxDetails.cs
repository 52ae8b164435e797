/*
 * Edits the tax fields of one row of a caller's DataTable through controls that are data-bound to
 * its columns. The constructor sets the label texts from localized strings built with the tax name
 * read from the registry. It then binds each editor to a column, moves the shared binding position
 * to the requested row, and enables or shows controls from the caller's flags. Edits are pushed
 * back into the row when the business-name editor validates and when the form closes. The caller
 * can then ask IsGridBusinessNameAdded whether a new business name was added to the recent list,
 * which also saves that list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.TelroNex.Settings;
using System.Data;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.CommonForms
{
	public class FormSetTaxDetails : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;
        private GeneralSetting myGeneralSetting;
        private DBRegistry myDBReg;
		
		/// <summary>
		/// Holds the same table as the bindings and is the key into BindingContext, so every lookup
		/// reaches the one currency manager that all the editors share.
		/// </summary>
		private object myDataSource = null;
		private MRUHelper myGridBusinessNameMRUHelper;

        private TariffLookupEditBuilder myTariffLookupEditBuilder;

        private DevExpress.XtraEditors.PanelControl panelControl1;
		private Label lblTaxBName;
		private Label lblTaxBillDate;
		private DateEdit dateEditTaxBillDate;
		private TextEdit txtTaxRefNo;
		private Label lblTaxRefNo;
		private TextEdit txtTaxRegisterNo;
		private Label lblTaxRegisterNo;
		private TextEdit txtTaxBRNo;
		private Label lblTaxBRNo;
		private TextEdit txtTaxExportCountry;
		private Label lblTaxExportCountry;
		private TextEdit txtTaxPermitNo;
		private Label lblTaxPermitNo;
		private MRUEdit mruEditTaxBName;
		private SimpleButton sbtnClose;
        private Label lblTariffCode;
        private LookUpEdit luedtTariffCode;

        public FormSetTaxDetails(DBSetting dbSetting, DataTable table, int rowIndex, bool canEdit,  bool showTaxBillDate)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.myDBSetting = dbSetting;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            this.myDBReg = DBRegistry.Create(dbSetting);
			
            // Keeps the recently used business names for the business-name editor and records when
            // a new name is typed in.
            this.myGridBusinessNameMRUHelper = MRUHelper.Create(myDBSetting, 52, this.mruEditTaxBName.Properties);

            // The tax name is passed into most label strings below, so the captions follow the
            // configured tax type.
            string taxName = this.myDBReg.GetString(new TaxTypeDisplayName());

            this.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.TaxDetail, taxName);
            this.lblTaxBName.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.TaxBName, taxName);
            this.lblTaxBRNo.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.TaxBRNo, taxName);
            this.lblTaxRegisterNo.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.TaxRegisterNo, taxName);
            this.lblTaxPermitNo.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.PermitNo, taxName);
            this.lblTaxExportCountry.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.ExportCountry, taxName);
            this.lblTaxRefNo.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.BillNo);
            this.lblTariffCode.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.TariffCode, taxName);
            this.lblTaxBillDate.Text = Localizer.GetString((Enum)FormSetTaxDetailsStringId.TaxBillDate, taxName);
			
			myDataSource = table;
			
            // Each binding uses the table as its data source, so all editors show whichever row
            // the table's currency manager points at.
            this.mruEditTaxBName.DataBindings.Add(new Binding("EditValue", table, "TaxBName"));
            this.txtTaxBRNo.DataBindings.Add(new Binding("EditValue", table, "TaxBRNo"));
            this.txtTaxRegisterNo.DataBindings.Add(new Binding("EditValue", table, "TaxRegisterNo"));
            this.txtTaxPermitNo.DataBindings.Add(new Binding("EditValue", table, "TaxPermitNo"));
            this.txtTaxExportCountry.DataBindings.Add(new Binding("EditValue", table, "TaxExportCountry"));
            this.txtTaxRefNo.DataBindings.Add(new Binding("EditValue", table, "TaxRefNo"));
            this.luedtTariffCode.DataBindings.Add(new Binding("EditValue", table, "TariffCode"));
            this.dateEditTaxBillDate.DataBindings.Add(new Binding("EditValue", table, "TaxBillDate"));

            // Commits any pending edit on the current row before the position moves, then selects
            // rowIndex. This works for every editor, because the controls reach the same manager
            // through the form's BindingContext.
            this.dateEditTaxBillDate.BindingContext[myDataSource].EndCurrentEdit();
			this.dateEditTaxBillDate.BindingContext[myDataSource].Position = rowIndex;

            // With canEdit false, the editors still show the bound row but cannot change it.
            this.mruEditTaxBName.Enabled = canEdit;
            this.txtTaxBRNo.Enabled = canEdit;
            this.txtTaxRegisterNo.Enabled = canEdit;
            this.txtTaxPermitNo.Enabled = canEdit;
            this.txtTaxExportCountry.Enabled = canEdit;
            this.txtTaxRefNo.Enabled = canEdit;
            this.luedtTariffCode.Enabled = canEdit;
            this.dateEditTaxBillDate.Enabled = canEdit;

			// The bill date label and editor are hidden together, but the binding stays in place
			// either way.
			this.lblTaxBillDate.Visible = showTaxBillDate;
			this.dateEditTaxBillDate.Visible = showTaxBillDate;
			this.mruEditTaxBName.Focus();


            InitLookupEdit();
            InitForm();
		}

        private void InitLookupEdit()
        {
            this.myTariffLookupEditBuilder = new TariffLookupEditBuilder();
            this.myTariffLookupEditBuilder.BuildLookupEdit(this.luedtTariffCode.Properties, myDBSetting);
        }
		
        private void InitForm()
		{
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("TaxBillDate", "Date");
            formControlUtil.InitControls(this);
        }
		
		private void FormSetTaxDetails_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Commits the editor values to the DataTable row before the form closes, so the caller
			// sees the latest edit even if focus is still in a field.
			this.mruEditTaxBName.BindingContext[myDataSource].EndCurrentEdit();
		}
		
		private void mruEditTaxBName_Validated(object sender, System.EventArgs e)
		{
			// Pushes a finished business-name entry into the row as soon as the editor passes
			// validation.
			this.mruEditTaxBName.BindingContext[myDataSource].EndCurrentEdit();
		}
		
		public bool IsGridBusinessNameAdded()
		{
            // The flag is read before SaveMRUItems runs, so the result reflects the state before
            // saving. Calling this method again saves the list again.
            bool result = this.myGridBusinessNameMRUHelper.HasAddedItem;
            this.myGridBusinessNameMRUHelper.SaveMRUItems();
            return result;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetTaxDetails));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.mruEditTaxBName = new DevExpress.XtraEditors.MRUEdit();
            this.txtTaxExportCountry = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxExportCountry = new System.Windows.Forms.Label();
            this.txtTaxPermitNo = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxPermitNo = new System.Windows.Forms.Label();
            this.txtTaxRefNo = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxRefNo = new System.Windows.Forms.Label();
            this.txtTaxRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxRegisterNo = new System.Windows.Forms.Label();
            this.txtTaxBRNo = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxBRNo = new System.Windows.Forms.Label();
            this.dateEditTaxBillDate = new DevExpress.XtraEditors.DateEdit();
            this.lblTaxBName = new System.Windows.Forms.Label();
            this.lblTaxBillDate = new System.Windows.Forms.Label();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblTariffCode = new System.Windows.Forms.Label();
            this.luedtTariffCode = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditTaxBName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxExportCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxPermitNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxRefNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxBRNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTaxBillDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTaxBillDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTariffCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.luedtTariffCode);
            this.panelControl1.Controls.Add(this.lblTariffCode);
            this.panelControl1.Controls.Add(this.mruEditTaxBName);
            this.panelControl1.Controls.Add(this.txtTaxExportCountry);
            this.panelControl1.Controls.Add(this.lblTaxExportCountry);
            this.panelControl1.Controls.Add(this.txtTaxPermitNo);
            this.panelControl1.Controls.Add(this.lblTaxPermitNo);
            this.panelControl1.Controls.Add(this.txtTaxRefNo);
            this.panelControl1.Controls.Add(this.lblTaxRefNo);
            this.panelControl1.Controls.Add(this.txtTaxRegisterNo);
            this.panelControl1.Controls.Add(this.lblTaxRegisterNo);
            this.panelControl1.Controls.Add(this.txtTaxBRNo);
            this.panelControl1.Controls.Add(this.lblTaxBRNo);
            this.panelControl1.Controls.Add(this.dateEditTaxBillDate);
            this.panelControl1.Controls.Add(this.lblTaxBName);
            this.panelControl1.Controls.Add(this.lblTaxBillDate);
            this.panelControl1.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // mruEditTaxBName
            // 
            resources.ApplyResources(this.mruEditTaxBName, "mruEditTaxBName");
            this.mruEditTaxBName.Name = "mruEditTaxBName";
            this.mruEditTaxBName.Properties.CaseSensitiveSearch = true;
            this.mruEditTaxBName.Validated += new System.EventHandler(this.mruEditTaxBName_Validated);
            // 
            // txtTaxExportCountry
            // 
            resources.ApplyResources(this.txtTaxExportCountry, "txtTaxExportCountry");
            this.txtTaxExportCountry.Name = "txtTaxExportCountry";
            // 
            // lblTaxExportCountry
            // 
            resources.ApplyResources(this.lblTaxExportCountry, "lblTaxExportCountry");
            this.lblTaxExportCountry.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxExportCountry.Name = "lblTaxExportCountry";
            // 
            // txtTaxPermitNo
            // 
            resources.ApplyResources(this.txtTaxPermitNo, "txtTaxPermitNo");
            this.txtTaxPermitNo.Name = "txtTaxPermitNo";
            // 
            // lblTaxPermitNo
            // 
            resources.ApplyResources(this.lblTaxPermitNo, "lblTaxPermitNo");
            this.lblTaxPermitNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxPermitNo.Name = "lblTaxPermitNo";
            // 
            // txtTaxRefNo
            // 
            resources.ApplyResources(this.txtTaxRefNo, "txtTaxRefNo");
            this.txtTaxRefNo.Name = "txtTaxRefNo";
            // 
            // lblTaxRefNo
            // 
            resources.ApplyResources(this.lblTaxRefNo, "lblTaxRefNo");
            this.lblTaxRefNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxRefNo.Name = "lblTaxRefNo";
            // 
            // txtTaxRegisterNo
            // 
            resources.ApplyResources(this.txtTaxRegisterNo, "txtTaxRegisterNo");
            this.txtTaxRegisterNo.Name = "txtTaxRegisterNo";
            // 
            // lblTaxRegisterNo
            // 
            resources.ApplyResources(this.lblTaxRegisterNo, "lblTaxRegisterNo");
            this.lblTaxRegisterNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxRegisterNo.Name = "lblTaxRegisterNo";
            // 
            // txtTaxBRNo
            // 
            resources.ApplyResources(this.txtTaxBRNo, "txtTaxBRNo");
            this.txtTaxBRNo.Name = "txtTaxBRNo";
            // 
            // lblTaxBRNo
            // 
            resources.ApplyResources(this.lblTaxBRNo, "lblTaxBRNo");
            this.lblTaxBRNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxBRNo.Name = "lblTaxBRNo";
            // 
            // dateEditTaxBillDate
            // 
            resources.ApplyResources(this.dateEditTaxBillDate, "dateEditTaxBillDate");
            this.dateEditTaxBillDate.Name = "dateEditTaxBillDate";
            this.dateEditTaxBillDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTaxBillDate.Properties.Buttons"))))});
            this.dateEditTaxBillDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTaxBillDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // lblTaxBName
            // 
            resources.ApplyResources(this.lblTaxBName, "lblTaxBName");
            this.lblTaxBName.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxBName.Name = "lblTaxBName";
            // 
            // lblTaxBillDate
            // 
            resources.ApplyResources(this.lblTaxBillDate, "lblTaxBillDate");
            this.lblTaxBillDate.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxBillDate.Name = "lblTaxBillDate";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            // 
            // lblTariffCode
            // 
            resources.ApplyResources(this.lblTariffCode, "lblTariffCode");
            this.lblTariffCode.BackColor = System.Drawing.Color.Transparent;
            this.lblTariffCode.Name = "lblTariffCode";
            // 
            // luedtTariffCode
            // 
            resources.ApplyResources(this.luedtTariffCode, "luedtTariffCode");
            this.luedtTariffCode.Name = "luedtTariffCode";
            this.luedtTariffCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTariffCode.Properties.Buttons"))))});
            // 
            // FormSetTaxDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetTaxDetails";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetTaxDetails_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditTaxBName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxExportCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxPermitNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxRefNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxBRNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTaxBillDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTaxBillDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTariffCode.Properties)).EndInit();
            this.ResumeLayout(false);

		}		

		#region Components

		private System.ComponentModel.IContainer components = null;


		#endregion
	}
}
