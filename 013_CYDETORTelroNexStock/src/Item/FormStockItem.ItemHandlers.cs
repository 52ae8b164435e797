/*
 * Event handlers for the stock item entry form. Toolbar, button, editor and grid events become
 * calls on myItemEntity, which holds the item and its UOM, batch, replacement and sub-code tables,
 * and on myItemDataAccess for database checks and deletion. Many handlers first call AcceptEdit so
 * pending editor input reaches the entity before it is read or changed. Copy, delete and activate
 * are gated by named access rights. After rows are added to or deleted from a child grid,
 * SetButtonControlState refreshes that grid's delete button from the new row count. The image
 * settings chosen here are written to myItemEntrySetting.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using DevExpress.XtraBars;

using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Utils;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Report;
using System.IO.Ports;

#endregion

namespace CYDETOR.TelroNex.Stock.Item
{
    public partial class FormStockItem : DevExpress.XtraEditors.XtraForm
    {
        private void barbtnCopyToNewItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The access check runs before AcceptEdit, so a user without the right leaves the
            // current entity untouched.
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_NEW", this))
                return;

            // Commits pending editor input first so the copy reflects what is on screen, not only
            // what the entity held before.
            AcceptEdit();

            ItemEntity theItemCopied = myItemEntity.CopyToNewItem();
            // The type array lists the runtime types of the copied entity and the DB setting in
            // the same order as the argument array, so both arrays must change together if the
            // arguments change.
            ThreadForm tf = new ThreadForm(typeof(FormStockItem).AssemblyQualifiedName, new Type[] { theItemCopied.GetType(), myDBSetting.GetType() }, new object[] { theItemCopied, myDBSetting });
            tf.Show();
        }

        private void txtItemCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            AutoGenerateItemCode();
        }

        /// <summary>
        /// Builds a code from the selected item group and item type using the format stored in the
        /// database registry; a format rejected by the helper shows its message and leaves the
        /// current code in place.
        /// </summary>
        private void AutoGenerateItemCode()
        {

            ItemCodeHelper itemCodeHelper = ItemCodeHelper.Create(myDBSetting);
            string autoItemCodeFormat = DBRegistry.Create(myDBSetting).GetString(new ItemCodeFormat());
            try
            {
                // EditValue of both lookups is converted with ToString, so a group and a type
                // should be selected before the button is pressed.
                txtItemCode.EditValue = itemCodeHelper.GenerateItemCode(luedtItemGroup.EditValue.ToString(), luedtItemType.EditValue.ToString(), autoItemCodeFormat);
            }
            catch (InvalidAutoItemCodeFormat ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnImage_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Title = Localizer.GetString(OldItemStringId.Code_OpenImageFile);
            openDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // Four filter entries; FilterIndex is 1-based, so 2 opens the dialog on the JPEG
            // entry.
            openDlg.Filter = "All files (*.*)|*.*|JPEG Images (*.jpg,*.jpeg)|*.jpg;*.jpeg|Gif Images (*.gif)|*.gif|Bitmaps (*.bmp)|*.bmp";
            openDlg.FilterIndex = 2;
            openDlg.RestoreDirectory = true;

            try
            {
                // Nothing changes unless the user confirms a file.
                if (openDlg.ShowDialog(this) == DialogResult.OK && openDlg.OpenFile() != null)
                {
                    // Paths longer than 120 characters are refused before the text box or picture
                    // changes; the button regains focus so the user can pick again.
                    if (openDlg.FileName.Length > 120)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FileNameCharacterLargerThan120));
                        sbtnImage.Focus();
                        return;

                    }
                    else
                    {
                        // The file name is stored before the image is loaded, so a load failure
                        // still leaves the chosen path in the text box while the picture is
                        // cleared.
                        txtImageFileName.Text = openDlg.FileName;
                        try
                        {
                            Image newImg = Image.FromFile(openDlg.FileName);
                            picedtImg.Image = newImg;
                        }
                        catch (FileNotFoundException ex)
                        {
                            picedtImg.Image = null;
                            AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFileNotFound, ex.Message));
                        }
                        catch (BadImageFormatException ex)
                        {
                            picedtImg.Image = null;
                            AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFormatIncorect, ex.Message));
                        }
                        catch (Exception)
                        {
                            picedtImg.Image = null;
                            AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ErrorLoadingImageFile));
                        }
                    }

                }
            }
            finally
            {
                // The dialog is disposed on every path, including the early return for a long
                // path.
                openDlg.Dispose();
            }
        }

        private void cbSizeMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Maps the combo index to a size mode in list order: 0 Clip, 1 Stretch, 2 Zoom, 3
            // StretchHorizontal, 4 StretchVertical, 5 Squeeze; any other index leaves the mode
            // unchanged.
            if (cbSizeMode.SelectedIndex == 0)
                picedtImg.Properties.SizeMode = PictureSizeMode.Clip;
            else
                if (cbSizeMode.SelectedIndex == 1)
                picedtImg.Properties.SizeMode = PictureSizeMode.Stretch;
            else
                    if (cbSizeMode.SelectedIndex == 2)
                picedtImg.Properties.SizeMode = PictureSizeMode.Zoom;
            else
                        if (cbSizeMode.SelectedIndex == 3)
                picedtImg.Properties.SizeMode = PictureSizeMode.StretchHorizontal;
            else
                            if (cbSizeMode.SelectedIndex == 4)
                picedtImg.Properties.SizeMode = PictureSizeMode.StretchVertical;
            else
                                if (cbSizeMode.SelectedIndex == 5)
                picedtImg.Properties.SizeMode = PictureSizeMode.Squeeze;

            // The raw index is saved even when no branch matched, so the entry setting always
            // follows the combo.
            myItemEntrySetting.SizeMode = cbSizeMode.SelectedIndex;
        }

        private void cbAlignment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Indexes run through a 3x3 grid row by row (top, middle, bottom; left, center,
            // right), so index 4 is row 1, column 1, which is MiddleCenter, and index 7 is
            // BottomCenter.
            if (cbAlignment.SelectedIndex == 0)
                picedtImg.Properties.PictureAlignment = ContentAlignment.TopLeft;
            else
                if (cbAlignment.SelectedIndex == 1)
                picedtImg.Properties.PictureAlignment = ContentAlignment.TopCenter;
            else
                    if (cbAlignment.SelectedIndex == 2)
                picedtImg.Properties.PictureAlignment = ContentAlignment.TopRight;
            else
                        if (cbAlignment.SelectedIndex == 3)
                picedtImg.Properties.PictureAlignment = ContentAlignment.MiddleLeft;
            else
                            if (cbAlignment.SelectedIndex == 4)
                picedtImg.Properties.PictureAlignment = ContentAlignment.MiddleCenter;
            else
                                if (cbAlignment.SelectedIndex == 5)
                picedtImg.Properties.PictureAlignment = ContentAlignment.MiddleRight;
            else
                                    if (cbAlignment.SelectedIndex == 6)
                picedtImg.Properties.PictureAlignment = ContentAlignment.BottomLeft;
            else
                                        if (cbAlignment.SelectedIndex == 7)
                picedtImg.Properties.PictureAlignment = ContentAlignment.BottomCenter;
            else
                                            if (cbAlignment.SelectedIndex == 8)
                picedtImg.Properties.PictureAlignment = ContentAlignment.BottomRight;

            // Stored as the index, matching how SizeMode is kept.
            myItemEntrySetting.Alignment = cbAlignment.SelectedIndex;
        }

        private void picedtImg_DoubleClick(object sender, System.EventArgs e)
        {
            // Only an entity with a stored image file name opens the viewer; an empty name makes
            // the double click do nothing.
            if (myItemEntity.ImageFileName.Length > 0)
            {
                // The viewer is modal and is disposed when it closes.
                using (CYDETOR.TelroNex.Inquiry.UserControls.FormStockImage frmStockImage = new CYDETOR.TelroNex.Inquiry.UserControls.FormStockImage())
                {
                    frmStockImage.Initialize(myItemEntity.ImageFileName);
                    frmStockImage.ShowInTaskbar = false;
                    frmStockImage.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Duplicate check and title refresh for a code typed into a new item; edits of existing
        /// items skip both.
        /// </summary>
        private void txtItemCode_Validated(object sender, System.EventArgs e)
        {
            if (myItemEntity == null || myItemDataAccess == null)
                return;
            if (myItemEntity.ItemEntryAction != ItemEntryAction.New)
                return;

            bool duplicatedItemCode = false;
            // Any exception from the lookup is discarded, which leaves the flag false, so the code
            // is treated as unused.
            try
            {
                duplicatedItemCode = myItemDataAccess.IsItemCodeUsed(txtItemCode.EditValue.ToString());
            }
            catch { }

            if (duplicatedItemCode == true)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeAlreadyExist));
                // A duplicate clears the code and returns focus so it can be retyped; the window
                // title is then left as it was.
                txtItemCode.EditValue = "";
                txtItemCode.Focus();
                return;
            }

            if (txtItemCode.Text.Length > 0)
            {
                // The title shows the new-item caption followed by the code in brackets, or empty
                // brackets when the box is blank.
                this.Text = Localizer.GetString(OldItemStringId.Code_NewStockItem) + " - [" + txtItemCode.Text + "]";
            }
            else
            {
                this.Text = Localizer.GetString(OldItemStringId.Code_NewStockItem) + " - []";
            }
        }

        private void txtImageFileName_Validated(object sender, System.EventArgs e)
        {
            // Reloads the picture whenever the typed file name is accepted, so manual path edits
            // refresh the preview.
            LoadImage();
        }

        private void sbtnDel_Click(object sender, System.EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_DELETE", this))
                return;

            // The code is captured before deletion because RecordDeleted needs it after the
            // entity's row is gone.
            string itemCode = myItemEntity.ItemCode;

            // An item with opening balances gets a different confirmation text; either way,
            // declining stops here.
            if (myItemDataAccess.IsItemCodeInItemOpening(itemCode))
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemCommandFormStringId.ConfirmDeleteItemWithItemOpening, myItemEntity.ItemCode)))
                    return;
            }
            else
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemCommandFormStringId.ConfirmDeleteItem, myItemEntity.ItemCode)))
                    return;
            }

            Cursor oldCursor = Cursor.Current;
            // The wait cursor is restored in finally, whatever the delete outcome.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myItemDataAccess.Delete(myItemEntity.ItemCode);
            }
            catch (DBConcurrencyException)
            {
                // After a concurrency conflict the shared helper is called and execution continues
                // to notify the list and close the form; an AppException instead returns and keeps
                // the form open.
                DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

            // Tells the item list which code was removed, then closes this form.
            FormItemCmd.RecordDeleted(new string[] { itemCode });
            this.Close();
        }

        private void sbtInactivate_Click(object sender, System.EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_ACTIVATE", this))
                return;

            // The state change is applied to the entity and persisted with Save(false); the
            // controls and the list are updated only when the save reports success.
            myItemEntity.Activate();
            if (Save(false))
            {
                SetActivateControl();

                FormItemCmd.RecordUpdated(myItemEntity.Data, myItemEntity.ItemEntryAction);
            }
        }


        private void chkedtStockCtrl_CheckedChanged(object sender, System.EventArgs e)
        {
            // AcceptEdit pushes the checkbox value into the entity before StockControl is read, so
            // the costing method follows the new state.
            AcceptEdit();
            if (myItemEntity.StockControl)
                this.cbedtCostingMethod.Enabled = true;
            else
                this.cbedtCostingMethod.Enabled = false;
            return;
        }

        private void chkedtHasBatchNo_CheckedChanged(object sender, System.EventArgs e)
        {
            // Batch settings are refreshed first so the delete button reflects the current batch
            // grid row count.
            SetItemBatchState();
            SetButtonControlState(sbtnItemBatchDel, 0, gvItemBatch.RowCount);
        }

        /// <summary>
        /// Shows the entity's own rejection of a HasBatchNo change.
        /// </summary>
        private void myItemEntity_HasBatchNoInvalidValueException(object sender, StringEventArgs e)
        {
            AppMessage.ShowErrorMessage(this, e.Message);
        }

        private void chkedtHasBatchNo_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            AppMessage.ShowErrorMessage(this, e.ErrorText);
            // Shows the editor's error text and then sets the exception mode to Ignore, so this
            // message takes the place of the editor's own handling.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        private void sbtnUomAdd_Click(object sender, System.EventArgs e)
        {
            // An empty UOM is passed to NewUom unless a grid row with an empty UOM triggers the
            // name prompt.
            string uom = "";
            bool hasEmptyUOM = false;
            // Scans every row, so any single blank UOM row causes the prompt; cancelling the
            // prompt adds nothing.
            for (int i = 0; i < gvItemUom.RowCount; i++)
            {
                if (gvItemUom.GetRowCellValue(i, colUOM).ToString().Length <= 0)
                    hasEmptyUOM = true;
            }

            if (hasEmptyUOM)
            {
                using (FormUomName frm = new FormUomName(txtItemCode.EditValue.ToString(), myItemEntity.ItemUomTable))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        uom = frm.UOM;
                    else
                        return;
                }
            }

            try
            {
                // Validation failures from the entity arrive as ItemValidationException and are
                // reported instead of adding a row.
                myItemEntity.NewUom(uom, 0);
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // The failure is identified by comparing its message to the localized "fill UOM"
                // text, so both must come from the same localizer for the focus step to run.
                if (ex.Message == Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillUOM))
                {
                    // With the MultiUOM module enabled the UOM grid holds the value, otherwise the
                    // single UOM text box does, so focus goes to whichever editor is in use.
                    if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable == true)
                        gridctrItemUom.Focus();
                    else
                        txtUom.Focus();
                }
            }

            // Passes 1 rather than 0 as the threshold, in line with the rule below that an item
            // keeps at least one UOM.
            SetButtonControlState(sbtnUomDelete, 1, gvItemUom.RowCount);
        }

        private void sbtnUomDelete_Click(object sender, System.EventArgs e)
        {
            AcceptEdit();

            // At least one UOM must remain, so a grid with one row or none refuses the delete.
            if (gvItemUom.RowCount <= 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_AtLeast1UOM));
                return;
            }

            DataRow dr = gvItemUom.GetDataRow(gvItemUom.FocusedRowHandle);
            if (dr == null)
                return;

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteUOM2, new object[] { dr["UOM"].ToString() })))
            {
                try
                {
                    // The grid row handle is converted to the data source index because sorting or
                    // filtering can make the two differ.
                    myItemEntity.DeleteItemUom(gvItemUom.GetDataSourceRowIndex(gvItemUom.FocusedRowHandle));

                    // After the delete the focused row has moved, so the status and price plan are
                    // refreshed from whichever UOM is now focused.
                    SetUomStatus(gvItemUom.GetFocusedRowCellValue(colUOM).ToString());
                    SetPricePlan(myItemEntity.ItemCode, gvItemUom.GetFocusedRowCellValue(colUOM).ToString());
                }
                catch (ItemValidationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            // Runs whether or not the user confirmed, keeping the button in step with the row
            // count.
            SetButtonControlState(sbtnUomDelete, 1, gvItemUom.RowCount);
        }

        private void gvItemUOM_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            HandleInvalidValidation(e);
        }

        private void txtUom_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Only an existing item with exactly one UOM is checked; new items and items with
            // several UOMs fall through without changing the exception mode.
            if (myItemEntity.ItemEntryAction == ItemEntryAction.Edit)
            {
                if (myItemEntity.ItemUomTable.Rows.Count == 1)
                {
                    try
                    {
                        // Reads the Original version of the UOM column, which is the name before
                        // this edit, because the data access check concerns transactions recorded
                        // under that name.
                        if (myItemDataAccess.IsAllowItemUomChanged(myItemEntity.ItemUomTable.Rows[0]["ItemCode"].ToString(), myItemEntity.ItemUomTable.Rows[0]["UOM", DataRowVersion.Original].ToString()) == false)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_UOMHaveTransactionNotAllowChangeName));
                            // When renaming is refused, this message is shown and the mode is set
                            // to Ignore in place of the editor's default handling.
                            e.ExceptionMode = ExceptionMode.Ignore;
                            return;
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        // A data access error is reported and the exception mode is left as the
                        // editor set it.
                        AppMessage.ShowErrorMessage(this, ex.Message);
                        return;
                    }
                }
            }
        }

        private void gvItemUom_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // A null row, such as during a grid reset, skips all refreshing.
            DataRow drSelected = gvItemUom.GetDataRow(gvItemUom.FocusedRowHandle);
            if (drSelected == null)
                return;

            // The POS price plan undo buffer is reset only when the POS plug-ins are installed and
            // the buffer exists, so undo does not carry over between UOMs.
            if (POSHelper.IsPOSPlugInsInstalled() && ucposPricePlan1.PricePlanUndo != null)
                ucposPricePlan1.PricePlanUndo.Reset();

            // Status, price plan and unit cost all follow the focused UOM, so each focus change
            // reloads all three.
            SetUomStatus(drSelected["UOM"].ToString());
            SetPricePlan(myItemEntity.ItemCode, drSelected["UOM"].ToString());

            #region Get unit cost information in Item and Service form
            GetUtdCost();
            #endregion
        }

        private void gvItemUom_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Commits the edit to the entity before the row is read so the new UOM name is what
            // gets refreshed.
            AcceptEdit();

            DataRow drSelected = gvItemUom.GetDataRow(gvItemUom.FocusedRowHandle);
            // Only a change to the UOM column triggers the reload; other columns do not affect
            // status, price plan or cost.
            if (e.Column.FieldName == "UOM" && drSelected != null)
            {
                SetUomStatus(drSelected["UOM"].ToString());
                SetPricePlan(myItemEntity.ItemCode, drSelected["UOM"].ToString());

                GetUtdCost();
            }
        }

        private void barbtnCopyUOM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AcceptEdit();
            // A negative handle means no data row is focused, so the user is asked to pick a UOM
            // first.
            if (gvItemUom.FocusedRowHandle < 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(OldItemStringId.ShowMessage_SelectUOM));
                return;
            }

            DataRow dr = gvItemUom.GetDataRow(gvItemUom.FocusedRowHandle);
            // The dialog receives a copy of the grid's underlying table, so choices made in it
            // cannot alter the live UOM rows; the actual copy is done by the entity.
            using (OldItem.FormCopyUOM theFrm = new OldItem.FormCopyUOM(((DataView)gvItemUom.DataSource).Table.Copy(), dr["UOM"].ToString(), myDBSetting))
            {
                if (DialogResult.OK == theFrm.ShowDialog(this))
                {
                    myItemEntity.CopyFromUOM(theFrm.FromUOM, theFrm.ToUOM);
                }
            }

            // Copying between UOMs can change several child tables, so batch state and the delete
            // buttons of all four grids are refreshed; UOM uses threshold 1, the others 0.
            SetItemBatchState();
            SetButtonControlState(sbtnUomDelete, 1, gvItemUom.RowCount);
            SetButtonControlState(sbtnItemBatchDel, 0, gvItemBatch.RowCount);
            SetButtonControlState(sbtnReplacementDel, 0, gvReplacement.RowCount);
            SetButtonControlState(sbtnSubCodeDel, 0, gvSubCode.RowCount);
        }



        /// <summary>
        /// Loads unit cost history for the focused UOM; a new item gets a blank filter instead.
        /// </summary>
        private void GetUtdCost()
        {
            if (myItemEntity.ItemEntryAction != ItemEntryAction.New)
            {
                // The cost control is initialized with the DB setting on first use and only
                // reloaded afterwards.
                if (ucUtdCost1.IsInitialize == true)
                    ucUtdCost1.Reload(myItemEntity.ItemCode, gvItemUom.GetRowCellValue(gvItemUom.FocusedRowHandle, colUOM).ToString());
                else
                    ucUtdCost1.Initialize(myDBSetting, myItemEntity.ItemCode, gvItemUom.GetRowCellValue(gvItemUom.FocusedRowHandle, colUOM).ToString());
            }
            else
                ucUtdCost1.SetFilterToBlank();
        }

        private void RepositorybtnItemReplacementNote_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The note editor opens read-only when the form is in View mode.
            bool editable = myItemEntity.ItemEntryAction != ItemEntryAction.View;
            // Pending grid edits are posted first so the row index and note content match what is
            // shown.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvReplacement);
            int rowIndex = gvReplacement.GetDataSourceRowIndex(gvReplacement.FocusedRowHandle);
            using (FormRichTextEditor frmRichEdit = new FormRichTextEditor(myDBSetting, myItemEntity.ItemReplacementTable, rowIndex, "Note", Localizer.GetString(StockItemFormStringId.Note), editable))
            {
                // Opened without an owner, unlike the other dialogs here.
                frmRichEdit.ShowDialog();
            }
        }

        private void sbtnReplacementAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The entity decides whether a new replacement row may be added; a blank
                // replacement code is reported and focus moves to the replacement grid.
                myItemEntity.NewItemReplacement();
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                if (ex.Message == Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillReplacementItemCode))
                    gridctrReplacementItem.Focus();
            }
            SetButtonControlState(sbtnReplacementDel, 0, gvReplacement.RowCount);
        }

        private void sbtnReplacementDel_Click(object sender, System.EventArgs e)
        {
            AcceptEdit();
            // Nothing happens without a focused data row; otherwise the button state is refreshed
            // even if the user declines.
            DataRow dr = gvReplacement.GetDataRow(gvReplacement.FocusedRowHandle);
            if (dr != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemReplacement2, new object[] { dr["ReplacementItemCode"].ToString() })))
                {
                    // Deletes by data source index, not grid handle, so the right table row is
                    // removed under sorting or filtering.
                    myItemEntity.DeleteItemReplacement(gvReplacement.GetDataSourceRowIndex(gvReplacement.FocusedRowHandle));
                }
                SetButtonControlState(sbtnReplacementDel, 0, gvReplacement.RowCount);
            }
        }

        private void gvReplacement_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Cells of non-data rows, such as group rows, are left as drawn.
            DataRow dr = gvReplacement.GetDataRow(e.RowHandle);
            if (dr == null)
                return;

            // Shows the stored code itself instead of the lookup editor's display text.
            if (e.Column.FieldName == "ReplacementItemCode")
                e.DisplayText = dr["ReplacementItemCode"].ToString();
        }

        private void gvReplacement_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            HandleInvalidValidation(e);
        }

        /// <summary>
        /// When the replacement lookup gains focus it is filtered by the current item's code; the
        /// wait cursor is restored in finally even if filtering fails.
        /// </summary>
        private void repositoryLookUpEditReplacementItemCode_Enter(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Both objects are checked because the editor can be entered before the form has
                // set up its entity or lookup.
                if (myReplacementItemLookupEdit != null && myItemEntity != null)
                    myReplacementItemLookupEdit.FilterItemCode(myItemEntity.ItemCode);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sbtnSubCodeAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A blank sub-code is reported by the entity and focus moves to the sub-code grid
                // so it can be filled.
                myItemEntity.NewItemSubCode();
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                if (ex.Message == Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillSubCode))
                    gridctrSubCode.Focus();
            }
            SetButtonControlState(sbtnSubCodeDel, 0, gvSubCode.RowCount);
        }

        private void sbtnSubCodeDel_Click(object sender, System.EventArgs e)
        {
            AcceptEdit();
            // Same confirm-then-delete flow as replacements, keyed on the SubCode value shown in
            // the prompt.
            DataRow dr = gvSubCode.GetDataRow(gvSubCode.FocusedRowHandle);
            if (dr != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemSubCode2, new object[] { dr["SubCode"].ToString() })))
                {
                    myItemEntity.DeleteItemSubCode(gvSubCode.GetDataSourceRowIndex(gvSubCode.FocusedRowHandle));
                }
                SetButtonControlState(sbtnSubCodeDel, 0, gvSubCode.RowCount);
            }
        }

        private void gvSubCode_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow dr = gvSubCode.GetDataRow(e.RowHandle);
            if (dr == null)
                return;

            // Shows the stored sub-code rather than any editor display text.
            if (e.Column.FieldName == "SubCode")
                e.DisplayText = dr["SubCode"].ToString();
        }

        private void gvSubCode_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            HandleInvalidValidation(e);
        }

        private void sbtnItemBatchAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A blank batch number is reported by the entity and focus moves to the batch
                // grid.
                myItemEntity.NewItemBatch();
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                if (ex.Message == Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillBatchNo))
                    gridctrItemBatch.Focus();
            }
            // The batch number column is focused after each attempt, whether the add succeeded or
            // failed.
            gvItemBatch.FocusedColumn = colBatchNo;
            SetButtonControlState(sbtnItemBatchDel, 0, gvItemBatch.RowCount);
        }

        private void sbtnItemBatchDel_Click(object sender, System.EventArgs e)
        {
            AcceptEdit();
            // Unlike replacements and sub-codes, batch deletion can be refused by the entity,
            // which reports it through ItemValidationException.
            DataRow dr = gvItemBatch.GetDataRow(gvItemBatch.FocusedRowHandle);
            if (dr != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteBatchNo, new object[] { dr["BatchNo"].ToString() })))
                {
                    try
                    {
                        myItemEntity.DeleteItemBatch(gvItemBatch.GetDataSourceRowIndex(gvItemBatch.FocusedRowHandle));
                    }
                    catch (ItemValidationException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                // Refreshed after any confirmation outcome so the button tracks the remaining
                // batch rows.
                SetButtonControlState(sbtnItemBatchDel, 0, gvItemBatch.RowCount);
            }
        }
    }
}
