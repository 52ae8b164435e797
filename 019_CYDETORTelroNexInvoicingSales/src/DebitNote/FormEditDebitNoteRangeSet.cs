/*
 * Shows a modal dialog that writes up to six text columns (Ref, RefDocNo, Remark1 to Remark4) into
 * every selected row of a DevExpress grid view in one step. RangeSet is the entry point. It
 * creates the form, copies each matching column's MaxLength onto its editor, prefills the editors
 * from the focused row and shows the selected-row count. After OK it builds the list of checked
 * column names. Inside one grid data update it then assigns the checked editor values to each
 * selected row, calls the optional fill delegate with that list and ends the row edit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
/// <summary>
/// TelroNex.Invoicing.Sales.DebitNote
/// </summary>
namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Range Set Form
    /// </summary>
	public class FormEditDebitNoteRangeSet : DevExpress.XtraEditors.XtraForm 
	{
		/// <summary>
		/// Range Set Ref
		/// </summary>
		public bool SelectRef{get{return ckEdtRef.Checked;}}
		/// <summary>
		/// Range Set Ref Doc No
		/// </summary>
		public bool SelectRefDocNo{get{return ckEdtRefDocNo.Checked;}}
		/// <summary>
		/// Range Set Remark1
		/// </summary>
		public bool SelectRemark1{get{return ckEdtRemark1.Checked;}}
		/// <summary>
		/// Range Set Remark2
		/// </summary>
		public bool SelectRemark2{get{return ckEdtRemark2.Checked;}}
		/// <summary>
		/// Range Set Remark3
		/// </summary>
		public bool SelectRemark3{get{return ckEdtRemark3.Checked;}}
		/// <summary>
		/// Range Set Remark4
		/// </summary>
		public bool SelectRemark4{get{return ckEdtRemark4.Checked;}}
				
				
		/// <summary>
		/// Holds the database setting passed to the constructor.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblAffectedRows;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		/// <summary>
		/// Each CheckEdit decides whether the value of the TextEdit declared after it is written to
		/// the selected rows.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark4;
		private DevExpress.XtraEditors.TextEdit edtRemark4;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark3;
		private DevExpress.XtraEditors.TextEdit edtRemark3;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark2;
		private DevExpress.XtraEditors.TextEdit edtRemark2;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark1;
		private DevExpress.XtraEditors.TextEdit edtRemark1;
		private DevExpress.XtraEditors.CheckEdit ckEdtRefDocNo;
		private DevExpress.XtraEditors.TextEdit edtRefDocNo;
		private DevExpress.XtraEditors.CheckEdit ckEdtRef;
		private DevExpress.XtraEditors.TextEdit edtRef;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Range Set Ref
		/// </summary>
		public object Ref
		{
			// Passes the editor's EditValue through untyped, so a DBNull copied from a row goes in
			// and comes back unchanged.
			get { return edtRef.EditValue; }
			set { edtRef.EditValue = value; }
		}
		/// <summary>
		/// Range Set Ref Doc No
		/// </summary>
		public object RefDocNo
		{
			get { return edtRefDocNo.EditValue; }
			set { edtRefDocNo.EditValue = value; }
		}
		/// <summary>
		/// Range Set Remark1
		/// </summary>
		public object Remark1
		{
			get { return edtRemark1.EditValue; }
			set { edtRemark1.EditValue = value; }
		}
		/// <summary>
		/// Range Set Remark2
		/// </summary>
		public object Remark2
		{
			get { return edtRemark2.EditValue; }
			set { edtRemark2.EditValue = value; }
		}
		/// <summary>
		/// Range Set Remark3
		/// </summary>
		public object Remark3
		{
			get { return edtRemark3.EditValue; }
			set { edtRemark3.EditValue = value; }
		}
		/// <summary>
		/// Range Set Remark4
		/// </summary>
		public object Remark4
		{
			get { return edtRemark4.EditValue; }
			set { edtRemark4.EditValue = value; }
		}

		/// <summary>
		/// Range Set Mode
		/// </summary>
		public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting, CYDETOR.Application.FillRowValueDelegate fillRowValueDelegate)
		{
			// The using block disposes the form on every exit path.
			using (FormEditDebitNoteRangeSet frmEdit = new FormEditDebitNoteRangeSet(dbSetting))
			{

				// The grid's data source must be a DataTable; any other type makes this cast
				// throw.
				foreach (DataColumn col in ((DataTable)gridView.GridControl.DataSource).Columns)
				{
					// Columns with MaxLength 0 are skipped, so their editors keep the limit set at
					// design time.
					if (col.MaxLength==0) continue;

					// Names are compared without case, so a column "REF" also sets the Ref
					// editor's limit; other columns are ignored.
					if (string.Compare(col.ColumnName, "Ref", true) == 0) frmEdit.edtRef.Properties.MaxLength = col.MaxLength; 
					else if (string.Compare(col.ColumnName, "RefDocNo", true) == 0) frmEdit.edtRefDocNo.Properties.MaxLength = col.MaxLength; 
					else if (string.Compare(col.ColumnName, "Remark1", true) == 0) frmEdit.edtRemark1.Properties.MaxLength = col.MaxLength; 
					else if (string.Compare(col.ColumnName, "Remark2", true) == 0) frmEdit.edtRemark2.Properties.MaxLength = col.MaxLength; 
					else if (string.Compare(col.ColumnName, "Remark3", true) == 0) frmEdit.edtRemark3.Properties.MaxLength = col.MaxLength; 
					else if (string.Compare(col.ColumnName, "Remark4", true) == 0) frmEdit.edtRemark4.Properties.MaxLength = col.MaxLength; 
				}
				// If no data row is behind the focused handle, dr is null and the editors start
				// with their designer values.
				DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (dr != null)
				{
					// Indexing by name requires all six columns in the table; a missing one throws
					// before the dialog opens.
					frmEdit.Ref = dr["Ref"];
					frmEdit.RefDocNo = dr["RefDocNo"];
					frmEdit.Remark1 = dr["Remark1"];
					frmEdit.Remark2 = dr["Remark2"];
					frmEdit.Remark3 = dr["Remark3"];
					frmEdit.Remark4 = dr["Remark4"];
				}
				frmEdit.SetTotalRowsAffected(gridView.SelectedRowsCount); 
				// Only OK writes anything; Cancel or closing the window leaves every row
				// untouched.
				if (frmEdit.ShowDialog(owner) == DialogResult.OK)
				{
					int[] rows = gridView.GetSelectedRows();
					// A first pass counts the checked boxes so the names array is sized exactly.
					// For example, with Ref and Remark2 checked, fieldCount is 2 and fields
					// becomes {"Ref","Remark2"}. The order is always that of the checks below, and
					// with none checked the array is empty.
					int fieldCount = 0;
					if (frmEdit.SelectRef) fieldCount++;
					if (frmEdit.SelectRefDocNo) fieldCount++;
					if (frmEdit.SelectRemark1) fieldCount++;
					if (frmEdit.SelectRemark2) fieldCount++;
					if (frmEdit.SelectRemark3) fieldCount++;
					if (frmEdit.SelectRemark4) fieldCount++;

					string[] fields = new string[fieldCount];
					fieldCount = 0;
					if (frmEdit.SelectRef) fields[fieldCount++] = "Ref";
					if (frmEdit.SelectRefDocNo) fields[fieldCount++] = "RefDocNo";
					if (frmEdit.SelectRemark1) fields[fieldCount++] = "Remark1";
					if (frmEdit.SelectRemark2) fields[fieldCount++] = "Remark2";
					if (frmEdit.SelectRemark3) fields[fieldCount++] = "Remark3";
					if (frmEdit.SelectRemark4) fields[fieldCount++] = "Remark4";

					// Update notifications are held during the batch, and the finally block ends
					// the update even if an assignment throws.
					gridView.BeginDataUpdate();
					try
					{
						foreach (int row in rows)
						{
							// Handles without a data row, such as group rows, give null and are
							// skipped.
							DataRow drTemp = gridView.GetDataRow(row);
							if (drTemp != null)
							{
								// The same editor value goes into every selected row; unchecked
								// columns keep their own values.
								if (frmEdit.SelectRef) drTemp["Ref"] = frmEdit.Ref;
								if (frmEdit.SelectRefDocNo) drTemp["RefDocNo"] = frmEdit.RefDocNo;
								if (frmEdit.SelectRemark1) drTemp["Remark1"] = frmEdit.Remark1;
								if (frmEdit.SelectRemark2) drTemp["Remark2"] = frmEdit.Remark2;
								if (frmEdit.SelectRemark3) drTemp["Remark3"] = frmEdit.Remark3;
								if (frmEdit.SelectRemark4) drTemp["Remark4"] = frmEdit.Remark4;
								// The delegate may be null; when given, it gets the row and the
								// names of the columns just set.
								if (fillRowValueDelegate != null)
									fillRowValueDelegate(drTemp, fields);
								// EndEdit closes the row's edit after the delegate has run.
								drTemp.EndEdit();
							}
						}
					}
					finally
					{
						gridView.EndDataUpdate();
					}
				}
			}
		}
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		public FormEditDebitNoteRangeSet(CYDETOR.Data.DBSetting dbSetting)
		{
			// Creates the controls; everything below and every property accessor needs them to
			// exist.
			InitializeComponent();

			this.AfterInitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myDBSetting = dbSetting;
		}
		/// <summary>
		/// Set total row count
		/// </summary>
		/// <param name="row">total row</param>
		public void SetTotalRowsAffected(int row)
		{
			// Builds the label text from a localized string with the row count as its argument.
			string strRow = CYDETOR.Localization.Localizer.GetString(DebitNoteStringId.ErrorMessage_AffectedRows , row.ToString());
			lblAffectedRows.Text = strRow;
		}

		/// <summary>
        ///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are the components in the container released; the base
			// class then disposes the form itself.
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
		/// Builds every control and applies its text, layout and editor options from the form's
		/// resources between BeginInit and EndInit. The OK and Cancel buttons carry DialogResult
		/// values, so clicking either closes the dialog with the result that RangeSet checks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditDebitNoteRangeSet));
			this.lblAffectedRows = new System.Windows.Forms.Label();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.ckEdtRemark4 = new DevExpress.XtraEditors.CheckEdit();
			this.edtRemark4 = new DevExpress.XtraEditors.TextEdit();
			this.ckEdtRemark3 = new DevExpress.XtraEditors.CheckEdit();
			this.edtRemark3 = new DevExpress.XtraEditors.TextEdit();
			this.ckEdtRemark2 = new DevExpress.XtraEditors.CheckEdit();
			this.edtRemark2 = new DevExpress.XtraEditors.TextEdit();
			this.ckEdtRemark1 = new DevExpress.XtraEditors.CheckEdit();
			this.edtRemark1 = new DevExpress.XtraEditors.TextEdit();
			this.ckEdtRefDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.edtRefDocNo = new DevExpress.XtraEditors.TextEdit();
			this.ckEdtRef = new DevExpress.XtraEditors.CheckEdit();
			this.edtRef = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblAffectedRows
			// 
			resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
			this.lblAffectedRows.Name = "lblAffectedRows";
			// 
			// sbtnOK
			// 
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnOK.Name = "sbtnOK";
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			// 
			// ckEdtRemark4
			// 
			resources.ApplyResources(this.ckEdtRemark4, "ckEdtRemark4");
			this.ckEdtRemark4.Name = "ckEdtRemark4";
			this.ckEdtRemark4.Properties.AccessibleDescription = resources.GetString("ckEdtRemark4.Properties.AccessibleDescription");
			this.ckEdtRemark4.Properties.AccessibleName = resources.GetString("ckEdtRemark4.Properties.AccessibleName");
			this.ckEdtRemark4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark4.Properties.Appearance.BackColor")));
			this.ckEdtRemark4.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark4.Properties.Appearance.GradientMode")));
			this.ckEdtRemark4.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark4.Properties.Appearance.Image")));
			this.ckEdtRemark4.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtRemark4.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark4.Properties.AutoHeight")));
			this.ckEdtRemark4.Properties.Caption = resources.GetString("ckEdtRemark4.Properties.Caption");
			this.ckEdtRemark4.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark4.Properties.DisplayValueChecked");
			this.ckEdtRemark4.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark4.Properties.DisplayValueGrayed");
			this.ckEdtRemark4.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark4.Properties.DisplayValueUnchecked");
			// 
			// edtRemark4
			// 
			resources.ApplyResources(this.edtRemark4, "edtRemark4");
			this.edtRemark4.Name = "edtRemark4";
			this.edtRemark4.Properties.AccessibleDescription = resources.GetString("edtRemark4.Properties.AccessibleDescription");
			this.edtRemark4.Properties.AccessibleName = resources.GetString("edtRemark4.Properties.AccessibleName");
			this.edtRemark4.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark4.Properties.AutoHeight")));
			this.edtRemark4.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark4.Properties.Mask.AutoComplete")));
			this.edtRemark4.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.BeepOnError")));
			this.edtRemark4.Properties.Mask.EditMask = resources.GetString("edtRemark4.Properties.Mask.EditMask");
			this.edtRemark4.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.IgnoreMaskBlank")));
			this.edtRemark4.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark4.Properties.Mask.MaskType")));
			this.edtRemark4.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark4.Properties.Mask.PlaceHolder")));
			this.edtRemark4.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.SaveLiteral")));
			this.edtRemark4.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.ShowPlaceHolders")));
			this.edtRemark4.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtRemark4.Properties.NullValuePrompt = resources.GetString("edtRemark4.Properties.NullValuePrompt");
			this.edtRemark4.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark4.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// ckEdtRemark3
			// 
			resources.ApplyResources(this.ckEdtRemark3, "ckEdtRemark3");
			this.ckEdtRemark3.Name = "ckEdtRemark3";
			this.ckEdtRemark3.Properties.AccessibleDescription = resources.GetString("ckEdtRemark3.Properties.AccessibleDescription");
			this.ckEdtRemark3.Properties.AccessibleName = resources.GetString("ckEdtRemark3.Properties.AccessibleName");
			this.ckEdtRemark3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark3.Properties.Appearance.BackColor")));
			this.ckEdtRemark3.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark3.Properties.Appearance.GradientMode")));
			this.ckEdtRemark3.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark3.Properties.Appearance.Image")));
			this.ckEdtRemark3.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtRemark3.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark3.Properties.AutoHeight")));
			this.ckEdtRemark3.Properties.Caption = resources.GetString("ckEdtRemark3.Properties.Caption");
			this.ckEdtRemark3.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark3.Properties.DisplayValueChecked");
			this.ckEdtRemark3.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark3.Properties.DisplayValueGrayed");
			this.ckEdtRemark3.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark3.Properties.DisplayValueUnchecked");
			// 
			// edtRemark3
			// 
			resources.ApplyResources(this.edtRemark3, "edtRemark3");
			this.edtRemark3.Name = "edtRemark3";
			this.edtRemark3.Properties.AccessibleDescription = resources.GetString("edtRemark3.Properties.AccessibleDescription");
			this.edtRemark3.Properties.AccessibleName = resources.GetString("edtRemark3.Properties.AccessibleName");
			this.edtRemark3.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark3.Properties.AutoHeight")));
			this.edtRemark3.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark3.Properties.Mask.AutoComplete")));
			this.edtRemark3.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.BeepOnError")));
			this.edtRemark3.Properties.Mask.EditMask = resources.GetString("edtRemark3.Properties.Mask.EditMask");
			this.edtRemark3.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.IgnoreMaskBlank")));
			this.edtRemark3.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark3.Properties.Mask.MaskType")));
			this.edtRemark3.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark3.Properties.Mask.PlaceHolder")));
			this.edtRemark3.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.SaveLiteral")));
			this.edtRemark3.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.ShowPlaceHolders")));
			this.edtRemark3.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtRemark3.Properties.NullValuePrompt = resources.GetString("edtRemark3.Properties.NullValuePrompt");
			this.edtRemark3.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark3.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// ckEdtRemark2
			// 
			resources.ApplyResources(this.ckEdtRemark2, "ckEdtRemark2");
			this.ckEdtRemark2.Name = "ckEdtRemark2";
			this.ckEdtRemark2.Properties.AccessibleDescription = resources.GetString("ckEdtRemark2.Properties.AccessibleDescription");
			this.ckEdtRemark2.Properties.AccessibleName = resources.GetString("ckEdtRemark2.Properties.AccessibleName");
			this.ckEdtRemark2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark2.Properties.Appearance.BackColor")));
			this.ckEdtRemark2.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark2.Properties.Appearance.GradientMode")));
			this.ckEdtRemark2.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark2.Properties.Appearance.Image")));
			this.ckEdtRemark2.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtRemark2.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark2.Properties.AutoHeight")));
			this.ckEdtRemark2.Properties.Caption = resources.GetString("ckEdtRemark2.Properties.Caption");
			this.ckEdtRemark2.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark2.Properties.DisplayValueChecked");
			this.ckEdtRemark2.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark2.Properties.DisplayValueGrayed");
			this.ckEdtRemark2.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark2.Properties.DisplayValueUnchecked");
			// 
			// edtRemark2
			// 
			resources.ApplyResources(this.edtRemark2, "edtRemark2");
			this.edtRemark2.Name = "edtRemark2";
			this.edtRemark2.Properties.AccessibleDescription = resources.GetString("edtRemark2.Properties.AccessibleDescription");
			this.edtRemark2.Properties.AccessibleName = resources.GetString("edtRemark2.Properties.AccessibleName");
			this.edtRemark2.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark2.Properties.AutoHeight")));
			this.edtRemark2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark2.Properties.Mask.AutoComplete")));
			this.edtRemark2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.BeepOnError")));
			this.edtRemark2.Properties.Mask.EditMask = resources.GetString("edtRemark2.Properties.Mask.EditMask");
			this.edtRemark2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.IgnoreMaskBlank")));
			this.edtRemark2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark2.Properties.Mask.MaskType")));
			this.edtRemark2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark2.Properties.Mask.PlaceHolder")));
			this.edtRemark2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.SaveLiteral")));
			this.edtRemark2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.ShowPlaceHolders")));
			this.edtRemark2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtRemark2.Properties.NullValuePrompt = resources.GetString("edtRemark2.Properties.NullValuePrompt");
			this.edtRemark2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark2.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// ckEdtRemark1
			// 
			resources.ApplyResources(this.ckEdtRemark1, "ckEdtRemark1");
			this.ckEdtRemark1.Name = "ckEdtRemark1";
			this.ckEdtRemark1.Properties.AccessibleDescription = resources.GetString("ckEdtRemark1.Properties.AccessibleDescription");
			this.ckEdtRemark1.Properties.AccessibleName = resources.GetString("ckEdtRemark1.Properties.AccessibleName");
			this.ckEdtRemark1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark1.Properties.Appearance.BackColor")));
			this.ckEdtRemark1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark1.Properties.Appearance.GradientMode")));
			this.ckEdtRemark1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark1.Properties.Appearance.Image")));
			this.ckEdtRemark1.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtRemark1.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark1.Properties.AutoHeight")));
			this.ckEdtRemark1.Properties.Caption = resources.GetString("ckEdtRemark1.Properties.Caption");
			this.ckEdtRemark1.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark1.Properties.DisplayValueChecked");
			this.ckEdtRemark1.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark1.Properties.DisplayValueGrayed");
			this.ckEdtRemark1.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark1.Properties.DisplayValueUnchecked");
			// 
			// edtRemark1
			// 
			resources.ApplyResources(this.edtRemark1, "edtRemark1");
			this.edtRemark1.Name = "edtRemark1";
			this.edtRemark1.Properties.AccessibleDescription = resources.GetString("edtRemark1.Properties.AccessibleDescription");
			this.edtRemark1.Properties.AccessibleName = resources.GetString("edtRemark1.Properties.AccessibleName");
			this.edtRemark1.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark1.Properties.AutoHeight")));
			this.edtRemark1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark1.Properties.Mask.AutoComplete")));
			this.edtRemark1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.BeepOnError")));
			this.edtRemark1.Properties.Mask.EditMask = resources.GetString("edtRemark1.Properties.Mask.EditMask");
			this.edtRemark1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.IgnoreMaskBlank")));
			this.edtRemark1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark1.Properties.Mask.MaskType")));
			this.edtRemark1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark1.Properties.Mask.PlaceHolder")));
			this.edtRemark1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.SaveLiteral")));
			this.edtRemark1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.ShowPlaceHolders")));
			this.edtRemark1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtRemark1.Properties.NullValuePrompt = resources.GetString("edtRemark1.Properties.NullValuePrompt");
			this.edtRemark1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark1.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// ckEdtRefDocNo
			// 
			resources.ApplyResources(this.ckEdtRefDocNo, "ckEdtRefDocNo");
			this.ckEdtRefDocNo.Name = "ckEdtRefDocNo";
			this.ckEdtRefDocNo.Properties.AccessibleDescription = resources.GetString("ckEdtRefDocNo.Properties.AccessibleDescription");
			this.ckEdtRefDocNo.Properties.AccessibleName = resources.GetString("ckEdtRefDocNo.Properties.AccessibleName");
			this.ckEdtRefDocNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.BackColor")));
			this.ckEdtRefDocNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.GradientMode")));
			this.ckEdtRefDocNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.Image")));
			this.ckEdtRefDocNo.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRefDocNo.Properties.AutoHeight")));
			this.ckEdtRefDocNo.Properties.Caption = resources.GetString("ckEdtRefDocNo.Properties.Caption");
			this.ckEdtRefDocNo.Properties.DisplayValueChecked = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueChecked");
			this.ckEdtRefDocNo.Properties.DisplayValueGrayed = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueGrayed");
			this.ckEdtRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueUnchecked");
			// 
			// edtRefDocNo
			// 
			resources.ApplyResources(this.edtRefDocNo, "edtRefDocNo");
			this.edtRefDocNo.Name = "edtRefDocNo";
			this.edtRefDocNo.Properties.AccessibleDescription = resources.GetString("edtRefDocNo.Properties.AccessibleDescription");
			this.edtRefDocNo.Properties.AccessibleName = resources.GetString("edtRefDocNo.Properties.AccessibleName");
			this.edtRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("edtRefDocNo.Properties.AutoHeight")));
			this.edtRefDocNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRefDocNo.Properties.Mask.AutoComplete")));
			this.edtRefDocNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.BeepOnError")));
			this.edtRefDocNo.Properties.Mask.EditMask = resources.GetString("edtRefDocNo.Properties.Mask.EditMask");
			this.edtRefDocNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.IgnoreMaskBlank")));
			this.edtRefDocNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRefDocNo.Properties.Mask.MaskType")));
			this.edtRefDocNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRefDocNo.Properties.Mask.PlaceHolder")));
			this.edtRefDocNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.SaveLiteral")));
			this.edtRefDocNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.ShowPlaceHolders")));
			this.edtRefDocNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtRefDocNo.Properties.NullValuePrompt = resources.GetString("edtRefDocNo.Properties.NullValuePrompt");
			this.edtRefDocNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRefDocNo.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// ckEdtRef
			// 
			resources.ApplyResources(this.ckEdtRef, "ckEdtRef");
			this.ckEdtRef.Name = "ckEdtRef";
			this.ckEdtRef.Properties.AccessibleDescription = resources.GetString("ckEdtRef.Properties.AccessibleDescription");
			this.ckEdtRef.Properties.AccessibleName = resources.GetString("ckEdtRef.Properties.AccessibleName");
			this.ckEdtRef.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRef.Properties.Appearance.BackColor")));
			this.ckEdtRef.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRef.Properties.Appearance.GradientMode")));
			this.ckEdtRef.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRef.Properties.Appearance.Image")));
			this.ckEdtRef.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtRef.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRef.Properties.AutoHeight")));
			this.ckEdtRef.Properties.Caption = resources.GetString("ckEdtRef.Properties.Caption");
			this.ckEdtRef.Properties.DisplayValueChecked = resources.GetString("ckEdtRef.Properties.DisplayValueChecked");
			this.ckEdtRef.Properties.DisplayValueGrayed = resources.GetString("ckEdtRef.Properties.DisplayValueGrayed");
			this.ckEdtRef.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRef.Properties.DisplayValueUnchecked");
			// 
			// edtRef
			// 
			resources.ApplyResources(this.edtRef, "edtRef");
			this.edtRef.Name = "edtRef";
			this.edtRef.Properties.AccessibleDescription = resources.GetString("edtRef.Properties.AccessibleDescription");
			this.edtRef.Properties.AccessibleName = resources.GetString("edtRef.Properties.AccessibleName");
			this.edtRef.Properties.AutoHeight = ((bool)(resources.GetObject("edtRef.Properties.AutoHeight")));
			this.edtRef.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRef.Properties.Mask.AutoComplete")));
			this.edtRef.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRef.Properties.Mask.BeepOnError")));
			this.edtRef.Properties.Mask.EditMask = resources.GetString("edtRef.Properties.Mask.EditMask");
			this.edtRef.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRef.Properties.Mask.IgnoreMaskBlank")));
			this.edtRef.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRef.Properties.Mask.MaskType")));
			this.edtRef.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRef.Properties.Mask.PlaceHolder")));
			this.edtRef.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRef.Properties.Mask.SaveLiteral")));
			this.edtRef.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRef.Properties.Mask.ShowPlaceHolders")));
			this.edtRef.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRef.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtRef.Properties.NullValuePrompt = resources.GetString("edtRef.Properties.NullValuePrompt");
			this.edtRef.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRef.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// FormEditDebitNoteRangeSet
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lblAffectedRows);
			this.Controls.Add(this.sbtnOK);
			this.Controls.Add(this.sbtnCancel);
			this.Controls.Add(this.ckEdtRemark4);
			this.Controls.Add(this.edtRemark4);
			this.Controls.Add(this.ckEdtRemark3);
			this.Controls.Add(this.edtRemark3);
			this.Controls.Add(this.ckEdtRemark2);
			this.Controls.Add(this.edtRemark2);
			this.Controls.Add(this.ckEdtRemark1);
			this.Controls.Add(this.edtRemark1);
			this.Controls.Add(this.ckEdtRefDocNo);
			this.Controls.Add(this.edtRefDocNo);
			this.Controls.Add(this.ckEdtRef);
			this.Controls.Add(this.edtRef);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditDebitNoteRangeSet";
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
