/*
 * Shows a modal dialog that writes one Description value into every selected row of a DevExpress
 * grid bound to a DataTable. RangeSet caps the editor's length from the column schema, prefills it
 * from the focused row and shows the selected-row count. On OK, if the checkbox is ticked, it
 * writes the value into each selected row, hands the changed column names to an optional callback
 * and commits each row, all inside one grid data update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.StockUpdateCost;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost {
	public class FormEditStockUpdateCostRangeSet : XtraForm {
		private DBSetting myDBSetting = null;
		private IContainer components = null;
		private SimpleButton sbtnOK;
		private SimpleButton sbtnCancel;
		private TextEdit edtDescription;
		private CheckEdit ckEdtDescription;
		private Label lblAffectedRows;
		private Label label2;

		public bool SelectDescription {
			get { return this.ckEdtDescription.Checked; }
		}

		public object Description {
			get { return this.edtDescription.EditValue; }
			set { this.edtDescription.EditValue = value; }
		}

		public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting, FillRowValueDelegate fillRowValueDelegate) {
			using (FormEditStockUpdateCostRangeSet formRangeSet = new FormEditStockUpdateCostRangeSet(dbSetting)) {
				// The grid's DataSource must be a DataTable, or this cast throws.
				foreach (DataColumn col in ((DataTable) gridView.GridControl.DataSource).Columns) {
					// Any column whose MaxLength is 0 is skipped here.
					if (col.MaxLength == 0) continue;
					// The name match ignores case, so "description" also sets the editor's
					// MaxLength.
					if (String.Compare(col.ColumnName, "Description", true) == 0) {
						formRangeSet.edtDescription.Properties.MaxLength = col.MaxLength;
					}
				}

				DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (row != null) {
					formRangeSet.Description = row["Description"];
				}

				formRangeSet.SetTotalRowsAffected(gridView.SelectedRowsCount);
				if (formRangeSet.ShowDialog(owner) == DialogResult.OK) {
					int[] selectedRows = gridView.GetSelectedRows();

					// The array is sized to the number of ticked columns, so an unticked box gives
					// an empty array and the callback still runs for each row.
					int count = 0;
					if (formRangeSet.SelectDescription) count++;
					string[] columnNames = new string[count];

					count = 0;
					if (formRangeSet.SelectDescription) columnNames[count++] = "Description";

					// The finally block makes EndDataUpdate run even if the callback or a row
					// write throws, so the grid is not left suspended.
					gridView.BeginDataUpdate();
					try {
						foreach (int rowHandle in selectedRows) {
							DataRow currentRow = gridView.GetDataRow(rowHandle);
							if (currentRow != null) {
								if (formRangeSet.SelectDescription) {
									currentRow["Description"] = formRangeSet.Description;
								}
								if (fillRowValueDelegate != null) {
									fillRowValueDelegate(currentRow, columnNames);
								}
								// Commits any pending edit on the row after the value and callback
								// changes.
								currentRow.EndEdit();
							}
						}
					}
					finally {
						gridView.EndDataUpdate();
					}
				}
			}
		}

		public FormEditStockUpdateCostRangeSet(DBSetting dbSetting) {
			InitializeComponent();
			this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
			myDBSetting = dbSetting;
		}

		public void SetTotalRowsAffected(int row) {
			// The row count is passed as a string into the localized message.
			string s = Localizer.GetString(StockUpdateCostStringId.ErrorMessage_AffectedRows, row.ToString());
			lblAffectedRows.Text = s;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormEditStockUpdateCostRangeSet));
			this.sbtnOK = new SimpleButton();
			this.sbtnCancel = new SimpleButton();
			this.edtDescription = new TextEdit();
			this.ckEdtDescription = new CheckEdit();
			this.lblAffectedRows = new Label();
			this.label2 = new Label();
			((ISupportInitialize) this.edtDescription.Properties).BeginInit();
			((ISupportInitialize) this.ckEdtDescription.Properties).BeginInit();
			this.SuspendLayout();
			//
			// sbtnOK
			//
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.DialogResult = DialogResult.OK;
			this.sbtnOK.Name = "sbtnOK";
			//
			// sbtnCancel
			//
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			//
			// edtDescription
			//
			resources.ApplyResources(this.edtDescription, "edtDescription");
			this.edtDescription.Name = "edtDescription";
			this.edtDescription.Properties.AccessibleDescription = resources.GetString("edtDescription.Properties.AccessibleDescription");
			this.edtDescription.Properties.AccessibleName = resources.GetString("edtDescription.Properties.AccessibleName");
			this.edtDescription.Properties.AutoHeight = (bool) resources.GetObject("edtDescription.Properties.AutoHeight");
			this.edtDescription.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType) resources.GetObject("edtDescription.Properties.Mask.AutoComplete");
			this.edtDescription.Properties.Mask.BeepOnError = (bool) resources.GetObject("edtDescription.Properties.Mask.BeepOnError");
			this.edtDescription.Properties.Mask.EditMask = resources.GetString("edtDescription.Properties.Mask.EditMask");
			this.edtDescription.Properties.Mask.IgnoreMaskBlank = (bool) resources.GetObject("edtDescription.Properties.Mask.IgnoreMaskBlank");
			this.edtDescription.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType) resources.GetObject("edtDescription.Properties.Mask.MaskType");
			this.edtDescription.Properties.Mask.PlaceHolder = (char) resources.GetObject("edtDescription.Properties.Mask.PlaceHolder");
			this.edtDescription.Properties.Mask.SaveLiteral = (bool) resources.GetObject("edtDescription.Properties.Mask.SaveLiteral");
			this.edtDescription.Properties.Mask.ShowPlaceHolders = (bool) resources.GetObject("edtDescription.Properties.Mask.ShowPlaceHolders");
			this.edtDescription.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("edtDescription.Properties.Mask.UseMaskAsDisplayFormat");
			this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
			this.edtDescription.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue");
			//
			// ckEdtDescription
			//
			resources.ApplyResources(this.ckEdtDescription, "ckEdtDescription");
			this.ckEdtDescription.Name = "ckEdtDescription";
			this.ckEdtDescription.Properties.AccessibleDescription = resources.GetString("ckEdtDescription.Properties.AccessibleDescription");
			this.ckEdtDescription.Properties.AccessibleName = resources.GetString("ckEdtDescription.Properties.AccessibleName");
			this.ckEdtDescription.Properties.Appearance.BackColor = (Color) resources.GetObject("ckEdtDescription.Properties.Appearance.BackColor");
			this.ckEdtDescription.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("ckEdtDescription.Properties.Appearance.GradientMode");
			this.ckEdtDescription.Properties.Appearance.Image = (Image) resources.GetObject("ckEdtDescription.Properties.Appearance.Image");
			this.ckEdtDescription.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtDescription.Properties.AutoHeight = (bool) resources.GetObject("ckEdtDescription.Properties.AutoHeight");
			this.ckEdtDescription.Properties.Caption = resources.GetString("ckEdtDescription.Properties.Caption");
			this.ckEdtDescription.Properties.DisplayValueChecked = resources.GetString("ckEdtDescription.Properties.DisplayValueChecked");
			this.ckEdtDescription.Properties.DisplayValueGrayed = resources.GetString("ckEdtDescription.Properties.DisplayValueGrayed");
			this.ckEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("ckEdtDescription.Properties.DisplayValueUnchecked");
			//
			// lblAffectedRows
			//
			resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
			this.lblAffectedRows.Name = "lblAffectedRows";
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// FormEditStockUpdateCostRangeSet
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.sbtnOK);
			this.Controls.Add(this.sbtnCancel);
			this.Controls.Add(this.edtDescription);
			this.Controls.Add(this.ckEdtDescription);
			this.Controls.Add(this.lblAffectedRows);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditStockUpdateCostRangeSet";
			((ISupportInitialize) this.edtDescription.Properties).EndInit();
			((ISupportInitialize) this.ckEdtDescription.Properties).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
