/*
 * Lets the user tick assembly order request rows from an AssemblyOrderEntities set, shown in a
 * grid grouped by DocNo, and saves them through AORProcessingDataAccess.SaveAO. With "view after
 * save" ticked, it then opens each AO document key that the save returns. The constructor creates
 * the data access and runs field setup, module listener, binding and caption. StartForm rebinds a
 * new entity set on the same instance. A ModuleController listener shows or hides the Location,
 * Project and Department columns on the UI thread, and Dispose removes it. The "view after save"
 * choice is stored in a serializable user setting that is read once at start and written on every
 * toggle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using System.IO;
using CYDETOR.TelroNex.ContextException;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    [SingleInstanceThreadForm]
	public class FormAssemblyOrder : DevExpress.XtraEditors.XtraForm
	{        
		/// <summary>
		/// Created once in the constructor from the DBSetting passed in; sbtnOK_Click uses it to
		/// save.
		/// </summary>
		private AORProcessingDataAccess myDataAccess;
        /// <summary>
        /// The entity set currently bound; SetAssemblyOrder compares by reference, so passing the
        /// same instance again does nothing.
        /// </summary>
        private AssemblyOrderEntities myEntities;
        private DBSetting myDBSetting;
        /// <summary>
        /// Kept so Dispose can remove the exact delegate that was added to the controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        private FormAORProcessingCmd myCmdForm;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.CheckEdit chkedtViewAO;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Checked;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private DevExpress.XtraEditors.TextEdit txtNetTotalCost;
        private DevExpress.XtraEditors.TextEdit txtTotalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtor;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRequestQty;
        private DevExpress.XtraGrid.GridControl gridctrAO;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAORP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

		public FormAssemblyOrder(AssemblyOrderEntities aEntities,DBSetting dbSetting, FormAORProcessingCmd aCmd)
		{
			InitializeComponent();
			this.AfterInitializeComponent();

            this.myDBSetting = dbSetting;
            this.myCmdForm = aCmd;
			myDataAccess = AORProcessingDataAccess.Create(this.myDBSetting);

            InitFormControls();
            InitModuleController();
			
            // Runs after InitModuleController, so the grid is already initialized and the module
            // columns are set before data is bound.
            SetAssemblyOrder(aEntities);
			
            // 建立 Group Summary
            this.gvAORP.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCodeCount, "{0}"));
			
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvAORP);

            //Init chkedt ViewAO
            GenerateStockAssemblyOrderSetting gsaoSetting = null;
            // A failed or missing settings load is ignored, and the checkbox keeps its designer
            // default.
            try
            {
                gsaoSetting = (GenerateStockAssemblyOrderSetting)PersistenceUtil.LoadUserSetting("GenerateStockAssemblyOrder.setting");
            }
            catch { }

            if (gsaoSetting != null)
            {
                // Changing Checked raises chkedtViewAO_CheckedChanged, which writes the same value
                // straight back to the settings file.
                this.chkedtViewAO.Checked = gsaoSetting.ViewStockAssemblyOrderAfterSave;
            }

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Assembly_Order_Processing2.htm");

            Activity.Log(dbSetting,
                         "R3",
                         0,
                         0,
                         Localizer.GetString(AORProcessingString.OpenedGenerateAssemblyOrderWindow,UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                         "");
		}
        
        /// <summary>
        /// Reuses an open form for new data: it updates the setting and command form, then rebinds
        /// only if the entity set differs.
        /// </summary>
        public void StartForm(AssemblyOrderEntities aEntities, DBSetting dbSetting, FormAORProcessingCmd aCmd)
        {
            this.myDBSetting = dbSetting;
            this.myCmdForm = aCmd;

            SetAssemblyOrder(aEntities);
        }

		private void SetAssemblyOrder(AssemblyOrderEntities newEntities)
		{
			// Ensures the binding, caption and group expansion are redone only when a different
			// entity set arrives.
			if (!object.ReferenceEquals(this.myEntities, newEntities))
			{
				this.myEntities = newEntities;
                this.gridctrAO.DataSource = this.myEntities.AORProcessingTable;
				DataBinding();
				SetWindowsCaption();
                this.gvAORP.ExpandAllGroups();
			}
		}
        
        private void InitModuleController()
        {
            // Forces the grid to build its columns now, so SetModuleFeature can set their
            // visibility before any data is bound.
            this.gridctrAO.ForceInitialize();
            this.SetModuleFeature();
            this.myModuleDelegate = InvokeModuleFeature;
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
        }

        private delegate void UpdateCommandFormDelegate(AssemblyOrderEntities aEntities, DataTable aDestinationTable);
		

		/// <summary>
		/// The controller may raise this off the UI thread. BeginInvoke queues SetModuleFeature on
		/// the form's thread without blocking the caller.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
		}
		
		/// <summary>
		/// Hides each optional column, and removes it from the customization form, when its module
		/// is disabled. This keeps users from showing it again by hand.
		/// </summary>
		private void SetModuleFeature()
		{
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            this.colLocation.Visible = moduleController.MultiLocationStock.Enable;
            this.colProjNo.Visible = moduleController.Project.Enable;
            this.colDeptNo.Visible = moduleController.Department.Enable;

            this.colLocation.OptionsColumn.ShowInCustomizationForm = moduleController.MultiLocationStock.Enable;
            this.colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;
            this.colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
		}
		
		private void DataBinding()
		{
			// Clears every existing binding first. Adding a second EditValue binding to the same
			// control would make WinForms throw, which happens when StartForm rebinds.
			ClearDataBinding(this.Controls);
			
			// Info
            this.txtItemCode.DataBindings.Add("EditValue", this.myEntities.InfoTable, "ItemCode");
            this.txtTotalQty.DataBindings.Add("EditValue", this.myEntities.InfoTable, "TotalQty");
            this.txtNetTotalCost.DataBindings.Add("EditValue", this.myEntities.InfoTable, "NetTotalCost");
		}

        private void InitFormControls()
        {
            // Maps each field name to a number category ("Quantity", "Price", "Cost"), then
            // InitControls applies them to this form's controls.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            // Assembly Order
            formControlUtil.AddField("RequestQty", "Quantity");
            formControlUtil.AddField("SubTotal", "Price");


            // Info
            formControlUtil.AddField("TotalQty", "Quantity");
            formControlUtil.AddField("NetTotalCost", "Cost");

            formControlUtil.InitControls(this);	
        }
		
		private void SetWindowsCaption()
		{
			// 设定 Windows Caption，即窗口标题
            Document.Document doc = Document.Document.CreateDocument(myDBSetting);
            // The title shows the document number that the "AO" numbering would give for today,
            // passed into a localized caption.
            string text = Localizer.GetString(BusinessFlowStringId.GenerateAssemblyOrder,  doc.GetDocumentNo("AO", DateTime.Today));
			this.Text = FormHelper.SetUniqueWindowCaption(text, this);
		}
		
		private void AcceptEdit()
		{
			// 儲存檔頭資料并End Edit
			if (this.myEntities != null)
			{
				// Commits any pending edit in the bound InfoTable controls.
				this.BindingContext[this.myEntities.InfoTable].EndCurrentEdit();
			}
            // Posts a grid cell still being edited, such as a just-ticked Checked box, into the
            // table before HasAssembly is read.
            this.gvAORP.UpdateData();
		}

		/// <summary>
		/// Walks the control tree depth-first, clearing bindings on every nested control.
		/// </summary>
		private void ClearDataBinding(IEnumerable controls)
		{
			foreach (Control c in controls)
			{
				c.DataBindings.Clear();
				if (c.Controls.Count > 0)
				{
					ClearDataBinding(c.Controls);
				}
			}
		}

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			AcceptEdit();
			// With nothing to assemble, the form stays open on the grid. The designer gives
			// sbtnSave DialogResult.OK, so DialogResult must be reset to None here and in each
			// catch.
			if (!this.myEntities.HasAssembly)
			{
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_CheckItem));
                this.gridctrAO.Focus();
				this.DialogResult = DialogResult.None;
                return;
            }

            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {        
                // Save can yield several document keys. Each one is opened separately when the
                // checkbox is ticked.
                long[] docKeys = this.myDataAccess.SaveAO(myEntities);

                if (chkedtViewAO.Checked)
                {
                    foreach (long docKey in docKeys)
                    {
                        DocumentDispatcher.Open(myDBSetting, "AO", docKey);
                    }
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_RecordEitherDeletedOrModified));
                this.DialogResult = DialogResult.None;
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                this.DialogResult = DialogResult.None;
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                this.DialogResult = DialogResult.None;
            }
            finally
            {
                // Restores the cursor whether the save succeeded, failed with a handled error, or
                // threw something uncaught.
                this.Cursor = oldCursor;
            }
		}

        /// <summary>
        /// Gathers the DocKey of every row whose Checked value reads true and passes the list to
        /// FormAORProcessingCmd.RecordDeleted. An empty list is passed when nothing is ticked.
        /// </summary>
        private void UpdateCmdForm(AssemblyOrderEntities aEntities)
        {
            ArrayList forRemoveKey = new ArrayList();
            foreach (DataRow aoEntity in aEntities.AORProcessingTable.Rows)
            {
                // The grid's check editor stores "T"/"F" strings, so Checked is read through
                // TextToBoolean rather than cast to bool.
                if (CYDETOR.Data.Convert.TextToBoolean(aoEntity["Checked"]))
                {
                    forRemoveKey.Add(CYDETOR.Data.Convert.ToInt64(aoEntity["DocKey"]));
                }
            }

            FormAORProcessingCmd.RecordDeleted(forRemoveKey);   
        }

        /// <summary>
        /// Looks up the item's row by primary key in the destination table and lowers its
        /// PendingRequest by the number of ticked rows. It counts rows, not quantities. Example:
        /// PendingRequest 5 with 2 ticked gives 3, and the row is updated. PendingRequest 2 with 2
        /// ticked gives 0, and the row is deleted.
        /// </summary>
        private void BeginUpdateCmdForm(AssemblyOrderEntities aEntities, DataTable aDestinationTable)
		{
			
            // Rows.Find needs a primary key on aDestinationTable. A null result, for an item not
            // listed, skips the update.
            DataRow entity = aDestinationTable.Rows.Find(aEntities.ItemCode);
			if (entity != null)
			{
				int totalCheckedQty = 0;
                foreach (DataRow entry in aEntities.AORProcessingTable.Rows)
				{
					if (CYDETOR.Data.Convert.TextToBoolean(entry["Checked"]))
					{
						totalCheckedQty += 1;
					}
				}

                int pendingRequest = CYDETOR.Data.Convert.ToInt32(entity["PendingRequest"]) - totalCheckedQty;

                if (pendingRequest > 0)
                {
                    entity.BeginEdit();
                    entity["PendingRequest"] = pendingRequest;
                    entity.EndEdit();
                }
                else
                {
                    entity.Delete();
                }
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void chkedtViewAO_CheckedChanged(object sender, EventArgs e)
        {
            PersistenceUtil.SaveUserSetting(new GenerateStockAssemblyOrderSetting()
            {
                ViewStockAssemblyOrderAfterSave = this.chkedtViewAO.Checked,                
            }, "GenerateStockAssemblyOrder.setting");
        }

        /// <summary>
        /// Removes the module listener so the controller no longer calls BeginInvoke on a disposed
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.myModuleDelegate != null)
            {
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                this.myModuleDelegate = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid groups by one column, DocNo, sorted ascending. Only Checked,
        /// DocNo, Debtor and DebtorName are left editable. The check editor maps ticked and
        /// unticked to "T" and "F".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAssemblyOrder));
            this.gridctrAO = new DevExpress.XtraGrid.GridControl();
            this.gvAORP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Checked = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtTotalQty = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNetTotalCost = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtViewAO = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAORP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Checked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetTotalCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtViewAO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridctrAO
            // 
            resources.ApplyResources(this.gridctrAO, "gridctrAO");
            this.gridctrAO.MainView = this.gvAORP;
            this.gridctrAO.Name = "gridctrAO";
            this.gridctrAO.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Checked});
            this.gridctrAO.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAORP});
            // 
            // gvAORP
            // 
            this.gvAORP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colItemCode,
            this.colDescription,
            this.colFurtherDescription,
            this.colDeliveryDate,
            this.colLocation,
            this.colProjNo,
            this.colDeptNo,
            this.colRequestQty,
            this.colCreatedUserID,
            this.colCreatedTimeStamp,
            this.colDocNo,
            this.colFromDocType,
            this.colDebtor,
            this.colDebtorName});
            this.gvAORP.GridControl = this.gridctrAO;
            this.gvAORP.GroupCount = 1;
            this.gvAORP.Name = "gvAORP";
            this.gvAORP.OptionsCustomization.AllowFilter = false;
            this.gvAORP.OptionsDetail.AllowZoomDetail = false;
            this.gvAORP.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colChecked
            // 
            resources.ApplyResources(this.colChecked, "colChecked");
            this.colChecked.ColumnEdit = this.repositoryItemCheckEdit_Checked;
            this.colChecked.FieldName = "Checked";
            this.colChecked.Name = "colChecked";
            // 
            // repositoryItemCheckEdit_Checked
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Checked, "repositoryItemCheckEdit_Checked");
            this.repositoryItemCheckEdit_Checked.Name = "repositoryItemCheckEdit_Checked";
            this.repositoryItemCheckEdit_Checked.ValueChecked = "T";
            this.repositoryItemCheckEdit_Checked.ValueUnchecked = "F";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            this.colFurtherDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDeliveryDate
            // 
            resources.ApplyResources(this.colDeliveryDate, "colDeliveryDate");
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            this.colDeliveryDate.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colRequestQty
            // 
            resources.ApplyResources(this.colRequestQty, "colRequestQty");
            this.colRequestQty.FieldName = "RequestQty";
            this.colRequestQty.Name = "colRequestQty";
            this.colRequestQty.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colFromDocType
            // 
            resources.ApplyResources(this.colFromDocType, "colFromDocType");
            this.colFromDocType.FieldName = "FromDocType";
            this.colFromDocType.Name = "colFromDocType";
            this.colFromDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDebtor
            // 
            resources.ApplyResources(this.colDebtor, "colDebtor");
            this.colDebtor.FieldName = "Debtor";
            this.colDebtor.Name = "colDebtor";
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.txtItemCode);
            this.pnTop.Controls.Add(this.label1);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.gridctrAO);
            this.pnMiddle.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.txtTotalQty);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.txtNetTotalCost);
            this.panelControl1.Controls.Add(this.label2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // txtTotalQty
            // 
            resources.ApplyResources(this.txtTotalQty, "txtTotalQty");
            this.txtTotalQty.Name = "txtTotalQty";
            this.txtTotalQty.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtNetTotalCost
            // 
            resources.ApplyResources(this.txtNetTotalCost, "txtNetTotalCost");
            this.txtNetTotalCost.Name = "txtNetTotalCost";
            this.txtNetTotalCost.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.chkedtViewAO);
            this.pnBottom.Controls.Add(this.sbtnSave);
            this.pnBottom.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // chkedtViewAO
            // 
            resources.ApplyResources(this.chkedtViewAO, "chkedtViewAO");
            this.chkedtViewAO.Name = "chkedtViewAO";
            this.chkedtViewAO.Properties.Caption = resources.GetString("chkedtViewAO.Properties.Caption");
            this.chkedtViewAO.CheckedChanged += new System.EventHandler(this.chkedtViewAO_CheckedChanged);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 0;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Assembly_Order_Processing2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAssemblyOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormAssemblyOrder";
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAORP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Checked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetTotalCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtViewAO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Serialized by PersistenceUtil to "GenerateStockAssemblyOrder.setting" as a per-user setting.
    /// </summary>
    [Serializable]
    public class GenerateStockAssemblyOrderSetting
    {
        /// <summary>
        /// Whether SaveAO's resulting AO documents are opened after a successful save.
        /// </summary>
        public bool ViewStockAssemblyOrderAfterSave;
    }
}
