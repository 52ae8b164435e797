/*
 * Shows the rows behind a pivot-grid cell in a read-only grid and lets a left double-click on a
 * data row open the document that row came from. The constructor binds the drill-down source,
 * removes the DocKey column from view and locks every remaining column against editing. On Load,
 * an optional caller-supplied callback configures a FormControlUtil before it is applied to the
 * form, and then the stored grid layout for this form name is applied. A double-click checks the
 * drill-down access right, maps the row's DocType text to a short code and passes that code with
 * the row's DocKey to DocumentDispatcher.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.CommonForms
{
	public class FormMultiDimensionalDetails : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Optional callback that must be assigned before the form loads, because InitFormControls
		/// invokes it only during Load.
		/// </summary>
		private InitFormControlDelegate myInitFormControl;

		public InitFormControlDelegate InitFormControl
		{
			get
			{
				return myInitFormControl;
			}
			set
			{
				myInitFormControl = value;
			}
		}

		public FormMultiDimensionalDetails(DevExpress.XtraPivotGrid.PivotDrillDownDataSource ds, CYDETOR.Data.DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			myDBSetting = dbSetting;
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			gridControl1.DataSource = ds;
			// Only the first column whose FieldName is "DocKey" is removed, and the break stops
			// the loop because RemoveAt shifts later indexes. The key stays in the data source,
			// where the double-click handler still reads it.
			for (int i = 0; i < gridView1.Columns.Count; i++)
			{
				if (gridView1.Columns[i].FieldName=="DocKey"){
					gridView1.Columns.RemoveAt(i);break;}
			}
			// Columns are locked one by one on top of the view-level Editable = false set in
			// InitializeComponent.
			for (int i = 0; i < gridView1.Columns.Count; ++i)
			{
				DevExpress.XtraGrid.Columns.GridColumn column = gridView1.Columns[i];
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.ReadOnly = true;
			}
			
			// gridView1_DoubleClick reads this helper's IsLeftMouseDown, so it must be initialised
			// on the same view.
			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gridView1);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);
		}

		private void FormMultiDimensionalDetails_Load(object sender, System.EventArgs e)
		{
			InitFormControls();

			new CustomizeGridLayout(myDBSetting, Name, gridView1);
			
		}

		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			
			// The callback runs before InitControls, so any settings it makes on formControlUtil
			// are in place when the controls are set up.
			if (myInitFormControl != null)
				myInitFormControl(formControlUtil);

			formControlUtil.InitControls(this);
		}

		private void gridView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView);
			// A group row has a negative handle and no row in the drill-down source.
			if (hitInfo.InRow && gridView1.FocusedRowHandle >= 0)
			{
				if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
					// GetDataSourceRowIndex turns the view's row handle into an index in the
					// drill-down source, because sorting or filtering the view changes its row
					// order.
					DevExpress.XtraPivotGrid.PivotDrillDownDataRow dr = ((DevExpress.XtraPivotGrid.PivotDrillDownDataSource)gridControl1.DataSource)[gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle)];
					if (dr != null)
					{
						//Check DocType
						string doctype = dr["DocType"].ToString();
						// An empty code means the DocType is not in the list. For example, "Cash
						// Sale" gives "CS", but any unlisted type stays "" and the Length check
						// below opens nothing.
						string documenttype = "";
						if (doctype == "Invoice")
							documenttype = "IV";
						else if (doctype == "Cash Sale")
							documenttype = "CS";
						else if (doctype == "Credit Note")
							documenttype = "CN";
						else if (doctype == "Debit Note")
							documenttype = "DN";
						else if (doctype == "Quotation")
							documenttype = "QT";
						else if (doctype == "Sales Order")
							documenttype = "SO";
						else if (doctype == "Purchase Invoice")
							documenttype = "PI";
						else if (doctype == "Cash Purchase")
							documenttype = "CP";
						else if (doctype == "Purchase Return")
							documenttype = "PR";
						else if (doctype == "Purchase Order")
							documenttype = "PO";
                        else if (doctype == "Point Of Sale")
                            documenttype = "OS";
						
						if (documenttype.Length>0)
                        DocumentDispatcher.Open(myDBSetting, documenttype, CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
					}
				}
			}
		}

		private void FormDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// This fires wherever the focus is on the form, because KeyPreview is set to true in
			// InitializeComponent.
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiDimensionalDetails));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});

            this.gridView1.GridControl = gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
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
    }
}
