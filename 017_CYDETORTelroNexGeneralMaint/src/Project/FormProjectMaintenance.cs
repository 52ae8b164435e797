/*
 * Shows projects or departments as a tree and lets the user add, edit, delete, search and
 * re-parent them. The two-argument constructor picks a ProjectDeptCommand for the ProjectType; it
 * supplies the key and parent column names, the table name, the browse data and the save and
 * delete calls. The constructor also registers UpdateDataSet with ProjectDeptCommand.DataSetUpdate
 * for the DBSetting, and FormClosed removes it again. Each command first checks a "GM_PROJECT_*"
 * or "GM_DEPT_*" access key, chosen by myProjectType, before touching data. Search filters the
 * loaded table in memory, while a blank search reloads it from myAcc.
 */
#region Import
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using CYDETOR.TelroNex.XtraUtils;
using System.Data;
using System.Drawing;
using DevExpress.XtraTreeList;
using System.Globalization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.TelroNex.Help;
#endregion

namespace CYDETOR.TelroNex.GeneralMaint.Project
{
	[SingleInstanceThreadForm]
	public class FormProjectMaintenance : DevExpress.XtraEditors.XtraForm
	{
		#region Internal Public Data Structures

		/// <summary>
		/// Captions and messages read through Localizer.GetString; a {0} placeholder is filled with
		/// the project or department code passed alongside.
		/// </summary>
		[LocalizableString]
		public enum FormProjectMaintString
		{
			[DefaultString("Change Sub-Project {0} to Top Level Project")]
			ChangeProjNoToTopLevel,
			[DefaultString("New &Top Level Project")]
			TopProjectText,
			[DefaultString("&New Sub-Project")]
			SubProjectText,
			[DefaultString("Project Listing Report")]
			ProjectPageHeader,
			[DefaultString("New &Top Level Department")]
			TopDepartmentText,
			[DefaultString("&New Sub-Department")]
			SubDepartmentText,
			[DefaultString("Department Listing Report")]
			DepartmentPageHeader,
			[DefaultString("Are you sure to set Project No:{0} as Top Level Project")]
			SetAsTopLevelProjectConfirmation,
			[DefaultString("Unable to load project '{0}', it might be deleted by other users.")]
			UnableToLoadProjectCode,
			[DefaultString("Unable to load department '{0}', it might be deleted by other users.")]
			UnableToLoadDeptCode,
		}

		#endregion

		/// <summary>
		/// Print header for the tree layout, set per ProjectType in the constructor and handed to
		/// CustomizeTreeListLayout in frmProject_Load.
		/// </summary>
		private string myPageHeader = "";
		/// <summary>
		/// Set only by the two-argument constructor; every handler reads column names and data
		/// calls through it.
		/// </summary>
		private ProjectDeptCommand myAcc;
		private ProjectType myProjectType;
		private DBSetting myDBSetting;
		/// <summary>
		/// The registered delegate instance is kept so FormClosed can remove that same instance
		/// from DataSetUpdate.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		/// <summary>
		/// Stored in Tag after the search box and search button are marked by control name with
		/// SetNoFilter.
		/// </summary>
		private EnterKeyMessageFilter.FilterOption myOption = new EnterKeyMessageFilter.FilterOption();
		protected UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components;
		private System.Data.DataSet DataSetMain;
		private System.Data.DataTable dtMain;
		private System.Data.DataColumn dtColCode;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl pnlCommand;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnNewSub;
		private DevExpress.XtraEditors.SimpleButton sBtnSearch;
		private DevExpress.XtraEditors.SimpleButton sbtnTopLevel;
		private DevExpress.XtraEditors.TextEdit txtedtSearch;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlColCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDesc2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDescription;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlColIsActive;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlColParentProjNo;
		private DevExpress.XtraTreeList.TreeList tlMain;

