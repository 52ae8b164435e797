/*
 * Provides the edit dialog for one item group record. Its text and lookup editors are data-bound
 * to the entity's ItemGroupTable, so typing changes the table row and the entity saves it. The
 * constructor binds the data first. When the GL or POS account module is enabled, it builds
 * account lookups for the posting tab; otherwise it hides that tab. OK validates the code and,
 * with GL on, five required posting accounts before saving, and closing offers to save pending
 * changes. On initialize, show and close it runs the same named method first on the form's script
 * object and then on the entity's, passing args nested in this form that expose its header panel,
 * tab control and DBSetting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using DevExpress.XtraEditors;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.Stock.ItemGroup {
	public class FormItemGroupEdit : DevExpress.XtraEditors.XtraForm {
		// class members
		private ItemGroupEntity myItemGroupEntity;
		/// <summary>
		/// True when either the GL or the POS account module is enabled. It decides whether the
		/// account lookup builders exist, whether they are refreshed on activation and whether
		/// accounts are checked on OK.
		/// </summary>
		private bool myGLEnabled;
		/// <summary>
		/// Script object created for the "ItemGroupEditForm" name. Its hooks always run before the
		/// matching hooks of the entity's own script object.
		/// </summary>
		private ScriptObject myScriptObject;
        /// <summary>
        /// One builder per account lookup. They stay null when myGLEnabled is false, so each use of
        /// them is guarded by that flag.
        /// </summary>
        private NormalAccountLookupEditBuilder mySalesAccountLookupEdit;
        private NormalAccountLookupEditBuilder myCashSaleAccountLookupEdit;
        private NormalAccountLookupEditBuilder mySalesReturnAccountLookupEdit;
        private NormalAccountLookupEditBuilder mySalesDiscountAccountLookupEdit;
        private NormalAccountLookupEditBuilder myPurchaseAccountLookupEdit;
        private NormalAccountLookupEditBuilder myPurchaseReturnAccountLookupEdit;
        private NormalAccountLookupEditBuilder myPurchaseDiscountAccountLookupEdit;
        private BalanceStockAccountLookupEditBuilder myBalanceStockAccountLookupEdit;
        /// <summary>
        /// Taken from the entity's command, and assigned only after BindingData has already run.
        /// </summary>
        private DBSetting myDBSetting;

        private System.ComponentModel.IContainer components;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private DevExpress.XtraEditors.LookUpEdit luedtBalanceStockCode;
        private DevExpress.XtraEditors.LookUpEdit luedtCashSalesCode;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseCode;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseDiscountCode;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseReturnCode;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesCode;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesDiscountCode;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesReturnCode;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.SimpleButton sbtnLoadDefaultAccounts;
        private DevExpress.XtraEditors.TextEdit txteditItemGroup;
        private DevExpress.XtraEditors.TextEdit txtedtDesc2;
        private DevExpress.XtraEditors.TextEdit txtedtDescription;
        private DevExpress.XtraEditors.TextEdit txtedtShortCode;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPagePostingAccounts;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCashSalesCode;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblItemGroup;
        private System.Windows.Forms.Label lblPurchaseCode;
        private System.Windows.Forms.Label lblPurchaseReturnCode;
        private System.Windows.Forms.Label lblSalesCode;
        private System.Windows.Forms.Label lblSalesDiscountCode;
        private System.Windows.Forms.Label lblSalesReturnCode;

		// constructor
		public FormItemGroupEdit(ItemGroupEntity entity) {
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myScriptObject = ScriptManager.CreateObject(entity.Command.DBSetting, "ItemGroupEditForm");

			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myItemGroupEntity = entity;

			// BindingData runs before myDBSetting is assigned, which is why it reads the setting
			// from the entity's command and not from the field.
			BindingData();

            myDBSetting = entity.Command.DBSetting;

            //-- GL related controls
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Either module is enough to need posting accounts. With both off, the posting tab is
            // hidden and the OK handler skips the account checks.
            myGLEnabled = controller.GL.Enable || controller.POSAccount.Enable ;
            if (myGLEnabled)
            {
                // Each builder sets up the lookup's Properties for this DBSetting. The same
                // builder instance is kept so the Activated handler can refresh that lookup later.
                mySalesAccountLookupEdit = new NormalAccountLookupEditBuilder();
                mySalesAccountLookupEdit.BuildLookupEdit(luedtSalesCode.Properties, myDBSetting);

                myCashSaleAccountLookupEdit = new NormalAccountLookupEditBuilder();
                myCashSaleAccountLookupEdit.BuildLookupEdit(luedtCashSalesCode.Properties, myDBSetting);

                mySalesReturnAccountLookupEdit = new NormalAccountLookupEditBuilder();
                mySalesReturnAccountLookupEdit.BuildLookupEdit(luedtSalesReturnCode.Properties, myDBSetting);

                mySalesDiscountAccountLookupEdit = new NormalAccountLookupEditBuilder();
                mySalesDiscountAccountLookupEdit.BuildLookupEdit(luedtSalesDiscountCode.Properties, myDBSetting);

                myPurchaseAccountLookupEdit = new NormalAccountLookupEditBuilder();
                myPurchaseAccountLookupEdit.BuildLookupEdit(luedtPurchaseCode.Properties, myDBSetting);

                myPurchaseReturnAccountLookupEdit = new NormalAccountLookupEditBuilder();
                myPurchaseReturnAccountLookupEdit.BuildLookupEdit(luedtPurchaseReturnCode.Properties, myDBSetting);

                myPurchaseDiscountAccountLookupEdit = new NormalAccountLookupEditBuilder();
                myPurchaseDiscountAccountLookupEdit.BuildLookupEdit(luedtPurchaseDiscountCode.Properties, myDBSetting);

                myBalanceStockAccountLookupEdit = new BalanceStockAccountLookupEditBuilder();
                myBalanceStockAccountLookupEdit.BuildLookupEdit(luedtBalanceStockCode.Properties, myDBSetting);

                // Discount and balance stock accounts may be left empty, which matches the OK
                // handler requiring only the other five accounts.
                LookupEditBuilderEx.SetAllowNullInput(luedtSalesDiscountCode);
                LookupEditBuilderEx.SetAllowNullInput(luedtPurchaseDiscountCode);
                LookupEditBuilderEx.SetAllowNullInput(luedtBalanceStockCode);
            }
            else
            {
                this.tabPagePostingAccounts.PageVisible = false;
            }
            //-- GL related controls

            InitFormControls();

            memoEdtNote.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Group_Maintenance.htm");

            // One args instance goes first to the form script, then to the entity script, so
            // anything the first changes on the form or entity is already in place for the second.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this, entity);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
            entity.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		// private functions
		private void BindingData() {
			// Every binding uses this same table with no data member, so they share one binding
			// manager and stay on the same row. EndCurrentEdit depends on this.
			DataTable table = myItemGroupEntity.ItemGroupTable;
			txteditItemGroup.DataBindings.Clear();
			txteditItemGroup.DataBindings.Add(new Binding("EditValue", table, "ItemGroup"));

			txtedtShortCode.DataBindings.Clear();
			txtedtShortCode.DataBindings.Add(new Binding("EditValue", table, "ShortCode"));

			txtedtDescription.DataBindings.Clear();
			txtedtDescription.DataBindings.Add(new Binding("EditValue", table, "Description"));

            this.txtedtDesc2.DataBindings.Clear();
            this.txtedtDesc2.DataBindings.Add(new Binding("EditValue", table, "Desc2"));

			memoEdtNote.DataBindings.Clear();
			// The note is bound through the memo's rtf property, not EditValue like the other
			// editors.
			memoEdtNote.DataBindings.Add(new Binding("rtf", table, "Note"));

            luedtSalesCode.DataBindings.Clear();
            luedtSalesCode.DataBindings.Add(new Binding("EditValue", table, "SalesCode"));

            luedtCashSalesCode.DataBindings.Clear();
            luedtCashSalesCode.DataBindings.Add(new Binding("EditValue", table, "CashSalesCode"));
  
            luedtSalesReturnCode.DataBindings.Clear();
            luedtSalesReturnCode.DataBindings.Add(new Binding("EditValue", table, "SalesReturnCode"));

            luedtSalesDiscountCode.DataBindings.Clear();
            luedtSalesDiscountCode.DataBindings.Add(new Binding("EditValue", table, "SalesDiscountCode"));

            luedtPurchaseCode.DataBindings.Clear();
            luedtPurchaseCode.DataBindings.Add(new Binding("EditValue", table, "PurchaseCode"));

            luedtPurchaseReturnCode.DataBindings.Clear();
            luedtPurchaseReturnCode.DataBindings.Add(new Binding("EditValue", table, "PurchaseReturnCode"));

            luedtPurchaseDiscountCode.DataBindings.Clear();
            luedtPurchaseDiscountCode.DataBindings.Add(new Binding("EditValue", table, "PurchaseDiscountCode"));

            luedtBalanceStockCode.DataBindings.Clear();
            luedtBalanceStockCode.DataBindings.Add(new Binding("EditValue", table, "BalanceStockCode"));

            // Lets the UDF utility add its controls for the "ItemGroup" name to the tab control,
            // passing the same table the editors are bound to.
            UDFUtil util = new UDFUtil(this.myItemGroupEntity.Command.DBSetting);
            util.SetupTabControl(this.tabControl, "ItemGroup", table);
		}

         private void 
 InitFormControls()
        {
            // Applies the shared per-DBSetting control initialisation to this form's controls.
            FormControlUtil util = new FormControlUtil(this.myDBSetting);
            util.InitControls(this);
        }

		/// <summary>
		/// Returns false after showing the message when the entity throws AppException. Other
		/// exception types are not caught and reach the caller.
		/// </summary>
		private bool Save() {
			try {
				myItemGroupEntity.Save();
			} catch (AppException exception) {
				AppMessage.ShowErrorMessage(exception.Message);
				return false;
			}
			return true;
		}

        private void EndCurrentEdit()
        {
            // Commits values still pending in any bound editor to the table row, because the
            // shared binding manager covers all of them. Without it the field being typed in could
            // be missed by the checks and the save.
            this.txteditItemGroup.BindingManager.EndCurrentEdit();
        }

		// eventhandlers
		private void myOKButton_Click(object sender, EventArgs e) {

            // Must run first so the checks below read the values the user just typed.
            this.EndCurrentEdit();

            // A null or empty code stops here. Setting DialogResult to None replaces the OK result
            // the button preset, so the dialog stays open.
            if (myItemGroupEntity.ItemGroup == null
                || myItemGroupEntity.ItemGroup.ToString().Length == 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(ItemGroupStringId.ShowMessage_StockGroupCode));
                this.DialogResult = DialogResult.None;
                this.txteditItemGroup.Focus();
                return;
            }

            if (this.myGLEnabled)
            {
                // Required accounts are checked in screen order. The first one still DBNull gets
                // its message and focus, and the rest are not checked on this click.
                if (this.myItemGroupEntity.SalesCode == DBNull.Value)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ItemGroupStringId.ShowMessage_SalesAccountCode));
                    this.DialogResult = DialogResult.None;
                    this.luedtSalesCode.Focus();
                    return;
                }
                if (this.myItemGroupEntity.CashSalesCode == DBNull.Value)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ItemGroupStringId.ShowMessage_CashSalesAccountCode));
                    this.DialogResult = DialogResult.None;
                    this.luedtCashSalesCode.Focus();
                    return;
                }
                if (this.myItemGroupEntity.SalesReturnCode == DBNull.Value)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ItemGroupStringId.ShowMessage_SalesReturnAccountCode));
                    this.DialogResult = DialogResult.None;
                    this.luedtSalesReturnCode.Focus();
                    return;
                }
                if (this.myItemGroupEntity.PurchaseCode == DBNull.Value)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ItemGroupStringId.ShowMessage_PurchaseAccountCode));
                    this.DialogResult = DialogResult.None;
                    this.luedtPurchaseCode.Focus();
                    return;
                }
                if (this.myItemGroupEntity.PurchaseReturnCode == DBNull.Value)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ItemGroupStringId.ShowMessage_PurchaseReturnAccountCode));
                    this.DialogResult = DialogResult.None;
                    this.luedtPurchaseReturnCode.Focus();
                    return;
                }
            }
           
			// On a failed save the error has already been shown and the dialog stays open. On
			// success the button's OK result closes the form, which still passes through the
			// Closing handler.
			if (Save())
            {
            }
            else
            {
				this.DialogResult = DialogResult.None;
            }
		}

		/// <summary>
		/// Runs each time the form becomes active, so focus returns to the code editor and the
		/// account lookups are refreshed through their builders.
		/// </summary>
		private void DialogItemGroupMaintenance_Activated(object sender, EventArgs e) {
			this.txteditItemGroup.Focus();

            if (this.myGLEnabled)
            {
                mySalesAccountLookupEdit.Refresh(luedtSalesCode.Properties);
                myCashSaleAccountLookupEdit.Refresh(luedtCashSalesCode.Properties);
                mySalesReturnAccountLookupEdit.Refresh(luedtSalesReturnCode.Properties);
                mySalesDiscountAccountLookupEdit.Refresh(luedtSalesDiscountCode.Properties);
                myPurchaseAccountLookupEdit.Refresh(luedtPurchaseCode.Properties);
                myPurchaseDiscountAccountLookupEdit.Refresh(luedtPurchaseDiscountCode.Properties);
                myPurchaseReturnAccountLookupEdit.Refresh(luedtPurchaseReturnCode.Properties);
            }
		}

		private void myCancelButton_Click(object sender, EventArgs e) {
			// Close raises Closing, where unsaved changes are offered for saving.
			this.Close();
		}

		private void FormItemGroupEdit_Closing(object sender, CancelEventArgs e) {

            // Commits pending edits so IsModified reflects the latest typing.
            this.EndCurrentEdit();

            // Only a modified record with a non-empty code prompts. Cancel keeps the form open,
            // Yes saves and keeps it open if saving fails, and No closes without saving.
            if (myItemGroupEntity.IsModified && myItemGroupEntity.ItemGroup.ToString().Length > 0) {
                
				DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
				if (result == DialogResult.Cancel) {
					e.Cancel = true;
				} else if (result == DialogResult.Yes) {
					if (!Save()) e.Cancel = true;
				}
			} 
            
            // Close hooks run only when the close actually goes ahead: form script first, then
            // entity script.
            if (!e.Cancel) {

                FormClosedEventArgs args = new FormClosedEventArgs(this, this.myItemGroupEntity);
                this.myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myItemGroupEntity.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });               
            }
		}
        
		private void sbtnLoadDefaultAccounts_Click(object sender, EventArgs e) {
			// Asks the entity to load its default accounts. Values it writes to the bound table
			// columns show up in the lookups through their bindings.
			myItemGroupEntity.LoadDefaultAccounts();
		}

        private void FormItemGroupEdit_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, so the show hooks run only on the
            // change to visible.
            if (this.Visible)
            {
                FormShowEventArgs args = new FormShowEventArgs(this, this.myItemGroupEntity);
                this.myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });

                myItemGroupEntity.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
        }


        #region Clean up any resources being used.
        /// <summary>
        /// Disposes the designer's component container only when disposing is true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemGroupEdit));
            this.lblItemGroup = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.lblSalesCode = new System.Windows.Forms.Label();
            this.lblCashSalesCode = new System.Windows.Forms.Label();
            this.lblSalesReturnCode = new System.Windows.Forms.Label();
            this.lblSalesDiscountCode = new System.Windows.Forms.Label();
            this.lblPurchaseCode = new System.Windows.Forms.Label();
            this.lblPurchaseReturnCode = new System.Windows.Forms.Label();
            this.txteditItemGroup = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.luedtSalesCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtCashSalesCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtSalesReturnCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtSalesDiscountCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtPurchaseCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtPurchaseReturnCode = new DevExpress.XtraEditors.LookUpEdit();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.luedtPurchaseDiscountCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPagePostingAccounts = new DevExpress.XtraTab.XtraTabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.luedtBalanceStockCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.sbtnLoadDefaultAccounts = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.txtedtShortCode = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txteditItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCashSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesReturnCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesDiscountCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseReturnCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseDiscountCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPagePostingAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtBalanceStockCode.Properties)).BeginInit();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtShortCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblItemGroup
            // 
            resources.ApplyResources(this.lblItemGroup, "lblItemGroup");
            this.lblItemGroup.Name = "lblItemGroup";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.myOKButton);
            this.panel2.Controls.Add(this.myCancelButton);
            this.panel2.Name = "panel2";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // lblSalesCode
            // 
            resources.ApplyResources(this.lblSalesCode, "lblSalesCode");
            this.lblSalesCode.Name = "lblSalesCode";
            // 
            // lblCashSalesCode
            // 
            resources.ApplyResources(this.lblCashSalesCode, "lblCashSalesCode");
            this.lblCashSalesCode.Name = "lblCashSalesCode";
            // 
            // lblSalesReturnCode
            // 
            resources.ApplyResources(this.lblSalesReturnCode, "lblSalesReturnCode");
            this.lblSalesReturnCode.Name = "lblSalesReturnCode";
            // 
            // lblSalesDiscountCode
            // 
            resources.ApplyResources(this.lblSalesDiscountCode, "lblSalesDiscountCode");
            this.lblSalesDiscountCode.Name = "lblSalesDiscountCode";
            // 
            // lblPurchaseCode
            // 
            resources.ApplyResources(this.lblPurchaseCode, "lblPurchaseCode");
            this.lblPurchaseCode.Name = "lblPurchaseCode";
            // 
            // lblPurchaseReturnCode
            // 
            resources.ApplyResources(this.lblPurchaseReturnCode, "lblPurchaseReturnCode");
            this.lblPurchaseReturnCode.Name = "lblPurchaseReturnCode";
            // 
            // txteditItemGroup
            // 
            resources.ApplyResources(this.txteditItemGroup, "txteditItemGroup");
            this.txteditItemGroup.Name = "txteditItemGroup";
            this.txteditItemGroup.Properties.AccessibleDescription = resources.GetString("txteditItemGroup.Properties.AccessibleDescription");
            this.txteditItemGroup.Properties.AccessibleName = resources.GetString("txteditItemGroup.Properties.AccessibleName");
            this.txteditItemGroup.Properties.AutoHeight = ((bool)(resources.GetObject("txteditItemGroup.Properties.AutoHeight")));
            this.txteditItemGroup.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txteditItemGroup.Properties.Mask.AutoComplete")));
            this.txteditItemGroup.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txteditItemGroup.Properties.Mask.BeepOnError")));
            this.txteditItemGroup.Properties.Mask.EditMask = resources.GetString("txteditItemGroup.Properties.Mask.EditMask");
            this.txteditItemGroup.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txteditItemGroup.Properties.Mask.IgnoreMaskBlank")));
            this.txteditItemGroup.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txteditItemGroup.Properties.Mask.MaskType")));
            this.txteditItemGroup.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txteditItemGroup.Properties.Mask.PlaceHolder")));
            this.txteditItemGroup.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txteditItemGroup.Properties.Mask.SaveLiteral")));
            this.txteditItemGroup.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txteditItemGroup.Properties.Mask.ShowPlaceHolders")));
            this.txteditItemGroup.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txteditItemGroup.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txteditItemGroup.Properties.NullValuePrompt = resources.GetString("txteditItemGroup.Properties.NullValuePrompt");
            this.txteditItemGroup.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txteditItemGroup.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtedtDescription
            // 
            resources.ApplyResources(this.txtedtDescription, "txtedtDescription");
            this.txtedtDescription.Name = "txtedtDescription";
            this.txtedtDescription.Properties.AccessibleDescription = resources.GetString("txtedtDescription.Properties.AccessibleDescription");
            this.txtedtDescription.Properties.AccessibleName = resources.GetString("txtedtDescription.Properties.AccessibleName");
            this.txtedtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDescription.Properties.AutoHeight")));
            this.txtedtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDescription.Properties.Mask.AutoComplete")));
            this.txtedtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.BeepOnError")));
            this.txtedtDescription.Properties.Mask.EditMask = resources.GetString("txtedtDescription.Properties.Mask.EditMask");
            this.txtedtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDescription.Properties.Mask.MaskType")));
            this.txtedtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDescription.Properties.Mask.PlaceHolder")));
            this.txtedtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.SaveLiteral")));
            this.txtedtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDescription.Properties.NullValuePrompt = resources.GetString("txtedtDescription.Properties.NullValuePrompt");
            this.txtedtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtedtDesc2
            // 
            resources.ApplyResources(this.txtedtDesc2, "txtedtDesc2");
            this.txtedtDesc2.Name = "txtedtDesc2";
            this.txtedtDesc2.Properties.AccessibleDescription = resources.GetString("txtedtDesc2.Properties.AccessibleDescription");
            this.txtedtDesc2.Properties.AccessibleName = resources.GetString("txtedtDesc2.Properties.AccessibleName");
            this.txtedtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc2.Properties.AutoHeight")));
            this.txtedtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc2.Properties.Mask.AutoComplete")));
            this.txtedtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.BeepOnError")));
            this.txtedtDesc2.Properties.Mask.EditMask = resources.GetString("txtedtDesc2.Properties.Mask.EditMask");
            this.txtedtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc2.Properties.Mask.MaskType")));
            this.txtedtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc2.Properties.Mask.PlaceHolder")));
            this.txtedtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.SaveLiteral")));
            this.txtedtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc2.Properties.NullValuePrompt = resources.GetString("txtedtDesc2.Properties.NullValuePrompt");
            this.txtedtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtSalesCode
            // 
            resources.ApplyResources(this.luedtSalesCode, "luedtSalesCode");
            this.luedtSalesCode.Name = "luedtSalesCode";
            this.luedtSalesCode.Properties.AccessibleDescription = resources.GetString("luedtSalesCode.Properties.AccessibleDescription");
            this.luedtSalesCode.Properties.AccessibleName = resources.GetString("luedtSalesCode.Properties.AccessibleName");
            this.luedtSalesCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesCode.Properties.AutoHeight")));
            this.luedtSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesCode.Properties.Buttons"))))});
            this.luedtSalesCode.Properties.NullValuePrompt = resources.GetString("luedtSalesCode.Properties.NullValuePrompt");
            this.luedtSalesCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtCashSalesCode
            // 
            resources.ApplyResources(this.luedtCashSalesCode, "luedtCashSalesCode");
            this.luedtCashSalesCode.Name = "luedtCashSalesCode";
            this.luedtCashSalesCode.Properties.AccessibleDescription = resources.GetString("luedtCashSalesCode.Properties.AccessibleDescription");
            this.luedtCashSalesCode.Properties.AccessibleName = resources.GetString("luedtCashSalesCode.Properties.AccessibleName");
            this.luedtCashSalesCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtCashSalesCode.Properties.AutoHeight")));
            this.luedtCashSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCashSalesCode.Properties.Buttons"))))});
            this.luedtCashSalesCode.Properties.NullValuePrompt = resources.GetString("luedtCashSalesCode.Properties.NullValuePrompt");
            this.luedtCashSalesCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtCashSalesCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtSalesReturnCode
            // 
            resources.ApplyResources(this.luedtSalesReturnCode, "luedtSalesReturnCode");
            this.luedtSalesReturnCode.Name = "luedtSalesReturnCode";
            this.luedtSalesReturnCode.Properties.AccessibleDescription = resources.GetString("luedtSalesReturnCode.Properties.AccessibleDescription");
            this.luedtSalesReturnCode.Properties.AccessibleName = resources.GetString("luedtSalesReturnCode.Properties.AccessibleName");
            this.luedtSalesReturnCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesReturnCode.Properties.AutoHeight")));
            this.luedtSalesReturnCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesReturnCode.Properties.Buttons"))))});
            this.luedtSalesReturnCode.Properties.NullValuePrompt = resources.GetString("luedtSalesReturnCode.Properties.NullValuePrompt");
            this.luedtSalesReturnCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesReturnCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtSalesDiscountCode
            // 
            resources.ApplyResources(this.luedtSalesDiscountCode, "luedtSalesDiscountCode");
            this.luedtSalesDiscountCode.Name = "luedtSalesDiscountCode";
            this.luedtSalesDiscountCode.Properties.AccessibleDescription = resources.GetString("luedtSalesDiscountCode.Properties.AccessibleDescription");
            this.luedtSalesDiscountCode.Properties.AccessibleName = resources.GetString("luedtSalesDiscountCode.Properties.AccessibleName");
            this.luedtSalesDiscountCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtSalesDiscountCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesDiscountCode.Properties.AutoHeight")));
            this.luedtSalesDiscountCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesDiscountCode.Properties.Buttons"))))});
            this.luedtSalesDiscountCode.Properties.NullValuePrompt = resources.GetString("luedtSalesDiscountCode.Properties.NullValuePrompt");
            this.luedtSalesDiscountCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesDiscountCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtPurchaseCode
            // 
            resources.ApplyResources(this.luedtPurchaseCode, "luedtPurchaseCode");
            this.luedtPurchaseCode.Name = "luedtPurchaseCode";
            this.luedtPurchaseCode.Properties.AccessibleDescription = resources.GetString("luedtPurchaseCode.Properties.AccessibleDescription");
            this.luedtPurchaseCode.Properties.AccessibleName = resources.GetString("luedtPurchaseCode.Properties.AccessibleName");
            this.luedtPurchaseCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseCode.Properties.AutoHeight")));
            this.luedtPurchaseCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseCode.Properties.Buttons"))))});
            this.luedtPurchaseCode.Properties.NullValuePrompt = resources.GetString("luedtPurchaseCode.Properties.NullValuePrompt");
            this.luedtPurchaseCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtPurchaseReturnCode
            // 
            resources.ApplyResources(this.luedtPurchaseReturnCode, "luedtPurchaseReturnCode");
            this.luedtPurchaseReturnCode.Name = "luedtPurchaseReturnCode";
            this.luedtPurchaseReturnCode.Properties.AccessibleDescription = resources.GetString("luedtPurchaseReturnCode.Properties.AccessibleDescription");
            this.luedtPurchaseReturnCode.Properties.AccessibleName = resources.GetString("luedtPurchaseReturnCode.Properties.AccessibleName");
            this.luedtPurchaseReturnCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseReturnCode.Properties.AutoHeight")));
            this.luedtPurchaseReturnCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseReturnCode.Properties.Buttons"))))});
            this.luedtPurchaseReturnCode.Properties.NullValuePrompt = resources.GetString("luedtPurchaseReturnCode.Properties.NullValuePrompt");
            this.luedtPurchaseReturnCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseReturnCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
            // 
            // luedtPurchaseDiscountCode
            // 
            resources.ApplyResources(this.luedtPurchaseDiscountCode, "luedtPurchaseDiscountCode");
            this.luedtPurchaseDiscountCode.Name = "luedtPurchaseDiscountCode";
            this.luedtPurchaseDiscountCode.Properties.AccessibleDescription = resources.GetString("luedtPurchaseDiscountCode.Properties.AccessibleDescription");
            this.luedtPurchaseDiscountCode.Properties.AccessibleName = resources.GetString("luedtPurchaseDiscountCode.Properties.AccessibleName");
            this.luedtPurchaseDiscountCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtPurchaseDiscountCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseDiscountCode.Properties.AutoHeight")));
            this.luedtPurchaseDiscountCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseDiscountCode.Properties.Buttons"))))});
            this.luedtPurchaseDiscountCode.Properties.NullValuePrompt = resources.GetString("luedtPurchaseDiscountCode.Properties.NullValuePrompt");
            this.luedtPurchaseDiscountCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseDiscountCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl);
            this.panelControl1.Controls.Add(this.txtedtShortCode);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.txtedtDesc2);
            this.panelControl1.Controls.Add(this.txtedtDescription);
            this.panelControl1.Controls.Add(this.txteditItemGroup);
            this.panelControl1.Controls.Add(this.lblDescription);
            this.panelControl1.Controls.Add(this.lblItemGroup);
            this.panelControl1.Name = "panelControl1";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPagePostingAccounts;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPagePostingAccounts,
            this.tabPageNote});
            // 
            // tabPagePostingAccounts
            // 
            resources.ApplyResources(this.tabPagePostingAccounts, "tabPagePostingAccounts");
            this.tabPagePostingAccounts.Controls.Add(this.label5);
            this.tabPagePostingAccounts.Controls.Add(this.label4);
            this.tabPagePostingAccounts.Controls.Add(this.luedtBalanceStockCode);
            this.tabPagePostingAccounts.Controls.Add(this.label3);
            this.tabPagePostingAccounts.Controls.Add(this.sbtnLoadDefaultAccounts);
            this.tabPagePostingAccounts.Controls.Add(this.luedtSalesCode);
            this.tabPagePostingAccounts.Controls.Add(this.luedtCashSalesCode);
            this.tabPagePostingAccounts.Controls.Add(this.luedtSalesReturnCode);
            this.tabPagePostingAccounts.Controls.Add(this.luedtSalesDiscountCode);
            this.tabPagePostingAccounts.Controls.Add(this.lblSalesCode);
            this.tabPagePostingAccounts.Controls.Add(this.lblCashSalesCode);
            this.tabPagePostingAccounts.Controls.Add(this.lblSalesReturnCode);
            this.tabPagePostingAccounts.Controls.Add(this.lblSalesDiscountCode);
            this.tabPagePostingAccounts.Controls.Add(this.luedtPurchaseReturnCode);
            this.tabPagePostingAccounts.Controls.Add(this.luedtPurchaseCode);
            this.tabPagePostingAccounts.Controls.Add(this.lblPurchaseCode);
            this.tabPagePostingAccounts.Controls.Add(this.lblPurchaseReturnCode);
            this.tabPagePostingAccounts.Controls.Add(this.luedtPurchaseDiscountCode);
            this.tabPagePostingAccounts.Controls.Add(this.label1);
            this.tabPagePostingAccounts.Name = "tabPagePostingAccounts";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.MediumBlue;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.MediumBlue;
            this.label4.Name = "label4";
            // 
            // luedtBalanceStockCode
            // 
            resources.ApplyResources(this.luedtBalanceStockCode, "luedtBalanceStockCode");
            this.luedtBalanceStockCode.Name = "luedtBalanceStockCode";
            this.luedtBalanceStockCode.Properties.AccessibleDescription = resources.GetString("luedtBalanceStockCode.Properties.AccessibleDescription");
            this.luedtBalanceStockCode.Properties.AccessibleName = resources.GetString("luedtBalanceStockCode.Properties.AccessibleName");
            this.luedtBalanceStockCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtBalanceStockCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtBalanceStockCode.Properties.AutoHeight")));
            this.luedtBalanceStockCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtBalanceStockCode.Properties.Buttons"))))});
            this.luedtBalanceStockCode.Properties.NullValuePrompt = resources.GetString("luedtBalanceStockCode.Properties.NullValuePrompt");
            this.luedtBalanceStockCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtBalanceStockCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // sbtnLoadDefaultAccounts
            // 
            resources.ApplyResources(this.sbtnLoadDefaultAccounts, "sbtnLoadDefaultAccounts");
            this.sbtnLoadDefaultAccounts.Name = "sbtnLoadDefaultAccounts";
            this.sbtnLoadDefaultAccounts.Click += new System.EventHandler(this.sbtnLoadDefaultAccounts_Click);
            // 
            // tabPageNote
            // 
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            this.tabPageNote.Controls.Add(this.memoEdtNote);
            this.tabPageNote.Name = "tabPageNote";
            // 
            // txtedtShortCode
            // 
            resources.ApplyResources(this.txtedtShortCode, "txtedtShortCode");
            this.txtedtShortCode.Name = "txtedtShortCode";
            this.txtedtShortCode.Properties.AccessibleDescription = resources.GetString("txtedtShortCode.Properties.AccessibleDescription");
            this.txtedtShortCode.Properties.AccessibleName = resources.GetString("txtedtShortCode.Properties.AccessibleName");
            this.txtedtShortCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtShortCode.Properties.AutoHeight")));
            this.txtedtShortCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtShortCode.Properties.Mask.AutoComplete")));
            this.txtedtShortCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.BeepOnError")));
            this.txtedtShortCode.Properties.Mask.EditMask = resources.GetString("txtedtShortCode.Properties.Mask.EditMask");
            this.txtedtShortCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtShortCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtShortCode.Properties.Mask.MaskType")));
            this.txtedtShortCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtShortCode.Properties.Mask.PlaceHolder")));
            this.txtedtShortCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.SaveLiteral")));
            this.txtedtShortCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.ShowPlaceHolders")));
            this.txtedtShortCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtShortCode.Properties.NullValuePrompt = resources.GetString("txtedtShortCode.Properties.NullValuePrompt");
            this.txtedtShortCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtShortCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormItemGroupEdit
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemGroupEdit";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogItemGroupMaintenance_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormItemGroupEdit_Closing);
            this.VisibleChanged += new System.EventHandler(this.FormItemGroupEdit_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txteditItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCashSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesReturnCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesDiscountCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseReturnCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseDiscountCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPagePostingAccounts.ResumeLayout(false);
            this.tabPagePostingAccounts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtBalanceStockCode.Properties)).EndInit();
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtShortCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

	#endregion
    /// <summary>
    /// Nested inside the form, so its getters can hand the form's private header panel, tab control
    /// and DBSetting to script code.
    /// </summary>
    public class FormEventArgs 
    {
        protected FormItemGroupEdit myForm;
        protected ItemGroupEntity myItemGroup;

        public FormEventArgs(FormItemGroupEdit form, ItemGroupEntity doc)
        {
            this.myForm = form;
            this.myItemGroup = doc;
        }

        public FormItemGroupEdit Form
        {
            get { return myForm; }
        }

        public PanelControl HeaderPanel
        {
            // This panel holds the code, short code and description editors together with the tab
            // control.
            get { return myForm.panelControl1; }
        }

        public DevExpress.XtraTab.XtraTabControl TabControl
        {
            // The tab control holds the posting accounts and note pages, plus whatever the UDF
            // setup in BindingData added.
            get { return myForm.tabControl; }
        }

        public ItemGroupEntity ItemGroup
        {
            get { return myItemGroup; }
        }

        public DataTable ItemGroupTable
        {
            get { return myItemGroup.ItemGroupTable; }
        }

        public DBSetting DBSetting
        {
            get { return myForm.myDBSetting; }
        }
    }

    /// <summary>
    /// Adds nothing to its base. Its own type is what the constructor passes in the Type array to
    /// RunMethod for "OnFormInitialize".
    /// </summary>
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(FormItemGroupEdit form, ItemGroupEntity doc) : base(form, doc)
        {
        }
    }

    /// <summary>
    /// Adds nothing to its base. Its own type is what the VisibleChanged handler passes in the Type
    /// array for "OnFormShow".
    /// </summary>
    public class FormShowEventArgs : FormEventArgs
    {
        public FormShowEventArgs(FormItemGroupEdit form, ItemGroupEntity doc) : base(form, doc)
        {
        }
    }

    /// <summary>
    /// Adds nothing to its base. Its own type is what the Closing handler passes in the Type array
    /// for "OnFormClosed".
    /// </summary>
    public class FormClosedEventArgs : FormItemGroupEdit.FormEventArgs
    {
        public FormClosedEventArgs(FormItemGroupEdit form, ItemGroupEntity doc)
            : base(form, doc)
        {
        }
    }

	}
}
