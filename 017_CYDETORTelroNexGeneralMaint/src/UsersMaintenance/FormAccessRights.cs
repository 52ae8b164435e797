/*
 * Lets an operator choose which users and groups hold each command access right. StartForm binds a
 * command tree built from AccessRightMap and creates the data helpers, so it must run before
 * LoadDataAccessRight, which fills dtUsersGroups and dtAccessRight and rebuilds each tree row's
 * UsersGroups text. Focusing a tree node ticks the matching rows in the user grid. Ticking a row,
 * Select All or Clear All adds or deletes CmdID/UserID rows in dtAccessRight. Apply saves the data
 * set, stores a new AccessRightLastUpdate registry value, writes an audit entry and notifies
 * listeners, while Cancel rolls pending edits back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;
using DataTable = System.Data.DataTable;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.XtraUtils;
using System.Drawing;
using CYDETOR.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    /// <summary>
    /// Its whole UI sits inside pnlAccessRights, which PanelAccessRight exposes so a host container
    /// can show it.
    /// </summary>
    public class FormAccessRights : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Created in StartForm and used to load and save both tables, so no load or save can run
        /// before StartForm.
        /// </summary>
        private UsersMaintenance myData;
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds both dtUsersGroups and dtAccessRight, so HaveChanged and SaveData see pending
        /// edits in either table.
        /// </summary>
        private System.Data.DataSet dsAccessRights;
        /// <summary>
        /// One row per user or group, with ID, ImgIndex and Checked. Checked shows membership for
        /// the focused command only and is cleared on every focus change.
        /// </summary>
        private System.Data.DataTable dtUsersGroups;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        /// <summary>
        /// Each row grants one CmdID to one UserID. A command with no rows has no grantees.
        /// </summary>
        private System.Data.DataTable dtAccessRight;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.PanelControl pnlAccessRights;
        private DevExpress.XtraEditors.PanelControl pnlControl;
        private DevExpress.XtraEditors.PanelControl pnlSearchPanel;
        private DevExpress.XtraEditors.PanelControl pnlSelectUser;
        private DevExpress.XtraEditors.PanelControl pnlSetGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnClearAll;
        private DevExpress.XtraEditors.SimpleButton btnGroupSet;
        private DevExpress.XtraEditors.SimpleButton btnSearchCmd;
        private DevExpress.XtraEditors.SimpleButton btnSelectAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColChecked;
        private DevExpress.XtraGrid.Columns.GridColumn gridColID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.GridControl gridSelectUsers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSelectUsers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColUsersGroups;
        private DevExpress.XtraTreeList.TreeList tlAccessRights;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        public FormAccessRights()
        {
            InitializeComponent();
			this.AfterInitializeComponent();
        }

        public DevExpress.XtraEditors.PanelControl PanelAccessRight
        {
            get
            {
                return pnlAccessRights;
            }
        }

        internal void StartForm(DBSetting dbSetting)
        {
            DataTable myTable = AccessRightMap.GetAccessRightMapTable();

            myTable.TableName = "AccessRightMap";
            // KeyFieldName CmdID and ParentFieldName ParentCmdID, set in InitializeComponent, turn
            // this flat table into the tree hierarchy.
            tlAccessRights.DataSource = myTable;
            
            myData = UsersMaintenance.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Created once here and reused by every search click.
            myFormFindAccessRights = new FormFindAccessRights();

            // An empty map has no first node. Only the first root and its descendants are
            // expanded.
            if (tlAccessRights.Nodes.FirstNode != null)
            {
                tlAccessRights.Nodes.FirstNode.ExpandAll();
            }

            CustomizeTreeListLayout myDesigner = new CustomizeTreeListLayout(dbSetting, this.Name, tlAccessRights, CustomizeTreeListLayoutOption.Default);
            myDesigner.PageHeader = CYDETOR.Application.OEM.GetCurrentOEM().ProductName + " System Access Right Report";
        }

        /// <summary>
        /// Apply and Cancel are disabled because freshly loaded data has no pending edits. After
        /// loading, LoadAccessRight re-ticks the grid for the focused node, and the preview text is
        /// rebuilt without an audit entry.
        /// </summary>
        internal void LoadDataAccessRight()
        {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;

            myData.LoadDataUsersAndGroups(dtUsersGroups);         
            myData.LoadDatabase(dtAccessRight, "SELECT * FROM AccessRight", "");
            LoadAccessRight();
            PreviewAccessRight(false);
        }
                
        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            PanelUtils.DrawHeaderPanel("", panel3, Color.RoyalBlue, Color.Lavender, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
        }

        /// <summary>
        /// The focused node returns early so it keeps the tree's own focus colours. Command group
        /// rows are painted lavender with maroon text.
        /// </summary>
        private void tlAccessRights_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            DataRowView aRights = (DataRowView)tlAccessRights.GetDataRecordByNode(e.Node);

            if (e.Node != null && e.Node.Id == tlAccessRights.FocusedNode.Id)
                return;

            if ((aRights != null) && RowIsCmdGroup(aRights))
            {
                e.Appearance.BackColor = Color.Lavender;
                e.Appearance.ForeColor = Color.Maroon;
            }
        }    

        /// <summary>
        /// Rebuilds the UsersGroups text of every non-group map row from dtAccessRight. When
        /// auditing, the message must be built before AcceptChanges, because it reads each row's
        /// Original version, which AcceptChanges discards. Afterwards the current text becomes the
        /// baseline for the next comparison.
        /// </summary>
        private void PreviewAccessRight(bool auditTrailControl)
        {
            DataTable myTable = (DataTable)tlAccessRights.DataSource;

            foreach (DataRow rMap in myTable.Rows)
            {
                if (!CYDETOR.Data.Convert.ToBoolean(rMap["IsCmdGroup"]))
                {
                    GetUsersGroupsIntoPreview(rMap);
                }
            }

            if (auditTrailControl)
            {
                AuditTrail.Log(myData.myDBSetting, "S1", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.Code_ChangeAccessRight), GenerateGroupIDAuditTrailEventMessage(myTable));
            }

            myTable.AcceptChanges();
        }

        /// <summary>
        /// Joins the UserIDs granted this CmdID with ", " in table order. For example, rows ADMIN
        /// and SALES give "ADMIN, SALES", and no rows give an empty string.
        /// </summary>
        private void GetUsersGroupsIntoPreview(DataRow rMap)
        {
            // Select with only a filter returns current rows, so rows deleted but not yet saved
            // are left out of the text.
            DataRow[] rs = dtAccessRight.Select("CmdID='" + StringHelper.ToSingleQuoteString(rMap["CmdID"].ToString()) + "'");

            string s = "";
            foreach (DataRow r in rs)
            {
                if (s == "")
                {
                    s = r["UserID"].ToString();
                }
                else
                {
                    s = s + ", " + r["UserID"].ToString();
                }
            }
            // Writing only on a difference keeps unchanged map rows Unmodified, so they add
            // nothing to the audit message.
            if (rMap["UsersGroups"].ToString() != s)
            {
                rMap["UsersGroups"] = s;
                rMap.EndEdit();
            }
        }

        /// <summary>
        /// Does nothing when no node is focused. All ticks are cleared first, so afterwards only
        /// IDs granted the focused CmdID stay ticked.
        /// </summary>
        private void LoadAccessRight()
        {
            DataRowView aRights = GetSelectedAccessRight();

            if (aRights == null)
                return;         
            
            string cmdID = aRights["CmdID"].ToString();
            DataRow[] rs = dtAccessRight.Select("CmdID='" + StringHelper.ToSingleQuoteString(cmdID) + "'");

            ResetCheckUsersAndGroups();
            // Group nodes hide the user grid. Its VisibleChanged handler then swaps pnlSelectUser
            // for pnlSetGroup.
            if (RowIsCmdGroup(aRights))
            {
                gridSelectUsers.Visible = false;
                pnlSetGroup.Visible = true;
            }
            else
            {
                if (rs.Length > 0)
                {
                    foreach (DataRow r in rs)
                    {                        
                        foreach (DataRow rUsersGroups in dtUsersGroups.Rows)
                        {
                            // IDs are compared as strings, so they must match exactly, including
                            // case.
                            if (rUsersGroups["ID"].ToString() == r["UserID"].ToString())
                            {
                                rUsersGroups["Checked"] = true;
                            }
                        }

                        // Accepting here keeps ticks made by loading from counting as pending
                        // changes.
                        dtUsersGroups.AcceptChanges();
                    }
                }

                gridSelectUsers.Visible = true;
            }
        }

        private void ResetCheckUsersAndGroups()
        {
            foreach (DataRow r in dtUsersGroups.Rows)
            {
                r["Checked"] = false;
            }

            dtUsersGroups.AcceptChanges();
        }

        /// <summary>
        /// Compares the string form with "True", so DBNull or a false value counts as not a group.
        /// </summary>
        private bool RowIsCmdGroup(DataRowView row)
        {
            if (row["IsCmdGroup"].ToString() == bool.TrueString)
                return true;
            else
                return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelChanges();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Keeps Cancel's enabled state identical to Apply's.
        /// </summary>
        private void btnApply_EnabledChanged(object sender, EventArgs e)
        {
            btnCancel.Enabled = btnApply.Enabled;
        }

        private FormFindAccessRights myFormFindAccessRights;

        /// <summary>
        /// Reparents the find form's panel into pnlSearchPanel, so the search shows inline in this
        /// form.
        /// </summary>
        private void btnSearchCmd_Click(object sender, EventArgs e)
        {           
            myFormFindAccessRights.StartForm(tlAccessRights);
            myFormFindAccessRights.pnlSearchPanel.Parent = pnlSearchPanel;
            pnlSearchPanel.Visible = true;
            myFormFindAccessRights.pnlSearchPanel.Enabled = true;
        }

        /// <summary>
        /// Each row's tick is synced into dtAccessRight for the focused command. Apply is enabled
        /// even if every row was already ticked.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in dtUsersGroups.Rows)
            {
                r["Checked"] = true;
                UpdateSelectUsersToTable(r, GetSelectedAccessRight());
            }

            btnApply.Enabled = true;
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in dtUsersGroups.Rows)
            {
                r["Checked"] = false;
                UpdateSelectUsersToTable(r, GetSelectedAccessRight());
            }

            btnApply.Enabled = true;
        }

        /// <summary>
        /// The dialog is modal. After it closes, listeners are notified and both tables and the
        /// preview are reloaded from the database.
        /// </summary>
        private void btnGroupSet_Click(object sender, EventArgs e)
        {
            using (FormSetAccessRightGroup myForm = new FormSetAccessRightGroup())
            {
                myForm.StartForm(myData.myDBSetting, tlAccessRights);
                myForm.ShowDialog();
            }

            myUserAuthentication.AccessRight.NotifyListener();
            LoadDataAccessRight();
        }

        /// <summary>
        /// True when either table in dsAccessRights has pending edits, including ticks in
        /// dtUsersGroups.
        /// </summary>
        internal bool HaveChanged()
        {
            return dsAccessRights.HasChanges();
        }

        /// <summary>
        /// Saves dtAccessRight first, then stores a value from IncOne into the
        /// AccessRightLastUpdate registry entry. The Checked column is only display state, so its
        /// changes are accepted rather than saved. PreviewAccessRight(true) then refreshes the text
        /// and logs every changed row before listeners are notified.
        /// </summary>
        internal void ApplyChanges()
        {
            btnApply.Enabled = false;
            myData.SaveData(dsAccessRights, dtAccessRight.TableName);
            DBRegistry myRegistry = DBRegistry.Create(myData.myDBSetting);           
            BaseRegistryID myAccessRightLastUpdate = new AccessRightLastUpdate();
            myAccessRightLastUpdate.NewValue = myRegistry.IncOne(new GlobalUniqueKey());
            myRegistry.SetValue(myAccessRightLastUpdate);
            dtUsersGroups.AcceptChanges();
            PreviewAccessRight(true);
            myUserAuthentication.AccessRight.NotifyListener();
        }

        /// <summary>
        /// BeginUpdate/EndUpdate hold grid repaints while both tables roll back. RejectChanges
        /// drops added grants and restores deleted ones, and LoadAccessRight then re-ticks the grid
        /// from the restored grants.
        /// </summary>
        internal void CancelChanges()
        {
            btnApply.Enabled = false;
            gridViewSelectUsers.BeginUpdate();
            dtUsersGroups.RejectChanges();
            dtAccessRight.RejectChanges();
            gridViewSelectUsers.EndUpdate();
            LoadAccessRight();
        }

        /// <summary>
        /// Emits one line per changed column of each Modified row. Added and Deleted rows are
        /// skipped. For a UsersGroups change from "ADMIN" to "ADMIN, SALES", the line is the
        /// localized description label, then "ADMIN", the localized "To" word and "ADMIN, SALES".
        /// Other columns are labelled by their name.
        /// </summary>
        public string GenerateGroupIDAuditTrailEventMessage(DataTable myTable)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow rMap in myTable.Rows)
            {
                foreach (DataColumn c in myTable.Columns)
                {
                    string s;
                    if (c.ColumnName == "UsersGroups")
                    {
                        s = Localizer.GetString(GeneralMaintStringId.Code_AccessRightDescription, rMap["Description"].ToString());
                    }
                    else
                    {
                        s = c.ColumnName;
                    }
                    if (rMap.RowState == DataRowState.Modified && (!rMap[c, DataRowVersion.Original].Equals(rMap[c])))
                    {
                        sb.AppendLine(s + ": " + rMap[c, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + rMap[c]);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// PostEditor inside GetSelectedUsersRow writes the new check value into the row before
        /// UpdateSelectUsersToTable reads Checked.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            UpdateSelectUsersToTable(GetSelectedUsersRow(), GetSelectedAccessRight());
        }

        private void tlAccessRights_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            LoadAccessRight();
        }

        private void gridSelectUsers_VisibleChanged(object sender, EventArgs e)
        {
            pnlSelectUser.Visible = gridSelectUsers.Visible;
            pnlSetGroup.Visible = !gridSelectUsers.Visible;
        }

        /// <summary>
        /// Commits the active cell editor and returns the focused data row, or null when no data
        /// row is focused.
        /// </summary>
        private DataRow GetSelectedUsersRow()
        {
            gridViewSelectUsers.PostEditor();
            return gridViewSelectUsers.GetDataRow(gridViewSelectUsers.FocusedRowHandle);
        }

        private DataRowView GetSelectedAccessRight()
        {
            return (DataRowView)tlAccessRights.GetDataRecordByNode(tlAccessRights.FocusedNode);
        }

        /// <summary>
        /// Syncs one user's tick with dtAccessRight for one command. A null user does nothing.
        /// </summary>
        private void UpdateSelectUsersToTable(DataRow aUser, DataRowView aRights)
        {
            if (aUser != null)
            {
                // OriginalRows includes unchanged, modified and deleted rows, so a grant deleted
                // earlier in this session is still found here.
                DataRow[] rs = dtAccessRight.Select(string.Format("UserID='{0}' AND CmdID='{1}'", StringHelper.ToSingleQuoteString(aUser["ID"].ToString()), StringHelper.ToSingleQuoteString(aRights["CmdID"].ToString())), "CmdID", System.Data.DataViewRowState.OriginalRows);
                if (rs.Length == 0)
                {
                    // With no original grant, a row added in this session is looked for instead.
                    rs = dtAccessRight.Select(string.Format("UserID='{0}' AND CmdID='{1}'", StringHelper.ToSingleQuoteString(aUser["ID"].ToString()), StringHelper.ToSingleQuoteString(aRights["CmdID"].ToString())), "CmdID", System.Data.DataViewRowState.Added);
                }

                if (System.Convert.ToBoolean(aUser["Checked"]))
                {
                    // Adds a new grant only when neither lookup found one, so re-ticking never
                    // creates a duplicate.
                    if (rs.Length == 0)
                    {
                        DataRow r = dtAccessRight.NewRow();
                        r["CmdID"] = aRights["CmdID"].ToString();
                        r["UserID"] = aUser["ID"].ToString();
                        dtAccessRight.Rows.Add(r);
                    }
                    else
                    {
                        foreach (DataRow r in rs)
                        {
                            // Re-ticking a deleted original grant undoes the delete. For example,
                            // SALES held CmdID X, was unticked and then reticked: the row returns
                            // to Unchanged and nothing is saved.
                            if (r.RowState != DataRowState.Added)
                                r.RejectChanges();
                        }
                    }
                }
                else
                {
                    foreach (DataRow r in rs)
                    {
                        // Deleting a row added this session removes it outright. Deleting an
                        // original row marks it Deleted so SaveData removes it.
                        r.Delete();
                    }
                }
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
        /// Builds the controls and the data set schema. The grid is bound to dtUsersGroups, and
        /// both tables are placed in dsAccessRights.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessRights));
            this.pnlAccessRights = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.tlAccessRights = new DevExpress.XtraTreeList.TreeList();
            this.tlColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColUsersGroups = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pnlSearchPanel = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.gridSelectUsers = new DevExpress.XtraGrid.GridControl();
            this.dtUsersGroups = new System.Data.DataTable();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.gridViewSelectUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.gridColID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlSelectUser = new DevExpress.XtraEditors.PanelControl();
            this.btnClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSetGroup = new DevExpress.XtraEditors.PanelControl();
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnGroupSet = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlControl = new DevExpress.XtraEditors.PanelControl();
            this.btnSearchCmd = new DevExpress.XtraEditors.SimpleButton();
            this.dsAccessRights = new System.Data.DataSet();
            this.dtAccessRight = new System.Data.DataTable();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAccessRights)).BeginInit();
            this.pnlAccessRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlAccessRights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSearchPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsersGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelectUser)).BeginInit();
            this.pnlSelectUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSetGroup)).BeginInit();
            this.pnlSetGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).BeginInit();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccessRights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAccessRight)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAccessRights
            // 
            resources.ApplyResources(this.pnlAccessRights, "pnlAccessRights");
            this.pnlAccessRights.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAccessRights.Controls.Add(this.panel2);
            this.pnlAccessRights.Controls.Add(this.panel1);
            this.pnlAccessRights.Controls.Add(this.pnlControl);
            this.pnlAccessRights.Name = "pnlAccessRights";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.tlAccessRights);
            this.panel2.Controls.Add(this.pnlSearchPanel);
            this.panel2.Name = "panel2";
            // 
            // tlAccessRights
            // 
            resources.ApplyResources(this.tlAccessRights, "tlAccessRights");
            this.tlAccessRights.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColDescription,
            this.tlColUsersGroups});
            this.tlAccessRights.IndicatorWidth = 10;
            this.tlAccessRights.KeyFieldName = "CmdID";
            this.tlAccessRights.Name = "tlAccessRights";
            this.tlAccessRights.OptionsBehavior.AutoChangeParent = false;
            this.tlAccessRights.OptionsBehavior.AutoMoveRowFocus = true;
            this.tlAccessRights.OptionsBehavior.Editable = false;
            this.tlAccessRights.OptionsMenu.EnableColumnMenu = false;
            this.tlAccessRights.OptionsMenu.EnableFooterMenu = false;
            this.tlAccessRights.OptionsView.ShowIndicator = false;
            this.tlAccessRights.OptionsView.ShowSummaryFooter = true;
            this.tlAccessRights.ParentFieldName = "ParentCmdID";
            this.tlAccessRights.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlAccessRights_FocusedNodeChanged);
            this.tlAccessRights.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlAccessRights_CustomDrawNodeCell);
            // 
            // tlColDescription
            // 
            resources.ApplyResources(this.tlColDescription, "tlColDescription");
            this.tlColDescription.FieldName = "Description";
            this.tlColDescription.Name = "tlColDescription";
            this.tlColDescription.OptionsColumn.AllowFocus = false;
            this.tlColDescription.OptionsColumn.AllowMove = false;
            this.tlColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColDescription.OptionsColumn.AllowSort = false;
            this.tlColDescription.OptionsColumn.ReadOnly = true;
            this.tlColDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColUsersGroups
            // 
            resources.ApplyResources(this.tlColUsersGroups, "tlColUsersGroups");
            this.tlColUsersGroups.FieldName = "UsersGroups";
            this.tlColUsersGroups.Name = "tlColUsersGroups";
            this.tlColUsersGroups.OptionsColumn.AllowMove = false;
            this.tlColUsersGroups.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColUsersGroups.OptionsColumn.AllowSort = false;
            this.tlColUsersGroups.OptionsColumn.ReadOnly = true;
            this.tlColUsersGroups.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // pnlSearchPanel
            // 
            resources.ApplyResources(this.pnlSearchPanel, "pnlSearchPanel");
            this.pnlSearchPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSearchPanel.Name = "pnlSearchPanel";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panel1.Appearance.ForeColor")));
            this.panel1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panel1.Appearance.GradientMode")));
            this.panel1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panel1.Appearance.Image")));
            this.panel1.Appearance.Options.UseForeColor = true;
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.gridSelectUsers);
            this.panel1.Controls.Add(this.pnlSelectUser);
            this.panel1.Controls.Add(this.pnlSetGroup);
            this.panel1.Name = "panel1";
            // 
            // gridSelectUsers
            // 
            resources.ApplyResources(this.gridSelectUsers, "gridSelectUsers");
            this.gridSelectUsers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridSelectUsers.DataSource = this.dtUsersGroups;
            this.gridSelectUsers.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridSelectUsers.EmbeddedNavigator.AccessibleDescription");
            this.gridSelectUsers.EmbeddedNavigator.AccessibleName = resources.GetString("gridSelectUsers.EmbeddedNavigator.AccessibleName");
            this.gridSelectUsers.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridSelectUsers.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.Anchor")));
            this.gridSelectUsers.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.BackgroundImage")));
            this.gridSelectUsers.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridSelectUsers.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.ImeMode")));
            this.gridSelectUsers.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.MaximumSize")));
            this.gridSelectUsers.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.TextLocation")));
            this.gridSelectUsers.EmbeddedNavigator.ToolTip = resources.GetString("gridSelectUsers.EmbeddedNavigator.ToolTip");
            this.gridSelectUsers.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.ToolTipIconType")));
            this.gridSelectUsers.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridSelectUsers.EmbeddedNavigator.ToolTipTitle");
            this.gridSelectUsers.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.gridSelectUsers.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridSelectUsers.MainView = this.gridViewSelectUsers;
            this.gridSelectUsers.Name = "gridSelectUsers";
            this.gridSelectUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemImageComboBox1});
            this.gridSelectUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelectUsers});
            this.gridSelectUsers.VisibleChanged += new System.EventHandler(this.gridSelectUsers_VisibleChanged);
            // 
            // dtUsersGroups
            // 
            this.dtUsersGroups.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9});
            this.dtUsersGroups.TableName = "UsersGroups";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "ID";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "ImgIndex";
            this.dataColumn8.DataType = typeof(int);
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "Checked";
            this.dataColumn9.DataType = typeof(bool);
            // 
            // gridViewSelectUsers
            // 
            resources.ApplyResources(this.gridViewSelectUsers, "gridViewSelectUsers");
            this.gridViewSelectUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColChecked,
            this.gridColumn3,
            this.gridColID});
            this.gridViewSelectUsers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSelectUsers.GridControl = this.gridSelectUsers;
            this.gridViewSelectUsers.IndicatorWidth = 4;
            this.gridViewSelectUsers.Name = "gridViewSelectUsers";
            this.gridViewSelectUsers.OptionsView.ColumnAutoWidth = false;
            this.gridViewSelectUsers.OptionsView.ShowColumnHeaders = false;
            this.gridViewSelectUsers.OptionsView.ShowDetailButtons = false;
            this.gridViewSelectUsers.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewSelectUsers.OptionsView.ShowGroupPanel = false;
            this.gridViewSelectUsers.OptionsView.ShowIndicator = false;
            this.gridViewSelectUsers.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColChecked
            // 
            resources.ApplyResources(this.gridColChecked, "gridColChecked");
            this.gridColChecked.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColChecked.FieldName = "Checked";
            this.gridColChecked.Name = "gridColChecked";
            this.gridColChecked.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColChecked.OptionsColumn.AllowMove = false;
            this.gridColChecked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColChecked.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColChecked.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColumn3.FieldName = "ImgIndex";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.AllowFocused = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5"))))});
            this.repositoryItemImageComboBox1.LargeImages = this.imageList;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageList;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.White;
            this.imageList.Images.SetKeyName(0, "user.ico");
            this.imageList.Images.SetKeyName(1, "groupofusers.ico");
            // 
            // gridColID
            // 
            resources.ApplyResources(this.gridColID, "gridColID");
            this.gridColID.FieldName = "ID";
            this.gridColID.Name = "gridColID";
            this.gridColID.OptionsColumn.AllowFocus = false;
            this.gridColID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColID.OptionsColumn.AllowMove = false;
            this.gridColID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColID.OptionsColumn.ReadOnly = true;
            this.gridColID.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColID.OptionsFilter.AllowFilter = false;
            // 
            // pnlSelectUser
            // 
            resources.ApplyResources(this.pnlSelectUser, "pnlSelectUser");
            this.pnlSelectUser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSelectUser.Controls.Add(this.btnClearAll);
            this.pnlSelectUser.Controls.Add(this.btnSelectAll);
            this.pnlSelectUser.Controls.Add(this.label1);
            this.pnlSelectUser.Controls.Add(this.btnApply);
            this.pnlSelectUser.Controls.Add(this.btnCancel);
            this.pnlSelectUser.Name = "pnlSelectUser";
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.EnabledChanged += new System.EventHandler(this.btnApply_EnabledChanged);
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlSetGroup
            // 
            resources.ApplyResources(this.pnlSetGroup, "pnlSetGroup");
            this.pnlSetGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSetGroup.Controls.Add(this.label4);
            this.pnlSetGroup.Controls.Add(this.panel3);
            this.pnlSetGroup.Controls.Add(this.label3);
            this.pnlSetGroup.Name = "pnlSetGroup";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.btnGroupSet);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Name = "panel3";
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // btnGroupSet
            // 
            resources.ApplyResources(this.btnGroupSet, "btnGroupSet");
            this.btnGroupSet.Name = "btnGroupSet";
            this.btnGroupSet.Click += new System.EventHandler(this.btnGroupSet_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.Name = "label3";
            // 
            // pnlControl
            // 
            resources.ApplyResources(this.pnlControl, "pnlControl");
            this.pnlControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControl.Controls.Add(this.btnSearchCmd);
            this.pnlControl.Name = "pnlControl";
            // 
            // btnSearchCmd
            // 
            resources.ApplyResources(this.btnSearchCmd, "btnSearchCmd");
            this.btnSearchCmd.Name = "btnSearchCmd";
            this.btnSearchCmd.Click += new System.EventHandler(this.btnSearchCmd_Click);
            // 
            // dsAccessRights
            // 
            this.dsAccessRights.DataSetName = "NewDataSet";
            this.dsAccessRights.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsAccessRights.Tables.AddRange(new System.Data.DataTable[] {
            this.dtUsersGroups,
            this.dtAccessRight});
            // 
            // dtAccessRight
            // 
            this.dtAccessRight.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn5,
            this.dataColumn6});
            this.dtAccessRight.TableName = "AccessRight";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "CmdID";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "UserID";
            // 
            // FormAccessRights
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlAccessRights);
            this.Name = "FormAccessRights";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlAccessRights)).EndInit();
            this.pnlAccessRights.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlAccessRights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSearchPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsersGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelectUser)).EndInit();
            this.pnlSelectUser.ResumeLayout(false);
            this.pnlSelectUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSetGroup)).EndInit();
            this.pnlSetGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).EndInit();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsAccessRights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAccessRight)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
