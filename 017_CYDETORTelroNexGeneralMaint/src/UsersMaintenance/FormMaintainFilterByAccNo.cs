/*
 * Lets the user tick which GLMast accounts belong to one user, showing the accounts as a checkbox
 * tree and storing the ticked account numbers as UsersAccNo rows. StartForm must run before the
 * form is shown, because the Load handler reads the data-access object and user ID it stores. Load
 * fills both tables, marks the accounts already linked to the user, then binds the tree. Save
 * turns the checkbox state back into added or deleted UsersAccNo rows and passes the data set to
 * SaveData.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Misc;
using System.Drawing;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    public partial class FormMaintainFilterByAccNo : XtraForm
    {
        /// <summary>
        /// Set only by StartForm, so it must be assigned before Load runs.
        /// </summary>
        UsersMaintenance myData;
        string myUserID;

        public FormMaintainFilterByAccNo()
        {
            InitializeComponent();
            this.AfterInitializeComponent();
        }

        private void FormMaintainFilterByAccNo_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;
            LoadFromDatabase();
            tlGLMast.DataSource = dtGLMast;
            tlGLMast.ForceInitialize();
            // The tree nests each row under its parent through the aliased
            // ViewAccNo/ViewParentAccNo columns, while AccNo stays a plain displayed column.
            tlGLMast.KeyFieldName = "ViewAccNo";
            tlGLMast.ParentFieldName = "ViewParentAccNo";
            tlColAccNo.FieldName = "AccNo";
            tlGLMast.ExpandAll();

            tlGLMast.Focus();
        }

        internal void StartForm(UsersMaintenance DataAccess, string UserID)
        {
            myData = DataAccess;
            myUserID = UserID;
        }

        private void LoadFromDatabase()
        {
            // AccNo and ParentAccNo are selected twice: the aliases drive the hierarchy, and the
            // originals feed the AccNo column and the matching.
            myData.LoadDatabase(dtGLMast, @"SELECT AccNo AS ViewAccNo, ParentAccNo AS ViewParentAccNo, AccNo, ParentAccNo, Description FROM GLMast", "");
            myData.LoadDatabase(dtUsersAccNo, @"SELECT * FROM UsersAccNo WHERE UserID=@UserID", myUserID);

            RefreshCheckBox(dtUsersAccNo, dtGLMast, "AccNo");
        }

        private void RefreshCheckBox(DataTable aDTUsers, DataTable aDTGLMast, string aFieldName)
        {
            // Each account is reset to false, then set true if any user row has an equal string
            // AccNo. For example, user rows "100" and "200" tick only those two accounts.
            foreach (DataRow dr in aDTGLMast.Rows)
            {
                dr["Checked"] = false;
                foreach (DataRow drUserGroup in aDTUsers.Rows)
                {
                    if (drUserGroup[aFieldName].ToString() == dr[aFieldName].ToString())
                    {
                        dr["Checked"] = true;
                    }
                }

            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtGLMast.Rows)
            {
                // The account number passes through StringHelper.ToSingleQuoteString before it is
                // placed inside the quoted filter.
                DataRow[] drFilteredUsers = dtUsersAccNo.Select(string.Format("AccNo='{0}'", StringHelper.ToSingleQuoteString(dr["AccNo"].ToString())));

                // Rows are added only when a ticked account has no link, and deleted only when an
                // unticked account has one. Unchanged pairs are left alone.
                if (CYDETOR.Data.Convert.ToBoolean(dr["Checked"]))
                {
                    if (drFilteredUsers.Length == 0)
                    {
                        DataRow drUserGroup = dtUsersAccNo.NewRow();
                        drUserGroup["UserID"] = myUserID;
                        drUserGroup["AccNo"] = dr["AccNo"].ToString();

                        dtUsersAccNo.Rows.Add(drUserGroup);
                    }
                }
                else
                {
                    if (drFilteredUsers.Length > 0)
                    {
                        foreach (DataRow drUserGroup in drFilteredUsers)
                        {
                            // Delete marks loaded rows as Deleted rather than removing them, so
                            // SaveData still sees the removal.
                            drUserGroup.Delete();
                        }
                    }
                }
            }

            myData.SaveData(dsUsersAccNo, dtUsersAccNo.TableName);

            this.Close();
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {

            // Tree repainting and table notifications are suspended while each row in the default
            // view is set.
            tlGLMast.BeginUpdate();
            dtGLMast.BeginLoadData();
            DataView dv = dtGLMast.DefaultView;
            for (int index = 0; index < dv.Count; index++)
            {
                if (!CYDETOR.Data.Convert.ToBoolean(dv[index]["Checked"]))
                {
                    dv[index]["Checked"] = true;
                }
            }
            dtGLMast.EndLoadData();
            tlGLMast.EndUpdate();
        }

        private void sbtnUnselectAll_Click(object sender, EventArgs e)
        {
            tlGLMast.BeginUpdate();
            dtGLMast.BeginLoadData();
            DataView dv = dtGLMast.DefaultView;
            for (int index = 0; index < dv.Count; index++)
            {
                if (CYDETOR.Data.Convert.ToBoolean(dv[index]["Checked"]))
                {
                    dv[index]["Checked"] = false;
                }
            }
            dtGLMast.EndLoadData();
            tlGLMast.EndUpdate();
        }

    }
}
