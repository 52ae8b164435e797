/*
 * Shows a modal dialog that copies chosen field values onto every selected row of a grid view in
 * one step. The static RangeSet method builds the form, fills its editors from the focused row,
 * shows it, and on OK writes each ticked field into every selected DataRow. Each check box decides
 * whether its field is written, and the lookup or text editor next to it holds the value. The Load
 * handler builds the lookups and turns off the location, project and department controls whose
 * module is disabled. The OK handler keeps the dialog open until at least one box is ticked and
 * any ticked quantity converts to a decimal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	public class FormStockUOMConversionRangeSet : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Used only by the Qty setter, to round incoming quantities.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		private System.ComponentModel.IContainer components;
        private CYDETOR.Data.DBSetting myDBSetting;
        private CheckEdit chkEdtLocation;
        private Label label1;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;
        private LookUpEdit luLocation;
        private LookUpEdit luProjNo;
        private LookUpEdit luDeptNo;
        private LookUpEdit luItemCode;
        private TextEdit edtDescription;
        private CheckEdit chkEdtProjNo;
        private CheckEdit chkEdtDeptNo;
        private CheckEdit chkEdtItemCode;
        private CheckEdit chkEdtDescription;
        private Label lblAffectedRows;
        private CheckEdit chkEdtFromQty;
        private TextEdit edtFromQty;
		
		/// <summary>
		/// The focused row only supplies starting values. The label shows the selection count
		/// before the dialog opens. The Select flags and values are read after ShowDialog returns
		/// and before the using block disposes the form.
		/// </summary>
		public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting)
		{
			ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;

			using (FormStockUOMConversionRangeSet form = new FormStockUOMConversionRangeSet(dbSetting))
			{
				DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
				// When no data row is focused, every editor starts empty and the Description
				// length limit stays at its designer value.
				if (row != null)
				{
					form.ItemCode = row["ItemCode"];
                    form.Qty = row["FromQty"];
					form.Description = row["Description"];

                    // Location, ProjNo and DeptNo are read from the row only while their module is
                    // enabled. Otherwise those editors stay empty.
                    if (moduleController.MultiLocationStock.Enable)
					{
                        form.StockLocation = row["Location"];
					}
					
                    if (moduleController.Project.Enable)
					{
                        form.ProjNo = row["ProjNo"];
					}
					
                    if (moduleController.Department.Enable) 
					{
                        form.DeptNo = row["DeptNo"];
					}

                    // Caps typed text at the DataColumn's MaxLength, so the value fits the column
                    // it will be written to.
                    form.edtDescription.Properties.MaxLength = row.Table.Columns["Description"].MaxLength;
				}
				
				form.TotalRowsAffected = gridView.SelectedRowsCount;
				
				if (form.ShowDialog(owner) == DialogResult.OK)
				{
					// Every handle is resolved to its DataRow before any field is written. Later
					// writes therefore cannot change which row a handle points to, even if they
					// re-sort or filter the view.
					int[] rowHandles = gridView.GetSelectedRows();
                    DataRow[] dataRows = new DataRow[rowHandles.Length];
                    for (int i = 0; i < rowHandles.Length; i++)
                        dataRows[i] = gridView.GetDataRow(rowHandles[i]);
                    foreach (DataRow dataRow in dataRows)
					{
                        // Handles that have no DataRow are skipped.
                        if (dataRow != null)
						{
                            if (form.SelectItemCode)
                                dataRow["ItemCode"] = form.ItemCode;

                            if (form.SelectDescription)
                                dataRow["Description"] = form.Description;
							
							if (form.SelectLocation)
                                dataRow["Location"] = form.StockLocation;
							
							if (form.SelectProjNo)
                                dataRow["ProjNo"] = form.ProjNo;
							
							if (form.SelectDeptNo)
                                dataRow["DeptNo"] = form.DeptNo;
							
							if (form.SelectQty)
                                dataRow["FromQty"] = form.Qty;
								
                            // Commits the row's edits once, after all ticked fields are set.
                            dataRow.EndEdit();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The controls must exist before the Qty setter runs, because it needs myDecimalSetting.
		/// RangeSet only sets Qty after this constructor returns.
		/// </summary>
		public FormStockUOMConversionRangeSet(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }
        #region Public Properties
        /// <summary>
        /// Each Select flag reads its check box live, so it reflects the box state at the moment
        /// RangeSet asks.
        /// </summary>
        public bool SelectItemCode { get { return chkEdtItemCode.Checked; } }

        public bool SelectLocation { get { return chkEdtLocation.Checked; } }
        
        public bool SelectProjNo { get { return chkEdtProjNo.Checked; } }
        
        public bool SelectDeptNo { get { return chkEdtDeptNo.Checked; } }

        public bool SelectQty { get { return chkEdtFromQty.Checked; } }

        public bool SelectDescription { get { return chkEdtDescription.Checked; } }

        public object ItemCode
        {
            get { return luItemCode.EditValue; }
            set { luItemCode.EditValue = value; }
        }

        public object StockLocation
        {
            get { return luLocation.EditValue; }
            set { luLocation.EditValue = value; }
        }

        public object ProjNo
        {
            get { return luProjNo.EditValue; }
            set { luProjNo.EditValue = value; }
        }

        public object DeptNo
        {
            get { return luDeptNo.EditValue; }
            set { luDeptNo.EditValue = value; }
        }

        public object Qty
        {
            get { return edtFromQty.EditValue; }
            // DBNull passes through untouched so an empty quantity stays empty. Any other value is
            // rounded by the decimal setting. The getter returns the editor's raw value, which may
            // differ from the rounded one after the user edits it.
            set { if (value != System.DBNull.Value) edtFromQty.EditValue = myDecimalSetting.RoundQuantity(value); else edtFromQty.EditValue = value; }
        }

        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }

        /// <summary>
        /// Write-only: formats the row count into the localized label text.
        /// </summary>
        public int TotalRowsAffected
		{
			set
			{
				lblAffectedRows.Text = Localizer.GetString(StockUOMConversionStringId.ShowMessage_UpdatedEffect, value.ToString());
			}
		}
        #endregion

        #region Event
		/// <summary>
		/// Each lookup is filled from myDBSetting when the form loads.
		/// </summary>
		private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
		{
            Icon = CYDETOR.TelroNex.Application.Icon;
            //Item Code
            ItemLookupEditBuilder ItemLUEBuilder = ItemLookupEditBuilder.Create();
            ItemLUEBuilder.BuildLookupEdit(luItemCode.Properties, myDBSetting);

            //Location
            LocationLookupEditBuilder locationLUEBuilder = new LocationLookupEditBuilder();
            locationLUEBuilder.BuildLookupEdit(luLocation.Properties, myDBSetting);

            //Project
            ProjectLookupEditBuilder projectLUEBuilder = new ProjectLookupEditBuilder();
            projectLUEBuilder.BuildLookupEdit(luProjNo.Properties, myDBSetting);

            //Department
            DepartmentLookupEditBuilder departmentLUEBuilder = new DepartmentLookupEditBuilder();
            departmentLUEBuilder.BuildLookupEdit(luDeptNo.Properties, myDBSetting);

            // A control pair is disabled when its module is off. A ticked box for a disabled
            // module can then only come from code.
            ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			chkEdtLocation.Enabled = moduleController.MultiLocationStock.Enable;
			luLocation.Enabled = moduleController.MultiLocationStock.Enable;
			
			chkEdtProjNo.Enabled = moduleController.Project.Enable;
			luProjNo.Enabled = moduleController.Project.Enable;
			
			chkEdtDeptNo.Enabled = moduleController.Department.Enable;
			luDeptNo.Enabled = moduleController.Department.Enable;
		}
		
		private void sbtnOK_Click(object sender, EventArgs e)
		{
			// The designer gives sbtnOK DialogResult.OK, so a click would close the form at once.
			// Resetting the result to None keeps the dialog open, and it is set back to OK only
			// when both checks pass.
			DialogResult = DialogResult.None;
            if (!chkEdtItemCode.Checked && !chkEdtLocation.Checked && !chkEdtProjNo.Checked && !chkEdtDeptNo.Checked && !chkEdtFromQty.Checked && !chkEdtDescription.Checked)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_TickCheckBox));
                chkEdtLocation.Focus();
				return;
			}

            if (chkEdtFromQty.Checked)
            {
                try
                {
                    // The converted value is thrown away. Any exception from the conversion means
                    // the entered quantity is rejected.
                    CYDETOR.Data.Convert.ToDecimal(edtFromQty.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidQty));
                    edtFromQty.Focus();
                    return;
                }
            }

			DialogResult = DialogResult.OK;
		}
        #endregion
        
        #region Dispose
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
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Captions, layout and masks come from the form's resources. Enter triggers sbtnOK and
        /// Escape triggers sbtnCancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUOMConversionRangeSet));
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtFromQty = new DevExpress.XtraEditors.CheckEdit();
            this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.edtFromQty = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtFromQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.AccessibleDescription = resources.GetString("chkEdtLocation.Properties.AccessibleDescription");
            this.chkEdtLocation.Properties.AccessibleName = resources.GetString("chkEdtLocation.Properties.AccessibleName");
            this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
            this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
            this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkEdtProjNo
            // 
            resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
            this.chkEdtProjNo.Name = "chkEdtProjNo";
            this.chkEdtProjNo.Properties.AccessibleDescription = resources.GetString("chkEdtProjNo.Properties.AccessibleDescription");
            this.chkEdtProjNo.Properties.AccessibleName = resources.GetString("chkEdtProjNo.Properties.AccessibleName");
            this.chkEdtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtProjNo.Properties.AutoHeight")));
            this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            this.chkEdtProjNo.Properties.DisplayValueChecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueChecked");
            this.chkEdtProjNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtProjNo.Properties.DisplayValueGrayed");
            this.chkEdtProjNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtDeptNo
            // 
            resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
            this.chkEdtDeptNo.Name = "chkEdtDeptNo";
            this.chkEdtDeptNo.Properties.AccessibleDescription = resources.GetString("chkEdtDeptNo.Properties.AccessibleDescription");
            this.chkEdtDeptNo.Properties.AccessibleName = resources.GetString("chkEdtDeptNo.Properties.AccessibleName");
            this.chkEdtDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeptNo.Properties.AutoHeight")));
            this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            this.chkEdtDeptNo.Properties.DisplayValueChecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueChecked");
            this.chkEdtDeptNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeptNo.Properties.DisplayValueGrayed");
            this.chkEdtDeptNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtFromQty
            // 
            resources.ApplyResources(this.chkEdtFromQty, "chkEdtFromQty");
            this.chkEdtFromQty.Name = "chkEdtFromQty";
            this.chkEdtFromQty.Properties.AccessibleDescription = resources.GetString("chkEdtFromQty.Properties.AccessibleDescription");
            this.chkEdtFromQty.Properties.AccessibleName = resources.GetString("chkEdtFromQty.Properties.AccessibleName");
            this.chkEdtFromQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtFromQty.Properties.AutoHeight")));
            this.chkEdtFromQty.Properties.Caption = resources.GetString("chkEdtFromQty.Properties.Caption");
            this.chkEdtFromQty.Properties.DisplayValueChecked = resources.GetString("chkEdtFromQty.Properties.DisplayValueChecked");
            this.chkEdtFromQty.Properties.DisplayValueGrayed = resources.GetString("chkEdtFromQty.Properties.DisplayValueGrayed");
            this.chkEdtFromQty.Properties.DisplayValueUnchecked = resources.GetString("chkEdtFromQty.Properties.DisplayValueUnchecked");
            // 
            // luLocation
            // 
            resources.ApplyResources(this.luLocation, "luLocation");
            this.luLocation.Name = "luLocation";
            this.luLocation.Properties.AccessibleDescription = resources.GetString("luLocation.Properties.AccessibleDescription");
            this.luLocation.Properties.AccessibleName = resources.GetString("luLocation.Properties.AccessibleName");
            this.luLocation.Properties.AutoHeight = ((bool)(resources.GetObject("luLocation.Properties.AutoHeight")));
            this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
            this.luLocation.Properties.NullValuePrompt = resources.GetString("luLocation.Properties.NullValuePrompt");
            this.luLocation.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luLocation.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luProjNo
            // 
            resources.ApplyResources(this.luProjNo, "luProjNo");
            this.luProjNo.Name = "luProjNo";
            this.luProjNo.Properties.AccessibleDescription = resources.GetString("luProjNo.Properties.AccessibleDescription");
            this.luProjNo.Properties.AccessibleName = resources.GetString("luProjNo.Properties.AccessibleName");
            this.luProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("luProjNo.Properties.AutoHeight")));
            this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
            this.luProjNo.Properties.NullValuePrompt = resources.GetString("luProjNo.Properties.NullValuePrompt");
            this.luProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luProjNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luDeptNo
            // 
            resources.ApplyResources(this.luDeptNo, "luDeptNo");
            this.luDeptNo.Name = "luDeptNo";
            this.luDeptNo.Properties.AccessibleDescription = resources.GetString("luDeptNo.Properties.AccessibleDescription");
            this.luDeptNo.Properties.AccessibleName = resources.GetString("luDeptNo.Properties.AccessibleName");
            this.luDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("luDeptNo.Properties.AutoHeight")));
            this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
            this.luDeptNo.Properties.NullValuePrompt = resources.GetString("luDeptNo.Properties.NullValuePrompt");
            this.luDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luDeptNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtFromQty
            // 
            resources.ApplyResources(this.edtFromQty, "edtFromQty");
            this.edtFromQty.Name = "edtFromQty";
            this.edtFromQty.Properties.AccessibleDescription = resources.GetString("edtFromQty.Properties.AccessibleDescription");
            this.edtFromQty.Properties.AccessibleName = resources.GetString("edtFromQty.Properties.AccessibleName");
            this.edtFromQty.Properties.AutoHeight = ((bool)(resources.GetObject("edtFromQty.Properties.AutoHeight")));
            this.edtFromQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtFromQty.Properties.Mask.AutoComplete")));
            this.edtFromQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtFromQty.Properties.Mask.BeepOnError")));
            this.edtFromQty.Properties.Mask.EditMask = resources.GetString("edtFromQty.Properties.Mask.EditMask");
            this.edtFromQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtFromQty.Properties.Mask.IgnoreMaskBlank")));
            this.edtFromQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtFromQty.Properties.Mask.MaskType")));
            this.edtFromQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtFromQty.Properties.Mask.PlaceHolder")));
            this.edtFromQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtFromQty.Properties.Mask.SaveLiteral")));
            this.edtFromQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtFromQty.Properties.Mask.ShowPlaceHolders")));
            this.edtFromQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtFromQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtFromQty.Properties.NullValuePrompt = resources.GetString("edtFromQty.Properties.NullValuePrompt");
            this.edtFromQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtFromQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // chkEdtItemCode
            // 
            resources.ApplyResources(this.chkEdtItemCode, "chkEdtItemCode");
            this.chkEdtItemCode.Name = "chkEdtItemCode";
            this.chkEdtItemCode.Properties.AccessibleDescription = resources.GetString("chkEdtItemCode.Properties.AccessibleDescription");
            this.chkEdtItemCode.Properties.AccessibleName = resources.GetString("chkEdtItemCode.Properties.AccessibleName");
            this.chkEdtItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtItemCode.Properties.AutoHeight")));
            this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            this.chkEdtItemCode.Properties.DisplayValueChecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueChecked");
            this.chkEdtItemCode.Properties.DisplayValueGrayed = resources.GetString("chkEdtItemCode.Properties.DisplayValueGrayed");
            this.chkEdtItemCode.Properties.DisplayValueUnchecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueUnchecked");
            // 
            // luItemCode
            // 
            resources.ApplyResources(this.luItemCode, "luItemCode");
            this.luItemCode.Name = "luItemCode";
            this.luItemCode.Properties.AccessibleDescription = resources.GetString("luItemCode.Properties.AccessibleDescription");
            this.luItemCode.Properties.AccessibleName = resources.GetString("luItemCode.Properties.AccessibleName");
            this.luItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("luItemCode.Properties.AutoHeight")));
            this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
            this.luItemCode.Properties.NullValuePrompt = resources.GetString("luItemCode.Properties.NullValuePrompt");
            this.luItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luItemCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtDescription
            // 
            resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
            this.chkEdtDescription.Name = "chkEdtDescription";
            this.chkEdtDescription.Properties.AccessibleDescription = resources.GetString("chkEdtDescription.Properties.AccessibleDescription");
            this.chkEdtDescription.Properties.AccessibleName = resources.GetString("chkEdtDescription.Properties.AccessibleName");
            this.chkEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDescription.Properties.AutoHeight")));
            this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            this.chkEdtDescription.Properties.DisplayValueChecked = resources.GetString("chkEdtDescription.Properties.DisplayValueChecked");
            this.chkEdtDescription.Properties.DisplayValueGrayed = resources.GetString("chkEdtDescription.Properties.DisplayValueGrayed");
            this.chkEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDescription.Properties.DisplayValueUnchecked");
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Properties.AccessibleDescription = resources.GetString("edtDescription.Properties.AccessibleDescription");
            this.edtDescription.Properties.AccessibleName = resources.GetString("edtDescription.Properties.AccessibleName");
            this.edtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("edtDescription.Properties.AutoHeight")));
            this.edtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDescription.Properties.Mask.AutoComplete")));
            this.edtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDescription.Properties.Mask.BeepOnError")));
            this.edtDescription.Properties.Mask.EditMask = resources.GetString("edtDescription.Properties.Mask.EditMask");
            this.edtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.edtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDescription.Properties.Mask.MaskType")));
            this.edtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDescription.Properties.Mask.PlaceHolder")));
            this.edtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDescription.Properties.Mask.SaveLiteral")));
            this.edtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDescription.Properties.Mask.ShowPlaceHolders")));
            this.edtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
            this.edtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // FormStockUOMConversionRangeSet
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.lblAffectedRows);
            this.Controls.Add(this.edtDescription);
            this.Controls.Add(this.chkEdtDescription);
            this.Controls.Add(this.luItemCode);
            this.Controls.Add(this.chkEdtItemCode);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.edtFromQty);
            this.Controls.Add(this.luDeptNo);
            this.Controls.Add(this.luProjNo);
            this.Controls.Add(this.luLocation);
            this.Controls.Add(this.chkEdtFromQty);
            this.Controls.Add(this.chkEdtDeptNo);
            this.Controls.Add(this.chkEdtProjNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkEdtLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStockUOMConversionRangeSet";
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtFromQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
