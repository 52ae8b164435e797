/*
 * Shows consignment balances for one account and branch in a read-only, multi-select grid, and
 * lets the user drag rows out as a ConsignmentCarrierCollection. Callers first call SetDBSetting,
 * which sets up the controls, the mouse helpers and the saved all-branches choice, and then
 * Initialize, which creates c1 and runs the first inquiry. After that, Reload(accNo, branchCode)
 * queries again only when the filter changes. Four show flags are shared by the inquiry, the
 * column visibility, the popup menu check marks and the drag payload. On disposal the all-branches
 * check state is written back to the user setting file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DevExpress.XtraEditors; using DevExpress.Utils;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.Invoicing
{
	public class UCCSGN : XtraUserControl
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// An empty string means no account is selected. It is null until SetDBSetting runs, so
		/// ToolTipInfo must not be read before that call.
		/// </summary>
		private string myAccNo;
		private string myBranchCode;
		/// <summary>
		/// Each of the four flags is passed to c1.Inquire. It also decides whether its optional
		/// field is copied into dragged consignments.
		/// </summary>
		private bool myShowAllBranches;
		private bool myShowBatchNo;
		private bool myShowProjNo;
		private bool myShowDeptNo;
		/// <summary>
		/// Stays null until Initialize runs. IsInitialize tests this field, and both Reload
		/// overloads do nothing while it is null.
		/// </summary>
		private CSGN c1;
		/// <summary>
		/// gvCSGN_DoubleClick uses this to ignore double-clicks that are not made with the left
		/// button. It is created only in SetDBSetting.
		/// </summary>
		private MouseDownHelper myMouseDownHelper;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarButtonItem barShowDetails;
		private DevExpress.XtraBars.BarCheckItem barchkShowAllBranch;
		private DevExpress.XtraBars.BarCheckItem barchkShowBatchNo;
		private DevExpress.XtraBars.BarCheckItem barchkShowDeptNo;
		private DevExpress.XtraBars.BarCheckItem barchkShowProjNo;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.GridControl gctrCSGN;
		private DevExpress.XtraGrid.Views.Grid.GridView gvCSGN;
	
		public UCCSGN()
		{	
			InitializeComponent();
		}
		
		
		
		#region CSGN
		/// <summary>
		/// The tooltip depends only on whether myAccNo is non-empty. When it is, the text includes
		/// the branch code, even if that code is empty.
		/// </summary>
		public string ToolTipInfo
		{
			get
			{
				string toolTipString = Localizer.GetString(UCCSGNLocalizedId.ShowMessage_NoAccNoAndBranchCode);
				if(myAccNo.Length>0)
				{
					toolTipString = Localizer.GetString(UCCSGNLocalizedId.ShowMessage_AccNoAndBranchCode, myAccNo, myBranchCode);
				}
				return toolTipString;
			}
		}
		/// <summary>
		/// Must run before Initialize. It creates myMouseDownHelper and blanks the filter. For
		/// example, if Initialize("", "") follows this call, Reload sees an unchanged filter and
		/// returns without running any inquiry.
		/// </summary>
		public void SetDBSetting(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			this.InitializeFormControl();			
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(this.gvCSGN);
			GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvCSGN);
			this.myAccNo = string.Empty;
			this.myBranchCode = string.Empty;
			this.LoadSaveSetting();
		}

		/// <summary>
		/// Any failure to load the setting is swallowed. A missing or unreadable file falls back to
		/// a new InstantCSGNSetting, and only the all-branches choice is restored from it.
		/// </summary>
		private void LoadSaveSetting()
		{
			InstantCSGNSetting instantSetting = null;
			try
			{
				instantSetting = (InstantCSGNSetting)PersistenceUtil.LoadUserSetting("UCInstantCSGN.setting");
			}
			catch
			{
			}
			if(instantSetting == null)
				instantSetting = new InstantCSGNSetting();
			barchkShowAllBranch.Checked = instantSetting.IsShowAllBranch;
			this.myShowAllBranches = instantSetting.IsShowAllBranch;
		}

		/// <summary>
		/// ShowColumn runs before the first query so that flags for disabled modules are forced off
		/// before Inquire sees them. c1 must exist before Reload, which returns while c1 is null.
		/// </summary>
		public void Initialize(DBSetting dbSetting, string accNo, string branchCode)
		{
			myDBSetting = dbSetting;
			ShowColumn();
			hitInfo = null;
			c1 = CSGN.Create(myDBSetting);
            this.Reload(accNo, branchCode);
			new CustomizeGridLayout(myDBSetting, this.Name, gvCSGN);
        }

		public bool IsInitialize
		{
			get
			{
				return c1!=null;
			}
		}

		/// <summary>
		/// Clears the stored filter without querying. Because of this, the next Reload call runs an
		/// inquiry even when it passes the same account and branch as before.
		/// </summary>
		public void SetFilterToBlank()
		{
			this.myAccNo = string.Empty;
			this.myBranchCode = string.Empty;
		}

		/// <summary>
		/// Calls made before Initialize return without storing the new filter. A repeated call with
		/// an identical account and branch, for example ("A1", "HQ") twice, does no query the
		/// second time.
		/// </summary>
		public void Reload(string accNo, string branchCode)
        {
			if (!IsInitialize)
				return;
            if (this.myAccNo == accNo && this.myBranchCode == branchCode)
                return;
            this.myAccNo = accNo;
            this.myBranchCode = branchCode;
			hitInfo = null;
            this.Reload();
        }

		/// <summary>
		/// Queries with the stored filter and the current flags. On a DataAccessException it shows
		/// the message and blanks the filter, so a retry with the same arguments is not skipped.
		/// The grid keeps its previous data source in that case, and any other exception
		/// propagates.
		/// </summary>
		private void Reload()
		{
			if (!IsInitialize)
				return;
			try
			{
				this.c1.Inquire(myAccNo, myBranchCode, this.myShowAllBranches, this.myShowBatchNo, this.myShowProjNo, this.myShowDeptNo);
			}
			catch(DataAccessException e)
			{
				AppMessage.ShowErrorMessage(e.Message);
				myAccNo = string.Empty;
				myBranchCode = string.Empty;
				return;
			}
			this.gctrCSGN.DataSource = c1.GSGNTable;
			ShowColumn();
		}
		#endregion

		/// <summary>
		/// The branch column follows myShowAllBranches. When a module is disabled, its column and
		/// menu item are hidden and its flag is forced false, which removes that field from later
		/// inquiries and drags. If moduleController is null, only the branch column is updated.
		/// </summary>
		private void ShowColumn()
		{
			if(myShowAllBranches == true)
				this.colBranchCode.Visible = true;
			else
				this.colBranchCode.Visible = false;

			ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			if(moduleController!=null)
			{				
				if(!moduleController.BatchNo.Enable)
				{
					this.colBatchNo.Visible = false;
					this.colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
					this.barchkShowBatchNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					myShowBatchNo = false;
				}
				else
				{
					this.barchkShowBatchNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					this.colBatchNo.Visible = myShowBatchNo;
					this.colBatchNo.OptionsColumn.ShowInCustomizationForm = true;
				}

				if(!moduleController.Project.Enable)
				{
					this.colProjNo.Visible = false;
					this.colProjNo.OptionsColumn.ShowInCustomizationForm = false;
					this.barchkShowProjNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					myShowProjNo = false;
				}
				else
				{
					this.barchkShowProjNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					this.colProjNo.Visible = myShowProjNo;
					this.colProjNo.OptionsColumn.ShowInCustomizationForm = true;
				}

				if(!moduleController.Department.Enable)
				{
					this.colDeptNo.Visible = false;
					this.colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
					this.barchkShowDeptNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					myShowDeptNo = false;
				}
				else
				{
					this.barchkShowDeptNo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					this.colDeptNo.Visible = myShowDeptNo;
					this.colDeptNo.OptionsColumn.ShowInCustomizationForm = true;
				}
			}
		}
		/// <summary>
		/// Registers the BalQty field with FormControlUtil under the "Quantity" key, then passes
		/// this whole control to InitControls.
		/// </summary>
		private void InitializeFormControl()
		{
			FormControlUtil util = new FormControlUtil(myDBSetting, false);
			util.AddField("BalQty", "Quantity");
			util.InitControls(this);
		}

		#region info pane event handler

		/// <summary>
		/// Only left-button double-clicks on a data row open the detail dialog. Clicks on headers
		/// or empty space do nothing.
		/// </summary>
		private void gvCSGN_DoubleClick(object sender, EventArgs e)
		{	
			if(myMouseDownHelper.IsLeftMouseDown == false)
				return;
			if(GridViewUtils.GetGridHitInfo(this.gvCSGN).InRow)
			{
				this.ShowDetail();
			}
		}

		/// <summary>
		/// The dialog receives the account but not the branch. It is shown modally and disposed
		/// once it closes; barShowDetails_ItemClick repeats the same steps.
		/// </summary>
		private void ShowDetail()
		{
			FormCSGNDetail form = new FormCSGNDetail(myDBSetting);
			form.Initialize(myDBSetting, myAccNo);			
			form.ShowInTaskbar = false;
			form.MaximizeBox = false;
			form.ShowDialog(this);
			form.Dispose();
		}

		#endregion

		/// <summary>
		/// The flags also change through column drops and through ShowColumn, not only through menu
		/// clicks. The check marks are therefore refreshed from the flags each time the menu opens.
		/// </summary>
		private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.barchkShowAllBranch.Checked = myShowAllBranches;
			this.barchkShowBatchNo.Checked = myShowBatchNo;
			this.barchkShowProjNo.Checked = myShowProjNo;
			this.barchkShowDeptNo.Checked = myShowDeptNo;
		}

		private void barShowAllBranches_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.myShowAllBranches = !this.myShowAllBranches;
			this.Reload();
		}
		/// <summary>
		/// Each of these handlers first restores positions 4 to 7 for batch, project, department
		/// and quantity, after the first four columns. Reload then calls ShowColumn, which sets
		/// each column's Visible property from the flags.
		/// </summary>
		private void barchkShowBatchNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.myShowBatchNo = !this.myShowBatchNo;
			colBatchNo.VisibleIndex = 4;
			colProjNo.VisibleIndex = 5;
			colDeptNo.VisibleIndex = 6;
			colBalQty.VisibleIndex = 7;
			this.Reload();
		}

		private void barchkShowProjNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.myShowProjNo = !this.myShowProjNo;

			colBatchNo.VisibleIndex = 4;
			colProjNo.VisibleIndex = 5;
			colDeptNo.VisibleIndex = 6;
			colBalQty.VisibleIndex = 7;
			this.Reload();
		}

		private void barchkShowDeptNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.myShowDeptNo = !this.myShowDeptNo;
			colBatchNo.VisibleIndex = 4;
			colProjNo.VisibleIndex = 5;
			colDeptNo.VisibleIndex = 6;
			colBalQty.VisibleIndex = 7;
			this.Reload();
		}

		/// <summary>
		/// Over a row, the menu offers Details. Over other areas it opens without Details. Over the
		/// column header panel or the group panel, it is cancelled entirely.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
		{
			if(e.Menu != this.popupMenu1)
				return;
			GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gvCSGN);
			if(hitInfo.InRow)
			{
				this.barShowDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			else if(!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
			{
				this.barShowDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void barShowDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FormCSGNDetail form = new FormCSGNDetail(myDBSetting);
			form.Initialize(myDBSetting, myAccNo);			
			form.ShowInTaskbar = false;
			form.MaximizeBox = false;
			form.ShowDialog(this);
			form.Dispose();
		}
		/// <summary>
		/// Holds the row hit from the last mouse press, or null when the press was not on a row;
		/// Initialize and Reload(accNo, branchCode) also clear it. While it is null, moving the
		/// mouse cannot start a drag.
		/// </summary>
		GridHitInfo hitInfo = null;
		private void gctrCSGN_MouseDown(object sender, MouseEventArgs e)
		{
			GridHitInfo downHitInfo = this.gvCSGN.CalcHitInfo(new Point(e.X, e.Y));
			hitInfo = downHitInfo.InRow ? downHitInfo : null;
		}

		private void gctrCSGN_MouseMove(object sender, MouseEventArgs e)
		{
			if(hitInfo == null)
				return;
			if(e.Button != MouseButtons.Left)
				return;

			// Sets the drag threshold: a rectangle of DragSize centred on the press point. For
			// example, with a 4x4 DragSize and a press at (100,50), the rectangle covers x 98 to
			// 101, so moving to (102,50) starts the drag.
			Rectangle hRectangle = new Rectangle(new Point(hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2, 
				hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);

			if (!hRectangle.Contains(new Point(e.X, e.Y)))
			{
				ConsignmentCarrierCollection consignmentList = new ConsignmentCarrierCollection();
				// Selected rows take priority, and null data rows among them are skipped. With no
				// selection, only the focused row is used, and only if its handle is non-negative.
				if (this.gvCSGN.SelectedRowsCount > 0)
				{
					for (int i = 0; i < this.gvCSGN.SelectedRowsCount; i++)
					{
						//DataRow
						DataRow dr = gvCSGN.GetDataRow(this.gvCSGN.GetSelectedRows()[i]);
						if (dr == null)
							continue;
						//New Consignments
						ConsignmentCarrier consignment = new ConsignmentCarrier();
						consignment.Description = dr["Description"].ToString();
						consignment.ItemCode = dr["ItemCode"].ToString();
						consignment.Qty = CYDETOR.Data.Convert.ToDecimal(dr["BalQty"]);
						consignment.UOM = dr["UOM"].ToString();

						// Optional fields are copied only while their flag is on; otherwise they
						// keep ConsignmentCarrier's default values.
						if (myShowBatchNo == true)
						{
							consignment.BatchNo = dr["BatchNo"].ToString();
						}

						if (myShowProjNo == true)
						{
							consignment.ProjNo = dr["ProjNo"].ToString();
						}

						if (myShowDeptNo == true)
						{
							consignment.DeptNo = dr["DeptNo"].ToString();
						}

						if (myShowAllBranches == true)
						{
							consignment.BranchCode = dr["BranchCode"].ToString();
						}

						consignmentList.Add(consignment);
					}

				}
				else
				{
					if (gvCSGN.FocusedRowHandle >= 0)
					{
						//DataRow
						DataRow dr = gvCSGN.GetDataRow(gvCSGN.FocusedRowHandle);
						//New Consignments
						ConsignmentCarrier consignment = new ConsignmentCarrier();
						consignment.Description = dr["Description"].ToString();
						consignment.ItemCode = dr["ItemCode"].ToString();
						consignment.Qty = CYDETOR.Data.Convert.ToDecimal(dr["BalQty"]);
						consignment.UOM = dr["UOM"].ToString();

						if (myShowBatchNo == true)
						{
							consignment.BatchNo = dr["BatchNo"].ToString();
						}

						if (myShowProjNo == true)
						{
							consignment.ProjNo = dr["ProjNo"].ToString();
						}

						if (myShowDeptNo == true)
						{
							consignment.DeptNo = dr["DeptNo"].ToString();
						}

						if (myShowAllBranches == true)
						{
							consignment.BranchCode = dr["BranchCode"].ToString();
						}

						consignmentList.Add(consignment);
					}
				}
				// The drag starts even when the collection is empty, for example when nothing is
				// selected and the focused handle is negative.
				gctrCSGN.DoDragDrop(consignmentList, DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// Dropping one of the four optional columns into the view turns its flag on and requeries.
		/// No path here turns a flag off, and the cast assumes the dragged object is a GridColumn.
		/// </summary>
		private void gvCSGN_DragObjectDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
		{
			DevExpress.XtraGrid.Columns.GridColumn col = (DevExpress.XtraGrid.Columns.GridColumn)e.DragObject;
			if (col.FieldName == "BranchCode")
			{
				myShowAllBranches = true;
			}
			if (col.FieldName == "BatchNo")
			{
				myShowBatchNo = true;
			}
			if (col.FieldName == "ProjNo")
			{
				myShowProjNo = true;
			}
			if (col.FieldName == "DeptNo")
			{
				myShowDeptNo = true;
			}
			this.Reload();
		}

		/// <summary>
		/// Saves the check item's state rather than myShowAllBranches. The save happens on every
		/// call, before the disposing test.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			InstantCSGNSetting instantSetting = new InstantCSGNSetting();
			instantSetting.IsShowAllBranch = this.barchkShowAllBranch.Checked;
			PersistenceUtil.SaveUserSetting(instantSetting, "UCInstantCSGN.setting");
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The four check items start Checked, but the flags start false; BeforePopup overwrites
		/// the check marks when the menu opens. Mouse, drag, double-click and menu events are wired
		/// to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCSGN));
			this.gctrCSGN = new DevExpress.XtraGrid.GridControl();
			this.gvCSGN = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barShowDetails = new DevExpress.XtraBars.BarButtonItem();
			this.barchkShowAllBranch = new DevExpress.XtraBars.BarCheckItem();
			this.barchkShowBatchNo = new DevExpress.XtraBars.BarCheckItem();
			this.barchkShowProjNo = new DevExpress.XtraBars.BarCheckItem();
			this.barchkShowDeptNo = new DevExpress.XtraBars.BarCheckItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gctrCSGN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvCSGN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.SuspendLayout();
			// 
			// gctrCSGN
			// 
			resources.ApplyResources(this.gctrCSGN, "gctrCSGN");
			this.gctrCSGN.MainView = this.gvCSGN;
			this.gctrCSGN.MenuManager = this.barManager1;
			this.gctrCSGN.Name = "gctrCSGN";
			this.gctrCSGN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvCSGN});
			this.gctrCSGN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gctrCSGN_MouseDown);
			this.gctrCSGN.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gctrCSGN_MouseMove);
			// 
			// gvCSGN
			// 
			this.gvCSGN.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.ColumnFilterButton.BackColor")));
			this.gvCSGN.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.ColumnFilterButton.BorderColor")));
			this.gvCSGN.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.ColumnFilterButton.ForeColor")));
			this.gvCSGN.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gvCSGN.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.gvCSGN.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.ColumnFilterButtonActive.BackColor")));
			this.gvCSGN.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.ColumnFilterButtonActive.BorderColor")));
			this.gvCSGN.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.ColumnFilterButtonActive.ForeColor")));
			this.gvCSGN.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gvCSGN.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			this.gvCSGN.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.Empty.BackColor")));
			this.gvCSGN.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.Empty.BackColor2")));
			this.gvCSGN.Appearance.Empty.Options.UseBackColor = true;
			this.gvCSGN.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.EvenRow.BackColor")));
			this.gvCSGN.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.EvenRow.BorderColor")));
			this.gvCSGN.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.EvenRow.ForeColor")));
			this.gvCSGN.Appearance.EvenRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.EvenRow.Options.UseForeColor = true;
			this.gvCSGN.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FilterCloseButton.BackColor")));
			this.gvCSGN.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FilterCloseButton.BorderColor")));
			this.gvCSGN.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FilterCloseButton.ForeColor")));
			this.gvCSGN.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gvCSGN.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gvCSGN.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FilterPanel.BackColor")));
			this.gvCSGN.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FilterPanel.BackColor2")));
			this.gvCSGN.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FilterPanel.ForeColor")));
			this.gvCSGN.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gvCSGN.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gvCSGN.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FixedLine.BackColor")));
			this.gvCSGN.Appearance.FixedLine.Options.UseBackColor = true;
			this.gvCSGN.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FocusedCell.BackColor")));
			this.gvCSGN.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FocusedCell.ForeColor")));
			this.gvCSGN.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gvCSGN.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gvCSGN.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FocusedRow.BackColor")));
			this.gvCSGN.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FocusedRow.ForeColor")));
			this.gvCSGN.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gvCSGN.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FooterPanel.BackColor")));
			this.gvCSGN.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FooterPanel.BorderColor")));
			this.gvCSGN.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.FooterPanel.ForeColor")));
			this.gvCSGN.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gvCSGN.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gvCSGN.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupButton.BackColor")));
			this.gvCSGN.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupButton.BorderColor")));
			this.gvCSGN.Appearance.GroupButton.Options.UseBackColor = true;
			this.gvCSGN.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupFooter.BackColor")));
			this.gvCSGN.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupFooter.BorderColor")));
			this.gvCSGN.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupFooter.ForeColor")));
			this.gvCSGN.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gvCSGN.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gvCSGN.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupPanel.BackColor")));
			this.gvCSGN.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupPanel.BackColor2")));
			this.gvCSGN.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupPanel.ForeColor")));
			this.gvCSGN.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gvCSGN.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gvCSGN.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupRow.BackColor")));
			this.gvCSGN.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupRow.BorderColor")));
			this.gvCSGN.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.GroupRow.ForeColor")));
			this.gvCSGN.Appearance.GroupRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.GroupRow.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.GroupRow.Options.UseForeColor = true;
			this.gvCSGN.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HeaderPanel.BackColor")));
			this.gvCSGN.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HeaderPanel.BorderColor")));
			this.gvCSGN.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HeaderPanel.ForeColor")));
			this.gvCSGN.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gvCSGN.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gvCSGN.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HideSelectionRow.BackColor")));
			this.gvCSGN.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HideSelectionRow.ForeColor")));
			this.gvCSGN.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gvCSGN.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HorzLine.BackColor")));
			this.gvCSGN.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.HorzLine.BorderColor")));
			this.gvCSGN.Appearance.HorzLine.Options.UseBackColor = true;
			this.gvCSGN.Appearance.HorzLine.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.OddRow.BackColor")));
			this.gvCSGN.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.OddRow.BorderColor")));
			this.gvCSGN.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.OddRow.ForeColor")));
			this.gvCSGN.Appearance.OddRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.OddRow.Options.UseBorderColor = true;
			this.gvCSGN.Appearance.OddRow.Options.UseForeColor = true;
			this.gvCSGN.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.Preview.BackColor")));
			this.gvCSGN.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvCSGN.Appearance.Preview.Font")));
			this.gvCSGN.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.Preview.ForeColor")));
			this.gvCSGN.Appearance.Preview.Options.UseBackColor = true;
			this.gvCSGN.Appearance.Preview.Options.UseFont = true;
			this.gvCSGN.Appearance.Preview.Options.UseForeColor = true;
			this.gvCSGN.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.Row.BackColor")));
			this.gvCSGN.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.Row.ForeColor")));
			this.gvCSGN.Appearance.Row.Options.UseBackColor = true;
			this.gvCSGN.Appearance.Row.Options.UseForeColor = true;
			this.gvCSGN.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.RowSeparator.BackColor")));
			this.gvCSGN.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.RowSeparator.BackColor2")));
			this.gvCSGN.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gvCSGN.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.SelectedRow.BackColor")));
			this.gvCSGN.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.SelectedRow.ForeColor")));
			this.gvCSGN.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gvCSGN.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.TopNewRow.BackColor")));
			this.gvCSGN.Appearance.TopNewRow.Options.UseBackColor = true;
			this.gvCSGN.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.VertLine.BackColor")));
			this.gvCSGN.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvCSGN.Appearance.VertLine.BorderColor")));
			this.gvCSGN.Appearance.VertLine.Options.UseBackColor = true;
			this.gvCSGN.Appearance.VertLine.Options.UseBorderColor = true;
			this.gvCSGN.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colBranchCode,
			this.colItemCode,
			this.colItemDescription,
			this.colUOM,
			this.colBatchNo,
			this.colProjNo,
			this.colDeptNo,
			this.colBalQty});
			this.gvCSGN.GridControl = this.gctrCSGN;
			this.gvCSGN.Name = "gvCSGN";
			this.gvCSGN.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvCSGN.OptionsBehavior.Editable = false;
			this.gvCSGN.OptionsSelection.MultiSelect = true;
			this.gvCSGN.OptionsView.EnableAppearanceEvenRow = true;
			this.gvCSGN.OptionsView.EnableAppearanceOddRow = true;
			this.gvCSGN.OptionsView.ShowGroupPanel = false;
			this.gvCSGN.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.gvCSGN_DragObjectDrop);
			this.gvCSGN.DoubleClick += new System.EventHandler(this.gvCSGN_DoubleClick);
			// 
			// colBranchCode
			// 
			resources.ApplyResources(this.colBranchCode, "colBranchCode");
			this.colBranchCode.FieldName = "BranchCode";
			this.colBranchCode.Name = "colBranchCode";
			this.colBranchCode.OptionsColumn.AllowEdit = false;
			this.colBranchCode.OptionsColumn.ReadOnly = true;
			// 
			// colItemCode
			// 
			resources.ApplyResources(this.colItemCode, "colItemCode");
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			this.colItemCode.OptionsColumn.AllowEdit = false;
			this.colItemCode.OptionsColumn.ReadOnly = true;
			// 
			// colItemDescription
			// 
			resources.ApplyResources(this.colItemDescription, "colItemDescription");
			this.colItemDescription.FieldName = "Description";
			this.colItemDescription.Name = "colItemDescription";
			this.colItemDescription.OptionsColumn.AllowEdit = false;
			this.colItemDescription.OptionsColumn.ReadOnly = true;
			// 
			// colUOM
			// 
			resources.ApplyResources(this.colUOM, "colUOM");
			this.colUOM.FieldName = "UOM";
			this.colUOM.Name = "colUOM";
			this.colUOM.OptionsColumn.AllowEdit = false;
			this.colUOM.OptionsColumn.ReadOnly = true;
			// 
			// colBatchNo
			// 
			resources.ApplyResources(this.colBatchNo, "colBatchNo");
			this.colBatchNo.FieldName = "BatchNo";
			this.colBatchNo.Name = "colBatchNo";
			this.colBatchNo.OptionsColumn.AllowEdit = false;
			this.colBatchNo.OptionsColumn.ReadOnly = true;
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			this.colProjNo.OptionsColumn.AllowEdit = false;
			this.colProjNo.OptionsColumn.ReadOnly = true;
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			this.colDeptNo.OptionsColumn.AllowEdit = false;
			this.colDeptNo.OptionsColumn.ReadOnly = true;
			// 
			// colBalQty
			// 
			resources.ApplyResources(this.colBalQty, "colBalQty");
			this.colBalQty.FieldName = "BalQty";
			this.colBalQty.Name = "colBalQty";
			this.colBalQty.OptionsColumn.AllowEdit = false;
			this.colBalQty.OptionsColumn.ReadOnly = true;
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barShowDetails,
			this.barchkShowAllBranch,
			this.barchkShowBatchNo,
			this.barchkShowProjNo,
			this.barchkShowDeptNo});
			this.barManager1.MaxItemId = 5;
			this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// barShowDetails
			// 
			resources.ApplyResources(this.barShowDetails, "barShowDetails");
			this.barShowDetails.Id = 0;
			this.barShowDetails.Name = "barShowDetails";
			this.barShowDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShowDetails_ItemClick);
			// 
			// barchkShowAllBranch
			// 
			resources.ApplyResources(this.barchkShowAllBranch, "barchkShowAllBranch");
			this.barchkShowAllBranch.Checked = true;
			this.barchkShowAllBranch.Id = 1;
			this.barchkShowAllBranch.Name = "barchkShowAllBranch";
			this.barchkShowAllBranch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShowAllBranches_ItemClick);
			// 
			// barchkShowBatchNo
			// 
			resources.ApplyResources(this.barchkShowBatchNo, "barchkShowBatchNo");
			this.barchkShowBatchNo.Checked = true;
			this.barchkShowBatchNo.Id = 2;
			this.barchkShowBatchNo.Name = "barchkShowBatchNo";
			this.barchkShowBatchNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barchkShowBatchNo_ItemClick);
			// 
			// barchkShowProjNo
			// 
			resources.ApplyResources(this.barchkShowProjNo, "barchkShowProjNo");
			this.barchkShowProjNo.Checked = true;
			this.barchkShowProjNo.Id = 3;
			this.barchkShowProjNo.Name = "barchkShowProjNo";
			this.barchkShowProjNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barchkShowProjNo_ItemClick);
			// 
			// barchkShowDeptNo
			// 
			resources.ApplyResources(this.barchkShowDeptNo, "barchkShowDeptNo");
			this.barchkShowDeptNo.Checked = true;
			this.barchkShowDeptNo.Id = 4;
			this.barchkShowDeptNo.Name = "barchkShowDeptNo";
			this.barchkShowDeptNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barchkShowDeptNo_ItemClick);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barShowDetails),
			new DevExpress.XtraBars.LinkPersistInfo(this.barchkShowAllBranch, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barchkShowBatchNo),
			new DevExpress.XtraBars.LinkPersistInfo(this.barchkShowProjNo),
			new DevExpress.XtraBars.LinkPersistInfo(this.barchkShowDeptNo)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
			// 
			// UCCSGN
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gctrCSGN);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "UCCSGN";
			this.barManager1.SetPopupContextMenu(this, this.popupMenu1);
			((System.ComponentModel.ISupportInitialize)(this.gctrCSGN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvCSGN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
