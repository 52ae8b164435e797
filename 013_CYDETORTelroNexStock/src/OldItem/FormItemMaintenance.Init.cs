/*
 * Sets up the stock item maintenance form and loads one item into it for create, edit or view. The
 * constructor checks its arguments, builds the controls and script object, then calls SetItem.
 * SetItem picks NewItem or EditViewItem from the maintenance object's BaseAction; both register
 * with the module controller and then run Form_Load. Form_Load binds data, sets up undo managers,
 * BOM cost, UDF tabs and the focused UOM's cost panel, and sets which buttons are enabled. The
 * form's own fields (myAction, myItemMaint, myDBSetting, myScriptObject) hold the state that all
 * of these steps read, so they must be set before SetItem runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Controller;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : XtraForm
    {
        /// <summary>
        /// Reads the code straight from the editor. If EditValue is null this throws rather than
        /// returning an empty string.
        /// </summary>
        internal string ItemCode { get { return txtItemCode.EditValue.ToString(); } }

        /// <summary>
        /// Convenience overload that uses a default edit option.
        /// </summary>
        public FormItemMaintenance(DBSetting dbSetting, StockItemMaintenance aItemMaint)
            : this(dbSetting, aItemMaint, new FormItemMaintenanceEditOption())
        { }

        /// <summary>
        /// The order of steps matters. myScriptObject and myUomBlinkTimer are created before
        /// SetItem because Form_Load, reached through SetItem, runs the script's OnDataBinding. The
        /// script's OnFormInitialize runs last, so it sees a fully bound form.
        /// </summary>
        public FormItemMaintenance(DBSetting dbSetting, StockItemMaintenance aItemMaint, FormItemMaintenanceEditOption editOption)
        {
            // All three arguments are required; a null one fails here, before any control is
            // created.
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            if (aItemMaint == null)
                throw new ArgumentNullException("aItemMaint");
            if (editOption == null)
                throw new ArgumentNullException("editOption");
            myEditOption = editOption;

            InitializeComponent();
            // Extra shared setup for the controls that InitializeComponent has just built.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The script object is created per database setting under the "OldItemEditForm" name
            // and is later used to raise OnDataBinding and OnFormInitialize.
            myScriptObject = TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "OldItemEditForm");
            // Fills the costing method dropdown with localized CostingMethod names, clearing any
            // designer items first so entries are not duplicated.
            cbEditCostingMethod.Properties.Items.Clear();
            cbEditCostingMethod.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CostingMethod)));
            Icon = Application.Icon;
            myDBSetting = dbSetting;
            myItemMaint = aItemMaint;
            // Asks the maintenance object to show a progress window when it recalculates stock
            // costing.
            myItemMaint.ShowRecalculateStockCostingProgressWindow = true;
            // Lets the serial number form ask the user to confirm when serial number counts do not
            // match the quantity.
            myItemMaint.ConfirmSerialNumberQuantityNotMatchEvent += TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            SetupLookUpEdit();
            SetCustomizeGridLayout();
            // The UOM blink timer ticks every 500 ms into TimerEventProcessor. It is only created
            // here; nothing in this part starts it.
            myUomBlinkTimer = new Timer();
            myUomBlinkTimer.Interval = 500;
            myUomBlinkTimer.Tick += TimerEventProcessor;
            // Loads the item. InitAccessRight runs after this, so access rights are applied on top
            // of the state that SetControlState has already set.
            SetItem();
            InitAccessRight();
            memoedtFurtDesc.SetDBSetting(myDBSetting);
            memoedtNote.SetDBSetting(myDBSetting);
            // Links F1 help to the item maintenance topic for this form.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Item_Maintenance.htm#stk002");
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, myItemMaint);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Prepares the form for a new item: sets the new and unsaved flags and the action, then
        /// loads. The caption is replaced later in Form_Load with the item code added.
        /// </summary>
        private void NewItem()
        {
            InitModuleController();
            myIsNew = true;
            myIsSaved = false;
            this.Text = Localizer.GetString(OldItemStringId.Code_NewStockItem);
            myAction = FormEntryAction.New;
            Form_Load();
        }

        /// <summary>
        /// Prepares the form for editing or viewing. The item code is locked because an existing
        /// item's key cannot change, and the editor's first button follows that lock.
        /// </summary>
        private void EditViewItem()
        {
            InitModuleController();
            myIsNew = false;
            myIsSaved = false;
            txtItemCode.Properties.ReadOnly = true;
            txtItemCode.Properties.Buttons[0].Enabled = !txtItemCode.Properties.ReadOnly;
            myAction = myItemMaint.BaseAction;
            // The caption starts with the action name, for example "View Stock Item".
            // SetControlState later relies on this prefix.
            this.Text = myAction + " " + Localizer.GetString(OldItemStringId.Code_StockItem);
            Form_Load();
        }

        /// <summary>
        /// Chooses the new or the edit/view path from BaseAction, then opens the UOM tab and its
        /// cost-and-price subtab. It marks the form as just loaded.
        /// </summary>
        private void SetItem()
        {
            if (myItemMaint.BaseAction == FormEntryAction.New)
                NewItem();
            else
                EditViewItem();
            this.tabCtrDtlItem.SelectedTabPage = tabUOM;
            this.tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
            isJustFormLoad = true;
        }

        /// <summary>
        /// Overload for the thread-start mechanism that supplies a default edit option.
        /// </summary>
        [StartThreadForm]
        private void StartForm(DBSetting aDBSetting, StockItemMaintenance aItemMaint)
        {
            StartForm(aDBSetting, aItemMaint, new FormItemMaintenanceEditOption());
        }

        /// <summary>
        /// Re-targets an existing form instance to another database setting and maintenance object,
        /// then reloads through SetItem. Unlike the constructor, it does not recreate the script
        /// object or the controls.
        /// </summary>
        [StartThreadForm]
        public void StartForm(DBSetting aDBSetting, StockItemMaintenance aItemMaint, FormItemMaintenanceEditOption editOption)
        {
            this.myEditOption = editOption;
            this.myDBSetting = aDBSetting;
            this.myItemMaint = aItemMaint;
            this.myItemMaint.ShowRecalculateStockCostingProgressWindow = true;
            myItemMaint.ConfirmSerialNumberQuantityNotMatchEvent += TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            SetItem();
        }

        #region Event Handling
        #region "Form Load Event"

        /// <summary>
        /// WinForms Load handler that runs once the form is shown. It re-applies the item code lock
        /// from myAction and refreshes control state and the serial number controls.
        /// </summary>
        private void FormItemMaintenance_Load(object sender, EventArgs e)
        {
            sbtnEdt.Visible = true;
            sbtnDel.Visible = true;
            sbtInactive.Visible = true;
            if (myAction == FormEntryAction.New)
            {
                txtItemCode.Properties.ReadOnly = false;
            }
            else
            {
                txtItemCode.Properties.ReadOnly = true;
            }
            txtItemCode.Properties.Buttons[0].Enabled = !txtItemCode.Properties.ReadOnly;
            SetControlState();
            ToggleSerialNoControl();
        }

        #endregion

        #region "Form Load/Form Control Method"

        /// <summary>
        /// The opening balance grid is forced to initialize before SetModuleFeature so its views
        /// exist when module features are applied. The form is then registered as a listener so
        /// later module changes reach InvokeModuleFeature.
        /// </summary>
        private void InitModuleController()
        {
            this.gridctrOBal.ForceInitialize();
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
        }

        /// <summary>
        /// Main load sequence shared by the new and edit/view paths. Binding comes first because
        /// the steps after it read the bound tables. The code always reads ItemTable.Rows[0], so it
        /// expects the maintenance object to hold exactly one item row.
        /// </summary>
        private void Form_Load()
        {
            BindDataControl();
            InitFormControls();
            SetBOMCost();
            SetUndoFunction();
            LoadImg();

            if (myAction == FormEntryAction.View)
            {
                // In view mode the toggle button offers the opposite of the current state. When
                // IsActive is "F" it reads Activate; any other value gives Inactivate.
                if (myItemMaint.ItemTable.Rows[0]["IsActive"].ToString() == "F")
                {
                    sbtInactive.Text = Localizer.GetString(OldItemStringId.Code_Activate);
                }
                else
                {
                    sbtInactive.Text = Localizer.GetString(OldItemStringId.Code_Inactivate);
                }
            }
            // Restores the saved form layout from ItemMaintenance.setting.
            FormUtils.FormSettings.Load("ItemMaintenance.setting", this, true);

            DisableUOMDelButton();

            //Disable All Other Button Except First Row Can Delete Button
            DisableButton(sbtnReplacementDel, this.gvReplacement.DataRowCount, 1);
            DisableButton(sbtnSubCodeDel, this.gvSubCode.DataRowCount, 1);
            DisableButton(sbtnItemBatchDel, this.gvItemBatch.DataRowCount, 1);
            DisableButton(sbtnBOMDel, this.gvItemBOM.DataRowCount, 1);
            // The move up and move down buttons for opening balances pass 2 instead of the 1 that
            // the delete buttons pass.
            DisableButton(sbtnUp, this.gvOBal.DataRowCount, 2);
            DisableButton(sbtnDown, this.gvOBal.DataRowCount, 2);

            // For example, "Edit Stock Item" for item A001 becomes "Edit Stock Item - [A001]". The
            // helper may change it further so that each open window has its own caption.
            string strWindowCaption = this.Text + " - [" + myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString() + "]";
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(strWindowCaption, this);

            // Limits the batch lookup to batches of this item.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), true);
            // The save-and-new checkbox shows only for a new item, and only when the edit option
            // allows it.
            chkedtSaveNew.Visible = (myIsNew && myEditOption.ShowProceedNewItem);

            myStockHelper = StockHelper.Create(myDBSetting);
            LoadUserSetting();

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Adds user-defined field tabs and grid columns. The supplier and customer grids use
            // the "ItemPrice" set because they show price rows.
            udfUtil.SetupTabControl(tabCtrDtlItem, "Item", myItemMaint.ItemTable);
            udfUtil.SetupTabControl(tabCtrDtlUOM, "ItemUOM", myItemMaint.ItemUOMTable);
            udfUtil.SetupGrid(gvItemBatch, "ItemBatch");
            udfUtil.SetupGrid(gvItemPrice, "ItemPrice");
            udfUtil.SetupGrid(gvSupplier, "ItemPrice");
            udfUtil.SetupGrid(gvCust, "ItemPrice");

            // Runs again after the UDF setup, so that controls added by it get the same view or
            // edit state.
            this.SetControlState();

            // A negative handle means no UOM data row is focused, for example when the UOM grid is
            // empty. In that case the per-UOM status, price plan, subtab filter and cost panel are
            // skipped.
            if (gvItemUOM.FocusedRowHandle >= 0)
            {
                string uom = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle)["UOM"].ToString();
                SetUOMStatus(uom);
                SetPricePlan(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), uom);
                myItemMaint.SubSubTabFilter(uom);
                GetUtdCost();
            }

            SetRegistry();
            DisableEditingForGrid();
            // The checkbox handlers are called directly with null arguments so the stock control
            // and serial number settings loaded from the item are applied to the dependent
            // controls.
            chkEdtStkCtl_CheckedChanged(null, null);
            chkedtHasSerialNo_CheckedChanged(null, null);
            SetVisibilityForItemBatch();
            //Disable All Other Button Except First Row Can Delete Button
            DisableDelButton();
            DisableUOMDelButton();
        }

        /// <summary>
        /// Reads the user's image display and window preferences. If loading fails, the error is
        /// ignored and myEntrySetting keeps whatever it held before.
        /// </summary>
        private void LoadUserSetting()
        {
            try
            {
                myEntrySetting = (ItemMaintenanceEntrySetting)PersistenceUtil.LoadUserSetting("ItemMaintenanceEntry.setting");
            }
            catch
            {
            }
            cbSizeMode.SelectedIndex = myEntrySetting.SizeMode;
            cbAlignment.SelectedIndex = myEntrySetting.Alignment;

            if (myEntrySetting.Maximize == true)
                this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Only a saved item has cost history. The cost panel is initialized on first use and
        /// reloaded afterwards for the focused UOM; a new item gets a blank filter instead.
        /// </summary>
        private void GetUtdCost()
        {
            if (FormEntryAction.New != myAction)
            {
                if (ucUtdCost1.IsInitialize)
                {
                    ucUtdCost1.Reload(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), gvItemUOM.GetRowCellValue(gvItemUOM.FocusedRowHandle, colUOM).ToString());

                }
                else
                {
                    ucUtdCost1.Initialize(myDBSetting, myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), gvItemUOM.GetRowCellValue(gvItemUOM.FocusedRowHandle, colUOM).ToString());
                }
            }
            else
            {
                ucUtdCost1.SetFilterToBlank();
            }
        }

        private void FocusFirstControl()
        {
            txtItemCode.Focus();
            this.tabCtrDtlItem.SelectedTabPage = tabUOM;
            this.tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
        }

        /// <summary>
        /// Shows the cost of the UOM row whose Rate is 1, rounded to the cost decimals; if several
        /// match, the first is used. If none match, txtBOMCost is left unchanged.
        /// </summary>
        private void SetBOMCost()
        {
            DataRow[] drUOMInfo = myItemMaint.ItemUOMTable.Select("Rate = 1");
            if (drUOMInfo.Length > 0)
            {
                txtBOMCost.Text = DecimalSetting.GetOrCreate(myDBSetting).RoundCost(drUOMInfo[0]["Cost"]).ToString();
            }

            // Watches the item table so that edits to AssemblyCost update the BOM cost.
            myItemMaint.ItemTable.ColumnChanged += new DataColumnChangeEventHandler(dtblItem_ColumnChanged);
        }

        /// <summary>
        /// Binds other fields, grids and lookups, then raises the script's OnDataBinding so the
        /// script sees the controls already bound.
        /// </summary>
        private void BindDataControl()
        {
            BindOthersData();
            BindGridCtr();
            BindLookUpEdit();
            FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myItemMaint);
            myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// View mode turns every control off, then turns back on only the edit, delete, activate,
        /// OK and cancel buttons. Edit and new modes turn everything on, then lock the computed
        /// balance and cost fields.
        /// </summary>
        private void SetControlState()
        {
            if (myAction == FormEntryAction.View)
            {
                DisableControls(this.Controls);
                sbtnEdt.Enabled = true;
                sbtnDel.Enabled = true;
                sbtInactive.Enabled = true;
                sbtnOK.Enabled = true;
                sbtnCancel.Enabled = true;
                sbtnEdt.Visible = true;
                sbtnDel.Visible = true;
                sbtInactive.Visible = true;
                navigator1.Visible = true;
                // The panel width is scaled from 96 DPI: at 120 DPI, 120 / 96 * 80 = 100 pixels.
                pnOK.Width = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96F * 80)));
                barbtnCopyFromOtherItem.Enabled = false;
                barbtnCopyFromOtherUOM.Enabled = false;
                this.sbtnOK.Visible = false;
                this.sbtnCancel.Text = Localizer.GetString(OldItemStringId.Code_Close);
            }
            else
            {
                EnableControls(this.Controls);
                this.sbtnEdt.Visible = false;
                this.sbtnDel.Visible = false;
                this.sbtInactive.Visible = false;
                this.navigator1.Visible = false;
                // The same scaling applied to a wider base: at 120 DPI, 163 × 1.25 = 203.75, which
                // rounds to 204.
                this.pnOK.Width = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96F * 163)));
                this.sbtnCancel.Text = Localizer.GetString(OldItemStringId.Code_Cancel);
                this.sbtnOK.Visible = true;
                txtBalQty.Properties.ReadOnly = true;
                txtTotalBalQty.Properties.ReadOnly = true;
                txtRealCost.Properties.ReadOnly = true;
                txtBOMCost.Properties.ReadOnly = true;
                barbtnCopyFromOtherItem.Enabled = true;
                barbtnCopyFromOtherUOM.Enabled = true;

                if (myAction == FormEntryAction.New)
                {
                    this.Text = Localizer.GetString(OldItemStringId.Code_NewStockItem);
                    txtItemCode.Properties.ReadOnly = false;
                }
                else
                {
                    // Removes the four-letter action prefix set in EditViewItem and puts the
                    // localized Edit text in its place. For example, "View Stock Item - [A001]"
                    // becomes the Edit text followed by " Stock Item - [A001]".
                    this.Text = Localizer.GetString(OldItemStringId.Code_Edit) + this.Text.Remove(0, 4);
                    txtItemCode.Properties.ReadOnly = true;
                }
                txtItemCode.Properties.Buttons[0].Enabled = !txtItemCode.Properties.ReadOnly;
            }
            DisableDelButton();
            DisableUOMDelButton();
            DisableUndoButton();
            DisableButton(sbtnUp, this.gvOBal.DataRowCount, 2);
            DisableButton(sbtnDown, this.gvOBal.DataRowCount, 2);
        }

        /// <summary>
        /// The change handler is detached while the stored auto-update BOM choice is loaded from
        /// the registry, so loading the value is not handled as a user change. It is reattached
        /// afterwards.
        /// </summary>
        private void SetRegistry()
        {
            this.cbAutoUpdateBOM.SelectedIndexChanged -= new EventHandler(cbAutoUpdateBOM_SelectedIndexChanged);
            RegistryID.Misc.AutoUpdateBOMCost registryID = new RegistryID.Misc.AutoUpdateBOMCost();
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            cbAutoUpdateBOM.SelectedIndex = dbRegistry.GetInt32(registryID);
            SetVisibilityBOMControl();
            this.cbAutoUpdateBOM.SelectedIndexChanged += new EventHandler(cbAutoUpdateBOM_SelectedIndexChanged);
        }

        /// <summary>
        /// Index 0 shows the manual BOM update group and hides Recalculate. Any other index shows
        /// Recalculate instead.
        /// </summary>
        private void SetVisibilityBOMControl()
        {
            if (cbAutoUpdateBOM.SelectedIndex == 0)
            {
                grpctrManuallyUpdateBOM.Visible = true;
                sbtnRecalculate.Visible = false;
            }
            else
            {
                grpctrManuallyUpdateBOM.Visible = false;
                sbtnRecalculate.Visible = true;
            }
        }

        /// <summary>
        /// Only changes to AssemblyCost trigger a BOM cost update; other columns are ignored.
        /// </summary>
        private void dtblItem_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "AssemblyCost")
            {
                UpdateBOMCost();
            }
        }

        /// <summary>
        /// Creates one undo manager for each table the form edits. The key columns (ItemCode, UOM,
        /// BatchNo) are excluded so undo does not change which item, UOM or batch a row belongs to.
        /// </summary>
        private void SetUndoFunction()
        {
            #region Register Fields For Undo
            DataTable sourceTable = myItemMaint.ItemTable;
            DataTable sourceOpeningTable = myItemMaint.ItemOpeningTable;
            DataTable sourcePriceTable = myItemMaint.ItemPriceTable;
            DataTable sourceCustPriceTable = myItemMaint.ItemPriceCustTable;
            DataTable sourceSuppPriceTable = myItemMaint.ItemPriceSuppTable;
            DataTable sourceReplacementTable = myItemMaint.ItemReplacementTable;
            DataTable sourceSubCodeTable = myItemMaint.ItemSubCodeTable;
            DataTable sourceBatchTable = myItemMaint.ItemBatchTable;
            DataTable sourceItemBOMTable = myItemMaint.ItemBOMTable;
            myItemUndo = new UndoManager(sourceTable, true);
            myOpeningBalanceUndo = new UndoManager(sourceOpeningTable, false);
            myPriceBookUndo = new UndoManager(sourcePriceTable, false);
            myCustomerUndo = new UndoManager(sourceCustPriceTable, false);
            mySupplierUndo = new UndoManager(sourceSuppPriceTable, false);
            myItemReplacementUndo = new UndoManager(sourceReplacementTable, false);
            myItemSubCodeUndo = new UndoManager(sourceSubCodeTable, false);
            myItemBatchUndo = new UndoManager(sourceBatchTable, false);
            myItemBOMUndo = new UndoManager(sourceItemBOMTable, false);
            myOpeningBalanceUndo.ExcludeFields.Add("ItemCode");
            myOpeningBalanceUndo.ExcludeFields.Add("UOM");
            myOpeningBalanceUndo.ExcludeFields.Add("BatchNo");
            myPriceBookUndo.ExcludeFields.Add("ItemCode");
            myPriceBookUndo.ExcludeFields.Add("UOM");
            myCustomerUndo.ExcludeFields.Add("ItemCode");
            myCustomerUndo.ExcludeFields.Add("UOM");
            mySupplierUndo.ExcludeFields.Add("ItemCode");
            mySupplierUndo.ExcludeFields.Add("UOM");
            myItemReplacementUndo.ExcludeFields.Add("ItemCode");
            myItemSubCodeUndo.ExcludeFields.Add("ItemCode");
            myItemBatchUndo.ExcludeFields.Add("ItemCode");
            myItemBatchUndo.ExcludeFields.Add("BatchNo");
            myItemBOMUndo.ExcludeFields.Add("ItemCode");
            #endregion

            #region Handle Enabled For Undo Button When Can Undo And Fire CanUndoEvent
            // Each undo button starts with the manager's current CanUndo and is then kept in step
            // by its CanUndoChanged handler. The item table has only a bar button; every other
            // table also has a panel button.
            myItemUndo.CanUndoChanged += new EventHandler(myItemUndo_CanUndoChanged);
            barbtnItem.Enabled = myItemUndo.CanUndo;
            myOpeningBalanceUndo.CanUndoChanged += new EventHandler(myOpeningBalanceUndo_CanUndoChanged);
            barbtnOpeningBalance.Enabled = myOpeningBalanceUndo.CanUndo;
            sbtnOpenBalUndo.Enabled = myOpeningBalanceUndo.CanUndo;
            myPriceBookUndo.CanUndoChanged += new EventHandler(myPriceBookUndo_CanUndoChanged);
            barbtnPriceBook.Enabled = myPriceBookUndo.CanUndo;
            sbtnPriceBookUndo.Enabled = myPriceBookUndo.CanUndo;
            myCustomerUndo.CanUndoChanged += new EventHandler(myCustomerUndo_CanUndoChanged);
            barbtnCustomer.Enabled = myCustomerUndo.CanUndo;
            sbtnCustUndo.Enabled = myCustomerUndo.CanUndo;
            mySupplierUndo.CanUndoChanged += new EventHandler(mySupplierUndo_CanUndoChanged);
            barbtnSupplier.Enabled = mySupplierUndo.CanUndo;
            sbtnSuppUndo.Enabled = mySupplierUndo.CanUndo;
            myItemReplacementUndo.CanUndoChanged += new EventHandler(myItemReplacementUndo_CanUndoChanged);
            barbtnItemReplacement.Enabled = myItemReplacementUndo.CanUndo;
            sbtnReplamentUndo.Enabled = myItemReplacementUndo.CanUndo;
            myItemSubCodeUndo.CanUndoChanged += new EventHandler(myItemSubCodeUndo_CanUndoChanged);
            barbtnItemSubCode.Enabled = myItemSubCodeUndo.CanUndo;
            sbtnSubCodeUndo.Enabled = myItemSubCodeUndo.CanUndo;
            myItemBatchUndo.CanUndoChanged += new EventHandler(myItemBatchUndo_CanUndoChanged);
            barbtnItemBatch.Enabled = myItemBatchUndo.CanUndo;
            sbtnItemBatchUndo.Enabled = myItemBatchUndo.CanUndo;
            myItemBOMUndo.CanUndoChanged += new EventHandler(myItemBOMUndo_CanUndoChanged);
            barbtnItemBOM.Enabled = myItemBOMUndo.CanUndo;
            sbtnBOMUndo.Enabled = myItemBOMUndo.CanUndo;
            #endregion
        }

        /// <summary>
        /// Each handler below copies its manager's CanUndo into that manager's buttons.
        /// </summary>
        private void myItemUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnItem.Enabled = myItemUndo.CanUndo;
        }

        private void myOpeningBalanceUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnOpeningBalance.Enabled = myOpeningBalanceUndo.CanUndo;
            sbtnOpenBalUndo.Enabled = myOpeningBalanceUndo.CanUndo;
        }

        private void myPriceBookUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnPriceBook.Enabled = myPriceBookUndo.CanUndo;
            sbtnPriceBookUndo.Enabled = myPriceBookUndo.CanUndo;
        }

        private void myCustomerUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnCustomer.Enabled = myCustomerUndo.CanUndo;
            sbtnCustUndo.Enabled = myCustomerUndo.CanUndo;
        }

        private void mySupplierUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnSupplier.Enabled = mySupplierUndo.CanUndo;
            sbtnSuppUndo.Enabled = mySupplierUndo.CanUndo;
        }

        private void myItemReplacementUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnItemReplacement.Enabled = myItemReplacementUndo.CanUndo;
            sbtnReplamentUndo.Enabled = myItemReplacementUndo.CanUndo;
        }

        private void myItemSubCodeUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnItemSubCode.Enabled = myItemSubCodeUndo.CanUndo;
            sbtnSubCodeUndo.Enabled = myItemSubCodeUndo.CanUndo;
        }

        private void myItemBatchUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnItemBatch.Enabled = myItemBatchUndo.CanUndo;
            sbtnItemBatchUndo.Enabled = myItemBatchUndo.CanUndo;
        }

        private void myItemBOMUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnItemBOM.Enabled = myItemBOMUndo.CanUndo;
            sbtnBOMUndo.Enabled = myItemBOMUndo.CanUndo;
        }
        #endregion
        #endregion

        #region Visibility For Item Batch

        /// <summary>
        /// The batch number column shows only when the checkbox is both checked and enabled. The
        /// batch panel and grid follow Checked alone, so a checked but disabled box hides the
        /// column but leaves the grid usable.
        /// </summary>
        private void SetVisibilityForItemBatch()
        {
            if (chkedtHasBatchNo.Checked && chkedtHasBatchNo.Enabled)
            {
                gridColumnBatchNo.Visible = true;
            }
            else
            {
                gridColumnBatchNo.Visible = false;
            }
            this.pnItemBatchUp.Enabled = chkedtHasBatchNo.Checked;
            this.grdctrItemBatch.Enabled = chkedtHasBatchNo.Checked;
        }

        #endregion Visibility For Item Batch

        /// <summary>
        /// Module controller notifications may come from another thread. BeginInvoke queues
        /// SetModuleFeature on the form's UI thread without waiting for it to finish.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke((MethodInvoker)this.SetModuleFeature);
         }
    }
}
