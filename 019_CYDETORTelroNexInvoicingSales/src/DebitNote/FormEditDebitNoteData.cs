/*
 * A maximized form that shows a DataTable of debit note header rows in a grid, so many documents
 * can be edited at once and saved together. The constructor binds the caller's table. Load sets up
 * the grid and the form's controls from the command's database settings. Save hands the whole
 * table to the command and closes the form only when that call does not throw AppException.
 * Closing with pending changes asks whether to save, discard or stay.
 */
using System;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
	public class FormEditDebitNoteData : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Supplies DBSetting for grid setup, layout, control setup and range set, and performs the
		/// save.
		/// </summary>
		DebitNoteCommand myCommand;

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colRef;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn colFax1;
		private DevExpress.XtraGrid.Columns.GridColumn colAttention;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverFax1;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliverContact;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
		private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;

		public FormEditDebitNoteData(DebitNoteCommand command, System.Data.DataTable table)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = Application.Icon;

			myCommand = command;
			// The grid edits this table in place; FormClosing and Save both cast DataSource back
			// to DataTable.
			gridControl.DataSource = table;
		}

		private void FormEditDebitNoteData_Load(object sender, EventArgs e)
		{
			// Both calls use the command's database settings; the layout customization is also
			// given this form's Name and the grid view.
			new CYDETOR.TelroNex.UDF.UDFUtil(myCommand.DBSetting).SetupGrid(gridView, "DN");
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myCommand.DBSetting, this.Name, gridView);

			InitFormControls();
		}

		private void FormEditDebitNoteData_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView);

			// GetChanges returns null when no row was added, modified or deleted, so an untouched
			// table closes without a prompt.
			if ((gridControl.DataSource as System.Data.DataTable).GetChanges() != null)
			{
				// Brings the form to the front before the confirmation dialog is shown over it.
				this.Activate();
				System.Windows.Forms.DialogResult dlgResult = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage(this);
				switch (dlgResult)
				{
					case System.Windows.Forms.DialogResult.Yes:
						// Save closes the form itself on success; if it fails, the error is shown
						// and the window stays open with its edits.
						e.Cancel = !this.Save();
						break;
					case System.Windows.Forms.DialogResult.No:
						e.Cancel = false;
						break;
					// Any answer other than Yes or No keeps the form open with its edits.
					default:
						e.Cancel = true;
						break;
				}
			}
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditDebitNoteData));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnRangeSet);
			this.panelControl1.Controls.Add(this.sbtnSelectAll);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnRangeSet
			// 
			this.sbtnRangeSet.ImageIndex = 5;
			this.sbtnRangeSet.ImageList = this.imageList1;
			this.sbtnRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
			this.sbtnRangeSet.Name = "sbtnRangeSet";
			this.sbtnRangeSet.TabStop = false;
			this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			// 
			// sbtnSelectAll
			// 
			this.sbtnSelectAll.ImageIndex = 4;
			this.sbtnSelectAll.ImageList = this.imageList1;
			this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
			this.sbtnSelectAll.Name = "sbtnSelectAll";
			this.sbtnSelectAll.TabStop = false;
			this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.sbtnClose);
			this.panelControl2.Controls.Add(this.sbtnSave);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnSave
			// 
			resources.ApplyResources(this.sbtnSave, "sbtnSave");
			this.sbtnSave.Name = "sbtnSave";
			this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
			// 
			// gridControl
			// 
			resources.ApplyResources(this.gridControl, "gridControl");
			// 
			// gridControl.EmbeddedNavigator
			// 
			this.gridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this.gridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this.gridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this.gridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this.gridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.UseEmbeddedNavigator = true;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colSalesAgent,
            this.colNetTotal,
            this.colRef,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colDeliverPhone1,
            this.colDeliverFax1,
            this.colDeliverContact,
            this.colSalesExemptionNo,
            this.colSalesExemptionExpiryDate,
            this.colRemark1,
            this.colRemark2,
            this.colRemark3,
            this.colRemark4,
            this.colRefDocNo});
			this.gridView.GridControl = this.gridControl;
			resources.ApplyResources(this.gridView, "gridView");
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView.OptionsSelection.InvertSelection = true;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.ColumnAutoWidth = false;
			this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			this.colDocNo.OptionsColumn.AllowEdit = false;
			this.colDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colDocNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			this.colDocDate.OptionsColumn.AllowEdit = false;
			// 
			// colDebtorCode
			// 
			resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
			this.colDebtorCode.FieldName = "DebtorCode";
			this.colDebtorCode.Name = "colDebtorCode";
			this.colDebtorCode.OptionsColumn.AllowEdit = false;
			// 
			// colDebtorName
			// 
			resources.ApplyResources(this.colDebtorName, "colDebtorName");
			this.colDebtorName.FieldName = "DebtorName";
			this.colDebtorName.Name = "colDebtorName";
			this.colDebtorName.OptionsColumn.AllowEdit = false;
			// 
			// colSalesAgent
			// 
			resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
			this.colSalesAgent.FieldName = "SalesAgent";
			this.colSalesAgent.Name = "colSalesAgent";
			this.colSalesAgent.OptionsColumn.AllowEdit = false;
			// 
			// colNetTotal
			// 
			resources.ApplyResources(this.colNetTotal, "colNetTotal");
			this.colNetTotal.FieldName = "NetTotal";
			this.colNetTotal.Name = "colNetTotal";
			this.colNetTotal.OptionsColumn.AllowEdit = false;
			// 
			// colRef
			// 
			resources.ApplyResources(this.colRef, "colRef");
			this.colRef.FieldName = "Ref";
			this.colRef.Name = "colRef";
			// 
			// colPhone1
			// 
			resources.ApplyResources(this.colPhone1, "colPhone1");
			this.colPhone1.FieldName = "Phone1";
			this.colPhone1.Name = "colPhone1";
			// 
			// colFax1
			// 
			resources.ApplyResources(this.colFax1, "colFax1");
			this.colFax1.FieldName = "Fax1";
			this.colFax1.Name = "colFax1";
			// 
			// colAttention
			// 
			resources.ApplyResources(this.colAttention, "colAttention");
			this.colAttention.FieldName = "Attention";
			this.colAttention.Name = "colAttention";
			// 
			// colInvAddr1
			// 
			resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
			this.colInvAddr1.FieldName = "InvAddr1";
			this.colInvAddr1.Name = "colInvAddr1";
			// 
			// colInvAddr2
			// 
			resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
			this.colInvAddr2.FieldName = "InvAddr2";
			this.colInvAddr2.Name = "colInvAddr2";
			// 
			// colInvAddr3
			// 
			resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
			this.colInvAddr3.FieldName = "InvAddr3";
			this.colInvAddr3.Name = "colInvAddr3";
			// 
			// colInvAddr4
			// 
			resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
			this.colInvAddr4.FieldName = "InvAddr4";
			this.colInvAddr4.Name = "colInvAddr4";
			// 
			// colDeliverAddr1
			// 
			resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
			this.colDeliverAddr1.FieldName = "DeliverAddr1";
			this.colDeliverAddr1.Name = "colDeliverAddr1";
			// 
			// colDeliverAddr2
			// 
			resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
			this.colDeliverAddr2.FieldName = "DeliverAddr2";
			this.colDeliverAddr2.Name = "colDeliverAddr2";
			// 
			// colDeliverAddr3
			// 
			resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
			this.colDeliverAddr3.FieldName = "DeliverAddr3";
			this.colDeliverAddr3.Name = "colDeliverAddr3";
			// 
			// colDeliverAddr4
			// 
			resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
			this.colDeliverAddr4.FieldName = "DeliverAddr4";
			this.colDeliverAddr4.Name = "colDeliverAddr4";
			// 
			// colDeliverPhone1
			// 
			resources.ApplyResources(this.colDeliverPhone1, "colDeliverPhone1");
			this.colDeliverPhone1.FieldName = "DeliverPhone1";
			this.colDeliverPhone1.Name = "colDeliverPhone1";
			// 
			// colDeliverFax1
			// 
			resources.ApplyResources(this.colDeliverFax1, "colDeliverFax1");
			this.colDeliverFax1.FieldName = "DeliverFax1";
			this.colDeliverFax1.Name = "colDeliverFax1";
			// 
			// colDeliverContact
			// 
			resources.ApplyResources(this.colDeliverContact, "colDeliverContact");
			this.colDeliverContact.FieldName = "DeliverContact";
			this.colDeliverContact.Name = "colDeliverContact";
			// 
			// colSalesExemptionNo
			// 
			resources.ApplyResources(this.colSalesExemptionNo, "colSalesExemptionNo");
			this.colSalesExemptionNo.FieldName = "SalesExemptionNo";
			this.colSalesExemptionNo.Name = "colSalesExemptionNo";
			// 
			// colSalesExemptionExpiryDate
			// 
			resources.ApplyResources(this.colSalesExemptionExpiryDate, "colSalesExemptionExpiryDate");
			this.colSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
			this.colSalesExemptionExpiryDate.Name = "colSalesExemptionExpiryDate";
			// 
			// colRemark1
			// 
			resources.ApplyResources(this.colRemark1, "colRemark1");
			this.colRemark1.FieldName = "Remark1";
			this.colRemark1.Name = "colRemark1";
			// 
			// colRemark2
			// 
			resources.ApplyResources(this.colRemark2, "colRemark2");
			this.colRemark2.FieldName = "Remark2";
			this.colRemark2.Name = "colRemark2";
			// 
			// colRemark3
			// 
			resources.ApplyResources(this.colRemark3, "colRemark3");
			this.colRemark3.FieldName = "Remark3";
			this.colRemark3.Name = "colRemark3";
			// 
			// colRemark4
			// 
			resources.ApplyResources(this.colRemark4, "colRemark4");
			this.colRemark4.FieldName = "Remark4";
			this.colRemark4.Name = "colRemark4";
			// 
			// colRefDocNo
			// 
			resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
			this.colRefDocNo.FieldName = "RefDocNo";
			this.colRefDocNo.Name = "colRefDocNo";
			// 
			// FormEditDebitNoteData
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Name = "FormEditDebitNoteData";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditDebitNoteData_FormClosing);
			this.Load += new System.EventHandler(this.FormEditDebitNoteData_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// The result of Save is not needed here: on failure the error has already been shown and
		/// the form stays open.
		/// </summary>
		private void sbtnSave_Click(object sender, EventArgs e)
		{
			this.Save();
		}

		private void sbtnSelectAll_Click(object sender, EventArgs e)
		{
			// The designer turns on MultiSelect, so this selects every row in the view.
			gridView.SelectAll();
		}

		private void sbtnRangeSet_Click(object sender, EventArgs e)
		{
            // Passes this form, the grid view and the database settings; the last argument is
            // null.
            FormEditDebitNoteRangeSet.RangeSet(this, gridView, myCommand.DBSetting, null);
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, so unsaved edits still trigger the save prompt.
			this.Close();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Registers NetTotal under "Currency" before InitControls applies the settings to this
		/// form.
		/// </summary>
		private void InitFormControls()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myCommand.DBSetting);
			formControlUtil.AddField("NetTotal", "Currency");
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// Returns true only when SaveDocumentInfoTable completes; an AppException is shown and
		/// gives false, leaving the table's edits in place, while other exceptions propagate.
		/// </summary>
		private bool Save()
		{
			try
			{
				myCommand.SaveDocumentInfoTable(gridControl.DataSource as System.Data.DataTable);
				this.Close();
				return true;
			}
			catch (AppException exp)
			{
				AppMessage.ShowErrorMessage(exp.Message);
				return false;
			}
		}

		#endregion
	}
}
