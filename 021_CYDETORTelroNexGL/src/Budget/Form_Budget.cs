/*
 * Shows the budgets from myBudget in a grid and lets the user create, rename, delete, view or edit
 * them, with each action checked against an access right and logged to the activity stream.
 * Selection flows through GetSelectedRow into mySelectedRow, which is reset to (0, "") before each
 * read, so an unfocused grid yields key 0 and an empty name. Create, rename and delete write
 * through AddOrDeleteBudget with a SQL statement and then rebind the grid from GetBudgetName. View
 * and edit load a BudgetDetail and open FormModifyBudget on its own thread through StartEntryForm,
 * and creating a budget ends by clicking Edit in code, so the new budget opens at once.
 */
namespace CYDETOR.TelroNex.GL.Budget
{
    using System;
    using System.Windows.Forms;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using CYDETOR.Application;
    using CYDETOR.Misc;
    using System.Data;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
    using Convert = CYDETOR.Data.Convert;

    [SingleInstanceThreadForm]
    public partial class Form_Budget : DevExpress.XtraEditors.XtraForm
    {
        #region Private Fields
        private DBSetting myDBSetting;
        /// <summary>
        /// Supplies the grid's data and the DtblBudgetName table, which is passed to the entry
        /// dialog and changed locally before the database calls.
        /// </summary>
        private Budget myBudget;
        /// <summary>
        /// Scratch holder that GetSelectedRow fills from the focused grid row.
        /// </summary>
        private GridRowDtl mySelectedRow;
        protected UserAuthentication myUserAuthentication;
        #endregion

        #region Basic Methods
        public Form_Budget(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myBudget = Budget.Create(myDBSetting);
            myBudget.FormOwner = this;
            gctrReport.DataSource = myBudget.GetBudgetName();
            // At startup the buttons are enabled only when rows exist; after that,
            // FocusedRowChanged toggles View, Edit and Delete, but not sBtnChangeBudget.
            if (gvAccount.RowCount != 0)
            {
                sbtnEdit.Enabled = true;
                sbtnView.Enabled = true;
                sbtnDel.Enabled = true;
                sBtnChangeBudget.Enabled = true;
            }

            //Help File
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Budget.htm");

            //Activity
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(BudgetStringId.OpenendBudgetWindow, this.myUserAuthentication.LoginUserID), "");
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_NEW", this))
                return;

