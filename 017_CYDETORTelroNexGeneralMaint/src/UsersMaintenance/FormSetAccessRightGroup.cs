/*
 * Applies bulk access-right changes: for every command at or under the focused tree node, users or
 * groups marked Add gain an AccessRight row and those marked Remove lose theirs. StartForm must
 * run before the form is shown, since it supplies the data helper, the authentication object, the
 * user and group list, and the tree that Load reads. On OK the AccessRight table is loaded,
 * UpdateUsersGroupsTable walks the tree and edits that table in memory, and
 * SuccessSaveAccessRightData writes it back and logs each changed user or group. After a
 * successful save a registry value is bumped and the form closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance {
    public partial class FormSetAccessRightGroup : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Created in StartForm and used for loading and saving; its myDBSetting also feeds the
        /// audit, activity and registry calls.
        /// </summary>
        protected UsersMaintenance myData;
        protected System.Data.DataRowView myParentRow;
        /// <summary>
        /// These are the three lookup choices. The tree walk and the audit loop compare each row's
        /// Select text only with Add and Remove, so Don't Change or an empty cell leaves that
        /// user's rights alone.
        /// </summary>
        protected const string mySelectAdd = "Add";
        protected const string mySelectRemove = "Remove";
        protected const string mySelectDefault = "Don't Change";
        protected UserAuthentication myUserAuthentication;

        // Form Initialize //
        public FormSetAccessRightGroup() {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        /// <summary>
        /// Relies on StartForm having set myTreeList. A focused node with no data record makes it
        /// call Close.
        /// </summary>
        private void FormSetAccessRightGroup_Load(object sender, System.EventArgs e) {
            //If Select Root, Close the form
            if (myTreeList.GetDataRecordByNode(myTreeList.FocusedNode) == null) {
                this.Close();
            }

            // Rows are added in the order Add, Remove, Don't Change, and AcceptChanges then marks
            // them Unchanged.
            AddNewSelection(mySelectAdd);
            AddNewSelection(mySelectRemove);
            AddNewSelection(mySelectDefault);
            dtSelection.AcceptChanges();

            progressBarStatus.Position = 0;
            // The maximum counts all descendants of the focused node, not the node itself.
            progressBarStatus.Properties.Maximum = GetMaximumNodes(myTreeList.FocusedNode);
            progressBarStatus.Properties.Minimum = 0;

            lblTitle.Text = Localizer.GetString(GeneralMaintStringId.Code_SelectedGroup, myTreeList.FocusedNode.GetDisplayText(0));
        }

        /// <summary>
        /// Fills dtUsersGroups from the database and keeps the tree whose focused node decides
        /// which commands are changed.
        /// </summary>
        internal void StartForm(DBSetting dbSetting, DevExpress.XtraTreeList.TreeList tl) {
            myData = UsersMaintenance.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myData.LoadDataUsersAndGroups(dtUsersGroups);

            this.myTreeList = tl;

        }

        //Add New Select Condition
        private void AddNewSelection(string aStr) {
            DataRow dr = dtSelection.NewRow();
            dr["Select"] = aStr;
            dtSelection.Rows.Add(dr);
        }

        //OK
        private void btnOK_Click(object sender, System.EventArgs e) {
            // Yes applies and saves, No closes with nothing changed, and Cancel returns to the
            // form with the choices kept.
            DialogResult r = DevExpress.XtraEditors.XtraMessageBox.Show(Localizer.GetString(GeneralMaintStringId.UsersMaint_ConfirmApplySetting) , "Confirm" , MessageBoxButtons.YesNoCancel , MessageBoxIcon.Warning) ;
            if (r == DialogResult.Yes) {
                // A failed load shows its error and leaves the form open, with nothing edited.
                if (!SuccessLoadAccessRightData()) return; 

                // Repaints before the long tree walk and disables both buttons so OK cannot start
                // again during the update.
                this.Refresh();
                btnOK.Enabled = false;
                btnCancel.Enabled = false;
                pnlStatus.Visible = true;

                //Perform Update
                UpdateUsersGroupsTable(myTreeList.FocusedNode);

                // Only after a successful save is the AccessRightLastUpdate registry entry set, to
                // the value reg.IncOne returns for the GlobalUniqueKey entry. A failed save shows
                // its error and keeps the form open.
                if (SuccessSaveAccessRightData()) {
                    DBRegistry reg = DBRegistry.Create(myData.myDBSetting);
                    BaseRegistryID r2 = new TelroNex.RegistryID.Misc.AccessRightLastUpdate();
                    r2.NewValue = reg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    reg.SetValue(r2);

                    pnlStatus.Visible = false;
                    this.Close();
                }
            }
            if (r == DialogResult.No) this.Close();
        }

        //Cancel
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        // Update CommandID datatable -------------------------------------------------//
        //Based on Select Nodes
        private void UpdateUsersGroupsTable(DevExpress.XtraTreeList.Nodes.TreeListNode aFocusNode) {
            // Each visited node must carry a DataRowView with IsCmdGroup, Description and CmdId
            // columns.
            DataRowView drv = (DataRowView)myTreeList.GetDataRecordByNode(aFocusNode);

            // A node that is not a command group but has children is skipped along with its whole
            // subtree, so only group nodes and leaf commands are processed.
            if (CYDETOR.Data.Convert.ToBoolean(drv["IsCmdGroup"]) == false && aFocusNode.HasChildren) {
                return;
            }

            // Every processed node, groups included, advances the bar by one step.
            progressBarStatus.PerformStep();

            // Update The Status Bar
            progressBarStatus.Update();
            lblStatus.Text = progressBarStatus.Position.ToString() + " / " + progressBarStatus.Properties.Maximum.ToString();
            lblStatusDesc.Text = drv["Description"].ToString();
            pnlStatus.Update();
            pnlStatus.Refresh();

            //If this node command is not command group
            if (CYDETOR.Data.Convert.ToBoolean(drv["IsCmdGroup"]) == false) {
                foreach (DataRow drvUser in dtUsersGroups.Rows) {
                    if (drvUser["Select"].ToString() == mySelectAdd) {
                        AddAccessRight(drv["CmdId"].ToString(), drvUser["ID"].ToString());
                    } else if (drvUser["Select"].ToString() == mySelectRemove) {
                        RemoveAccessRight(drv["CmdId"].ToString(), drvUser["ID"].ToString());
                    }
                }
            }

            //Loop to next Node[s] if it have.
            if (aFocusNode.HasChildren) for (int i = 0, count = aFocusNode.Nodes.Count; i < count; i++) {
                UpdateUsersGroupsTable(aFocusNode.Nodes[i]);
            }
        }

        //Add Access Right
        private void AddAccessRight(string aCommandID, string aUserGroupID) {
            try {
                // Both values pass through StringHelper.ToSingleQuoteString before being placed
                // inside the quoted filter.
                DataRow[] es = dtAccessRight.Select(string.Format("CmdID='{0}' And UserID='{1}'", StringHelper.ToSingleQuoteString(aCommandID), StringHelper.ToSingleQuoteString(aUserGroupID)), "CmdID, UserID", DataViewRowState.OriginalRows);

                if (es != null) {
                    if (es.Length == 0) {
                        DataRow dr = dtAccessRight.NewRow();
                        dr["CmdID"] = aCommandID;
                        dr["UserID"] = aUserGroupID;
                        dtAccessRight.Rows.Add(dr);
                    }
                }
            } catch (System.IndexOutOfRangeException aE) {
                AppMessage.ShowErrorMessage(this, aE.Message);
            }
        }

        //Remove Access Right
        private void RemoveAccessRight(string aCommandID, string aUserGroupID) {
            try {
                DataRow[] es = dtAccessRight.Select(string.Format("CmdID='{0}' And UserID='{1}'", StringHelper.ToSingleQuoteString(aCommandID), StringHelper.ToSingleQuoteString(aUserGroupID)), "CmdID, UserID", DataViewRowState.Unchanged);

                if (es != null) {
                    for (int i = 0; i < es.Length; i++) {
                        es[i].Delete();
                    }
                }
            } catch (System.IndexOutOfRangeException aE) {
                AppMessage.ShowErrorMessage(this, aE.Message);
            }
        }

        /// <summary>
        /// Returns null for a node without a record, and the cast throws if the record is not a
        /// DataRowView.
        /// </summary>
        private System.Data.DataRowView GetSelectedAccessRight() {
            return (System.Data.DataRowView)myTreeList.GetDataRecordByNode(myTreeList.FocusedNode);
        }

        //Load Data Row
        private bool SuccessLoadAccessRightData() {
            try {
                myData.LoadDatabase(dtAccessRight, "SELECT * FROM AccessRight", "");
            } catch (DataAccessException e) {
                AppMessage.ShowErrorMessage(this, e.Message);
                return false;
            }
            return true;
        }

        //Save Data
        private bool SuccessSaveAccessRightData() {
            try {
                myData.SaveData(this.dsAccessRights, dtAccessRight.TableName);

                //Audit Trail
                foreach (DataRow drvUser in dtUsersGroups.Rows) {
                    if (drvUser["select"].ToString() == mySelectAdd) {
                        AuditTrail.Log(myData.myDBSetting, "S1", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.Code_AddGroupAccessRight, drvUser["ID"].ToString()), "");
                        Activity.Log(myData.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedGroupAccessRight, myUserAuthentication.LoginUserID, drvUser["ID"].ToString()), "");
                    } else if (drvUser["select"].ToString() == mySelectRemove) {
                        AuditTrail.Log(myData.myDBSetting, "S1", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.Code_RemoveGroupAccessRight, drvUser["ID"].ToString()), "");
                        Activity.Log(myData.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.RemovedGroupAccessRight, myUserAuthentication.LoginUserID, drvUser["ID"].ToString()), "");
                    }
                }
            } catch (DataAccessException aE) {
                AppMessage.ShowErrorMessage(this, aE.Message);
                return false;
            }
            return true;
        }

        //Count Maximum Nodes
        private int GetMaximumNodes(DevExpress.XtraTreeList.Nodes.TreeListNode aFocusNode) {
            int i = aFocusNode.Nodes.Count;
            if (aFocusNode.HasChildren) {
                for (int ii = 0, count = aFocusNode.Nodes.Count; ii < count; ii++) {
                    i += GetMaximumNodes(aFocusNode.Nodes[ii]);
                }
            }
            return i;
        }
    }
}
