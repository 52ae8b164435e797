/*
 * Shows the drill-down rows behind a pivot grid cell in a read-only grid, and a left double-click
 * on a data row opens the document for that row. The constructor binds the data source, hides the
 * DocKey column, locks the other columns against editing and wires a mouse helper. The Load
 * handler then applies control setup and a grid layout customizer. The double-click handler checks
 * the left-button state, the user's drill-down access right and the row's DocType before passing a
 * short type code and the DocKey value to the document dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.CommonForms
{
	public class FormMultiDimensionalDetails : DevExpress.XtraEditors.XtraForm
	{
		public FormMultiDimensionalDetails(DevExpress.XtraPivotGrid.PivotDrillDownDataSource ds, DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			this.gridControl1.DataSource = ds;
			// Removes only the first DocKey column and then stops, because removing a column
			// shifts the later indexes; the double-click handler still reads DocKey from the data
			// row.
			for (int i = 0; i < this.gridView1.Columns.Count; i++)
			{
				if (this.gridView1.Columns[i].FieldName == "DocKey")
				{
					this.gridView1.Columns.RemoveAt(i);
					break;
				}
			}

			// Locks each remaining column as well, in addition to the view-level Editable = false
			// set in InitializeComponent.
			for (int i = 0; i < this.gridView1.Columns.Count; i++)
			{
				GridColumn column = this.gridView1.Columns[i];
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.ReadOnly = true;
			}

			// gridView1_DoubleClick reads this helper's IsLeftMouseDown, so a double-click made
			// with any other button is ignored.
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(this.gridView1);

			GridViewUtils.EnableRightMouseDownAsRowSelect(this.gridView1);
		}

		private DBSetting myDBSetting;
		private MouseDownHelper myMouseDownHelper;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		/// <summary>
		/// Optional callback that receives the FormControlUtil before InitControls runs; it must be
		/// assigned before the form loads to take effect.
		/// </summary>
		private InitFormControlDelegate myInitFormControl = null;
		public InitFormControlDelegate InitFormControl
		{
			set { myInitFormControl = value; }
			get { return myInitFormControl; }
		}

		private void FormMultiDimensionalDetails_Load(object sender, EventArgs e)
		{
			// Runs at Load rather than in the constructor, so an InitFormControl callback assigned
			// after construction is still applied.
			InitFormControls();
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, this.Name, this.gridView1);
		}

		#region InitFormControls
		private void InitFormControls()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil fcm = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
			if (this.myInitFormControl != null)
			{
				this.myInitFormControl(fcm);
			}
			fcm.InitControls(this);
		}
		#endregion

		private void gridView1_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;
			// Both checks are needed: the click must land inside a row, and the focused handle
			// must be a data row rather than a group row.
			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && gridView1.IsDataRow(gridView1.FocusedRowHandle))
			{
				if (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					DevExpress.XtraPivotGrid.PivotDrillDownDataRow row = null;
					// Converts the view's row handle to the data source index, because sorting or
					// grouping makes the two differ.
					row = ((DevExpress.XtraPivotGrid.PivotDrillDownDataSource)gridControl1.DataSource)[gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle)];
					if (row != null)
					{
						// Maps display names to two-letter codes, for example "Cash Sale" to "CS";
						// any other type leaves the code empty and nothing opens.
						String docType = row["DocType"].ToString();
						String docTypeSetting = "";
						if (docType == "Invoice")
						{
							docTypeSetting = "IV";
						}
						else if (docType == "Cash Sale")
						{
							docTypeSetting = "CS";
						}
						else if (docType == "Credit Note")
						{
							docTypeSetting = "CN";
						}
						else if (docType == "Debit Note")
						{
							docTypeSetting = "DN";
						}
						else if (docType == "Quotation")
						{
							docTypeSetting = "QT";
						}
						else if (docType == "Sales Order")
						{
							docTypeSetting = "SO";
						}
						else if (docType == "Purchase Invoice")
						{
							docTypeSetting = "PI";
						}
						else if (docType == "Cash Purchase")
						{
							docTypeSetting = "CP";
						}
						else if (docType == "Purchase Return")
						{
							docTypeSetting = "PR";
						}
						else if (docType == "Purchase Order")
						{
							docTypeSetting = "PO";
						}
						else if (docType == "Point Of Sale")
						{
							docTypeSetting = "OS";
						}

						// The DocKey value is converted to Int64 to identify the document being
						// opened.
						if (docTypeSetting.Length > 0)
							TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docTypeSetting, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
					}

				}
			}

		}

		private void FormDetails_KeyDown(object sender, KeyEventArgs e)
		{
			// Fires even while the grid has focus, because InitializeComponent sets KeyPreview.
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiDimensionalDetails));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			// 
			// FormMultiDimensionalDetails
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gridControl1);
			this.KeyPreview = true;
			this.Name = "FormMultiDimensionalDetails";
			this.Load += new System.EventHandler(this.FormMultiDimensionalDetails_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDetails_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
