/*
 * Event handlers and helpers for a stock item form. A grid (gvStockItem) is bound to
 * myItemEntities.ItemTable, where each row is one item code and UOM pair, and detail editors,
 * lookups and an image preview follow the focused row. Edits in the controls are pushed into the
 * table by AcceptEdit before anything reads it, including the unsaved-changes check on close. Save
 * passes the whole entity set to myItemDataAccess.SaveAllData and turns the known exception types
 * into error messages. When focus moves to another row, the UOM lookups are rebuilt and the key
 * fields are locked or unlocked. Image size mode, alignment and window state collect in
 * myItemEntrySetting, which is written to "ItemEntry.setting" when the form closes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using System.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Stock;
using System.IO;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Stock.Item
{
    public partial class FormAllStockItem
    {
        /// <summary>
        /// Opens the rich text editor on the focused row's FurtherDescription column. UpdateData
        /// runs first so a value still open in a grid cell reaches the table before the editor
        /// reads it. The editor gets the data source row index, not the grid row handle, because
        /// the two differ once the grid is sorted or filtered.
        /// </summary>
        private void repositoryButtonEditFurtherDesc_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            bool canEdit = true;
            GridViewUtils.UpdateData(gvStockItem);
            int focusedDsRowIndex = gvStockItem.GetDataSourceRowIndex(gvStockItem.FocusedRowHandle);
            using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting,
                                                                    myItemEntities.ItemTable,
                                                                    focusedDsRowIndex,
                                                                    "FurtherDescription",
                                                                    Localizer.GetString(AllStockItemStringId.Code_Further_Description),
                                                                    canEdit))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same flow as the further description button, but it edits the Note column of the focused
        /// row through its data source index.
        /// </summary>
        private void repositoryButtonEditNote_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            bool canEdit = true;
            GridViewUtils.UpdateData(gvStockItem);
            int focusedDsRowIndex = gvStockItem.GetDataSourceRowIndex(gvStockItem.FocusedRowHandle);
            using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting,
                                                                    myItemEntities.ItemTable,
                                                                    focusedDsRowIndex,
                                                                    "Note",
                                                                    Localizer.GetString(AllStockItemStringId.Code_Note),
                                                                    canEdit))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// RefreshLookupEdit runs every time the form becomes active, including when focus comes
        /// back after one of its modal dialogs closes.
        /// </summary>
        private void FormAllStockItem_Activated(object sender, EventArgs e)
        {
            RefreshLookupEdit();
        }

        /// <summary>
        /// Commits every pending edit in two steps. EndCurrentEdit pushes values from the detail
        /// controls bound to ItemTable into the current row, then the grid editor is flushed.
        /// Callers that read HasChanged or the row values without this step can miss what the user
        /// just typed.
        /// </summary>
        private void AcceptEdit()
        {
            if (myItemEntities != null)
            {
                this.BindingContext[myItemEntities.ItemTable].EndCurrentEdit();
            }
            GridViewUtils.UpdateData(gvStockItem);
            AcceptGridEdit();
        }

        /// <summary>
        /// Only flushes the active grid cell editor, without the binding-manager commit that
        /// AcceptEdit also does.
        /// </summary>
        private void AcceptGridEdit()
        {
            GridViewUtils.UpdateData(gvStockItem);
        }

        /// <summary>
        /// Returns whatever SaveAllData returns. ItemValidationException, DBConcurrencyException
        /// and AppException each show a message and give false. Any other exception reaches the
        /// caller. The finally block puts the previous cursor back on every path, including the
        /// early returns.
        /// </summary>
        private bool Save()
        {
            bool retVal = false;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                retVal = myItemDataAccess.SaveAllData(myItemEntities);
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemPriceStringId.ErrorMessage_RestartWindows));
                return false;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            return retVal;
        }

        private void FormAllStockItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (myItemEntities == null)
                return;
            if (e.Control && e.Shift)
            {
                if (e.KeyCode == Keys.F)
                {
                    xtraTabControl1.SelectedTabPage = tabFurtDesc;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.I)
                {
                    xtraTabControl1.SelectedTabPage = tabImg;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.N)
                {
                    xtraTabControl1.SelectedTabPage = tabNote;
                    e.Handled = true;
                    return;
                }
            }
            else if (myItemEntities != null && e.KeyCode == Keys.F3)
            {
                sbtnSave.PerformClick();
                e.Handled = true;
            }

        }

        /// <summary>
        /// The unsaved-changes prompt appears only while the form is visible. If the close goes
        /// ahead, whether it was approved or no check ran, the window state is stored together with
        /// the size mode and alignment kept in myItemEntrySetting, and CleanUp runs. A cancelled
        /// close skips all of this.
        /// </summary>
        private void FormAllStockItem_Closing(object sender, CancelEventArgs e)
        {
            if (myItemEntities == null)
                return;
            if (this.Visible)
            {
                CheckClose(e);
            }
            if (!e.Cancel)
            {
                myItemEntrySetting.Maximize = this.WindowState == FormWindowState.Maximized;
                PersistenceUtil.SaveUserSetting(myItemEntrySetting, "ItemEntry.setting");
                CleanUp();
            }
        }

        /// <summary>
        /// AcceptEdit runs first so that HasChanged also sees values still sitting in editors.
        /// Activate brings the form to the front before it asks. Yes keeps the form open only when
        /// Save fails. No closes without saving. Any other answer, such as Cancel, keeps the form
        /// open.
        /// </summary>
        private void CheckClose(CancelEventArgs e)
        {
            AcceptEdit();
            if (myItemEntities.HasChanged())
            {
                Activate();
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (result == DialogResult.Yes)
                {
                    e.Cancel = !Save();
                }
                else if (result == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// The registry flag is read on every call. Only rows whose StockControl is "T" are
        /// checked, and only while the flag is on. Price, Price2 and MaxSalePrice are tested in
        /// that order, and only the first failure is reported. Its message appears and its editor
        /// on the cost and price tab gets focus. A price that is DBNull or -1 is skipped. The
        /// comparison is strict, so Cost 10 with Price 8 fails, while Cost 10 with Price 10 passes.
        /// </summary>
        private bool ValidateItemUOM(DataRow row)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool blnEnforceSellingPriceConstraintsInCostPrice = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnforceItemCostPriceConstraint());

            if (row["StockControl"].ToString() == "T")
            {
                if (blnEnforceSellingPriceConstraintsInCostPrice)
                {
                    if (row["Price"] != DBNull.Value && CYDETOR.Data.Convert.ToDecimal(row["Price"]) != -1 && CYDETOR.Data.Convert.ToDecimal(row["Cost"]) > CYDETOR.Data.Convert.ToDecimal(row["Price"]))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SellingPriceLargerOrEqualThanCost));
                        xtraTabControl1.SelectedTabPage = tabPageMain;
                        tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                        txtStandardSellingPrice.Focus();
                        return false;
                    }
                    else if (row["Price2"] != DBNull.Value && CYDETOR.Data.Convert.ToDecimal(row["Price2"]) != -1 && CYDETOR.Data.Convert.ToDecimal(row["Cost"]) > CYDETOR.Data.Convert.ToDecimal(row["Price2"]))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SellingPriceLargerOrEqualThanCost2));
                        xtraTabControl1.SelectedTabPage = tabPageMain;
                        tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                        txtStandardSellingPrice2.Focus();
                        return false;
                    }
                    else if (row["MaxSalePrice"] != DBNull.Value && CYDETOR.Data.Convert.ToDecimal(row["MaxSalePrice"]) != -1 && CYDETOR.Data.Convert.ToDecimal(row["Cost"]) > CYDETOR.Data.Convert.ToDecimal(row["MaxSalePrice"]))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MaxSellingPriceLargerOrEqualThanCost));
                        xtraTabControl1.SelectedTabPage = tabPageMain;
                        tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                        txtMaxSalePrice.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void FilterLookUpEdit(DataRow focusRow)
        {
            // Collects every current row with the focused row's item code, the focused row
            // included. The code goes through StringHelper.ToSingleQuoteString before it is placed
            // between the quotes of the filter expression.
            DataRow[] rows = myItemEntities.ItemTable.Select("ItemCode='" + StringHelper.ToSingleQuoteString(focusRow["ItemCode"].ToString()) + "'");
            if (rows.Length > 0)
            {
                // Builds a one-column list of the UOMs this item has. For example, rows PCS and
                // BOX give a list of PCS and BOX. If no row matches, the lookups keep their
                // previous data source.
                DataTable tmpTable = new DataTable("UOMTable");
                tmpTable.Columns.Add("UOM", typeof(string));
                foreach (DataRow dr in rows)
                {
                    DataRow row = tmpTable.NewRow();
                    row.BeginEdit();
                    row["UOM"] = dr["UOM"].ToString();
                    row.EndEdit();
                    tmpTable.Rows.Add(row);
                }

                // Display and value columns are added only the first time, when the editor has no
                // columns yet. On later calls only the data source is swapped. The same table
                // instance feeds all four UOM lookups.
                if (luedtBaseUom.Properties.Columns.Count == 0)
                {
                    luedtBaseUom.Properties.Columns.Add(new LookUpColumnInfo("UOM", "Base UOM", 150));
                    luedtBaseUom.Properties.DisplayMember = "UOM";
                    luedtBaseUom.Properties.ValueMember = "UOM";
                }
                luedtBaseUom.Properties.DataSource = tmpTable;

                if (luedtSalesUom.Properties.Columns.Count == 0)
                {
                    luedtSalesUom.Properties.Columns.Add(new LookUpColumnInfo("UOM", "Sales UOM", 150));
                    luedtSalesUom.Properties.DisplayMember = "UOM";
                    luedtSalesUom.Properties.ValueMember = "UOM";
                }
                luedtSalesUom.Properties.DataSource = tmpTable;

                if (luedtPurchaseUom.Properties.Columns.Count == 0)
                {
                    luedtPurchaseUom.Properties.Columns.Add(new LookUpColumnInfo("UOM", "Purchase UOM", 150));
                    luedtPurchaseUom.Properties.DisplayMember = "UOM";
                    luedtPurchaseUom.Properties.ValueMember = "UOM";
                }
                luedtPurchaseUom.Properties.DataSource = tmpTable;

                if (luedtReportUom.Properties.Columns.Count == 0)
                {
                    luedtReportUom.Properties.Columns.Add(new LookUpColumnInfo("UOM", "Report UOM", 150));
                    luedtReportUom.Properties.DisplayMember = "UOM";
                    luedtReportUom.Properties.ValueMember = "UOM";
                }
                luedtReportUom.Properties.DataSource = tmpTable;
            }
        }

        /// <summary>
        /// Negative row handles, such as group rows, are ignored. After the UOM lookups are
        /// rebuilt, the row decides which fields can be edited. The item code column is locked in
        /// every branch.
        /// </summary>
        private void gvStockItem_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle >= 0)
            {
                DataRow focusRow = gvStockItem.GetDataRow(e.FocusedRowHandle);
                if (focusRow != null)
                {
                    FilterLookUpEdit(focusRow);

                    // OriginalRows matches rows that already existed when the table was loaded or
                    // last accepted, not rows added since. No match means the whole item is new.
                    DataRow[] itemrows = myItemEntities.ItemTable.Select("ItemCode='" + StringHelper.ToSingleQuoteString(focusRow["ItemCode"].ToString()) + "'", "", DataViewRowState.OriginalRows);
                    if (itemrows.Length > 0)
                    {
                        // The item already exists, so this checks whether the focused code and UOM
                        // pair is itself newly added. For example, item A is loaded with PCS and
                        // the user adds BOX. Focusing BOX unlocks UOM, Rate and Delete, while
                        // focusing PCS locks them.
                        DataRow[] rows = myItemEntities.ItemTable.Select("ItemCode='" + StringHelper.ToSingleQuoteString(focusRow["ItemCode"].ToString()) + "' And UOM = '" + StringHelper.ToSingleQuoteString(focusRow["UOM"].ToString()) + "'", "", DataViewRowState.Added);
                        if (rows.Length > 0)
                        {
                            gvStockItem.Columns["ItemCode"].OptionsColumn.AllowEdit = false;
                            txtItemCode.Enabled = false;
                            gvStockItem.Columns["UOM"].OptionsColumn.AllowEdit = true;
                            txtUOM.Enabled = true;
                            gvStockItem.Columns["Rate"].OptionsColumn.AllowEdit = true;
                            txtRate.Enabled = true;
                            sbtnDelete.Enabled = true;
                        }
                        else if (rows.Length == 0)
                        {
                            gvStockItem.Columns["ItemCode"].OptionsColumn.AllowEdit = false;
                            txtItemCode.Enabled = false;
                            gvStockItem.Columns["UOM"].OptionsColumn.AllowEdit = false;
                            txtUOM.Enabled = false;
                            gvStockItem.Columns["Rate"].OptionsColumn.AllowEdit = false;
                            txtRate.Enabled = false;
                            sbtnDelete.Enabled = false;
                        }
                    }
                    else
                    {
                        // The item has no original rows, so it is entirely new, and its UOM and
                        // Rate stay editable and its rows can be deleted.
                        gvStockItem.Columns["ItemCode"].OptionsColumn.AllowEdit = false;
                        txtItemCode.Enabled = false;
                        gvStockItem.Columns["UOM"].OptionsColumn.AllowEdit = true;
                        txtUOM.Enabled = true;
                        gvStockItem.Columns["Rate"].OptionsColumn.AllowEdit = true;
                        txtRate.Enabled = true;
                        sbtnDelete.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Scans grid rows in visible order and focuses the first one whose item code and UOM both
        /// match, making it the only selected row. An empty item code never matches, and neither do
        /// rows where GetDataRow returns null. The first visible column is focused and the editor
        /// opened even if no row matched.
        /// </summary>
        private void SelectRowByItem(string itemcode, string uom)
        {
            for (int i = 0; i < gvStockItem.RowCount; i++)
            {
                DataRow row = gvStockItem.GetDataRow(i);
                if (row != null && itemcode != "" && row["ItemCode"].ToString() == itemcode && row["UOM"].ToString() == uom)
                {
                    gvStockItem.FocusedRowHandle = i;
                    gvStockItem.ClearSelection();
                    gvStockItem.SelectRow(i);
                    break;
                }
            }
            if (gvStockItem.VisibleColumns.Count > 0)
            {
                gvStockItem.FocusedColumn = gvStockItem.VisibleColumns[0];
            }
            gvStockItem.ShowEditor();  
        }

        private void chkedtStockCtrl_CheckedChanged(object sender, EventArgs e)
        {
            // The check box value is pushed into the row first. Costing method can then be edited
            // only while stock control is on.
            AcceptEdit();
            cbedtCostingMethod.Enabled = chkedtStockCtrl.Checked;
        }

        /// <summary>
        /// Does nothing unless the focused row is a data row with a non-empty ImageFileName.
        /// Otherwise it shows that file in a modal FormStockImage.
        /// </summary>
        private void picedtImg_DoubleClick(object sender, EventArgs e)
        {
            if (gvStockItem.FocusedRowHandle >= 0)
            {
                string filename = gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle)["ImageFileName"].ToString();
                if (filename.Length > 0)
                {
                    using (CYDETOR.TelroNex.Inquiry.UserControls.FormStockImage f = new CYDETOR.TelroNex.Inquiry.UserControls.FormStockImage())
                    {
                        f.Initialize(filename);
                        f.ShowInTaskbar = false;
                        f.ShowDialog(this);
                    }
                }
            }
        }

        private void cbSizeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo index to a picture size mode: 0 Clip, 1 Stretch, 2 Zoom, 3
            // StretchHorizontal, 4 StretchVertical, 5 Squeeze. Any other index leaves the mode
            // unchanged.
            if (cbSizeMode.SelectedIndex == 0)
                picedtImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
            else if (cbSizeMode.SelectedIndex == 1)
                picedtImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            else if (cbSizeMode.SelectedIndex == 2)
                picedtImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            else if (cbSizeMode.SelectedIndex == 3)
                picedtImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchHorizontal;
            else if (cbSizeMode.SelectedIndex == 4)
                picedtImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchVertical;
            else if (cbSizeMode.SelectedIndex == 5)
                picedtImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;

            // The index is stored even when it matched no branch, and the setting is persisted
            // when the form closes.
            myItemEntrySetting.SizeMode = cbSizeMode.SelectedIndex;
        }

        private void cbAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes run row by row through a three by three grid, so index = row * 3 + column.
            // For example, 4 is row 1, column 1, which is MiddleCenter. An index outside 0 to 8
            // leaves the alignment unchanged.
            if (cbAlignment.SelectedIndex == 0)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            else if (cbAlignment.SelectedIndex == 1)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopCenter;
            else if (cbAlignment.SelectedIndex == 2)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopRight;
            else if (cbAlignment.SelectedIndex == 3)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            else if (cbAlignment.SelectedIndex == 4)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            else if (cbAlignment.SelectedIndex == 5)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            else if (cbAlignment.SelectedIndex == 6)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomLeft;
            else if (cbAlignment.SelectedIndex == 7)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
            else if (cbAlignment.SelectedIndex == 8)
                picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomRight;

            // Stored in the entry setting, which is written out on close, just like the size mode.
            myItemEntrySetting.Alignment = cbAlignment.SelectedIndex;
        }

        private void txtImageFileName_Validated(object sender, EventArgs e)
        {
            // The path is read from the focused row's ImageFileName, not from the text box, which
            // relies on the text box binding having already written the row. An empty path or no
            // focused row clears the preview.
            if (gvStockItem.FocusedRowHandle >= 0)
            {
                string filename = gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle)["ImageFileName"].ToString();
                if (filename.Length > 0)
                {
                    // Any load failure clears the preview and shows a message. Missing files and
                    // bad formats get their own messages, and other errors append a generic text
                    // to the exception message.
                    try
                    {
                        System.Drawing.Image img;
                        img = System.Drawing.Image.FromFile(filename);
                        picedtImg.Image = img;
                    }
                    catch (FileNotFoundException fnfe)
                    {
                        picedtImg.Image = null;
                        AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFileNotFound, fnfe.Message));
                    }
                    catch (BadImageFormatException bife)
                    {
                        picedtImg.Image = null;
                        AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFormatIncorect, bife.Message));
                    }
                    catch (Exception ex)
                    {
                        picedtImg.Image = null;
                        AppMessage.ShowErrorMessage(ex.Message + Localizer.GetString(OldItemStringId.ErrorMessage_ErrorLoadingImageFile));
                    }
                }
                else
                {
                    picedtImg.Image = null;
                }
            }
            else
            {
                picedtImg.Image = null;
            }
        }

        private void sbtnImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = Localizer.GetString(OldItemStringId.Code_OpenImageFile);
            openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // FilterIndex is 1-based, so the value 2 preselects the JPEG entry rather than all
            // files.
            openDialog.Filter = "All files (*.*)|*.*|JPEG Images (*.jpg,*.jpeg)|*.jpg;*.jpeg|Gif Images (*.gif)|*.gif|Bitmaps (*.bmp)|*.bmp";
            openDialog.FilterIndex = 2;
            openDialog.RestoreDirectory = true;
            try
            {
                if (openDialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (openDialog.OpenFile() != null)
                    {
                        // Paths longer than 120 characters are rejected before anything is written
                        // to the row, and focus goes back to the browse button.
                        if (openDialog.FileName.Length > 120)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FileNameCharacterLargerThan120));
                            sbtnImage.Focus();
                            return;
                        }
                        if (gvStockItem.FocusedRowHandle >= 0)
                        {
                            // The full chosen path is stored in the focused row before the preview
                            // loads, so the path stays in the row even if the image then fails to
                            // load. Without a focused data row, nothing is stored or shown.
                            gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle)["ImageFileName"] = openDialog.FileName;
                            try
                            {
                                System.Drawing.Image img;
                                img = System.Drawing.Image.FromFile(openDialog.FileName);
                                picedtImg.Image = img;
                            }
                            catch (FileNotFoundException fnfe)
                            {
                                picedtImg.Image = null;
                                AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFileNotFound, fnfe.Message));
                            }
                            catch (BadImageFormatException bife)
                            {
                                picedtImg.Image = null;
                                AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFormatIncorect, bife.Message));
                            }
                            catch (Exception)
                            {
                                picedtImg.Image = null;
                                AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ErrorLoadingImageFile));
                            }
                        }
                    }
                }
            }
            finally
            {
                // The dialog is disposed in finally, so this also happens on the early return for
                // a long file name.
                openDialog.Dispose();
            }
        }

        private void txtImageFileName_EditValueChanged(object sender, EventArgs e)
        {
            // Reacts only while the text box does not have focus, which covers changes made
            // through binding, such as moving to another row. Typed paths are handled by the
            // Validated handler once the user leaves the box. Here load failures just clear the
            // preview, without a message.
            if (!txtImageFileName.ContainsFocus)
            {
                if (gvStockItem.FocusedRowHandle >= 0)
                {
                    string filename = gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle)["ImageFileName"].ToString();
                    if (filename.Length > 0)
                    {
                        try
                        {
                            System.Drawing.Image img;
                            img = System.Drawing.Image.FromFile(filename);
                            picedtImg.Image = img;
                        }
                        catch (FileNotFoundException)
                        {
                            picedtImg.Image = null;
                        }
                        catch (BadImageFormatException)
                        {
                            picedtImg.Image = null;
                        }
                        catch (Exception)
                        {
                            picedtImg.Image = null;
                        }
                    }
                    else
                    {
                        picedtImg.Image = null;
                    }
                }
                else
                {
                    picedtImg.Image = null;
                }
            }
        }

        /// <summary>
        /// Item order sets the combo indexes, with FixedCost at 0 through MostRecently at 4. Each
        /// call adds the five entries again.
        /// </summary>
        void SetupComboBox()
        {
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.FixedCost));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.WeightedAverage));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.FIFO));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.LIFO));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.MostRecently));
        }

        /// <summary>
        /// Builders come from DefaultLookupEditBuilder.GetOrCreate for the current DB setting. Each
        /// builder fills both a grid repository lookup and the matching detail lookup, so grid
        /// cells and detail editors offer the same lists. The tax type lookups use the supply
        /// builder, and the purchase tax type lookups use the purchase builder.
        /// </summary>
        void SetupLookupEdit()
        {
            try
            {
                ItemGroupLookupEditBuilder groupItemBuilder = (ItemGroupLookupEditBuilder)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder;
                groupItemBuilder.BuildLookupEdit(this.repositoryLookUpItemGroup, myDBSetting);

                ItemTypeLookupEditBuilder itemTypeBuilder = (ItemTypeLookupEditBuilder)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder;
                itemTypeBuilder.BuildLookupEdit(this.repositoryLookUpItemType, myDBSetting);

                TaxTypeLookupEditBuilder taxTypeBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder;
                taxTypeBuilder.BuildLookupEdit(this.repositoryLookUpTaxType, myDBSetting);

                TaxTypeLookupEditBuilder purchasetaxTypeBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
                purchasetaxTypeBuilder.BuildLookupEdit(this.repositoryLookUpPurchaseTaxType, myDBSetting);

                // Costing method uses this form's own builder and configures only the grid
                // repository lookup. The detail costing control is a combo box filled by
                // SetupComboBox.
                this.CostingMethodLookupEditBuilder.BuildLookupEdit(this.repositoryLookUpCostingMethod, myDBSetting, false);

                groupItemBuilder.BuildLookupEdit(this.luedtItemGroup.Properties, myDBSetting);

                itemTypeBuilder.BuildLookupEdit(this.luedtItemType.Properties, myDBSetting);

                taxTypeBuilder.BuildLookupEdit(this.luedtTaxType.Properties, myDBSetting);

                purchasetaxTypeBuilder.BuildLookupEdit(this.luedtPurchaseTaxType.Properties, myDBSetting);

            }
            catch (AppException ex)
            {
                // An AppException from any builder shows its message, and the builders after the
                // failing one are not run.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
