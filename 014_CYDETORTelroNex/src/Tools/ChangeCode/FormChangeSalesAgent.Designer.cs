using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public partial class FormChangeSalesAgent : FormChangeCodeBase
    {
        private IContainer components;

        private CheckEdit ckEdtChangeOperation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colNewSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colOldSalesAgent;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Data.DataTable myAgentTable;
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;

        #region Dispose
        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
                if (disposing && components != null)
                {
                        components.Dispose();
                }
                base.Dispose(disposing);
        }
        #endregion        
        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeSalesAgent));
            this.colOldSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Sales_Agent.htm";
            // 
            // chkedtShowStatusLog
            // 
            this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
            // 
            // memoedtStatusLog
            // 
            resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
            // 
            // pnMiddle
            // 
            this.pnMiddle.Controls.Add(this.gridControl1);
            this.pnMiddle.Controls.Add(this.ckEdtChangeOperation);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Controls.SetChildIndex(this.ckEdtChangeOperation, 0);
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // colOldSalesAgent
            // 
            resources.ApplyResources(this.colOldSalesAgent, "colOldSalesAgent");
            this.colOldSalesAgent.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colOldSalesAgent.FieldName = "OldSalesAgent";
            this.colOldSalesAgent.Name = "colOldSalesAgent";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.MaxLength = 12;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colNewSalesAgent
            // 
            resources.ApplyResources(this.colNewSalesAgent, "colNewSalesAgent");
            this.colNewSalesAgent.FieldName = "NewSalesAgent";
            this.colNewSalesAgent.Name = "colNewSalesAgent";
            // 
            // ckEdtChangeOperation
            // 
            resources.ApplyResources(this.ckEdtChangeOperation, "ckEdtChangeOperation");
            this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
            this.ckEdtChangeOperation.Properties.Caption = resources.GetString("ckEdtChangeOperation.Properties.Caption");
            this.ckEdtChangeOperation.TabStop = false;
            this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler(this.ckEdtChangeOperation_CheckedChanged);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOldSalesAgent,
            this.colNewSalesAgent,
            this.colDescription});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            // 
            // FormChangeSalesAgent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeSalesAgent";
            this.Activated += new System.EventHandler(this.FormChangeLocationID_Activated);
            this.Load += new System.EventHandler(this.FormChangeSalesAgent_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        public FormChangeSalesAgent(DBSetting aDBSetting)
        {
                InitializeComponent();
                System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

                this.Icon = CYDETOR.TelroNex.Application.Icon;
                myDBSetting = aDBSetting;
                myChangeCode = ChangeCode.Create(myDBSetting);
                myGridControl = gridControl1;
                myGridView = gridView1;
        }

        private void FormChangeSalesAgent_Load(object sender, EventArgs e)
        {
                SetupRemoteChangeCode();
                InitializeDataTable();
                mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
                mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);
                
                sbtnDeleteVisible();

                FormControlUtil FormUtil = new FormControlUtil(myDBSetting);
                FormUtil.InitControls(this);

                              
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader, "Change_Sales_Agent.htm");

                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeSalesAgentWindow, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");

        }

        private void InitializeDataTable()
        {
                myAgentTable = new System.Data.DataTable();

                myAgentTable.Columns.Add("OldSalesAgent", typeof(string));

                System.Data.DataColumn NewColumn = new System.Data.DataColumn("NewSalesAgent", typeof(string));
                System.Data.DataTable schemaTable = myDBSetting.GetSchema("SELECT SalesAgent FROM SalesAgent");
                NewColumn.MaxLength = schemaTable.Columns[0].MaxLength;
                myAgentTable.Columns.Add(NewColumn);

               
                
                myAgentTable.Columns.Add("Description", typeof(string));
                myAgentTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(agentTable_ColumnChanged);

                gridControl1.DataSource = myAgentTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
                System.Data.DataRow NewRow = myAgentTable.NewRow();
                NewRow.BeginEdit();
                NewRow["OldSalesAgent"] = System.DBNull.Value;
                NewRow["NewSalesAgent"] = System.DBNull.Value;
                NewRow.EndEdit();
                myAgentTable.Rows.Add(NewRow);
                gridView1.FocusedRowHandle = gridView1.RowCount - 1;
                gridControl1.Focus();

                sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            System.Windows.Forms.Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

                SetProgressBar();

                #region Swap Warning
                if (ckEdtChangeOperation.Checked)
                {
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                        return;

                    using (FormGetUserPassword Form = new FormGetUserPassword())
                    {
                        if (Form.ShowDialog() == DialogResult.OK)
                        {
                            if ((CYDETOR.TelroNex.Authentication.UserAuthentication.Authenticate(myDBSetting, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, Form.Password)) == null)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                                return;
                            }
                        }
                        else
                            return;
                    }

                }
                #endregion

                if (!ValidateGridview())
                    return;

                UpdateProgress(1);
                memoedtStatusLog.Text = (Localizer.GetString(ToolsStringId.Status_InputCorrect)); memoedtStatusLog.Update();

                ChangeSalesAgent();



                if (gridView1.RowCount > 0)
                {
                    string FailedMessage = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeSalesAgent);
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        FailedMessage += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colOldSalesAgent).ToString() + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewSalesAgent).ToString();
                    }

                    memoedtStatusLog.Text += FailedMessage;

                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeSalesAgentInGridToNewSalesAgent));

                    if (!chkedtShowStatusLog.Checked)
                        chkedtShowStatusLog.Checked = true;

                }
                else
                {
                    string message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeSalesAgentCompleted);

                    if (this.Text.StartsWith("Remote"))
                        message += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);


                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + message;
                    AppMessage.ShowMessage(message);
                }
            }
            finally
            {
                 Cursor.Current = cursor;
            }

            sbtnDeleteVisible();
        }
        private bool ValidateGridview()
		{
			if (gridView1.RowCount < 1)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterSalesAgentToChange));
				sbtnAdd.Focus();
				return false;
			}

			for (int i = 0; i < gridView1.RowCount; i++)
			{
				string Old = gridView1.GetRowCellValue(i, colOldSalesAgent).ToString();
				string New = gridView1.GetRowCellValue(i, colNewSalesAgent).ToString();

				DevExpress.XtraGrid.Columns.GridColumn failedColumn = null;

                if (Old.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingSalesAgent));
                    failedColumn = colOldSalesAgent;

                }
				else if (New.Length == 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewSalesAgent));
					failedColumn = colNewSalesAgent;
				}
				else if (string.Compare(Old, New, true) == 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_NewSalesAgentMustDiffWithOldSalesAgent));
					failedColumn = colNewSalesAgent;
				}
				else
				{
					bool agentExists = this.myChangeCode.QuerySalesAgentExist(New);
					if (ckEdtChangeOperation.Checked && !agentExists)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SalesAgentMustExist));
						failedColumn = colNewSalesAgent;
					}
					else if (!ckEdtChangeOperation.Checked && agentExists)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SalesAgentMustNotExist));
						failedColumn = colNewSalesAgent;
					}
				}


				if (failedColumn != null)
				{
					gridView1.ClearSelection();
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					gridView1.FocusedColumn = failedColumn;
					gridControl1.Focus();
					return false;
				}

			}

			for (int i = 0; i < gridView1.RowCount; i++)
			{
				for (int j = 0; j < gridView1.RowCount; j++)
				{
					if (i != j && gridView1.GetRowCellValue(i, colOldSalesAgent).ToString().ToUpper() == gridView1.GetRowCellValue(j, colOldSalesAgent).ToString().ToUpper())
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingSalesAgent, (i + 1).ToString(), (j + 1).ToString()));
						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colOldSalesAgent;
						gridControl1.Focus();
						return false;
					}

					if (i != j && gridView1.GetRowCellValue(i, colNewSalesAgent).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewSalesAgent).ToString().ToUpper())
					{
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewSalesAgent, (i + 1).ToString(), (j + 1).ToString()));
						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colNewSalesAgent;
						gridControl1.Focus();
						return false;
					}
				}
			}


			return true;
		}

        private void ChangeSalesAgent()
        {
            foreach (System.Data.DataRow Row in myAgentTable.Select())
            {
                bool Result = false;

                try
                {
                   Result = myChangeCode.ChangeSalesAgent(Row["OldSalesAgent"].ToString(), Row["NewSalesAgent"].ToString());                       
                }
                catch (PrimaryKeyException)
                {
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_SalesAgentAlreayUsedByOthers, Row["NewSalesAgent"].ToString());
					memoedtStatusLog.Update();
                }

                if (Result)
                {

					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeSalesAgentSuccessfully, Row["OldSalesAgent"].ToString(),Row["NewSalesAgent"].ToString());
					memoedtStatusLog.Update();
                    Row.Delete();

					CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedSalesAgent, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
                   
                }
                else
                {
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeSalesAgent, Row["OldSalesAgent"].ToString(), Row["NewSalesAgent"].ToString());
					memoedtStatusLog.Update();
                }
                UpdateProgress(progressBarControl1.Position + 1);

            }
            myAgentTable.AcceptChanges();

            mySalesAgentLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }
        private void FormChangeLocationID_Activated(object sender, EventArgs e)
        {
                mySalesAgentLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        private void agentTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "OldSalesAgent", true) == 0)
            {
                System.Data.DataTable lookupTable = (System.Data.DataTable)repositoryItemLookUpEdit1.DataSource;

                if (lookupTable.PrimaryKey.Length == 0)
                {
                    lookupTable.PrimaryKey = new System.Data.DataColumn[] { lookupTable.Columns["SalesAgent"] };
                }

                System.Data.DataRow Row = lookupTable.Rows.Find(e.Row["OldSalesAgent"].ToString());

                if (Row != null)
                {
                    e.Row["Description"] = Row["Description"];
                }
            }

        }

        private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e)
        {
            if (ckEdtChangeOperation.Checked && myChangeCode.IsPosSyncEnable())
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_SalesAgentMergeSwapWarning));
            }
        }





    }
}
