/*
 * Shows the rows of an AssemblyEntities in a check-box grid, with item code, total quantity and
 * net cost bound from its InfoTable. On save, it hands the entities to
 * ARProcessingDataAccess.SaveAsm and can open each resulting "AS" document. The constructor runs
 * in a set order: designer setup, field formatting, module-controller listener, then data binding
 * through SetAssembly. StartForm lets a caller point an existing instance at new entities. The
 * "view after save" choice is read from a per-user setting file at startup and rewritten on every
 * toggle. Dispose removes the module listener.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;

using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Utils;
using CYDETOR.TelroNex.WinForms;


#endregion

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    /// <summary>
    /// Dialog form for generating assembly documents. myEntities is the shared state that binding,
    /// saving and the caption all read.
    /// </summary>
    [SingleInstanceThreadForm]
	public class FormAssembly : DevExpress.XtraEditors.XtraForm 
    {
        // Private member(s).
        private ARProcessingDataAccess myDataAccess;
        /// <summary>
        /// Starts null, so the first SetAssembly with a non-null argument always binds.
        /// </summary>
        private AssemblyEntities myEntities = null;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private DevExpress.XtraEditors.TextEdit txtTotalQty;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit txtNetTotalCost;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraGrid.GridControl gridctrAsm;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAsm;

        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Checked;
        private FormARProcessingCmd myCmdForm;
        private CYDETOR.Data.DBSetting myDBSetting;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.CheckEdit chkedtViewAsm;
        private PanelHeader panelHeader1;

        // Module control.
        private ModuleControllerListenerDelegate myModuleDelegate = null;

        /// <summary>
        /// Call order matters: the grid and controls must exist before InitModuleController changes
        /// column visibility, and field formats are registered before SetAssembly binds data.
        /// </summary>
        public FormAssembly(AssemblyEntities aEntities, DBSetting dbSetting, FormARProcessingCmd aCmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myCmdForm = aCmd;
            myDataAccess = ARProcessingDataAccess.Create(myDBSetting);

            InitFormControls();

            // Module feature
            InitModuleController();

            SetAssembly(aEntities);

            CustomizeGridLayout cgl = new CustomizeGridLayout(myDBSetting, this.Name, this.gvAsm);

            // Remember option selected by user
            GenerateStockAssemblySetting setting = null;
            // A missing or unreadable setting file is swallowed, so the check box keeps its
            // designer default.
            try
            {
                setting = PersistenceUtil.LoadUserSetting("GenerateStockAssembly.setting") as GenerateStockAssemblySetting;
            }
            catch { }
            if (setting != null)
            {
                // Setting Checked can raise chkedtViewAsm_CheckedChanged, which saves the same
                // value back to the file.
                chkedtViewAsm.Checked = setting.ViewStockAssemblyAfterSave;
            }
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Assembly_Order_Processing2.htm");
            // Log to activity stream
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "R4", 0, 0, Localizer.GetString(ARProcessingString.OpenedGenerateAssemblyWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Rebinds only when a different entities instance is passed; it does not reinitialise
        /// controls or the module listener.
        /// </summary>
        public void StartForm(AssemblyEntities aEntities, DBSetting dbSetting, FormARProcessingCmd aCmd)
        {
            myDBSetting = dbSetting;
            myCmdForm = aCmd;
            SetAssembly(aEntities);
        }

        private void SetAssembly(AssemblyEntities newEntities)
        {
            // Reference comparison: passing the same instance again skips rebinding and the
            // caption refresh. Passing null while entities are already set goes on to read
            // ARProcessingTable from null and throws.
            if (myEntities != newEntities)
            {
                myEntities = newEntities;

                gridctrAsm.DataSource = myEntities.ARProcessingTable;
                DataBinding();
                SetWindowsCaption();
            }
        }

        /// <summary>
        /// Init module control
        /// 2007-05-31
        /// </summary>
        private void InitModuleController()
        {
            // Forces the grid to finish initialising so its columns exist before SetModuleFeature
            // changes their visibility.
            this.gridctrAsm.ForceInitialize();

            this.SetModuleFeature();

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }
        private void InvokeModuleFeature(ModuleController controller)
        {
            // The listener may be called off the UI thread, so the column update is posted to this
            // form's thread instead of being run directly.
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Set Module Feature.
        /// 2007-05-31
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Each column follows its module flag. The matching ShowInCustomizationForm lines
            // below stop a user re-showing a disabled column from the column chooser.
            this.colLocation.Visible = controller.MultiLocationStock.Enable;
            this.colProjNo.Visible = controller.Project.Enable;
            this.colDeptNo.Visible = controller.Department.Enable;

            this.colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
            this.colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
            this.colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
        }


        private void DataBinding()
        {
            // WinForms throws if a second binding is added to the same property. All existing
            // bindings are cleared recursively first, so a second SetAssembly can rebind safely.
            ClearDataBinding(this.Controls);

            this.txtItemCode.DataBindings.Add("EditValue", myEntities.InfoTable, "ItemCode");

            this.txtTotalQty.DataBindings.Add("EditValue", myEntities.InfoTable, "TotalQty");

            this.txtNetTotalCost.DataBindings.Add("EditValue", myEntities.InfoTable, "NetTotalCost");
        }

        private void InitFormControls()
        {
            // Pairs each bound field name with a format kind; InitControls then applies these to
            // the matching controls on the form.
            FormControlUtil utl = new FormControlUtil(myDBSetting);
            utl.AddField("RequestQty", "Quantity");
            utl.AddField("SubTotal", "Price");
            utl.AddField("TotalQty", "Quantity");
            utl.AddField("NetTotalCost", "Cost");

            utl.InitControls(this);
        }

        private void SetWindowsCaption()
        {
            CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
            // The title embeds the document number for type "AS" as of today.
            string formTitle = Localizer.GetString(BusinessFlowStringId.GenerateAssemblyOrder, document.GetDocumentNo("AS", DateTime.Today));

            this.Text = FormHelper.SetUniqueWindowCaption(formTitle, this);
        }

        /// <summary>
        /// Commits any in-progress edit in the header bindings and the grid, so a check box the
        /// user just clicked counts before HasAssembly or SaveAsm reads the data.
        /// </summary>
        private void AcceptEdit()
        {
            if (myEntities != null)
            {
                this.BindingContext[myEntities.InfoTable].EndCurrentEdit();
            }

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvAsm);
        }

        /// <summary>
        /// Walks the whole control tree depth-first, because bound editors sit inside nested
        /// panels.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.DataBindings.Clear();
                if (ctrl.Controls.Count > 0)
                {
                    ClearDataBinding(ctrl.Controls);
                }
            }
        }

        /// <summary>
        /// Save Generate StockAssembly
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            AcceptEdit();

            // sbtnSave has DialogResult.OK, which would close a modal form after this handler.
            // Resetting it to None keeps the form open; the catch blocks below do the same on
            // failure.
            if (!myEntities.HasAssembly)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_CheckItem));
                gridctrAsm.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // SaveAsm returns one key per created document. Each one is opened only when the
                // view option is ticked, then the form closes with OK.
                long[] docKeys = myDataAccess.SaveAsm(myEntities);
                if (chkedtViewAsm.Checked)
                {
                    foreach (long key in docKeys)
                    {
                        DocumentDispatcher.Open(this.myDBSetting, "AS", key);
                    }
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_RecordEitherDeletedOrModified));
                this.DialogResult = DialogResult.None;
            }
            catch (StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;

            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Collects the DocKey of every checked row and passes that list to
        /// FormARProcessingCmd.RecordDeleted.
        /// </summary>
        private void UpdateCmdForm(AssemblyEntities aEntities)
        {
            ArrayList docKeys = new ArrayList();
            foreach (DataRow dr in aEntities.ARProcessingTable.Rows)
            {
                // The grid check editor stores "T"/"F" text rather than booleans, so the value is
                // read through TextToBoolean.
                if (CYDETOR.Data.Convert.TextToBoolean(dr["Checked"]))
                    docKeys.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
            }

            FormARProcessingCmd.RecordDeleted(docKeys);
        }

        /// <summary>
        /// Signature matching BeginUpdateCmdForm, for invoking it through a delegate.
        /// </summary>
        delegate void UpdateCommandFormDelegate(AssemblyEntities aEntities, DataTable aDestinationTable);

        /// <summary>
        /// Lowers the pending count of the item's row in another table by the number of checked
        /// rows here.
        /// </summary>
        private void BeginUpdateCmdForm(AssemblyEntities aEntities, DataTable aDestinationTable)
        {
            // Rows.Find needs a primary key on aDestinationTable and looks up the item code. If no
            // row matches, nothing changes.
            DataRow dr = aDestinationTable.Rows.Find(aEntities.ItemCode);
            if (dr != null)
            {
                int updateQty = 0;

                foreach (DataRow drdetail in aEntities.ARProcessingTable.Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(drdetail["Checked"]))
                        updateQty++;
                }

                // Example: PendingRequest 5 with 2 checked rows leaves 3 and the row is updated.
                // With 5 or more checked rows the result is 0 or less, and the row is deleted
                // instead.
                int remainingPendingQty = CYDETOR.Data.Convert.ToInt32(dr["PendingRequest"]) - updateQty;
                if (remainingPendingQty > 0)
                {
                    dr.BeginEdit();
                    dr["PendingRequest"] = remainingPendingQty;
                    dr.EndEdit();
                }
                else
                    dr.Delete();
            }
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes a fresh setting object on every toggle, so the file always holds the latest
        /// choice.
        /// </summary>
        private void chkedtViewAsm_CheckedChanged(object sender, System.EventArgs e)
        {
            GenerateStockAssemblySetting setting = new GenerateStockAssemblySetting();
            setting.ViewStockAssemblyAfterSave = chkedtViewAsm.Checked;
            PersistenceUtil.SaveUserSetting(setting, "GenerateStockAssembly.setting");
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters from the shared ModuleController so it no longer holds this form or
            // posts BeginInvoke calls to it after disposal.
            if (disposing && myModuleDelegate != null)
            {
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                myModuleDelegate = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The check column stores "T"/"F". Every other grid column is read-only.
        /// The Save button carries DialogResult.OK, which the Save handler resets on failure.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAssembly));
            this.gridctrAsm = new DevExpress.XtraGrid.GridControl();
            this.gvAsm = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            this.chkedtViewAsm = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAsm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAsm)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkedtViewAsm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridctrAsm
            // 
            resources.ApplyResources(this.gridctrAsm, "gridctrAsm");
            this.gridctrAsm.MainView = this.gvAsm;
            this.gridctrAsm.Name = "gridctrAsm";
            this.gridctrAsm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Checked});
            this.gridctrAsm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAsm});
            // 
            // gvAsm
            // 
            this.gvAsm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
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
            this.colCreatedTimeStamp});
            this.gvAsm.GridControl = this.gridctrAsm;
            this.gvAsm.Name = "gvAsm";
            this.gvAsm.OptionsCustomization.AllowFilter = false;
            this.gvAsm.OptionsDetail.AllowZoomDetail = false;
            this.gvAsm.OptionsView.ShowGroupPanel = false;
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
            this.pnMiddle.Controls.Add(this.gridctrAsm);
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
            this.pnBottom.Controls.Add(this.chkedtViewAsm);
            this.pnBottom.Controls.Add(this.sbtnSave);
            this.pnBottom.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // chkedtViewAsm
            // 
            resources.ApplyResources(this.chkedtViewAsm, "chkedtViewAsm");
            this.chkedtViewAsm.Name = "chkedtViewAsm";
            this.chkedtViewAsm.Properties.Caption = resources.GetString("chkedtViewAsm.Properties.Caption");
            this.chkedtViewAsm.CheckedChanged += new System.EventHandler(this.chkedtViewAsm_CheckedChanged);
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
            // FormAssembly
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
            this.Name = "FormAssembly";
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAsm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAsm)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkedtViewAsm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The object persisted by PersistenceUtil under "GenerateStockAssembly.setting".
    /// </summary>
    [Serializable]
    public class GenerateStockAssemblySetting
    {
        /// <summary>
        /// Defaults to false when a new setting is created.
        /// </summary>
        public bool ViewStockAssemblyAfterSave;
    }
}
