/*
 * Provides a dialog for creating or editing one item's bill of materials. Header editors are bound
 * to the entity's ItemBomTable, and the grid shows the sub-item rows of SubItemBomTable. The
 * constructor binds controls, builds the lookups and runs the OnDataBinding script hooks. Load
 * then sets control state from the entity, the module switches and the user's access rights. The
 * add, delete, cost and copy actions first commit pending edits with AcceptEdit and then call
 * methods on the entity. Save validates the input, writes through ItemBomDataAccess and reports to
 * FormItemBom. Closing asks whether to save unsaved changes, runs the OnFormClosed hooks and
 * releases the entity.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.Item {
    public class FormItemBomEntry : XtraForm {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private Label label1;
        private Label label2;
        private Label label3;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnAdd;
        private DevExpress.XtraGrid.GridControl gridctrSubItemBom;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubItemBom;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSubItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colOverheadCost;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalBalQty;
        private DevExpress.XtraEditors.TextEdit txtAssemblyCost;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.LookUpEdit luedtItemCode;
        private DevExpress.XtraEditors.TextEdit txtTotalBalQty;
        private Label label4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_ItemBom;
        private ScriptObject myScriptObject;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl pnAutoSnFormat;
        private DevExpress.XtraEditors.PanelControl pnManualBomCost;
        private DevExpress.XtraEditors.GroupControl grpctrManuallyUpdateBOM;
        private Label label6;
        private Label label7;
        private Label label8;
        private DevExpress.XtraEditors.SimpleButton sbtnUpToDateCost;
        private DevExpress.XtraEditors.ComboBoxEdit cbAutoUpdateBom;
        private DevExpress.XtraEditors.SimpleButton sbtnStandardCost;
        private DevExpress.XtraEditors.LookUpEdit luedtSNFormat;
        private Label label9;
        private DevExpress.XtraEditors.TextEdit txtFinishGoodCost;
        private Label label5;
        /// <summary>
        /// The entity being edited, owned by this form until CleanUp sets it to null; the handlers
        /// below use it directly.
        /// </summary>
        private ItemBomEntity myItemBomEntity = null;
        private ItemBomDataAccess myItemBomDataAccess = null;
        private CYDETOR.Data.DBSetting myDBSetting = null;
        /// <summary>
        /// Used for the cost-view access check in SetModuleFeature and for the login ID written to
        /// the activity log.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;//for current login user
        private DevExpress.XtraEditors.SimpleButton sbtnRecalculate;
        /// <summary>
        /// Builds the lookup used by every SubItemCode cell; FilterItemCode narrows its list by the
        /// header item code and is applied again whenever that code is validated.
        /// </summary>
        private BOMSubItemLookupEditBuilder myBomSubItemLookupEditBuilder = null;

        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton sbtnSubBomDown;
        private DevExpress.XtraEditors.SimpleButton sbtnSubBomUp;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherBom;
        /// <summary>
        /// Builds the serial number format lookup; created with the "S#" argument in
        /// SetupLookupEdit and refreshed on each activation.
        /// </summary>
        private DocNoFormatLookupEditBuilder mySNDocNoFormatLookupEdit;

        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitCost;
        private DevExpress.XtraGrid.Columns.GridColumn colUTDCost;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private System.ComponentModel.IContainer components;

        public FormItemBomEntry(ItemBomEntity itemBomEntity, DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object must exist before DataBinding, which runs this object's
            // OnDataBinding hook.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemBOMEditForm");

            myItemBomEntity = itemBomEntity;
            myDBSetting = dbSetting;
           
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = global::CYDETOR.TelroNex.Application.Icon;
            myItemBomDataAccess = ItemBomDataAccess.Create(myDBSetting);
            DataBinding();
            // SetupLookupEdit creates myBomSubItemLookupEditBuilder, so it must run before the
            // FilterItemCode call below.
            SetupLookupEdit();

            this.gridctrSubItemBom.DataSource = myItemBomEntity.SubItemBomTable;

            this.myBomSubItemLookupEditBuilder.FilterItemCode(itemBomEntity.ItemCode);

            InitFormControls();
            // Applies the stored column layout for this form's grid view; the returned instance is
            // not kept.
            new CustomizeGridLayout(myDBSetting, this.Name, gvSubItemBom);
        }

        /// <summary>
        /// SetupAutoUpdataBomRegistry must run before AutoUpdateControlState, because the latter
        /// reads the combo's SelectedIndex that the former sets. The form-level script then the
        /// entity's own script receive the same initialize arguments.
        /// </summary>
        private void FormItemBomEntry_Load(object sender, EventArgs e) {
            SetupAutoUpdataBomRegistry();
            AutoUpdateControlState();
            SetupEntryAction();
            InitModuleController();
            SetDeleteControlState();
            FormInitializeEventArgs e2 = new FormInitializeEventArgs(this, this.myItemBomEntity);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e2.GetType() }, new object[] { e2 });
            myItemBomEntity.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Header editors bind to the current row of ItemBomTable, so AcceptEdit must call
        /// EndCurrentEdit on that table's binding before its values are read. The script hooks run
        /// after binding so they can see and adjust the bound controls.
        /// </summary>
        private void DataBinding() {
            luedtItemCode.DataBindings.Add("EditValue", this.myItemBomEntity.ItemBomTable, "ItemCode");
            txtDescription.DataBindings.Add("EditValue", this.myItemBomEntity.ItemBomTable, "Description");
            txtAssemblyCost.DataBindings.Add("EditValue", this.myItemBomEntity.ItemBomTable, "AssemblyCost");
            txtTotalBalQty.DataBindings.Add("EditValue", this.myItemBomEntity.ItemBomTable, "TotalBalQty");
            txtFinishGoodCost.DataBindings.Add("EditValue", myItemBomEntity.ItemBomTable, "FinishGoodCost");
            luedtSNFormat.DataBindings.Add("EditValue", this.myItemBomEntity.ItemBomTable, "SNFormatName");

            new UDF.UDFUtil(myDBSetting).SetupGrid(gvSubItemBom, "ItemBOM");
            FormDataBindingEventArgs e2 = new FormDataBindingEventArgs(this, this.myItemBomEntity);
            myScriptObject.RunMethod("OnDataBinding", new Type[] { e2.GetType() }, new Object[] { e2 });
            myItemBomEntity.ScriptObject.RunMethod("OnDataBinding", new Type[] { e2.GetType() }, new Object[] { e2 });
        }

        /// <summary>
        /// Pairs each data field name with a "Quantity" or "Cost" category, then applies all of
        /// them to this form in a single InitControls call.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);

            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("AssemblyCost", "Cost");
            formControlUtil.AddField("OverheadCost", "Cost");
            formControlUtil.AddField("TotalBalQty", "Quantity");

            formControlUtil.AddField("Cost", "Cost");
            formControlUtil.AddField("UTDCost", "Cost");
            formControlUtil.AddField("FinishGoodCost", "Cost");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// For Edit the item code of an existing BOM is locked and shown in the title. Any other
        /// action leaves the code editable and uses the new-BOM title.
        /// </summary>
        private void SetupEntryAction() {
            if (myItemBomEntity.ItemBomEntryAction == ItemBomEntryAction.Edit) {
                luedtItemCode.Enabled = false;
                this.Text = Localizer.GetString(ItemBomStringId.Code_EditItemBOM, myItemBomEntity.ItemCode);
            }
            else {
                luedtItemCode.Enabled = true;
                this.Text = Localizer.GetString(ItemBomStringId.Code_NewItemBOM);
            }
        }

        /// <summary>
        /// Builds three lookups: the header item code, the serial number format, and the repository
        /// editor shared by every sub-item cell in the grid.
        /// </summary>
        private void SetupLookupEdit() {
            DefaultLookupEditBuilder defaultLookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            defaultLookupEditBuilder.ItemLookupEditBuilder.BuildLookupEdit(luedtItemCode.Properties, myDBSetting);

            mySNDocNoFormatLookupEdit = new DocNoFormatLookupEditBuilder("S#");
            this.mySNDocNoFormatLookupEdit.BuildLookupEdit(this.luedtSNFormat.Properties, myDBSetting);

            myBomSubItemLookupEditBuilder = BOMSubItemLookupEditBuilder.Create();
            myBomSubItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_ItemBom, myDBSetting);
        }

        /// <summary>
        /// The handler is detached so setting the index from the entity does not raise it. The
        /// finally block reattaches it even if the assignment throws. Load calls
        /// AutoUpdateControlState right afterwards, so panel visibility still follows the loaded
        /// value.
        /// </summary>
        private void SetupAutoUpdataBomRegistry() {
            cbAutoUpdateBom.SelectedIndexChanged -= new EventHandler(this.cbAutoUpdateBOM_SelectedIndexChanged);
            try {
                // The enum value is used directly as the combo index, so it must fall within the
                // combo's three designer items (0 to 2).
                cbAutoUpdateBom.SelectedIndex = (int)myItemBomEntity.ItemBomAutoUpdateMethod;
            }
            finally {
                cbAutoUpdateBom.SelectedIndexChanged += new EventHandler(this.cbAutoUpdateBOM_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Applies the module settings once now, then registers a listener owned by this form so
        /// later module changes are applied again.
        /// </summary>
        private void InitModuleController() {
            SetModuleFeature();
            ModuleControl moduleController = ModuleControl.GetOrCreate(myDBSetting);
            moduleController.ModuleController.AddListener(this.InvokeModuleFeature, this);
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature onto the thread that owns the form's controls rather
        /// than running it inside the notification.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        private void SetModuleFeature() {
            ModuleController module = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // The finished-good cost panel needs both the cost-view right and an enabled BOM
            // module. For example, a user with the right but the module disabled does not see it.
            bool isBomShown = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") && module.BOM.Enable;
            this.panelControl4.Visible = isBomShown;
            this.pnAutoSnFormat.Visible = module.SerialNo.Enable;
        }
      
        /// <summary>
        /// Runs from FormClosing after the OnFormClosed hooks, which still need the entity. It then
        /// detaches the grid and every data binding, so no handler that uses the entity may run
        /// after this.
        /// </summary>
        private void CleanUp() {
            if (myItemBomEntity != null) {
                myItemBomEntity.PrepareForDispose();
            }
            myItemBomEntity = null;
            myItemBomDataAccess = null;
            gridctrSubItemBom.DataSource = null;
            global::CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only designer components are released here; the entity is released by CleanUp when
            // the form closes.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemBomEntry));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTotalBalQty = new DevExpress.XtraEditors.TextEdit();
            this.txtAssemblyCost = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.luedtItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFinishGoodCost = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.luedtSNFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbAutoUpdateBom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnRecalculate = new DevExpress.XtraEditors.SimpleButton();
            this.label8 = new System.Windows.Forms.Label();
            this.gridctrSubItemBom = new DevExpress.XtraGrid.GridControl();
            this.gvSubItemBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_ItemBom = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverheadCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUTDCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSubBomDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSubBomUp = new DevExpress.XtraEditors.SimpleButton();
            this.pnAutoSnFormat = new DevExpress.XtraEditors.PanelControl();
            this.pnManualBomCost = new DevExpress.XtraEditors.PanelControl();
            this.grpctrManuallyUpdateBOM = new DevExpress.XtraEditors.GroupControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.sbtnUpToDateCost = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnStandardCost = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCopyFromOtherBom = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinishGoodCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSNFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUpdateBom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSubItemBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubItemBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_ItemBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnAutoSnFormat)).BeginInit();
            this.pnAutoSnFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnManualBomCost)).BeginInit();
            this.pnManualBomCost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrManuallyUpdateBOM)).BeginInit();
            this.grpctrManuallyUpdateBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.txtTotalBalQty);
            this.panelControl1.Controls.Add(this.txtAssemblyCost);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.txtDescription);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.luedtItemCode);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtTotalBalQty
            // 
            resources.ApplyResources(this.txtTotalBalQty, "txtTotalBalQty");
            this.txtTotalBalQty.Name = "txtTotalBalQty";
            this.txtTotalBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtTotalBalQty.Properties.Appearance.BackColor")));
            this.txtTotalBalQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalBalQty.Properties.ReadOnly = true;
            // 
            // txtAssemblyCost
            // 
            resources.ApplyResources(this.txtAssemblyCost, "txtAssemblyCost");
            this.txtAssemblyCost.Name = "txtAssemblyCost";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtDescription.Properties.Appearance.BackColor")));
            this.txtDescription.Properties.Appearance.Options.UseBackColor = true;
            this.txtDescription.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // luedtItemCode
            // 
            resources.ApplyResources(this.luedtItemCode, "luedtItemCode");
            this.luedtItemCode.Name = "luedtItemCode";
            this.luedtItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemCode.Properties.Buttons"))))});
            this.luedtItemCode.EditValueChanged += new System.EventHandler(this.luedtItemCode_EditValueChanged);
            this.luedtItemCode.Validated += new System.EventHandler(this.luedtItemCode_Validated);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFinishGoodCost
            // 
            resources.ApplyResources(this.txtFinishGoodCost, "txtFinishGoodCost");
            this.txtFinishGoodCost.Name = "txtFinishGoodCost";
            this.txtFinishGoodCost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFinishGoodCost.Properties.Appearance.BackColor")));
            this.txtFinishGoodCost.Properties.Appearance.Options.UseBackColor = true;
            this.txtFinishGoodCost.Properties.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // luedtSNFormat
            // 
            resources.ApplyResources(this.luedtSNFormat, "luedtSNFormat");
            this.luedtSNFormat.Name = "luedtSNFormat";
            this.luedtSNFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSNFormat.Properties.Buttons"))))});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // sbtnDelete
            // 
            this.sbtnDelete.ImageIndex = 1;
            this.sbtnDelete.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.TabStop = false;
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.ImageIndex = 0;
            this.sbtnAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAdd, "sbtnAdd");
            this.sbtnAdd.Name = "sbtnAdd";
            this.sbtnAdd.TabStop = false;
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnSave);
            this.panelControl2.Controls.Add(this.sbtnCancel);
            this.panelControl2.Controls.Add(this.cbAutoUpdateBom);
            this.panelControl2.Controls.Add(this.sbtnRecalculate);
            this.panelControl2.Controls.Add(this.label8);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // cbAutoUpdateBom
            // 
            resources.ApplyResources(this.cbAutoUpdateBom, "cbAutoUpdateBom");
            this.cbAutoUpdateBom.Name = "cbAutoUpdateBom";
            this.cbAutoUpdateBom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAutoUpdateBom.Properties.Buttons"))))});
            this.cbAutoUpdateBom.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAutoUpdateBom.Properties.Items"),
            resources.GetString("cbAutoUpdateBom.Properties.Items1"),
            resources.GetString("cbAutoUpdateBom.Properties.Items2")});
            this.cbAutoUpdateBom.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAutoUpdateBom.SelectedIndexChanged += new System.EventHandler(this.cbAutoUpdateBOM_SelectedIndexChanged);
            // 
            // sbtnRecalculate
            // 
            resources.ApplyResources(this.sbtnRecalculate, "sbtnRecalculate");
            this.sbtnRecalculate.Name = "sbtnRecalculate";
            this.sbtnRecalculate.Click += new System.EventHandler(this.sbtnRecalculate_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gridctrSubItemBom
            // 
            resources.ApplyResources(this.gridctrSubItemBom, "gridctrSubItemBom");
            this.gridctrSubItemBom.MainView = this.gvSubItemBom;
            this.gridctrSubItemBom.Name = "gridctrSubItemBom";
            this.gridctrSubItemBom.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_ItemBom});
            this.gridctrSubItemBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubItemBom});
            // 
            // gvSubItemBom
            // 
            this.gvSubItemBom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colSubItemCode,
            this.colDescription,
            this.colQty,
            this.colOverheadCost,
            this.colTotalBalQty,
            this.colUnitCost,
            this.colUTDCost,
            this.colSeq});
            this.gvSubItemBom.GridControl = this.gridctrSubItemBom;
            this.gvSubItemBom.Name = "gvSubItemBom";
            this.gvSubItemBom.OptionsCustomization.AllowGroup = false;
            this.gvSubItemBom.OptionsCustomization.AllowSort = false;
            this.gvSubItemBom.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvSubItemBom.OptionsView.ShowFooter = true;
            this.gvSubItemBom.OptionsView.ShowGroupPanel = false;
            this.gvSubItemBom.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvSubItemBom.RowCountChanged += new System.EventHandler(this.gvSubItemBom_RowCountChanged);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colSubItemCode
            // 
            resources.ApplyResources(this.colSubItemCode, "colSubItemCode");
            this.colSubItemCode.ColumnEdit = this.repositoryItemLookUpEdit_ItemBom;
            this.colSubItemCode.FieldName = "SubItemCode";
            this.colSubItemCode.Name = "colSubItemCode";
            // 
            // repositoryItemLookUpEdit_ItemBom
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_ItemBom, "repositoryItemLookUpEdit_ItemBom");
            this.repositoryItemLookUpEdit_ItemBom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_ItemBom.Buttons"))))});
            this.repositoryItemLookUpEdit_ItemBom.Name = "repositoryItemLookUpEdit_ItemBom";
            this.repositoryItemLookUpEdit_ItemBom.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit_ItemBom_EditValueChanged);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "SubItemDesc";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colOverheadCost
            // 
            resources.ApplyResources(this.colOverheadCost, "colOverheadCost");
            this.colOverheadCost.FieldName = "OverheadCost";
            this.colOverheadCost.Name = "colOverheadCost";
            // 
            // colTotalBalQty
            // 
            this.colTotalBalQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTotalBalQty.AppearanceCell.BackColor")));
            this.colTotalBalQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTotalBalQty, "colTotalBalQty");
            this.colTotalBalQty.FieldName = "TotalBalQty";
            this.colTotalBalQty.Name = "colTotalBalQty";
            this.colTotalBalQty.OptionsColumn.AllowEdit = false;
            this.colTotalBalQty.OptionsColumn.ReadOnly = true;
            // 
            // colUnitCost
            // 
            this.colUnitCost.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colUnitCost.AppearanceCell.BackColor")));
            this.colUnitCost.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colUnitCost, "colUnitCost");
            this.colUnitCost.FieldName = "Cost";
            this.colUnitCost.Name = "colUnitCost";
            this.colUnitCost.OptionsColumn.AllowEdit = false;
            this.colUnitCost.OptionsColumn.ReadOnly = true;
            this.colUnitCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colUnitCost.Summary"))))});
            // 
            // colUTDCost
            // 
            this.colUTDCost.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colUTDCost.AppearanceCell.BackColor")));
            this.colUTDCost.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colUTDCost, "colUTDCost");
            this.colUTDCost.FieldName = "UTDCost";
            this.colUTDCost.Name = "colUTDCost";
            this.colUTDCost.OptionsColumn.AllowEdit = false;
            this.colUTDCost.OptionsColumn.ReadOnly = true;
            this.colUTDCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colUTDCost.Summary"))))});
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.sbtnSubBomDown);
            this.panelControl3.Controls.Add(this.sbtnSubBomUp);
            this.panelControl3.Controls.Add(this.gridctrSubItemBom);
            this.panelControl3.Controls.Add(this.sbtnDelete);
            this.panelControl3.Controls.Add(this.sbtnAdd);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // sbtnSubBomDown
            // 
            this.sbtnSubBomDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnSubBomDown.Image")));
            resources.ApplyResources(this.sbtnSubBomDown, "sbtnSubBomDown");
            this.sbtnSubBomDown.Name = "sbtnSubBomDown";
            this.sbtnSubBomDown.TabStop = false;
            this.sbtnSubBomDown.Click += new System.EventHandler(this.sbtnSubBomDown_Click);
            // 
            // sbtnSubBomUp
            // 
            this.sbtnSubBomUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnSubBomUp.Image")));
            resources.ApplyResources(this.sbtnSubBomUp, "sbtnSubBomUp");
            this.sbtnSubBomUp.Name = "sbtnSubBomUp";
            this.sbtnSubBomUp.TabStop = false;
            this.sbtnSubBomUp.Click += new System.EventHandler(this.sbtnSubBomUp_Click);
            // 
            // pnAutoSnFormat
            // 
            this.pnAutoSnFormat.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAutoSnFormat.Controls.Add(this.luedtSNFormat);
            this.pnAutoSnFormat.Controls.Add(this.label5);
            resources.ApplyResources(this.pnAutoSnFormat, "pnAutoSnFormat");
            this.pnAutoSnFormat.Name = "pnAutoSnFormat";
            // 
            // pnManualBomCost
            // 
            this.pnManualBomCost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnManualBomCost.Controls.Add(this.grpctrManuallyUpdateBOM);
            resources.ApplyResources(this.pnManualBomCost, "pnManualBomCost");
            this.pnManualBomCost.Name = "pnManualBomCost";
            // 
            // grpctrManuallyUpdateBOM
            // 
            this.grpctrManuallyUpdateBOM.Controls.Add(this.label6);
            this.grpctrManuallyUpdateBOM.Controls.Add(this.label7);
            this.grpctrManuallyUpdateBOM.Controls.Add(this.sbtnUpToDateCost);
            this.grpctrManuallyUpdateBOM.Controls.Add(this.sbtnStandardCost);
            resources.ApplyResources(this.grpctrManuallyUpdateBOM, "grpctrManuallyUpdateBOM");
            this.grpctrManuallyUpdateBOM.Name = "grpctrManuallyUpdateBOM";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // sbtnUpToDateCost
            // 
            resources.ApplyResources(this.sbtnUpToDateCost, "sbtnUpToDateCost");
            this.sbtnUpToDateCost.Name = "sbtnUpToDateCost";
            this.sbtnUpToDateCost.Click += new System.EventHandler(this.sbtnUpToDateCost_Click);
            // 
            // sbtnStandardCost
            // 
            resources.ApplyResources(this.sbtnStandardCost, "sbtnStandardCost");
            this.sbtnStandardCost.Name = "sbtnStandardCost";
            this.sbtnStandardCost.Click += new System.EventHandler(this.sbtnStandardCost_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.txtFinishGoodCost);
            this.panelControl4.Controls.Add(this.label9);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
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
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barButtonItemCopyFromOtherBom});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyFromOtherBom)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItemCopyFromOtherBom
            // 
            resources.ApplyResources(this.barButtonItemCopyFromOtherBom, "barButtonItemCopyFromOtherBom");
            this.barButtonItemCopyFromOtherBom.Id = 2;
            this.barButtonItemCopyFromOtherBom.Name = "barButtonItemCopyFromOtherBom";
            this.barButtonItemCopyFromOtherBom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherBom_ItemClick);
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
            // FormItemBomEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.pnManualBomCost);
            this.Controls.Add(this.pnAutoSnFormat);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormItemBomEntry";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormItemBomEntry_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormItemBomEntry_FormClosing);
            this.Load += new System.EventHandler(this.FormItemBomEntry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemBomEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinishGoodCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSNFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUpdateBom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSubItemBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubItemBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_ItemBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnAutoSnFormat)).EndInit();
            this.pnAutoSnFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnManualBomCost)).EndInit();
            this.pnManualBomCost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpctrManuallyUpdateBOM)).EndInit();
            this.grpctrManuallyUpdateBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// NewDetail adds the row to the entity's detail table. The grid is sorted by Seq
        /// ascending, so the new row is located by its Seq value rather than by its position.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e) {
            AcceptEdit();

            SubItemBomEntity subItemBomEntity = myItemBomEntity.NewDetail();
            GridViewUtils.SelectRowBySeq(this.gvSubItemBom, CYDETOR.Data.Convert.ToInt32(subItemBomEntity.Row["Seq"]));
        }

        /// <summary>
        /// Commits edits first so the focused row's SubItemCode and Seq are current. Negative row
        /// handles, meaning no data row is focused, are ignored.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e) {
            AcceptEdit();

            if (this.gvSubItemBom.FocusedRowHandle >= 0) {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemBomStringId.ConfirmMessage_DeleteSubItemCode, this.gvSubItemBom.GetFocusedRowCellValue(this.colSubItemCode).ToString()))) {
                    // Both the sub-item code and the Seq of the focused row are passed to
                    // DeleteDetail.
                    myItemBomEntity.DeleteDetail(this.gvSubItemBom.GetFocusedRowCellValue(this.colSubItemCode).ToString(), CYDETOR.Data.Convert.ToInt32(this.gvSubItemBom.GetFocusedRowCellValue(this.colSeq)));
                }
            }
        }

        /// <summary>
        /// Called on every activation so the three lookup lists reload their data. A
        /// DataAccessException is shown to the user instead of escaping the Activated event.
        /// </summary>
        private void RefreshLookupEdit() {
            try {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(luedtItemCode.Properties);
                if (mySNDocNoFormatLookupEdit != null) {
                    this.mySNDocNoFormatLookupEdit.Refresh(this.luedtSNFormat.Properties);
                }                
                if (myBomSubItemLookupEditBuilder != null) {
                    this.myBomSubItemLookupEditBuilder.Refresh(this.repositoryItemLookUpEdit_ItemBom);
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Index 0 shows the manual cost panel with the standard and up-to-date cost buttons; the
        /// other two indexes hide it.
        /// </summary>
        private void AutoUpdateControlState() {
            if (cbAutoUpdateBom.SelectedIndex == 0) {
                pnManualBomCost.Visible = true;
            } else {
                pnManualBomCost.Visible = false;
            }           
        }

        private void cbAutoUpdateBOM_SelectedIndexChanged(object sender, EventArgs e) {
            AutoUpdateControlState();
        }

        /// <summary>
        /// The combo's index is cast to ItemBomAutoUpdateMethod and passed to the entity; for
        /// example, index 2 passes the enum member with value 2. Only DataAccessException is
        /// caught, and the cursor is restored in every case.
        /// </summary>
        private void sbtnRecalculate_Click(object sender, EventArgs e) {
            AcceptEdit();
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                this.myItemBomEntity.UpdateBOMCost((ItemBomAutoUpdateMethod)this.cbAutoUpdateBom.SelectedIndex );
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally {
                Cursor.Current = oldCursor;
            }
        }
        
        /// <summary>
        /// Commits edits, then asks the entity for a standard-cost calculation with a wait cursor.
        /// Data access errors are shown as messages.
        /// </summary>
        private void sbtnStandardCost_Click(object sender, EventArgs e) {
            AcceptEdit();
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                myItemBomEntity.CalculateStandardCost();
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same pattern as the standard-cost button, but runs the entity's up-to-date cost
        /// calculation.
        /// </summary>
        private void sbtnUpToDateCost_Click(object sender, EventArgs e) {
            AcceptEdit();
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                myItemBomEntity.CalculateUpToDateCost();
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally {
                Cursor.Current = oldCursor;
            }           
        }

        /// <summary>
        /// Close raises FormClosing, where CheckClose may prompt to save.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// The Save button's DialogResult is OK, which would close the modal dialog by itself. On
        /// failure it is reset to None so the user stays in the form; on success Close still goes
        /// through FormClosing.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e) {
            if (Save()) {
                Close();
            } else {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Edits are committed before validation so checks see the values just typed. The combo
        /// choice is copied to the entity before saving, and the entry action is captured before
        /// SaveData so RecordUpdated receives the action as it was at the start.
        /// </summary>
        private bool Save() {
            AcceptEdit();
            if (!Validation()) {
                return false;
            }

            myItemBomEntity.ItemBomAutoUpdateMethod = (ItemBomAutoUpdateMethod)this.cbAutoUpdateBom.SelectedIndex ;
            ItemBomEntryAction itemBomEntryAction = myItemBomEntity.ItemBomEntryAction;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                myItemBomDataAccess.SaveData(myItemBomEntity);
                FormItemBom.RecordUpdated(this.myItemBomEntity.Data, itemBomEntryAction);
            }
            catch (ItemValidationException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            catch (DBConcurrencyException ex) {
                // The concurrency message is extended with the localized advice text from
                // ErrorMessage_RestartWindow.
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(ItemBomStringId.ErrorMessage_RestartWindow));
                return false;
            }
            catch (PrimaryKeyException ex) {
                string msg;
                // Joins the inner exception's message on a new line when there is one, e.g.
                // "outer\ninner".
                if (ex.InnerException != null) {
                    msg = ex.Message + "\n" + ex.InnerException.Message;
                } else {
                    msg = ex.Message;
                }
                AppMessage.ShowErrorMessage(this, msg);
                return false;
            }
            catch (AppException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }            
            finally {
                // Writes a created entry for New or an edited entry for Edit, with the login ID
                // and item code, then restores the cursor.
                if (myItemBomEntity.ItemBomEntryAction == ItemBomEntryAction.New) {
                    ActivityStream.Activity.Log(myDBSetting, string.Empty, 0, 0, Localizer.GetString(ItemBomString.CreatedItemBom, myUserAuthentication.LoginUserID, myItemBomEntity.ItemCode), string.Empty);
                } else if (myItemBomEntity.ItemBomEntryAction == ItemBomEntryAction.Edit) {
                    ActivityStream.Activity.Log(myDBSetting, string.Empty, 0, 0, Localizer.GetString(ItemBomString.EditedItemBom, myUserAuthentication.LoginUserID, myItemBomEntity.ItemCode), string.Empty);
                }
                Cursor.Current = oldCursor;
            }            
            return true;
        }
        

        /// <summary>
        /// Stops at the first failing check: an empty header item code, an empty grid, then row by
        /// row an empty ItemCode, an empty SubItemCode or a Qty of zero or less. For rows with Qty
        /// 2 and 0, the second row is selected with focus on the Qty column.
        /// </summary>
        private bool Validation() {
            if (this.luedtItemCode.EditValue.ToString().Length == 0) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemBomStringId.ErrorMessage_EmptyItemCode));
                this.luedtItemCode.Focus();
                return false;
            }

            if (this.gvSubItemBom.RowCount == 0) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemBomStringId.ErrorMessage_EmptyGridSubItemCode));
                this.gridctrSubItemBom.Focus();
                return false;
            }

            for (int runningRowIndex = 0; runningRowIndex < this.gvSubItemBom.RowCount; runningRowIndex++) {
                DevExpress.XtraGrid.Columns.GridColumn focusColumn = null;

                if (this.gvSubItemBom.GetRowCellValue(runningRowIndex, this.colItemCode).ToString().Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemBomStringId.ErrorMessage_NotAllowSameSubItemCode));
                    focusColumn = this.colSubItemCode;
                } else if (this.gvSubItemBom.GetRowCellValue(runningRowIndex, this.colSubItemCode).ToString().Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemBomStringId.ErrorMessage_EmptySubItemCode));
                    focusColumn = this.colSubItemCode;
                } else if (CYDETOR.Data.Convert.ToDecimal(this.gvSubItemBom.GetRowCellValue(runningRowIndex, this.colQty)) <= 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemBomStringId.ErrorMessage_InvalidQty));
                    focusColumn = this.colQty;
                }

                // Selects only the failing row, moves focus to its offending column and returns,
                // so only the first bad row is reported.
                if (focusColumn != null) {
                    this.gvSubItemBom.ClearSelection();
                    this.gvSubItemBom.FocusedRowHandle = runningRowIndex;
                    this.gvSubItemBom.SelectRow(runningRowIndex);
                    this.gvSubItemBom.FocusedColumn = focusColumn;
                    this.gridctrSubItemBom.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each time the window is activated, the lookup lists are reloaded.
        /// </summary>
        private void FormItemBomEntry_Activated(object sender, EventArgs e) {
            RefreshLookupEdit();
        }

        /// <summary>
        /// Only when CheckClose lets the close proceed do the hooks run; they come before CleanUp
        /// because CleanUp nulls the entity they are given.
        /// </summary>
        private void FormItemBomEntry_FormClosing(object sender, FormClosingEventArgs e) {
            CheckClose(e);
            if (!e.Cancel) {
                //call script
                FormClosedEventArgs e2 = new FormClosedEventArgs(this, this.myItemBomEntity);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { e2.GetType() }, new Object[] { e2 });
                myItemBomEntity.ScriptObject.RunMethod("OnFormClosed", new Type[] { e2.GetType() }, new Object[] { e2 });

                //clean up
                CleanUp();
            }
        }

        /// <summary>
        /// Yes saves and cancels the close if the save fails. No closes and discards changes. Any
        /// other answer keeps the form open. An unchanged entity closes without a prompt.
        /// </summary>
        private void CheckClose(System.ComponentModel.CancelEventArgs e) {
            AcceptEdit();
            if (myItemBomEntity.HasChanged()) {
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);

                if (result == DialogResult.Yes) {
                    e.Cancel = !Save();
                } else if (result == DialogResult.No) {
                    e.Cancel = false;
                } else {
                    e.Cancel = true;
                }
            } else {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Pushes the pending header edit into ItemBomTable's current row and the grid's active
        /// editor value into its row, so HasChanged, validation and cost calculations see the
        /// latest input.
        /// </summary>
        private void AcceptEdit() {
            this.BindingContext[myItemBomEntity.ItemBomTable].EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvSubItemBom);
        }

        /// <summary>
        /// Once the item code is committed, the sub-item lookup is filtered by the new code and the
        /// description is refreshed from the lookup's Description column.
        /// </summary>
        private void luedtItemCode_Validated(object sender, EventArgs e) {
            AcceptEdit();
            this.myBomSubItemLookupEditBuilder.FilterItemCode(myItemBomEntity.ItemCode);

            if (this.luedtItemCode.EditValue != null) {
                txtDescription.EditValue = this.luedtItemCode.GetColumnValue("Description");
            }
        }


        /// <summary>
        /// Process Shortcut Key for this form
        /// </summary>
        private void FormItemBomEntry_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is set, so these keys reach the form before the focused control. Escape
            // always closes. F3 saves only with no modifier. Ctrl+Delete deletes and Ctrl+Insert
            // adds, then focuses the grid; Ctrl+Shift+Delete also counts as Ctrl+Delete because
            // only Control is tested there.
            if (e.KeyCode == Keys.Escape) {
                Close();
                return;
            } else if ((e.Shift == false) && (e.Control == false) && (e.Alt == false)) {
                if (e.KeyCode == Keys.F3) {
                    sbtnSave.PerformClick();
                    e.Handled = true;
                    return; // indicate that you handled this keystroke
                }
            } else if (e.Control) {
                if (e.KeyCode == Keys.Delete) {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                    return; // indicate that you handled this keystroke
                } else if (e.KeyCode == Keys.Insert) {
                    sbtnAdd.PerformClick();
                    this.gridctrSubItemBom.Focus();
                    e.Handled = true;
                    return; // indicate that you handled this keystroke
                }
            }
        }

        /// <summary>
        /// Keeps the delete button in step with the grid after rows are added, removed or copied.
        /// </summary>
        private void gvSubItemBom_RowCountChanged(object sender, EventArgs e) {
            SetDeleteControlState();
        }

        /// <summary>
        /// Delete is enabled only while the grid shows at least one row; Load also calls this for
        /// the initial state.
        /// </summary>
        private void SetDeleteControlState() {
            if (gvSubItemBom.RowCount > 0) {
                sbtnDelete.Enabled = true;
            } else {
                sbtnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Reorders the focused detail row through the shared grid utility; no AcceptEdit runs
        /// first.
        /// </summary>
        private void sbtnSubBomUp_Click(object sender, EventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gvSubItemBom);
        }

        private void sbtnSubBomDown_Click(object sender, EventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gvSubItemBom);
        }

        /// <summary>
        /// Fills the description as soon as a code is picked, before validation; the read-only
        /// txtDescription is bound to the Description field.
        /// </summary>
        private void luedtItemCode_EditValueChanged(object sender, EventArgs e) {
            if (this.luedtItemCode.EditValue != null) {
                txtDescription.EditValue = this.luedtItemCode.GetColumnValue("Description");
            }
        }

        /// <summary>
        /// Opens the copy dialog for the current item code. Only an OK result copies the chosen BOM
        /// into this entity, and the using block disposes the dialog either way.
        /// </summary>
        private void barButtonItemCopyFromOtherBom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            this.AcceptEdit();
            using (OldItem.FormCopyBOM frm = new OldItem.FormCopyBOM(this.myItemBomEntity.ItemCode, this.myDBSetting)) {
                if (frm.ShowDialog(this) == DialogResult.OK) {
                    this.myItemBomEntity.CopyBomFromItem(frm.SubItemCode);
                }
            }
        }

        /// <summary>
        /// Returns when no data row is focused. The sender is the grid's in-place lookup editor,
        /// and its Description column is written into SubItemDesc, the field shown by the read-only
        /// description column.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemBom_EditValueChanged(object sender, EventArgs e) {
            if (this.gvSubItemBom.FocusedRowHandle < 0) {
                return;
            }
            DevExpress.XtraEditors.LookUpEdit lkup = (DevExpress.XtraEditors.LookUpEdit)sender;
            this.gvSubItemBom.GetDataRow(this.gvSubItemBom.FocusedRowHandle)["SubItemDesc"] = lkup.GetColumnValue("Description");
        }

        #region FormEvent Handling

        /// <summary>
        /// Passed to the form-level and entity-level script hooks. Gives scripts the form, the
        /// header panel, the grid, both data tables and the DB setting by reference, so a script's
        /// changes reach the live form and data.
        /// </summary>
        public class FormEventArgs {
            protected FormItemBomEntry myForm;
            protected ItemBomEntity myEntity;

            public FormEventArgs(FormItemBomEntry form, ItemBomEntity entity) {
                this.myForm = form;
                this.myEntity = entity;
            }

            public FormItemBomEntry Form {
                get { return myForm; }
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel {
                get { return myForm.panelControl1; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.gridctrSubItemBom; }
            }

            public ItemBomEntity ItemBomEntity {
                get { return myEntity; }
            }

            public DataTable MasterTable {
                get { return myEntity.ItemBomTable; }
            }

            public DataTable DetailTable {
                get { return myEntity.SubItemBomTable; }
            }

            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed as the argument for the OnFormInitialize hook; RunMethod receives this type
        /// together with the hook name.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormItemBomEntry form, ItemBomEntity entity)
                : base(form, entity) {
            }
        }

        /// <summary>
        /// Passed as the argument for the OnDataBinding hook, which runs at the end of DataBinding
        /// in the constructor.
        /// </summary>
        public class FormDataBindingEventArgs : FormEventArgs {
            public FormDataBindingEventArgs(FormItemBomEntry form, ItemBomEntity entity)
                : base(form, entity) {
            }
        }

        /// <summary>
        /// Passed as the argument for the OnFormClosed hook, which runs only when the close was not
        /// cancelled and before CleanUp.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormItemBomEntry form, ItemBomEntity entity)
                : base(form, entity) {
            }
        }
        #endregion
    }
}
