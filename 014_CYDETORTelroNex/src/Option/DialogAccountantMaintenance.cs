/*
 * A modal editor for one accountant entity. It edits the accountant ID, the linked user and an
 * active flag, plus a grid of scheduler rules. On Load the header controls are bound to the
 * entity's AccountantMaintenanceTable and the grid to its SchedulerTable, and then the lookups are
 * filled. OK and closing both commit the pending edit before validating and saving through the
 * entity. The form stays open whenever the save fails.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Option
{
	public class DialogAccountantMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Entity being edited; every bound table, the validation checks and the save go through
		/// it.
		/// </summary>
		private AccountantEntity myAccountantEntity;
		/// <summary>
		/// Taken from the entity's command in the constructor, then used to build the control
		/// initialiser and the user lookup.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Label lblAccountantID;
		private System.Windows.Forms.Label lblUserID;
		/// <summary>
		/// The designer limits input to 12 characters; the control is disabled once the entity
		/// already has an ID.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit txtedtAccountantID;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditUserID;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton sbtnAddRule;
		private DevExpress.XtraEditors.SimpleButton sbtnDeleteRule;
		private System.Windows.Forms.Panel panelMain;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraGrid.Columns.GridColumn colToDate;
		private DevExpress.XtraGrid.Columns.GridColumn colFromTime;
		private DevExpress.XtraGrid.Columns.GridColumn colToTime;
		private System.Windows.Forms.Panel panelButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repItemDtEdt_FromDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repItemDtEdt_ToDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repItemDtEdt_FromTime;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repItemDtEdt_ToTime;
		/// <summary>
		/// Not given an editor; the grid sorts ascending on this column, and Delete reads RuleNo
		/// from the focused row.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colRuleNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLUEdt_Type;
		private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repItemTmEdt_FromTime;
		private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repItemTmEdt_ToTime;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The designer maps checked to "T" and unchecked to "F", and shows a null value as
		/// unchecked.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit checkEditIsActive;
        /// <summary>
        /// Fills the SchedulerType column's lookup in InitLookupEdits.
        /// </summary>
        private SchedulerTypeLookupEditBuilder mySchedulerTypeLookupEditBuilder = new SchedulerTypeLookupEditBuilder();

		#region Constructor, Destructor
		
		public DialogAccountantMaintenance(AccountantEntity entity)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = Application.Icon;

			// The DB setting must come from this entity, so the entity must carry a command with a
			// setting when the dialog is built.
			myAccountantEntity = entity;
			myDBSetting = entity.Command.DBSetting;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Accountant_Maintenance.htm");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion
		#region BindingData 
		
		private void BindingData()
		{
			// When an ID is already present the key field is locked, so only the user, the active
			// flag and the rules can change.
			if (myAccountantEntity.AccountantID.ToString().Length > 0)
			{
				this.txtedtAccountantID.Enabled = false;
			}

			DataTable mTable = myAccountantEntity.AccountantMaintenanceTable;

			// Clearing before each Add avoids a second binding of the same property, which
			// WinForms rejects if BindingData runs again.
			this.txtedtAccountantID.DataBindings.Clear();
			this.txtedtAccountantID.DataBindings.Add("EditValue", mTable, "AccountantID");
            this.lookUpEditUserID.DataBindings.Clear();
            this.lookUpEditUserID.DataBindings.Add("EditValue", mTable, "UserID");
            this.checkEditIsActive.DataBindings.Clear();
            this.checkEditIsActive.DataBindings.Add("EditValue", mTable, "IsActive");
            // Grid columns read the SchedulerType, FromDate, ToDate, FromTime, ToTime and RuleNo
            // fields of this table.
            this.myGridControl.DataSource = myAccountantEntity.SchedulerTable;	
		}

		
		
		#endregion
		#region InitFormControls
		
		private void InitFormControls()
		{
			FormControlUtil mInitUtil = new FormControlUtil(myDBSetting);
			mInitUtil.InitControls(this);
		}

		
		
		
		#endregion		
        #region Save
        /// <summary>
        /// The checks run in order: ID, then user, then rules. The first one that fails shows a
        /// message, focuses the control at fault and returns false without saving.
        /// </summary>
        private bool Save()
        {
            if (this.myAccountantEntity.AccountantID == String.Empty)
            {
                AppMessage.ShowMessage(Localizer.GetString(OptionStringId.EnterAccountantID));
                this.txtedtAccountantID.Focus();
                return false;
            }

            if (myAccountantEntity.UserID == String.Empty)
            {
                AppMessage.ShowMessage(Localizer.GetString(OptionStringId.AssignUserIDForAccountant));
                this.lookUpEditUserID.Focus();
                return false;
            }

            // CurrentRows leaves out deleted rows. If both of two rules were removed with Delete,
            // the length is 0 and the save is refused.
            if (myAccountantEntity.SchedulerTable.Select("", "", DataViewRowState.CurrentRows).Length == 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(OptionStringId.AtLeastOneSchedulerRule));
                this.gridView1.Focus();
                return false;
            }

            try
            {
                myAccountantEntity.Save();
            }
            catch (CYDETOR.Data.PrimaryKeyException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMsg_DuplicateAccountantIDInSystem, myAccountantEntity.AccountantID.ToString()));
                return false;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Pushes the values still pending in the bound header controls into the current table row,
        /// so the entity checks see what the user typed.
        /// </summary>
        private void EndCurrentEdit()
        {
            this.txtedtAccountantID.BindingManager.EndCurrentEdit();
        }
        #endregion

        #region btnOk_Click
        /// <summary>
        /// The OK button carries DialogResult.OK, so the form closes after this handler unless a
        /// failed save resets the result to None.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
		{
            EndCurrentEdit();
						
            if(!Save())
			{
				this.DialogResult = DialogResult.None;
			}
		}
        #endregion

        #region myCancelButton_Click
        /// <summary>
        /// Close raises Closing, so discarding an edited record still goes through the save prompt.
        /// </summary>
        private void myCancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region DialogAccountantMaintenance_Closing
        private void DialogAccountantMaintenance_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EndCurrentEdit();
            // The prompt appears only for a modified entity that has a non-empty ID; otherwise the
            // form closes silently.
            if (this.myAccountantEntity.IsModified == true && this.myAccountantEntity.AccountantID.ToString().Length > 0)
            {
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();

                // Cancel aborts the close; No falls through and closes without saving.
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if ((result == DialogResult.Yes) && (Save() == false))
                {
                    this.DialogResult = DialogResult.None;
                }
            }
        }
        #endregion

        #region DialogAccountantMaintenance_Activated
        /// <summary>
        /// The user lookup is rebuilt from the data on every activation, not only once at Load.
        /// </summary>
        private void DialogAccountantMaintenance_Activated(object sender, System.EventArgs e)
        {
            this.txtedtAccountantID.Focus();
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).UserLookupEditBuilder.Refresh(this.lookUpEditUserID.Properties);
        }
        #endregion

        #region DialogAccountantMaintenance_Load
        /// <summary>
        /// Binding runs before the controls and lookups are set up, so their editors already have
        /// data sources when they are configured.
        /// </summary>
        private void DialogAccountantMaintenance_Load(object sender, System.EventArgs e)
        {
            base.Icon = Application.Icon;
            BindingData();
            InitFormControls();
            InitLookupEdits();
        }
        #endregion

        #region InitLookupEdits
        private void InitLookupEdits()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).UserLookupEditBuilder.BuildLookupEdit(this.lookUpEditUserID.Properties, myDBSetting);
            mySchedulerTypeLookupEditBuilder.SetupLookupEdit(this.repItemLUEdt_Type);
        }
        #endregion

        #region sbtnAddRule_Click
        /// <summary>
        /// The entity appends the new rule row to SchedulerTable, and the grid shows it through its
        /// binding; errors from the entity are shown, not thrown.
        /// </summary>
        private void sbtnAddRule_Click(object sender, EventArgs e)
        {
            try
            {
                myAccountantEntity.AddSchedulerDetail();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        #region sbtnDeleteRule_Click
        private void sbtnDeleteRule_Click(object sender, EventArgs e)
        {
            // GetDataRow gives null when no row is focused, for example on an empty grid, so
            // nothing is deleted then.
            DataRow mDataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (mDataRow != null)
            {
                try
                {
                    // The RuleNo value is unboxed directly, so the column must hold a long or this
                    // cast throws.
                    myAccountantEntity.DeleteSchedulerDetail((long)mDataRow["RuleNo"]);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The grid's navigator add and remove buttons are hidden, and filtering, grouping and
        /// sorting are off. Rules are therefore added and removed only through the two rule
        /// buttons, and they stay ordered by RuleNo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogAccountantMaintenance));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEditIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panelButton = new System.Windows.Forms.Panel();
            this.sbtnAddRule = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteRule = new DevExpress.XtraEditors.SimpleButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLUEdt_Type = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemDtEdt_FromDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemDtEdt_ToDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colFromTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTmEdt_FromTime = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.colToTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTmEdt_ToTime = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.colRuleNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemDtEdt_FromTime = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repItemDtEdt_ToTime = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditUserID = new DevExpress.XtraEditors.LookUpEdit();
            this.lblAccountantID = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtedtAccountantID = new DevExpress.XtraEditors.TextEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsActive.Properties)).BeginInit();
            this.panelButton.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLUEdt_Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTmEdt_FromTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTmEdt_ToTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromTime.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToTime.CalendarTimeProperties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUserID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAccountantID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.checkEditIsActive);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.panelButton);
            this.panelControl1.Controls.Add(this.panelMain);
            this.panelControl1.Controls.Add(this.panel2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lookUpEditUserID);
            this.panelControl1.Controls.Add(this.lblAccountantID);
            this.panelControl1.Controls.Add(this.lblUserID);
            this.panelControl1.Controls.Add(this.txtedtAccountantID);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // checkEditIsActive
            // 
            resources.ApplyResources(this.checkEditIsActive, "checkEditIsActive");
            this.checkEditIsActive.Name = "checkEditIsActive";
            this.checkEditIsActive.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsActive.Properties.Appearance.BackColor")));
            this.checkEditIsActive.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsActive.Properties.Caption = resources.GetString("checkEditIsActive.Properties.Caption");
            this.checkEditIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkEditIsActive.Properties.ValueChecked = "T";
            this.checkEditIsActive.Properties.ValueUnchecked = "F";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.sbtnAddRule);
            this.panelButton.Controls.Add(this.sbtnDeleteRule);
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Name = "panelButton";
            // 
            // sbtnAddRule
            // 
            resources.ApplyResources(this.sbtnAddRule, "sbtnAddRule");
            this.sbtnAddRule.Name = "sbtnAddRule";
            this.sbtnAddRule.Click += new System.EventHandler(this.sbtnAddRule_Click);
            // 
            // sbtnDeleteRule
            // 
            resources.ApplyResources(this.sbtnDeleteRule, "sbtnDeleteRule");
            this.sbtnDeleteRule.Name = "sbtnDeleteRule";
            this.sbtnDeleteRule.Click += new System.EventHandler(this.sbtnDeleteRule_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.myGridControl);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemDtEdt_FromDate,
            this.repItemDtEdt_ToDate,
            this.repItemDtEdt_FromTime,
            this.repItemDtEdt_ToTime,
            this.repItemLUEdt_Type,
            this.repItemTmEdt_FromTime,
            this.repItemTmEdt_ToTime});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colFromDate,
            this.colToDate,
            this.colFromTime,
            this.colToTime,
            this.colRuleNo});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRuleNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            this.colType.ColumnEdit = this.repItemLUEdt_Type;
            this.colType.FieldName = "SchedulerType";
            this.colType.Name = "colType";
            // 
            // repItemLUEdt_Type
            // 
            resources.ApplyResources(this.repItemLUEdt_Type, "repItemLUEdt_Type");
            this.repItemLUEdt_Type.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLUEdt_Type.Buttons"))))});
            this.repItemLUEdt_Type.Name = "repItemLUEdt_Type";
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.ColumnEdit = this.repItemDtEdt_FromDate;
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            // 
            // repItemDtEdt_FromDate
            // 
            resources.ApplyResources(this.repItemDtEdt_FromDate, "repItemDtEdt_FromDate");
            this.repItemDtEdt_FromDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_FromDate.Buttons"))))});
            this.repItemDtEdt_FromDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_FromDate.CalendarTimeProperties.Buttons"))))});
            this.repItemDtEdt_FromDate.Name = "repItemDtEdt_FromDate";
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.ColumnEdit = this.repItemDtEdt_ToDate;
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            // 
            // repItemDtEdt_ToDate
            // 
            resources.ApplyResources(this.repItemDtEdt_ToDate, "repItemDtEdt_ToDate");
            this.repItemDtEdt_ToDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_ToDate.Buttons"))))});
            this.repItemDtEdt_ToDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_ToDate.CalendarTimeProperties.Buttons"))))});
            this.repItemDtEdt_ToDate.Name = "repItemDtEdt_ToDate";
            // 
            // colFromTime
            // 
            resources.ApplyResources(this.colFromTime, "colFromTime");
            this.colFromTime.ColumnEdit = this.repItemTmEdt_FromTime;
            this.colFromTime.FieldName = "FromTime";
            this.colFromTime.Name = "colFromTime";
            // 
            // repItemTmEdt_FromTime
            // 
            resources.ApplyResources(this.repItemTmEdt_FromTime, "repItemTmEdt_FromTime");
            this.repItemTmEdt_FromTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemTmEdt_FromTime.Buttons"))))});
            this.repItemTmEdt_FromTime.Name = "repItemTmEdt_FromTime";
            // 
            // colToTime
            // 
            resources.ApplyResources(this.colToTime, "colToTime");
            this.colToTime.ColumnEdit = this.repItemTmEdt_ToTime;
            this.colToTime.FieldName = "ToTime";
            this.colToTime.Name = "colToTime";
            // 
            // repItemTmEdt_ToTime
            // 
            resources.ApplyResources(this.repItemTmEdt_ToTime, "repItemTmEdt_ToTime");
            this.repItemTmEdt_ToTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemTmEdt_ToTime.Buttons"))))});
            this.repItemTmEdt_ToTime.Name = "repItemTmEdt_ToTime";
            // 
            // colRuleNo
            // 
            resources.ApplyResources(this.colRuleNo, "colRuleNo");
            this.colRuleNo.FieldName = "RuleNo";
            this.colRuleNo.Name = "colRuleNo";
            this.colRuleNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repItemDtEdt_FromTime
            // 
            resources.ApplyResources(this.repItemDtEdt_FromTime, "repItemDtEdt_FromTime");
            this.repItemDtEdt_FromTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_FromTime.Buttons"))))});
            this.repItemDtEdt_FromTime.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_FromTime.CalendarTimeProperties.Buttons"))))});
            this.repItemDtEdt_FromTime.DisplayFormat.FormatString = "HH:mm";
            this.repItemDtEdt_FromTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repItemDtEdt_FromTime.EditFormat.FormatString = "HH:mm";
            this.repItemDtEdt_FromTime.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repItemDtEdt_FromTime.Name = "repItemDtEdt_FromTime";
            this.repItemDtEdt_FromTime.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.repItemDtEdt_FromTime.ShowPopupShadow = false;
            this.repItemDtEdt_FromTime.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repItemDtEdt_ToTime
            // 
            resources.ApplyResources(this.repItemDtEdt_ToTime, "repItemDtEdt_ToTime");
            this.repItemDtEdt_ToTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_ToTime.Buttons"))))});
            this.repItemDtEdt_ToTime.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemDtEdt_ToTime.CalendarTimeProperties.Buttons"))))});
            this.repItemDtEdt_ToTime.Name = "repItemDtEdt_ToTime";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.myOKButton);
            this.panel2.Controls.Add(this.myCancelButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lookUpEditUserID
            // 
            resources.ApplyResources(this.lookUpEditUserID, "lookUpEditUserID");
            this.lookUpEditUserID.Name = "lookUpEditUserID";
            this.lookUpEditUserID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditUserID.Properties.Buttons"))))});
            // 
            // lblAccountantID
            // 
            resources.ApplyResources(this.lblAccountantID, "lblAccountantID");
            this.lblAccountantID.Name = "lblAccountantID";
            // 
            // lblUserID
            // 
            resources.ApplyResources(this.lblUserID, "lblUserID");
            this.lblUserID.Name = "lblUserID";
            // 
            // txtedtAccountantID
            // 
            resources.ApplyResources(this.txtedtAccountantID, "txtedtAccountantID");
            this.txtedtAccountantID.Name = "txtedtAccountantID";
            this.txtedtAccountantID.Properties.MaxLength = 12;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Accountant_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // DialogAccountantMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAccountantMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogAccountantMaintenance_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogAccountantMaintenance_Closing);
            this.Load += new System.EventHandler(this.DialogAccountantMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsActive.Properties)).EndInit();
            this.panelButton.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLUEdt_Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTmEdt_FromTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTmEdt_ToTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromTime.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_FromTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToTime.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemDtEdt_ToTime)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUserID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAccountantID.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