            using (var aForm = new FormBudgetEntry(myBudget.DtblBudgetName))
            {
                if (aForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                    DataTable dtblAccount = myBudget.DtblBudgetName;
                    DataRow drow = dtblAccount.NewRow();
                    // The new key comes from the registry counter through IncOne, before anything
                    // is written to the Budget table.
                    drow["BudgetKey"] = dbRegistry.IncOne(new GlobalUniqueKey());
                    drow["BudgetName"] = aForm.BudgetName.ToString();
                    dtblAccount.Rows.Add(drow);
                    try
                    {
                        // The statement's parameters take the name and key read back from the row
                        // just added to the local table.
                        myBudget.AddOrDeleteBudget(drow["BudgetName"].ToString(), Convert.ToInt64(drow["BudgetKey"]), "INSERT INTO Budget VALUES(@key,@budgetName)");
                        gctrReport.DataSource = myBudget.GetBudgetName();
                        // Focuses the handle for the last index of the local table so that the
                        // Edit click below works on a row; with three budgets plus the new one,
                        // that is index 3.
                        gvAccount.FocusedRowHandle = gvAccount.GetRowHandle(dtblAccount.Rows.Count - 1);

                        //Open Edit
                        sbtnEdit.PerformClick();

                        //Activity
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(BudgetStringId.CreatedBudget, this.myUserAuthentication.LoginUserID, drow["BudgetName"].ToString()), "");

                    }
                    catch (AppException e1)
                    {
                        AppMessage.ShowErrorMessage(this, e1.Message);
                    }

                }
            }

        }

        private void sbtnDel_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_DELETE", this))
                return;

            // Starting from (0, "") lets the check below detect that no row was focused, since
            // GetSelectedRow leaves the struct untouched in that case.
            mySelectedRow = new GridRowDtl(0, "");
            GetSelectedRow();
            long BudgetKey = mySelectedRow.myBudgetKey;
            string BudgetName = mySelectedRow.myBudgetName;
            if (BudgetKey == 0 && BudgetName == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(BudgetStringId.ErrorMessage_RecordsNotSelected));
                return;
            }

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BudgetStringId.Code_ConfirmDelete), Localizer.GetString(BudgetStringId.ConfirmMessage_DeleteBudget, BudgetName)))
            {
                // The local row is found by name, with quotes escaped through ToSingleQuoteString,
                // and only the first match is deleted; the database deletes below go by key
                // instead.
                DataRow[] rowList = myBudget.DtblBudgetName.Select("BudgetName = '" + StringHelper.ToSingleQuoteString(BudgetName) + "'");
                if (rowList.Length > 0)
                    rowList[0].Delete();
                try
                {
                    // Removes the Budget row first and then its BudgetPBalance rows with the same
                    // key; an exception from either call is shown as an error message.
                    myBudget.AddOrDeleteBudget(null, BudgetKey, "Delete FROM Budget WHERE BudgetKey=@key");
                    myBudget.AddOrDeleteBudget(null, BudgetKey, "DELETE FROM BudgetPBalance WHERE BudgetKey=@key");
                    
                    //Activity
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(BudgetStringId.DeletedBudget, this.myUserAuthentication.LoginUserID, BudgetName), "");

                    AppMessage.ShowInformationMessage(this, Localizer.GetString(BudgetStringId.ShowMessage_DeleteSuccessfully));
                }
                catch (Exception e1)
                {
                    AppMessage.ShowErrorMessage(this, e1.Message);
                }
            }
        }

        private void GetSelectedRow()
        {
            // Negative handles, such as when nothing is focused, show the not-selected message and
            // leave mySelectedRow as the caller set it.
            if (gvAccount.FocusedRowHandle >= 0)
            {
                DataRow focusedRow = gvAccount.GetDataRow(gvAccount.FocusedRowHandle);
                if (focusedRow != null)
                {
                    mySelectedRow.myBudgetKey = Convert.ToInt64(focusedRow["BudgetKey"]);
                    mySelectedRow.myBudgetName = focusedRow["BudgetName"].ToString();
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(BudgetStringId.ErrorMessage_RecordsNotSelected));
            }
        }

        /// <summary>
        /// A value type held in a field, so GetSelectedRow changes mySelectedRow in place; callers
        /// then copy its two members out.
        /// </summary>
        public struct GridRowDtl
        {
            public string myBudgetName;
            public long myBudgetKey;
            public GridRowDtl(long BudgetKey, string BudgetName)
            {
                this.myBudgetKey = BudgetKey;
                this.myBudgetName = BudgetName;
            }
        }

        /// <summary>
        /// Does not touch sBtnChangeBudget, which keeps whatever state the constructor gave it.
        /// </summary>
        private void setButtonEnabled(bool Enable)
        {
            this.sbtnView.Enabled = Enable;
            this.sbtnEdit.Enabled = Enable;
            this.sbtnDel.Enabled = Enable;
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_EDIT", this))
                return;

            string BudgetName = "";

            // CreateBudgetDetail also fills BudgetName through ref, so the same name reaches the
            // entry form and the log entry.
            BudgetDetail aBudgetDetail = CreateBudgetDetail(ref BudgetName);

            aBudgetDetail.Action = BudgetDetail.ModifyAction.Edit;
            StartEntryForm(aBudgetDetail, this.myDBSetting, BudgetName);

            //Activity
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(BudgetStringId.UpdatedBudget, this.myUserAuthentication.LoginUserID, BudgetName), "");
        }

        /// <summary>
        /// Creates FormModifyBudget on a ThreadForm by its assembly-qualified name, with matching
        /// arrays of parameter types and arguments. The types come from GetType at run time, so the
        /// order must fit a (BudgetDetail, DBSetting, string) constructor, and a null budgetName
        /// would throw before the form is built.
        /// </summary>
        public static void StartEntryForm(BudgetDetail anBudgetDetail, DBSetting dbSetting, string budgetName)
        {
            ThreadForm aThreadForm = new ThreadForm(typeof(FormModifyBudget).AssemblyQualifiedName, new Type[] { anBudgetDetail.GetType(), dbSetting.GetType(), budgetName.GetType() }, new object[] { anBudgetDetail, dbSetting, budgetName });
            aThreadForm.Show();
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_VIEW", this))
                return;

            string BudgetName = "";

            BudgetDetail aBudgetDetail = CreateBudgetDetail(ref BudgetName);

            aBudgetDetail.Action = BudgetDetail.ModifyAction.View;
            StartEntryForm(aBudgetDetail, this.myDBSetting, BudgetName);

        }

        /// <summary>
        /// Called with key 0 and an empty name when nothing is focused, because the loading goes
        /// ahead without a selection check.
        /// </summary>
        private BudgetDetail CreateBudgetDetail(ref string budgetName)
        {
            mySelectedRow = new GridRowDtl(0, "");
            GetSelectedRow();
            long anBudgetKey = mySelectedRow.myBudgetKey;
            budgetName = mySelectedRow.myBudgetName;

            // Passes the literal "__#Def#__" for both string arguments and false for the last one;
            // the name is then copied onto the result from the selected row.
            BudgetDetail aBudgetDetail = myBudget.LoadData(anBudgetKey, "__#Def#__", "__#Def#__", false);
            aBudgetDetail.BudgetName = mySelectedRow.myBudgetName;
            
            return aBudgetDetail;
        }

        private void sBtnRefresh_Click(object sender, EventArgs e)
        {
            // Replaces the grid's source with a fresh result instead of changing the existing
            // table.
            gctrReport.DataSource = myBudget.GetBudgetName();
        }

        private void gvAccount_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Any negative handle, including no focus, disables View, Edit and Delete together.
            if (e.FocusedRowHandle >= 0)
                setButtonEnabled(true);
            else
                setButtonEnabled(false);
        }

        private void sBtnChangeBudget_Click(object sender, EventArgs e)
        {
            // Reads the focused row directly and returns silently when there is none, before the
            // access check runs.
            DataRow focusedRow = gvAccount.GetDataRow(gvAccount.FocusedRowHandle);
            if (focusedRow == null)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BUDGET_EDIT", this))
                return;

            // The dialog gets the current name so the rename starts from it.
            using (var aForm = new FormBudgetEntry(myBudget.DtblBudgetName, focusedRow["BudgetName"].ToString()))
            {
                if (aForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Updates by key with the name from the dialog, then rebinds the grid so
                        // it shows the new name.
                        myBudget.AddOrDeleteBudget(aForm.BudgetName, Convert.ToInt64(focusedRow["BudgetKey"]), "Update Budget SET BudgetName=@budgetName WHERE BudgetKey=@key");
                        gctrReport.DataSource = myBudget.GetBudgetName();
                        
                        //Activity
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(BudgetStringId.ChangeBudgetName, this.myUserAuthentication.LoginUserID, aForm.BudgetName), "");

                    }
                    catch (AppException e1)
                    {
                        AppMessage.ShowErrorMessage(this, e1.Message);
                    }

                }
            }
        }
        #endregion
    }
}