		public FormProjectMaintenance()
		{
			InitializeComponent();
			this.AfterInitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first, because the lines below replace the designer's
		/// "ProjNo", "ParentProjNo" and "colCode" names with the column names from myAcc.
		/// </summary>
		public FormProjectMaintenance(DBSetting dbSetting, ProjectType projectType)
		{	
			InitializeComponent();
			this.AfterInitializeComponent();
			myDBSetting = dbSetting;

			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			myAcc = ProjectDeptCommand.Create(projectType,myDBSetting);
			// Prefixes the command's display name to the designer caption.
			Text=myAcc.DisplayName + Text;
			tlMain.KeyFieldName = myAcc.ProjectCode;
			tlMain.ParentFieldName = myAcc.ProjectParentCode;
			
			tlColParentProjNo.FieldName = myAcc.ProjectParentCode;
			
			dtColCode.ColumnName = myAcc.ProjectCode;

			myOption.SetNoFilter("sBtnSearch");			
			myOption.SetNoFilter("txtedtSearch");
			Tag = myOption;
			ProjectDeptCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new CYDETOR.Application.AsyncDataSetUpdateDelegate(UpdateDataSet));

			// Each branch sets the button captions, the print header, the help topic and the
			// activity log entry for the chosen type.
			System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
			
			if (projectType == ProjectType.Project)
			{
				btnNew.Text = Localizer.GetString(FormProjectMaintString.TopProjectText);
				btnNewSub.Text = Localizer.GetString(FormProjectMaintString.SubProjectText);
				myPageHeader = Localizer.GetString(FormProjectMaintString.ProjectPageHeader);
				CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "Project_Maintenance.htm");

				Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedProjectMaintenanceWindow, myUserAuthentication.LoginUserID), "");
			}
			else
			{
				btnNew.Text = Localizer.GetString(FormProjectMaintString.TopDepartmentText);
				btnNewSub.Text = Localizer.GetString(FormProjectMaintString.SubDepartmentText);
				myPageHeader = Localizer.GetString(FormProjectMaintString.DepartmentPageHeader);
				CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "Department_Maintenance.htm");

				Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedDepartmentMaintenanceWindow, myUserAuthentication.LoginUserID), "");
			}
			// Assigned last; all the code above branches on the projectType parameter instead.
			myProjectType = projectType;
		}

		/// <summary>
		/// Merges a record changed elsewhere into the tree's table. Only the first row of
		/// ds.Tables[0] is read. An Update action overwrites the matching row, or adds it if none
		/// is found. Any other action deletes it. Without a primary key on the bound table,
		/// Rows.Find cannot work, so the method returns without changes.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataView dv = (DataView)tlMain.DataSource;
			DataTable dt = dv.Table;
			if (dt.PrimaryKey.Length == 0)
			{
				return;
			}
			DataTable ndt = ds.Tables[0];
			// A row that is not Added is looked up by its Original code, so a renamed code still
			// finds the old row. An Added row has no Original version to read.
			string code = ndt.Rows[0].RowState == DataRowState.Added ? ndt.Rows[0][myAcc.ProjectCode].ToString() : ndt.Rows[0][myAcc.ProjectCode, DataRowVersion.Original].ToString();
			DataRow dr = dt.Rows.Find(code);
			tlMain.BeginUnboundLoad();
			if (action == AsyncDataSetUpdateAction.Update)
			{
				if (dr == null)
				{
					dr = dt.NewRow();
				}
				// Only columns whose names exist in both tables are copied, so extra columns on
				// either side are ignored. Example: the incoming row renamed "P01" to "P02"; Find
				// used the original "P01", and this loop writes "P02" into that row.
				foreach (DataColumn col in dr.Table.Columns)
				{
					int i = ndt.Columns.IndexOf(col.ColumnName);
					if (i >= 0)
					{
						dr[col] = ndt.Rows[0][i];
					}
				}
				dr.EndEdit();
				// A row created by NewRow stays Detached until added, so this separates a new
				// record from an update.
				if (dr.RowState == DataRowState.Detached)
				{
					dt.Rows.Add(dr);
				}
			}
			else
			{
				if (dr != null)
				{
					dr.Delete();
				}
				// Commits the delete so the row leaves the table instead of staying in the Deleted
				// state.
				dt.AcceptChanges();
			}
			tlMain.EndUnboundLoad();
		}

		/// <summary>
		/// Loads the data and expands the tree, then adds user-defined field columns for the
		/// command's table and attaches a layout keyed by the form Name.
		/// </summary>
		private void frmProject_Load(object sender, EventArgs e)
		{
			Refresh();
			dtMain.Clear();
			if (myAcc!=null)
			{
				ReLoadData();
				tlColCode.FieldName=myAcc.ProjectCode;
				tlMain.ExpandAll();
			}
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetupTreeListControl(tlMain, myAcc.ProjectTableName, false);

			CustomizeTreeListLayout cl = new CustomizeTreeListLayout(myDBSetting, Name, tlMain);
			cl.PageHeader = myPageHeader;

		}

		/// <summary>
		/// Opens a new top-level record, with an empty parent code, in DialogProjectMaint. Unlike
		/// btnNewSub and btnEdit, it reloads the whole tree after the dialog closes, whatever its
		/// result, which also drops any search filter.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			string accessKey;

			if (myProjectType == ProjectType.Project)
			{
				accessKey = "GM_PROJECT_NEW";
			}
			else
			{
				accessKey = "GM_DEPT_NEW";
			}

			if (!myUserAuthentication.AccessRight.IsAccessible(accessKey, true))
			{
				return;
			}

			ProjectEntity pro=null;
			DepartmentEntity dept=null;
			if (myProjectType==ProjectType.Project)
			{
				pro=myAcc.NewProject(ProjectLevel.Top,"");	
			}else
			{
				dept=myAcc.NewDepartment(ProjectLevel.Top,"");	
			}
			Form frmMaint;
			if (myProjectType==ProjectType.Project)
			{
				frmMaint=new DialogProjectMaint(pro,ProjectType.Project);
			}else
			{
				frmMaint=new DialogProjectMaint(dept,ProjectType.Department);
			}
			try
			{
				frmMaint.ShowDialog();
				ReLoadData();
			}
			finally
			{
				frmMaint.Dispose();
			}
		}

		/// <summary>
		/// Creates a child of the focused record, whose code becomes the parent code. It needs a
		/// focused record, and that record must be active.
		/// </summary>
		private void btnNewSub_Click(object sender, EventArgs e)
		{
			string accessKey;

			if (myProjectType == ProjectType.Project)
			{
				accessKey = "GM_PROJECT_NEW";
			}
			else
			{
				accessKey = "GM_DEPT_NEW";
			}

			if (!myUserAuthentication.AccessRight.IsAccessible(accessKey, true))
			{
				return;
			}

			DataRowView drv = (DataRowView)tlMain.GetDataRecordByNode(tlMain.FocusedNode);
			if (drv!=null)
			{
				// Inactive records cannot receive new children.
				if (CYDETOR.Data.Convert.TextToBoolean(drv["IsActive"]) == false)
				{
					AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ProjectMaint_InvalidAdd, myAcc.DisplayName));
					return;
				}

				ProjectEntity pro=null;
				DepartmentEntity dept=null;
				if (myProjectType==ProjectType.Project)
				{
					pro=myAcc.NewProject(ProjectLevel.Sub,drv.Row[myAcc.ProjectCode].ToString());	
				}
				else
				{
					dept=myAcc.NewDepartment(ProjectLevel.Sub,drv.Row[myAcc.ProjectCode].ToString());
				}
				Form frmMaint;
				if (myProjectType==ProjectType.Project)
				{
					frmMaint=new DialogProjectMaint(pro,ProjectType.Project);
				}
				else
				{
					frmMaint=new DialogProjectMaint(dept,ProjectType.Department);
				}
				try
				{
					frmMaint.ShowDialog();
				}
				finally
				{
					frmMaint.Dispose();
				}
			}else
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ProjectMaint_InvalidParent, myAcc.DisplayName));
			}
		}

		/// <summary>
		/// Deletes the focused record after confirmation. A record that still has child nodes is
		/// refused. A DataAccessException from the delete is shown as an error, not rethrown.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			string accessKey;

			if (myProjectType == ProjectType.Project)
			{
				accessKey = "GM_PROJECT_DELETE";
			}
			else
			{
				accessKey = "GM_DEPT_DELETE";
			}

			if (!myUserAuthentication.AccessRight.IsAccessible(accessKey, true))
			{
				return;
			}

			DataRowView drv = (DataRowView) tlMain.GetDataRecordByNode(tlMain.FocusedNode);
			if (drv!=null)
			{
				string projcode = drv[myAcc.ProjectCode].ToString();
				string message = Localizer.GetString(CYDETORStringId.Message_AreYouSureRecordDelete, myAcc.DisplayName, projcode);

				if (tlMain.FocusedNode.HasChildren)
				{	
					AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ProjectMaint_HasSubProject, myAcc.DisplayName));
					return;
				}
				if (AppMessage.ShowConfirmMessage(message))
				{
					try
					{
						myAcc.DeleteProjDept(projcode);
					}
					catch (CYDETOR.Data.DataAccessException ex)
					{
						AppMessage.ShowErrorMessage(ex.Message);
					}
				}		
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Re-reads the focused record from the database by its code. If that lookup returns null,
		/// the dialog is not opened and the user is told the record may have been deleted.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			string accessKey;

			if (myProjectType == ProjectType.Project)
			{
				accessKey = "GM_PROJECT_EDIT";
			}
			else
			{
				accessKey = "GM_DEPT_EDIT";
			}

			if (!myUserAuthentication.AccessRight.IsAccessible(accessKey, true))
			{
				return;
			}

			DataRowView drv = (DataRowView) tlMain.GetDataRecordByNode(tlMain.FocusedNode);
			if (drv!=null)
			{
				string projcode= drv[myAcc.ProjectCode].ToString();
				ProjectEntity pro=null;
				DepartmentEntity dept=null;
				Form frmMaint=null;
				if (myProjectType==ProjectType.Project)
				{
					pro=myAcc.GetProject(projcode);
					if (pro==null)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(FormProjectMaintString.UnableToLoadProjectCode, projcode));
						return;
					}else
					{
						frmMaint = new DialogProjectMaint(pro,ProjectType.Project);
					}
				}
				else
				{
					dept=myAcc.GetDepartment(projcode);
					if (dept==null)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(FormProjectMaintString.UnableToLoadDeptCode, projcode));
						return;
					}else
					{
						frmMaint = new DialogProjectMaint(dept,ProjectType.Department);
					}
				}
				try
				{
					frmMaint.ShowDialog(this);
				}
				finally
				{
					frmMaint.Dispose();
				}
			}else
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ErrorEmptyDataToEdit));
			}
		}
		
		/// <summary>
		/// With no argument, fetches a fresh table from myAcc and binds its DefaultView. With a
		/// search key, filters the already loaded dtMain without going to the database. The focused
		/// key is read from the node's first column before rebinding and restored by
		/// FindNodeByKeyID at the end.
		/// </summary>
		private void ReLoadData(params string[] searchKey)
		{
			object focusedNodeKey = null;
			if (tlMain.FocusedNode!=null)
			{
				focusedNodeKey = tlMain.FocusedNode[0];
			}

			DataView dv = new DataView(dtMain);
			tlMain.BeginUpdate();
			tlMain.DataSource = null;
			try
			{
				if (searchKey.Length==0)
				{
					dtMain = myAcc.LoadBrowseTable();
					dv = dtMain.DefaultView;
					// The finally block still runs after this return and binds dv.
					return;
				}

				string cFlName = myAcc.ProjectCode;
				// Single quotes are doubled so the text stays inside the RowFilter string
				// literals.
				string searchText = searchKey[0].ToString().Replace("'", "''");
				string filter = cFlName + "='" + searchText + "' OR Description='" + searchText + "' OR Desc2='" + searchText + "' OR Parent" + cFlName + "='" + searchText + "'";
				dv.RowFilter=filter;
				int tmpCount = 0;
				// Widens the match to all descendants until the row count stops changing. Example:
				// the search "A" matches A and its child B, giving 2 rows. The next pass filters
				// on IN('A','B') and adds grandchild C, giving 3. The following pass still gives
				// 3, so the loop stops. With no initial match, the count is 0 and the loop is
				// skipped. Ancestors of a match are never added.
				while (tmpCount!=dv.ToTable().Rows.Count)
				{
					tmpCount = dv.ToTable().Rows.Count;
					string allCode = "";
					foreach (DataRow drFilteredRow in dv.ToTable().Rows)
					{
						allCode += "'" + drFilteredRow[cFlName].ToString().Replace("'", "''") + "',";
					}
					if (allCode.Length>0)
					{
						allCode = allCode.Substring(0, allCode.Length-1);
					}
					filter = cFlName + " IN(" + allCode + ") OR Parent" + cFlName + " IN(" + allCode + ")";
					dv.RowFilter=filter;
				}
			}
			finally
			{
				tlMain.DataSource = dv;
				tlMain.EndUpdate();
				tlMain.ExpandAll();

				if (focusedNodeKey!=null)
				{
					tlMain.FocusedNode = tlMain.FindNodeByKeyID(focusedNodeKey);
				}
			}
		}

		/// <summary>
		/// Moves the dragged (focused) record under the node at the drop point, after an edit-right
		/// check and confirmation. An active record may not be placed under an inactive one.
		/// </summary>
		private void tlMain_DragDrop(object sender, DragEventArgs e)
		{
			string accessKey;

			if (myProjectType == ProjectType.Project)
			{
				accessKey = "GM_PROJECT_EDIT";
			}
			else
			{
				accessKey = "GM_DEPT_EDIT";
			}

			if (!myUserAuthentication.AccessRight.IsAccessible(accessKey, true))
			{
				return;
			}

			DataRowView drvSource = (DataRowView)tlMain.GetDataRecordByNode(tlMain.FocusedNode);
			TreeListHitInfo hitInfo = tlMain.CalcHitInfo(tlMain.PointToClient(new Point(e.X, e.Y)));
			DataRowView drvTarget = (DataRowView)tlMain.GetDataRecordByNode(hitInfo.Node);

			if (CYDETOR.Data.Convert.TextToBoolean(drvSource["IsActive"]) && !CYDETOR.Data.Convert.TextToBoolean(drvTarget["IsActive"]))
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ProjectMaint_MoveError, myAcc.DisplayName));
				return;
			}

			string confirmationMessage = Localizer.GetString(GeneralMaintStringId.ProjectMaint_ConfirmMove, drvSource[myAcc.ProjectCode].ToString(), drvTarget[myAcc.ProjectCode].ToString());
			if (AppMessage.ShowConfirmMessage(confirmationMessage))
			{
				drvSource[myAcc.ProjectParentCode] = drvTarget[myAcc.ProjectCode];
				// Commits the pending edit so the new parent code appears in dtMain.GetChanges(),
				// and only those changed rows are passed to the save.
				tlMain.EndCurrentEdit();
				DataSet ds = new DataSet();
				ds.Tables.Add(dtMain.GetChanges());

				if (myProjectType == ProjectType.Project)
				{
					myAcc.SaveProject(new ProjectEntity(myAcc, ds));
				}
				else
				{
					myAcc.SaveDepartment(new DepartmentEntity(myAcc, ds));
				}

				// Accepted after saving so the moved row is not sent again by a later GetChanges.
				dtMain.AcceptChanges();
				tlMain.ExpandAll();
			}
		}

		/// <summary>
		/// Draws every cell of an inactive record in gray.
		/// </summary>
		private void tlMain_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			DataRowView drv = (DataRowView)tlMain.GetDataRecordByNode(e.Node);
			if (drv!=null)
			{
				if (CYDETOR.Data.Convert.TextToBoolean(drv["IsActive"]) == false)
				{
					e.Appearance.ForeColor = System.Drawing.Color.Gray;
				}
			}
		}

		/// <summary>
		/// Blank or whitespace-only text reloads everything; otherwise the untrimmed text is used
		/// as the search key.
		/// </summary>
		private void sBtnSearch_Click(object sender, EventArgs e)
		{
			if (txtedtSearch.Text.Trim().Length==0)
			{
				ReLoadData();
			}else
			{
				ReLoadData(txtedtSearch.Text);
			}
		}

		private void txtedtSearch_KeyDown(object sender, KeyEventArgs e)
		{
			// Key value 13 is Enter, which runs the same search as the button.
			if (e.KeyValue==(char)13)
			{
				sBtnSearch.PerformClick();
			}
		}

		/// <summary>
		/// Clears the focused record's parent code in the database with a parameterized UPDATE.
		/// Records that already have no parent (null or empty) are left alone.
		/// </summary>
		private void sbtnTopLevel_Click(object sender, EventArgs e)
		{
			string accessKey;

			if (myProjectType == ProjectType.Project)
			{
				accessKey = "GM_PROJECT_EDIT";
			}
			else
			{
				accessKey = "GM_DEPT_EDIT";
			}

			if (!myUserAuthentication.AccessRight.IsAccessible(accessKey, true))
			{
				return;
			}

			DataRowView drv = (DataRowView) tlMain.GetDataRecordByNode(tlMain.FocusedNode);
			if (drv==null)
			{
				return;
			}
			if (drv[myAcc.ProjectParentCode]==DBNull.Value || drv[myAcc.ProjectParentCode].ToString().Length==0)
			{
				return;
			}
			
			if (AppMessage.ShowConfirmMessage(Localizer.GetString(FormProjectMaintString.SetAsTopLevelProjectConfirmation, drv[myAcc.ProjectCode].ToString())))
			{
				myDBSetting.ExecuteNonQuery(string.Format("Update {0} Set {1}=NULL Where {2}=?", myAcc.ProjectTableName, myAcc.ProjectParentCode, myAcc.ProjectCode), drv[myAcc.ProjectCode]);
				AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(FormProjectMaintString.ChangeProjNoToTopLevel, drv[myAcc.ProjectCode].ToString()),
					string.Format("Parent Project No: {0} to ''", drv[myAcc.ProjectParentCode].ToString()));
				drv[myAcc.ProjectParentCode] = System.DBNull.Value;
				// Accepting the change keeps this already-saved edit out of a later GetChanges in
				// tlMain_DragDrop.
				dtMain.AcceptChanges();
				tlMain.EndCurrentEdit();
			}
		}

		/// <summary>
		/// Unregisters the update callback so the closed form no longer receives changes.
		/// </summary>
		private void FormProjectMaintenance_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (myUpdateDataSetDelegate != null)
			{
				ProjectDeptCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The checkbox editor maps "T" to checked and "F" to unchecked or grayed,
		/// and the designer key and parent names are replaced by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectMaintenance));
			dtMain = new System.Data.DataTable();
			dtColCode = new System.Data.DataColumn();
			btnNew = new DevExpress.XtraEditors.SimpleButton();
			btnDelete = new DevExpress.XtraEditors.SimpleButton();
			btnEdit = new DevExpress.XtraEditors.SimpleButton();
			DataSetMain = new System.Data.DataSet();
			btnNewSub = new DevExpress.XtraEditors.SimpleButton();
			btnClose = new DevExpress.XtraEditors.SimpleButton();
			tlMain = new DevExpress.XtraTreeList.TreeList();
			tlColCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			tlColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			tlColDesc2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			tlColIsActive = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			tlColParentProjNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			pnlCommand = new DevExpress.XtraEditors.PanelControl();
			sbtnTopLevel = new DevExpress.XtraEditors.SimpleButton();
			sBtnSearch = new DevExpress.XtraEditors.SimpleButton();
			txtedtSearch = new DevExpress.XtraEditors.TextEdit();
			panelControl1 = new DevExpress.XtraEditors.PanelControl();
			panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			panelControl2 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(dtMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(DataSetMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tlMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pnlCommand)).BeginInit();
			pnlCommand.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtedtSearch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
			panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
			panelControl2.SuspendLayout();
			SuspendLayout();
			// 
			// dtMain
			// 
			dtMain.Columns.AddRange(new System.Data.DataColumn[] { dtColCode });
			dtMain.Constraints.AddRange(new System.Data.Constraint[] { new System.Data.UniqueConstraint("Constraint1", new string[] { "colCode" }, true) });
			dtMain.PrimaryKey = new System.Data.DataColumn[] { dtColCode };
			dtMain.TableName = "dtMain";
			// 
			// dtColCode
			// 
			dtColCode.AllowDBNull = false;
			dtColCode.Caption = "code";
			dtColCode.ColumnName = "colCode";
			// 
			// btnNew
			// 
			resources.ApplyResources(btnNew, "btnNew");
			btnNew.Name = "btnNew";
			btnNew.Click += new System.EventHandler(btnNew_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(btnDelete, "btnDelete");
			btnDelete.Name = "btnDelete";
			btnDelete.Click += new System.EventHandler(btnDelete_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(btnEdit, "btnEdit");
			btnEdit.Name = "btnEdit";
			btnEdit.Click += new System.EventHandler(btnEdit_Click);
			// 
			// DataSetMain
			// 
			DataSetMain.DataSetName = "NewDataSet";
			DataSetMain.Locale = new System.Globalization.CultureInfo("en-US");
			DataSetMain.Tables.AddRange(new System.Data.DataTable[] { dtMain });
			// 
			// btnNewSub
			// 
			resources.ApplyResources(btnNewSub, "btnNewSub");
			btnNewSub.Name = "btnNewSub";
			btnNewSub.Click += new System.EventHandler(btnNewSub_Click);
			// 
			// btnClose
			// 
			btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(btnClose, "btnClose");
			btnClose.Name = "btnClose";
			btnClose.Click += new System.EventHandler(btnClose_Click);
			// 
			// tlMain
			// 
			tlMain.AllowDrop = true;
			tlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			tlMain.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				tlColCode,
				tlColDescription,
				tlColDesc2,
				tlColIsActive,
				tlColParentProjNo});
			tlMain.DataSource = dtMain;
			resources.ApplyResources(tlMain, "tlMain");
			tlMain.IndicatorWidth = 8;
			tlMain.KeyFieldName = "ProjNo";
			tlMain.Name = "tlMain";
			tlMain.OptionsBehavior.AllowIncrementalSearch = true;
			tlMain.OptionsBehavior.DragNodes = true;
			tlMain.OptionsBehavior.Editable = false;
			tlMain.OptionsBehavior.EnableFiltering = true;
			tlMain.OptionsBehavior.UseTabKey = true;
			tlMain.OptionsView.ShowVertLines = false;
			tlMain.ParentFieldName = "ParentProjNo";
			tlMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
			tlMain.TabStop = false;
			tlMain.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(tlMain_CustomDrawNodeCell);
			tlMain.DragDrop += new System.Windows.Forms.DragEventHandler(tlMain_DragDrop);
			// 
			// tlColCode
			// 
			resources.ApplyResources(tlColCode, "tlColCode");
			tlColCode.Name = "tlColCode";
			tlColCode.OptionsColumn.AllowMove = false;
			tlColCode.OptionsColumn.AllowMoveToCustomizationForm = false;
			tlColCode.OptionsColumn.ReadOnly = true;
			tlColCode.OptionsColumn.ShowInCustomizationForm = false;
			tlColCode.OptionsFilter.AllowFilter = false;
			// 
			// tlColDescription
			// 
			resources.ApplyResources(tlColDescription, "tlColDescription");
			tlColDescription.FieldName = "Description";
			tlColDescription.Name = "tlColDescription";
			tlColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
			tlColDescription.OptionsColumn.ShowInCustomizationForm = false;
			tlColDescription.OptionsFilter.AllowFilter = false;
			// 
			// tlColDesc2
			// 
			resources.ApplyResources(tlColDesc2, "tlColDesc2");
			tlColDesc2.FieldName = "Desc2";
			tlColDesc2.Name = "tlColDesc2";
			tlColDesc2.OptionsColumn.AllowMoveToCustomizationForm = false;
			tlColDesc2.OptionsColumn.ShowInCustomizationForm = false;
			tlColDesc2.OptionsFilter.AllowFilter = false;
			// 
			// tlColIsActive
			// 
			resources.ApplyResources(tlColIsActive, "tlColIsActive");
			tlColIsActive.ColumnEdit = repositoryItemCheckEdit1;
			tlColIsActive.FieldName = "IsActive";
			tlColIsActive.Name = "tlColIsActive";
			tlColIsActive.OptionsColumn.AllowFocus = false;
			tlColIsActive.OptionsColumn.AllowMoveToCustomizationForm = false;
			tlColIsActive.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			repositoryItemCheckEdit1.ValueChecked = "T";
			repositoryItemCheckEdit1.ValueGrayed = "F";
			repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// tlColParentProjNo
			// 
			resources.ApplyResources(tlColParentProjNo, "tlColParentProjNo");
			tlColParentProjNo.Name = "tlColParentProjNo";
			tlColParentProjNo.OptionsColumn.AllowEdit = false;
			tlColParentProjNo.OptionsFilter.AllowFilter = false;
			// 
			// pnlCommand
			// 
			pnlCommand.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			pnlCommand.Controls.Add(sbtnTopLevel);
			pnlCommand.Controls.Add(sBtnSearch);
			pnlCommand.Controls.Add(txtedtSearch);
			pnlCommand.Controls.Add(btnDelete);
			pnlCommand.Controls.Add(btnEdit);
			pnlCommand.Controls.Add(btnNewSub);
			pnlCommand.Controls.Add(btnClose);
			pnlCommand.Controls.Add(btnNew);
			resources.ApplyResources(pnlCommand, "pnlCommand");
			pnlCommand.Name = "pnlCommand";
			// 
			// sbtnTopLevel
			// 
			resources.ApplyResources(sbtnTopLevel, "sbtnTopLevel");
			sbtnTopLevel.Name = "sbtnTopLevel";
			sbtnTopLevel.Click += new System.EventHandler(sbtnTopLevel_Click);
			// 
			// sBtnSearch
			// 
			resources.ApplyResources(sBtnSearch, "sBtnSearch");
			sBtnSearch.Name = "sBtnSearch";
			sBtnSearch.Click += new System.EventHandler(sBtnSearch_Click);
			// 
			// txtedtSearch
			// 
			resources.ApplyResources(txtedtSearch, "txtedtSearch");
			txtedtSearch.Name = "txtedtSearch";
			txtedtSearch.Properties.Mask.EditMask = resources.GetString("txtedtSearch.Properties.Mask.EditMask");
			txtedtSearch.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtSearch.Properties.Mask.IgnoreMaskBlank")));
			txtedtSearch.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtSearch.Properties.Mask.SaveLiteral")));
			txtedtSearch.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtSearch.Properties.Mask.ShowPlaceHolders")));
			txtedtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(txtedtSearch_KeyDown);
			// 
			// panelControl1
			// 
			panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl1.Controls.Add(panelHeader1);
			panelControl1.Controls.Add(pnlCommand);
			resources.ApplyResources(panelControl1, "panelControl1");
			panelControl1.Name = "panelControl1";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(panelHeader1, "panelHeader1");
			panelHeader1.HelpTopicId = "Project_Maintenance.htm";
			panelHeader1.Name = "panelHeader1";
			// 
			// panelControl2
			// 
			panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl2.Controls.Add(tlMain);
			resources.ApplyResources(panelControl2, "panelControl2");
			panelControl2.Name = "panelControl2";
			// 
			// FormProjectMaintenance
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			CancelButton = btnClose;
			Controls.Add(panelControl2);
			Controls.Add(panelControl1);
			Name = "FormProjectMaintenance";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormProjectMaintenance_FormClosed);
			Load += new System.EventHandler(frmProject_Load);
			((System.ComponentModel.ISupportInitialize)(dtMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(DataSetMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(tlMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pnlCommand)).EndInit();
			pnlCommand.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(txtedtSearch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
			panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
			panelControl2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
