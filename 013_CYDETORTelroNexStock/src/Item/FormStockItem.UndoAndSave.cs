/*
 * Runs the editing lifecycle of the stock item form: it switches controls between view and edit
 * states, wires one undo manager per detail table to its toolbar and grid buttons, maps keyboard
 * shortcuts, and saves with validation and error reporting. The entry action on myItemEntity
 * (View, New or Edit) is the shared state that nearly every method here branches on. Save is
 * reached from the OK button and from the save prompt in CheckClose during closing. Both paths
 * commit pending binding edits, validate the tables, and then call SaveData. Script hooks run on
 * show, close and switch to edit, once on the form's script object and once or twice on the
 * entity's.
 */
using System;


using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using System.Text;

using CYDETOR.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;

using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Application;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.Misc;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;


namespace CYDETOR.TelroNex.Stock.Item
{
    public partial class FormStockItem : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Brings button visibility, panel width and read-only flags into line with the current
        /// entry action; it runs on load and again after Edit switches the entity out of View.
        /// </summary>
        private void SetControlState()
        {
            if (myItemEntity.ItemEntryAction == ItemEntryAction.View)
            {
                // The whole control tree is disabled first and only then are the needed buttons
                // re-enabled; doing it the other way round would leave them disabled too.
                DisableControls(this.Controls);

                sbtnEdit.Enabled = true;
                sbtnDel.Enabled = true;
                sbtnInactivate.Enabled = true;
                sbtnOK.Enabled = true;
                sbtnCancel.Enabled = true;

                sbtnEdit.Visible = true;
                sbtnDel.Visible = true;
                sbtnInactivate.Visible = true;

                this.navigator1.Visible = true;
                barbtnCopyFromOtherItem.Enabled = false;
                barbtnCopyFromOtherUom.Enabled = false;
                barbtnCopyUOM.Enabled = false;

                // View mode has nothing to commit, so OK is hidden and Cancel is relabelled as
                // Close.
                this.sbtnOK.Visible = false;
                this.sbtnCancel.Text = Localizer.GetString(OldItemStringId.Code_Close);

                // The panel holds only one button here, so its 80-pixel width is scaled by the DPI
                // ratio; at 120 DPI it is 120 / 96 * 80 = 100 pixels.
                pnOK.Width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 80));
            }
            else
            {
                EnableControls(this.Controls);

                sbtnEdit.Visible = false;
                sbtnDel.Visible = false;
                sbtnInactivate.Visible = false;
                this.navigator1.Visible = false;

                // The panel is widened to 163 pixels at 96 DPI to fit both OK and Cancel; at 120
                // DPI it is 1.25 * 163 = 203.75, which rounds to 204.
                pnOK.Width = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 163));
                this.sbtnCancel.Text = Localizer.GetString(OldItemStringId.Code_Cancel);
                this.sbtnOK.Visible = true;

                // These are set after the blanket EnableControls call, so balance quantities and
                // real cost stay read-only even while editing.
                txtBalQty.Properties.ReadOnly = true;
                txtTotalBalQty.Properties.ReadOnly = true;
                txtRealCost.Properties.ReadOnly = true;

                barbtnCopyFromOtherItem.Enabled = true;
                barbtnCopyFromOtherUom.Enabled = true;
                barbtnCopyUOM.Enabled = true;

            }

            SetWindowsCaption();
            // The item code can be typed only for a new item, and the editor's first button is
            // enabled only when the code is editable.
            txtItemCode.Properties.ReadOnly = (myItemEntity.ItemEntryAction != ItemEntryAction.New);
            txtItemCode.Properties.Buttons[0].Enabled = !txtItemCode.Properties.ReadOnly;

            // The proceed-to-new checkbox appears only when creating an item and the edit option
            // allows it.
            this.chkedtProceedToNew.Visible = (myItemEntity.ItemEntryAction == ItemEntryAction.New && myEditOption.ShowProceedNewStockItem);

            if (myItemEntity.ItemEntryAction != ItemEntryAction.View)
            {
                // Delete buttons follow the row counts of their grids; the UOM grid passes 1 where
                // the other grids pass 0.
                SetButtonControlState(this.sbtnUomDelete, 1, this.gvItemUom.RowCount);
                SetButtonControlState(this.sbtnItemBatchDel, 0, this.gvItemBatch.RowCount);
                SetButtonControlState(this.sbtnReplacementDel, 0, this.gvReplacement.RowCount);
                SetButtonControlState(this.sbtnSubCodeDel, 0, this.gvSubCode.RowCount);
                UndoButtonControlState();
            }
        }

        /// <summary>
        /// Pushes values still held in bound controls into the entity's five DataTables, then
        /// finishes grid edits; Save calls it first so that validation and SaveData see what the
        /// user typed.
        /// </summary>
        private void AcceptEdit()
        {
            this.BindingContext[myItemEntity.ItemTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemUomTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemBatchTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemReplacementTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemSubCodeTable].EndCurrentEdit();
            AcceptGridEdit();
        }

        /// <summary>
        /// Creates one undo manager per table, with true passed only for the item header table.
        /// Excluded fields keep the key columns out of undo tracking. Each manager's CanUndoChanged
        /// event keeps its buttons in step, and this method must run before any undo handler below,
        /// since those handlers dereference the managers.
        /// </summary>
        private void SetUndoFunction()
        {
            myItemUndo = new CYDETOR.Application.UndoManager(myItemEntity.ItemTable, true);
            myItemUomUndo = new CYDETOR.Application.UndoManager(myItemEntity.ItemUomTable, false);
            myItemReplacementUndo = new CYDETOR.Application.UndoManager(myItemEntity.ItemReplacementTable, false);
            myItemSubCodeUndo = new CYDETOR.Application.UndoManager(myItemEntity.ItemSubCodeTable, false);
            myItemBatchUndo = new CYDETOR.Application.UndoManager(myItemEntity.ItemBatchTable, false);

            // Only the UOM manager is told to keep current changes; the other managers start
            // without this call.
            myItemUomUndo.KeepCurrentChanges();
            // ItemCode and UOM are left out of UOM undo tracking, just as ItemCode and BatchNo are
            // left out for batches.
            myItemUomUndo.ExcludeFields.Add("ItemCode");
            myItemUomUndo.ExcludeFields.Add("UOM");
            myItemReplacementUndo.ExcludeFields.Add("ItemCode");
            myItemSubCodeUndo.ExcludeFields.Add("ItemCode");
            myItemBatchUndo.ExcludeFields.Add("ItemCode");
            myItemBatchUndo.ExcludeFields.Add("BatchNo");

            myItemUndo.CanUndoChanged += new EventHandler(myItemUndo_CanUndoChanged);
            // Buttons are synced right after subscribing, because the event only reports later
            // changes and not the starting state.
            barbtnUndoItem.Enabled = myItemUndo.CanUndo;

            myItemUomUndo.CanUndoChanged += new EventHandler(myItemUomUndo_CanUndoChanged);
            barbtnUndoItemUom.Enabled = myItemUomUndo.CanUndo;

            myItemReplacementUndo.CanUndoChanged += new EventHandler(myItemReplacementUndo_CanUndoChanged);
            barbtnUndoItemReplacement.Enabled = myItemReplacementUndo.CanUndo;
            sbtnReplamentUndo.Enabled = myItemReplacementUndo.CanUndo;

            myItemSubCodeUndo.CanUndoChanged += new EventHandler(myItemSubCodeUndo_CanUndoChanged);
            barbtnUndoSubCode.Enabled = myItemSubCodeUndo.CanUndo;
            sbtnSubCodeUndo.Enabled = myItemSubCodeUndo.CanUndo;

            myItemBatchUndo.CanUndoChanged += new EventHandler(myItemBatchUndo_CanUndoChanged);
            barbtnUndoItemBatch.Enabled = myItemBatchUndo.CanUndo;
            sbtnItemBatchUndo.Enabled = myItemBatchUndo.CanUndo;
        }


        /// <summary>
        /// Each CanUndoChanged handler mirrors its manager's CanUndo onto the toolbar item and,
        /// where there is one, the matching button beside the grid.
        /// </summary>
        private void myItemUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnUndoItem.Enabled = myItemUndo.CanUndo;
        }

        private void myItemUomUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnUndoItemUom.Enabled = myItemUomUndo.CanUndo;
        }


        private void myItemReplacementUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnUndoItemReplacement.Enabled = myItemReplacementUndo.CanUndo;
            sbtnReplamentUndo.Enabled = myItemReplacementUndo.CanUndo;
        }

        private void myItemSubCodeUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnUndoSubCode.Enabled = myItemSubCodeUndo.CanUndo;
            sbtnSubCodeUndo.Enabled = myItemSubCodeUndo.CanUndo;
        }

        private void myItemBatchUndo_CanUndoChanged(object sender, EventArgs e)
        {
            barbtnUndoItemBatch.Enabled = myItemBatchUndo.CanUndo;
            sbtnItemBatchUndo.Enabled = myItemBatchUndo.CanUndo;
        }

        /// <summary>
        /// The undo shortcuts can still fire while the form is read-only, so the View check stops
        /// undo from changing data in that mode.
        /// </summary>
        private void barbtnUndoItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myItemEntity.ItemEntryAction == ItemEntryAction.View)
                return;
            myItemUndo.Undo();
        }

        private void barbtnUndoItemUom_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myItemEntity.ItemEntryAction == ItemEntryAction.View)
                return;
            myItemUomUndo.Undo();
        }

        private void barbtnUndoItemBatch_ItemClick(object sender, ItemClickEventArgs e)
        {
            UndoItemBatch();
        }


        /// <summary>
        /// Shared by the toolbar item and the grid button. Undo can add or remove rows, so the
        /// delete button is re-evaluated from the new row count afterwards.
        /// </summary>
        private void UndoItemBatch()
        {
            if (myItemEntity.ItemEntryAction == ItemEntryAction.View)
                return;
            myItemBatchUndo.Undo();
            SetButtonControlState(this.sbtnItemBatchDel, 0, this.gvItemBatch.RowCount);
        }

        private void sbtnItemBatchUndo_Click(object sender, EventArgs e)
        {
            UndoItemBatch();
        }



        private void barbtnUndoItemReplacement_ItemClick(object sender, ItemClickEventArgs e)
        {
            UndoReplacementItem();
        }

        /// <summary>
        /// Same pattern as batch undo: it is ignored in View mode and refreshes the delete button
        /// after the undo.
        /// </summary>
        private void UndoReplacementItem()
        {
            if (myItemEntity.ItemEntryAction == ItemEntryAction.View)
                return;
            myItemReplacementUndo.Undo();
            SetButtonControlState(this.sbtnReplacementDel, 0, this.gvReplacement.RowCount);
        }

        private void sbtnReplamentUndo_Click(object sender, EventArgs e)
        {
            UndoReplacementItem();
        }


        /// <summary>
        /// Same pattern for sub codes: it is ignored in View mode and refreshes the delete button
        /// from the grid's row count.
        /// </summary>
        private void UndoSubCode()
        {
            if (myItemEntity.ItemEntryAction == ItemEntryAction.View)
                return;
            myItemSubCodeUndo.Undo();
            SetButtonControlState(this.sbtnSubCodeDel, 0, this.gvSubCode.RowCount);
        }

        private void sbtnSubCodeUndo_Click(object sender, EventArgs e)
        {
            UndoSubCode();
        }

        private void barbtnUndoSubCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            UndoSubCode();
        }

        /// <summary>
        /// Sets the item code lock, enables the batch panel from the has-batch checkbox, applies
        /// the control state, and then activates controls and loads the saved entry settings.
        /// </summary>
        private void FormStockItem_Load(object sender, EventArgs e)
        {
            txtItemCode.Properties.ReadOnly = (myItemEntity.ItemEntryAction != ItemEntryAction.New);
            txtItemCode.Properties.Buttons[0].Enabled = !txtItemCode.Properties.ReadOnly;

            this.pnItemBatchUp.Enabled = chkedtHasBatchNo.Checked;
            SetControlState();

            // Outside View mode, the delete buttons are enabled according to each grid's current
            // row count.
            if (myItemEntity.ItemEntryAction != ItemEntryAction.View)
            {
                SetButtonControlState(this.sbtnUomDelete, 1, this.gvItemUom.RowCount);
                SetButtonControlState(this.sbtnItemBatchDel, 0, this.gvItemBatch.RowCount);
                SetButtonControlState(this.sbtnReplacementDel, 0, this.gvReplacement.RowCount);
                SetButtonControlState(this.sbtnSubCodeDel, 0, this.gvSubCode.RowCount);
            }

            SetActivateControl();
            LoadEntrySetting();
        }

        /// <summary>
        /// Runs only when the form becomes visible; hiding it triggers no script call. The form's
        /// script object runs before the entity's script object.
        /// </summary>
        private void FormStockItem_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                FormStockItem.FormShowEventArgs scriptEventArgs = new FormStockItem.FormShowEventArgs(this, myItemEntity);
                myScriptObject.RunMethod("OnFormShow", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
                myItemEntity.ScriptObject.RunMethod("OnFormShow", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
            }
        }

        /// <summary>
        /// Returns at once when no entity is loaded. CheckClose, which may prompt to save, runs
        /// only for a visible form, so a hidden form closes without asking.
        /// </summary>
        private void FormStockItem_Closing(object sender, CancelEventArgs e)
        {
            if (myItemEntity == null)
                return;

            if (Visible)
                CheckClose(e);

            // Once closing is not cancelled, close hooks run, window settings are saved, and
            // CleanUp runs last, after the scripts have received the entity.
            if (!e.Cancel)
            {
                FormStockItem.FormClosedEventArgs scriptEventArgs = new FormStockItem.FormClosedEventArgs(this, myItemEntity);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
                myItemEntity.ScriptObject.RunMethod("OnFormClosed", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
                CYDETOR.TelroNex.Stock.Item.FormClosedEventArgs scriptEventArgsEX = new CYDETOR.TelroNex.Stock.Item.FormClosedEventArgs(myItemEntity, pnHeader, tabCtrDtlItem, tabctrDetailUom);
                // The entity script is called a second time with a (sender, args) signature whose
                // argument carries the header panel and both tab controls.
                myItemEntity.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), scriptEventArgsEX.GetType() }, new object[] { this, scriptEventArgsEX });

                // Only the maximized flag is updated here before the entry settings are written to
                // ItemEntry.setting.
                myItemEntrySetting.Maximize = (this.WindowState == FormWindowState.Maximized);
                CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myItemEntrySetting, "ItemEntry.setting");
                CleanUp();
            }
        }

        /// <summary>
        /// Commits pending edits and asks whether to save only if the header, UOM, batch,
        /// replacement or sub code tables changed, or the POS price plan changed when that plug-in
        /// is installed.
        /// </summary>
        private void CheckClose(CancelEventArgs e)
        {
            this.BindingContext[myItemEntity.ItemTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemUomTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemBatchTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemReplacementTable].EndCurrentEdit();
            this.BindingContext[myItemEntity.ItemSubCodeTable].EndCurrentEdit();

            AcceptGridEdit();

            try
            {
                if (myItemEntity.IsItemModified() || myItemEntity.IsUOMModified() || myItemEntity.IsModified(myItemEntity.ItemBatchTable) || myItemEntity.IsModified(myItemEntity.ItemReplacementTable) || myItemEntity.IsModified(myItemEntity.ItemSubCodeTable) || (POSHelper.IsPOSPlugInsInstalled() && myItemEntity.IsModified(ucposPricePlan1.PricePlanTable)))
                {
                    // The form is activated first so that the confirmation dialog appears over it.
                    this.Activate();

                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                    if (result == DialogResult.Yes)
                    {
                        // The action is read before Save runs, so RecordUpdated receives the
                        // action that was in effect when the save began.
                        ItemEntryAction entryAction = myItemEntity.ItemEntryAction;
                        // A failed save cancels the close; DialogResult None then keeps a modal
                        // caller from treating the form as finished.
                        e.Cancel = !Save(true);

                        if (e.Cancel)
                            this.DialogResult = DialogResult.None;
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                            FormItemCmd.RecordUpdated(myItemEntity.Data, entryAction);
                        }
                    }
                    else if (result == DialogResult.No)
                        e.Cancel = false;
                    else
                    {
                        e.Cancel = true;
                        this.DialogResult = DialogResult.None;
                    }
                }
                else
                    e.Cancel = false;
            }
            catch (AppException ex)
            {
                // An AppException from the modified checks or the save is shown to the user and
                // keeps the form open.
                AppMessage.ShowErrorMessage(this, ex.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles keyboard shortcuts; it does nothing until an entity is loaded.
        /// </summary>
        private void FormStockItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (myItemEntity == null)
                return;

            if (e.Control && e.Shift)
            {
                if (e.KeyCode == Keys.D)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabUOM;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabFurtDesc;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.I)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabImg;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.T)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabItemBatch;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabNote;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.R)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.S)
                {
                    this.tabCtrDtlItem.SelectedTabPage = tabSubCode;
                    e.Handled = true;
                }
                else if (this.tabCtrDtlItem.SelectedTabPage == this.tabUOM)
                {
                    // While the UOM tab is showing, Ctrl+Shift+U selects its cost and price
                    // sub-tab.
                    if (e.KeyCode == Keys.U)
                    {
                        this.tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.T)
                    {
                        this.tabctrDetailUom.SelectedTabPage = tabOthers;
                        e.Handled = true;
                    }
                }
            }
            else if (e.Alt && e.KeyCode == Keys.Insert)
            {
                // Alt+Insert generates an item code only while creating a new item.
                if (myItemEntity != null && myItemEntity.ItemEntryAction == ItemEntryAction.New)
                {
                    AutoGenerateItemCode();
                }
            }
            else if (e.KeyCode == Keys.Escape) {
                // Escape goes through Close, so the Closing handler and its save prompt still
                // apply.
                this.Close();
            }
            else
            {
                // The remaining shortcuts only act outside View mode. F3 clicks OK, Insert adds a
                // row to the grid on the current tab, and Ctrl+Delete deletes a row there.
                if (myItemEntity != null && myItemEntity.ItemEntryAction != ItemEntryAction.View)
                {
                    if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnOK.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        if (this.tabCtrDtlItem.SelectedTabPage == this.tabUOM)
                        {
                            // Adding or deleting UOM rows by keyboard works only when the MultiUOM
                            // module is enabled for this database.
                            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable && this.tabCtrDtlItem.SelectedTabPage == this.tabUOM)
                            {
                                this.sbtnUomAdd.PerformClick();
                                e.Handled = true;
                            }
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabItemBatch)
                        {
                            this.sbtnItemBatchAdd.PerformClick();
                            e.Handled = true;
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabReplacementItem)
                        {
                            this.sbtnReplacementAdd.PerformClick();
                            e.Handled = true;
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabSubCode)
                        {
                            this.sbtnSubCodeAdd.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.Control && e.KeyCode == Keys.Delete)
                    {
                        if (this.tabCtrDtlItem.SelectedTabPage == this.tabUOM)
                        {
                            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable && this.tabCtrDtlItem.SelectedTabPage == this.tabUOM)
                            {
                                this.sbtnUomDelete.PerformClick();
                                e.Handled = true;
                            }
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabItemBatch)
                        {
                            this.sbtnItemBatchDel.PerformClick();
                            e.Handled = true;
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabReplacementItem)
                        {
                            this.sbtnReplacementDel.PerformClick();
                            e.Handled = true;
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabSubCode)
                        {
                            this.sbtnSubCodeDel.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.Control && e.KeyCode == Keys.Z)
                    {
                        // Ctrl+Z needs focus inside the tab page, so the key press falls through
                        // when focus is in a header editor.
                        if (this.tabCtrDtlItem.SelectedTabPage == this.tabItemBatch && this.tabItemBatch.ContainsFocus)
                        {
                            this.sbtnItemBatchUndo.PerformClick();
                            e.Handled = true;
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabReplacementItem && this.tabReplacementItem.ContainsFocus)
                        {
                            this.sbtnReplamentUndo.PerformClick();
                            e.Handled = true;
                        }
                        else if (this.tabCtrDtlItem.SelectedTabPage == this.tabSubCode && this.tabSubCode.ContainsFocus)
                        {
                            this.sbtnSubCodeUndo.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lookup editors are refreshed each time the form is activated again.
        /// </summary>
        private void FormStockItem_Activated(object sender, EventArgs e)
        {
            RefreshLookupEdit();
        }

        /// <summary>
        /// Saves with validation and reports the update. It then either starts a fresh item in the
        /// same form or closes it.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (myItemEntity == null)
                return;

            ItemEntryAction entryAction = myItemEntity.ItemEntryAction;
            if (Save(true))
            {
                FormItemCmd.RecordUpdated(myItemEntity.Data, entryAction);

                if (this.chkedtProceedToNew.Checked == true && entryAction == ItemEntryAction.New)
                {
                    // Bindings are cleared before SetItem so the controls do not stay attached to
                    // the tables of the item just saved.
                    ControlsHelper.ClearDataBinding(this.Controls);

                    ItemEntity newItem = myItemDataAccess.NewItem();
                    SetItem(newItem);
                }
                else
                {
                    this.Close();
                }
            }
            else
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Returns true only when SaveData succeeds. With validateData set, the checks run in a
        /// fixed order: header, UOM, batch, replacement, sub code, UOM part two, and then the POS
        /// price plan when that plug-in is installed. The first failing check returns false before
        /// anything is written.
        /// </summary>
        private bool Save(bool validateData)
        {
            AcceptEdit();

            if (validateData)
            {
                if (!ValidateItemTable())
                    return false;

                if (!ValidateItemUomTable())
                    return false;

                if (!ValidateItemBatch())
                    return false;

                if (!ValidateItemReplacement())
                    return false;

                if (!ValidateSubCode())
                    return false;

                if (!ValidateItemUomPart2())
                    return false;

                if (POSHelper.IsPOSPlugInsInstalled())
                {
                    if (!ucposPricePlan1.ValidatePricePlan())
                        return false;
                }

            }

            bool success = false;
            bool recalculateSuccess = false;
            // The wait cursor is shown during the save and restored in finally, whichever
            // exception is caught.
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // recalculateSuccess is filled by SaveData and checked only when the save itself
                // succeeds.
                success = myItemDataAccess.SaveData(myItemEntity, ref recalculateSuccess);
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is passed to the shared helper together with the item
                // code; success stays false.
                TelroNex.Document.DocumentEditHelper.HandleItemDBConcurrencyException(myDBSetting, txtItemCode.Text);
            }
            catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
            {

                // When the missing master data is on the ItemUOM column, a localized message names
                // the display name of the table that depends on it.
                if (ex.ColumnName == "ItemUOM")
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.TelroNex.Stock.OldItemStringId.ErrorMessage_NotAllowChangeOrDelete, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
                else
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
            catch (CYDETOR.Data.PrimaryKeyException ex)
            {
                // For a new item, a primary key violation whose inner message matches SQL Server's
                // duplicate key text for the Item table is reported as an existing item code.
                // Focus then moves to the code box when it can take focus.
                if (ex.InnerException != null && myItemEntity.ItemEntryAction == ItemEntryAction.New)
                {
                    if (ex.InnerException.Message.StartsWith("Violation of PRIMARY KEY constraint 'PK__Item") && ex.InnerException.Message.IndexOf("Cannot insert duplicate key in object 'Item'") > 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.Stock.OldItemStringId.ErrorMessage_ItemCodeExist));
                        if (txtItemCode.CanFocus)
                            txtItemCode.Focus();
                    }
                    else
                    {
                        string exceptionMessage;
                        if (ex.InnerException != null)
                            exceptionMessage = ex.Message + "\n" + ex.InnerException.Message;
                        else
                            exceptionMessage = ex.Message;

                        AppMessage.ShowErrorMessage(this, exceptionMessage);
                    }
                }
                else
                {
                    // Other key errors show the outer message, followed by the inner message on a
                    // new line when there is one.
                    string exceptionMessage;
                    if (ex.InnerException != null)
                        exceptionMessage = ex.Message + "\n" + ex.InnerException.Message;
                    else
                        exceptionMessage = ex.Message;

                    AppMessage.ShowErrorMessage(this, exceptionMessage);
                }

            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }

            if (success)
            {
                // A save can succeed while recalculation fails; the user is warned, but Save still
                // returns true.
                if (!recalculateSuccess)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.TelroNex.Stock.OldItemStringId.ErrorMessage_FailedToRecalculate));
                }
            }

            return success;
        }

        /// <summary>
        /// Works only from View mode and requires the STK_ITEM_EDIT access right. The entity
        /// switches to Edit before SetControlState so that the controls unlock.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (myItemEntity.ItemEntryAction != ItemEntryAction.View)
                return;
            UserAuthentication accessControler = UserAuthentication.GetOrCreate(myDBSetting);
            if (!accessControler.AccessRight.IsAccessible("STK_ITEM_EDIT", this))
                return;
            myItemEntity.ItemEntryAction = ItemEntryAction.Edit;
            SetControlState();

            SwitchToEditMode();
        }

        /// <summary>
        /// Runs the OnSwitchToEditMode hooks in the same three-call pattern as closing: the form
        /// script, the entity script, and then the entity script with the extended arguments.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myItemEntity != null)
            {
                FormStockItem.FormEventArgs scriptEventArgs = new FormStockItem.FormEventArgs(this, myItemEntity);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
                myItemEntity.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
                CYDETOR.TelroNex.Stock.Item.FormEventArgs scriptEventArgsEX = new CYDETOR.TelroNex.Stock.Item.FormEventArgs(myItemEntity, pnHeader, tabCtrDtlItem, tabctrDetailUom);
                myItemEntity.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(Object), scriptEventArgsEX.GetType() }, new object[] { this, scriptEventArgsEX });
            }
        }

        /// <summary>
        /// Saves the proceed-to-new checkbox to ItemMaintenance.setting on every toggle.
        /// </summary>
        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
        {
            FormSettings frmSettings = new FormSettings(this);
            frmSettings.Add(this.chkedtProceedToNew, "Checked");
            frmSettings.Save("ItemMaintenance.setting");
        }

        /// <summary>
        /// Copies data from another item into the current one. timer1 is stopped while the search
        /// dialog is open and restarted at the end, even when the dialog is cancelled.
        /// </summary>
        private void barbtnCopyFromOtherItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AcceptEdit();
            timer1.Stop();
            // The search form is created on first use and reused by later copy actions.
            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.SelectOneSearch);
            }
            if (myFormItemSearch.ShowDialog() == DialogResult.OK)
            {
                // Binding for the item code box is suspended while the source item is loaded and
                // pasted, and resumed afterwards.
                txtItemCode.BindingManager.SuspendBinding();

                ItemEntity srcItemEntity = null;
                try
                {
                    // The source is loaded with Edit action; a null result shows a not-found
                    // message, and any exception is shown and treated as not found.
                    srcItemEntity = myItemDataAccess.LoadItem(myFormItemSearch.ItemCode, ItemEntryAction.Edit);
                    if (srcItemEntity == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(CYDETOR.TelroNex.Stock.OldItemStringId.ShowMessage_RecordDoesNotExist));
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    srcItemEntity = null;
                }

                if (srcItemEntity != null)
                {
                    try
                    {
                        // Validation errors raised while pasting are shown, and the entity keeps
                        // whatever PasteFromItem had already applied.
                        myItemEntity.PasteFromItem(srcItemEntity.Data);
                    }
                    catch (ItemValidationException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }

                txtItemCode.BindingManager.ResumeBinding();
            }

            // Pasting can change the detail grid rows, so the batch state and all delete buttons
            // are refreshed from the new row counts.
            SetItemBatchState();
            SetButtonControlState(this.sbtnUomDelete, 1, this.gvItemUom.RowCount);
            SetButtonControlState(this.sbtnItemBatchDel, 0, this.gvItemBatch.RowCount);
            SetButtonControlState(this.sbtnReplacementDel, 0, this.gvReplacement.RowCount);
            SetButtonControlState(this.sbtnSubCodeDel, 0, this.gvSubCode.RowCount);
            timer1.Start();
        }
    }
}
