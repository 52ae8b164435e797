/*
 * Event handlers and helpers for a stock item form that has a grid (gvStockItem) and single-item
 * detail editors. myItemEntities.ItemTable is the shared state behind the UOM lookups, the
 * duplicate-code and duplicate-UOM checks, and the per-row UOM narrowing in ShownEditor. Most
 * InvalidValue handlers act only when the editor reports the generic "Invalid Value" text: they
 * replace it with a specific localized message where a rule matches, then show it. Saving runs in
 * a fixed order: AcceptEdit commits pending grid edits, then ValidateItemUOM runs on each new row
 * and on each row whose price or cost changed, and Save runs only if every checked row passed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DialogResult = System.Windows.Forms.DialogResult;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Views.Base;
namespace CYDETOR.TelroNex.Stock.Item
{
    public partial class FormAllStockItem
    {
        #region Build lookupedit
		/// <summary>
		/// All four UOM pickers read the same ItemTable, with UOM as both the shown and the stored
		/// value. ShownEditor later narrows the list for a single row. The columns are cleared
		/// first, as SetItem calls this again for every item set.
		/// </summary>
		private void BuildUOMLookUpEdit()
		{
			repositoryLookUpBaseUOM.Columns.Clear();
			repositoryLookUpBaseUOM.Columns.Add(new LookUpColumnInfo("UOM", "Base UOM", 150));
			// The whole ItemTable is bound, so the list has one entry per item row. The same UOM
			// can appear several times across different items until ShownEditor swaps in a
			// per-item table.
			repositoryLookUpBaseUOM.DataSource = myItemEntities.ItemTable;
			repositoryLookUpBaseUOM.DisplayMember = "UOM";
			repositoryLookUpBaseUOM.ValueMember = "UOM";

			repositoryLookUpSalesUOM.Columns.Clear();
			repositoryLookUpSalesUOM.Columns.Add(new LookUpColumnInfo("UOM", "Sales UOM", 150));
			repositoryLookUpSalesUOM.DataSource = myItemEntities.ItemTable;
			repositoryLookUpSalesUOM.DisplayMember = "UOM";
			repositoryLookUpSalesUOM.ValueMember = "UOM";

            repositoryLookUpPurchaseUOM.Columns.Clear();
            repositoryLookUpPurchaseUOM.Columns.Add(new LookUpColumnInfo("UOM", "Purchase UOM", 150));
			repositoryLookUpPurchaseUOM.DataSource = myItemEntities.ItemTable;
			repositoryLookUpPurchaseUOM.DisplayMember = "UOM";
			repositoryLookUpPurchaseUOM.ValueMember = "UOM";

			repositoryLookUpReportUOM.Columns.Clear();
			repositoryLookUpReportUOM.Columns.Add(new LookUpColumnInfo("UOM", "Report UOM", 150));
			repositoryLookUpReportUOM.DataSource = myItemEntities.ItemTable;
			repositoryLookUpReportUOM.DisplayMember = "UOM";
			repositoryLookUpReportUOM.ValueMember = "UOM";
		}

        /// <summary>
        /// First binds the grid's repository editors, then the matching detail editors. The detail
        /// editors are bound only when they are non-null, so this can run before or without those
        /// controls. The costing method lookup goes through the form's own builder instead of the
        /// shared DefaultLookupEditBuilder.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(repositoryLookUpItemGroup, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.BuildLookupEdit(repositoryLookUpItemType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryLookUpTaxType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryLookUpPurchaseTaxType, myDBSetting);
            this.CostingMethodLookupEditBuilder.BuildLookupEdit(repositoryLookUpCostingMethod, myDBSetting, false);

            if (luedtItemGroup != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(luedtItemGroup.Properties, myDBSetting);
            if (luedtItemType != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.BuildLookupEdit(luedtItemType.Properties, myDBSetting);
            if (luedtTaxType != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(luedtTaxType.Properties, myDBSetting);
            if (luedtPurchaseTaxType != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(luedtPurchaseTaxType.Properties, myDBSetting);
        }

        /// <summary>
        /// Pairs each repository editor with its detail editor's Properties, which are read without
        /// a null check, so the four detail editors must exist when this is called. An AppException
        /// from any step shows its message and skips the refreshes after it. For example, a failure
        /// on the item type skips tax type, purchase tax type and costing method.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.Refresh(repositoryLookUpItemGroup, luedtItemGroup.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.Refresh(repositoryLookUpItemType, luedtItemType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(repositoryLookUpTaxType, luedtTaxType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryLookUpPurchaseTaxType, luedtPurchaseTaxType.Properties);
                this.CostingMethodLookupEditBuilder.Refresh(repositoryLookUpCostingMethod);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
        }
        #endregion
        /// <summary>
        /// Shows whatever text the check box reports, with the form as owner. Setting Ignore keeps
        /// the editor from also raising its own error display.
        /// </summary>
        private void chkedtHasBatchNo_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            AppMessage.ShowErrorMessage(this, e.ErrorText);
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        private void gvStockItem_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            HandleInvalidValidation(e);
        }
        /// <summary>
        /// The generic "Invalid Value" text is suppressed silently. Any other text is taken to be a
        /// specific message and is shown.
        /// </summary>
        private void HandleInvalidValidation(InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
                e.ExceptionMode = ExceptionMode.Ignore;
            else
                AppMessage.ShowErrorMessage(e.ErrorText);
        }
        private bool IsStringCaseInSensitiveEqual(string string1, string string2)
        {
            // Trims both sides and ignores case, so " pcs" and "PCS " compare equal. A null
            // argument throws on Trim, so callers pass ToString() results.
            if (string.Compare(string1.Trim(), string2.Trim(), true) == 0)
                return true;
            else
                return false;
        }
        private void txtItemCode_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            // Only the generic text is rewritten. A specific message set elsewhere is left as it
            // is and is not shown here.
            if (e.ErrorText == "Invalid Value")
            {
                // A non-empty code is scanned against every ItemTable row. If no row matches, the
                // generic text is still shown unchanged after the loop.
                if (!txtItemCode.EditValue.ToString().Equals(""))
                {
                    foreach (DataRow dRow in myItemEntities.ItemTable.Rows)
                    {
                        // The first case-insensitive match is enough, so the loop breaks once the
                        // message has been swapped.
                        if (IsStringCaseInSensitiveEqual(dRow["ItemCode"].ToString().ToUpper(), txtItemCode.EditValue.ToString().ToUpper()))//ignore case
                        {
                            e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_ItemCodeAlreadyExist));
                            break;
                        }
                    }
                }
                else
                {
                    e.ErrorText = Localizer.GetString((AllStockItemStringId.ErrorMessage_EmptyItemCode));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtUOM_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            // A UOM counts as a duplicate only if the same row also has the current item code. The
            // same UOM under a different item is not a clash.
            if (e.ErrorText == "Invalid Value")
            {
                foreach (DataRow dRow in myItemEntities.ItemTable.Rows)
                {
                    if (IsStringCaseInSensitiveEqual(txtUOM.EditValue.ToString(), dRow["UOM"].ToString()) && IsStringCaseInSensitiveEqual(txtItemCode.EditValue.ToString(), dRow["ItemCode"].ToString()))
                    {
                        // The message is formatted with the UOM and the item code in that order.
                        // If no row matches, the generic text is shown.
                        e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_NotAllowSameUOM), txtUOM.EditValue.ToString(), txtItemCode.EditValue.ToString());
                        break;
                    }
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtRate_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                // The rate is checked in two steps. A value of 0 or -3 gets the fill-rate message.
                // A value of 2.5 gets the base-UOM-must-be-one message. Exactly 1 matches neither
                // branch and leaves the generic text.
                if (CYDETOR.Data.Convert.ToDecimal(txtRate.EditValue.ToString()) <= 0)
                {
                    e.ErrorText = Localizer.GetString(OldItemStringId.ShowMessage_FillUOMRate);
                }
                else if (CYDETOR.Data.Convert.ToDecimal(txtRate.EditValue.ToString()) != 1)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_BaseUomRateNotEqualOne), txtUOM.EditValue.ToString());
                }

                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void luedtBaseUom_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                // Looks for a row of the current item that has the chosen UOM but a rate other
                // than 1. For example, picking BOX as base when BOX is stored at rate 12 flags it.
                foreach (DataRow dRow in myItemEntities.ItemTable.Rows)
                {
                    // The loop does not break, so every match rewrites the text. Each rewrite
                    // builds the same message from the editor's value, so the result does not
                    // depend on which row matched last.
                    if (CYDETOR.Data.Convert.ToDecimal(dRow["Rate"]) != 1 && IsStringCaseInSensitiveEqual(dRow["UOM"].ToString(), luedtBaseUom.EditValue.ToString()) && IsStringCaseInSensitiveEqual(dRow["ItemCode"].ToString(), txtItemCode.EditValue.ToString()))
                    {
                        e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_BaseUomRateNotEqualOne), luedtBaseUom.EditValue.ToString());
                    }
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        /// <summary>
        /// This handler and the ones that follow all use one pattern: parse the editor's value and,
        /// if it is negative, swap in that field's own cannot-be-negative message. Zero is allowed
        /// by these checks.
        /// </summary>
        private void txtDutyRate_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                // For example, -0.5 swaps in the duty-rate message, while 0 or 4 leave the generic
                // text, which is still shown.
                if (CYDETOR.Data.Convert.ToDecimal(txtDutyRate.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_InvalidDutyRate));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtStandardCost_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtStandardCost.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_StandardCostCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtMinQty_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtMinQty.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_MinQtyCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtReOLevel_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                // Reorder level, normal level, max quantity and reorder quantity are each checked
                // on their own here. The handlers do not compare one of these values with another.
                if (CYDETOR.Data.Convert.ToDecimal(txtReOLevel.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_ReorderLevelCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtNormalLevel_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtNormalLevel.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_NormalLevelCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtMaxQty_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtMaxQty.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_MaxQtyCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtReOQty_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtReOQty.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_ReorderQtyCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtUomFOCLevel_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                // The FOC and bonus point handlers that follow check only the sign of their own
                // field, in the same way as the quantity handlers above.
                if (CYDETOR.Data.Convert.ToDecimal(txtUomFOCLevel.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_FOCLevelCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtUomFOCQty_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtUomFOCQty.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_FOCQtyCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtUomBonusPointQty_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtUomBonusPointQty.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_BonusPointQtyCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtUomBonusPoint_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtUomBonusPoint.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_BonusPointCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtWeight_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                // Weight and volume follow the same rule: negative values get a specific message,
                // and zero or positive values fall through to the generic text.
                if (CYDETOR.Data.Convert.ToDecimal(txtWeight.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_WeightCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }

        private void txtVolume_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                if (CYDETOR.Data.Convert.ToDecimal(txtVolume.EditValue.ToString()) < 0)
                {
                    e.ErrorText = Localizer.GetString((OldItemStringId.ErrorMessage_VolumeCannotLessThan0));
                }
                AppMessage.ShowErrorMessage(e.ErrorText);
            }
        }
        #region Row Cell color

        private void gvStockItem_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // RowCellStyle fires for every cell painted. The flag makes the UDF lookup and column
            // colouring run once, and the colours then persist on the columns.
            if (!rowCellStyle)
            {
                UDFUtil UDFUtil = new UDFUtil(myDBSetting);
                foreach (UDFColumn item in UDFUtil.GetUDF("Item"))
                {
                    // UDF fields with no column in the grid are skipped, so the lookup by field
                    // name cannot return null here.
                    if (gvStockItem.Columns.ColumnByFieldName(item.FieldName) != null)
                        gvStockItem.Columns.ColumnByFieldName(item.FieldName).AppearanceCell.BackColor = System.Drawing.Color.LemonChiffon;
                }
                // Item-level UDF columns were coloured first. If a field name appears in both
                // lists, this second pass overwrites it with the ItemUOM colour.
                foreach (UDFColumn item in UDFUtil.GetUDF("ItemUOM"))
                {
                    if (gvStockItem.Columns.ColumnByFieldName(item.FieldName) != null)
                        gvStockItem.Columns.ColumnByFieldName(item.FieldName).AppearanceCell.BackColor = System.Drawing.Color.MistyRose;
                }
                rowCellStyle = true;
            }
        }
        #endregion

        private void gvStockItem_ShownEditor(object sender, EventArgs e)
        {
			// A focused row without an ItemCode value is skipped, so its editor keeps whatever
			// list it already had.
			if (gvStockItem.GetFocusedRowCellValue("ItemCode") != null)
			{
				if (gvStockItem.FocusedColumn.FieldName == "BaseUOM"
					|| gvStockItem.FocusedColumn.FieldName == "SalesUOM"
					|| gvStockItem.FocusedColumn.FieldName == "PurchaseUOM"
					|| gvStockItem.FocusedColumn.FieldName == "ReportUOM")
				{
					if (gvStockItem.ActiveEditor is LookUpEdit)
					{
						LookUpEdit inpEdit = (LookUpEdit)gvStockItem.ActiveEditor;
						// The item code is passed through StringHelper.ToSingleQuoteString before
						// it is placed inside the quoted Select filter.
						DataRow[] drs = myItemEntities.ItemTable.Select("ItemCode='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(gvStockItem.GetFocusedRowCellValue("ItemCode").ToString()) + "'");
						// When no ItemTable row matches the code, the editor keeps its earlier
						// data source rather than getting an empty list.
						if (drs.Length > 0)
						{
							// A fresh one-column table is built each time the editor is shown. It
							// holds one UOM entry per ItemTable row of that item, so the dropdown
							// offers only that item's units.
							DataTable UOMTable = new DataTable("UOMTable");
							UOMTable.Columns.Add("UOM", typeof(string));
							foreach (DataRow drow in drs)
							{
								DataRow dRow = UOMTable.NewRow();
								dRow.BeginEdit();
								dRow["UOM"] = drow["UOM"].ToString();
								dRow.EndEdit();
								UOMTable.Rows.Add(dRow);
							}
							// Display and value members are set again because the new table has
							// only the UOM column.
							inpEdit.Properties.DataSource = UOMTable;
							inpEdit.Properties.DisplayMember = "UOM";
							inpEdit.Properties.ValueMember = "UOM";
						}
					}
				}
			}
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // Must run first, so that an edit still open in a cell is written to its DataRow
            // before RowState and the original values are compared.
            AcceptEdit();
            bool isValidated = true;
            if (gvStockItem.RowCount >= 0)
            {
                for (int i = 0; i < gvStockItem.RowCount; i++)
                {
                    DataRow dRow = gvStockItem.GetDataRow(i);
                    if (dRow != null)
                    {
                        // A modified row is rechecked only when Cost, Price, Price2 or
                        // MaxSalePrice differs from its original version. For example, Price 10
                        // changed to 12 triggers ValidateItemUOM, while an edit to any other
                        // column does not.
                        if (dRow.RowState == DataRowState.Modified && dRow.RowState != DataRowState.Unchanged)
                        {
                            // ToDBDecimal is applied to both versions before the cast, so original
                            // and current values are compared as decimals.
                            if (((decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["Cost", DataRowVersion.Original]) != (decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["Cost"])) ||
                                ((decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["Price", DataRowVersion.Original]) != (decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["Price"])) ||
                                ((decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["Price2", DataRowVersion.Original]) != (decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["Price2"])) ||
                                ((decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["MaxSalePrice", DataRowVersion.Original]) != (decimal)CYDETOR.Data.Convert.ToDBDecimal(dRow["MaxSalePrice"])))
                            {
                                isValidated = ValidateItemUOM(dRow);
                            }
                        }
                        else if (dRow.RowState == DataRowState.Added)
                            isValidated = ValidateItemUOM(dRow);
                    }
					// The loop stops at the first failing row, which becomes the focused and only
					// selected row, so the user sees which item blocked the save.
					if (!isValidated)
					{
						gvStockItem.FocusedRowHandle = i;
						gvStockItem.ClearSelection();
						gvStockItem.SelectRow(i);
						break;
					}
                }
            }
            // Save is not attempted if a row failed. The form closes only when Save itself reports
            // success, so a failed save keeps the user's edits on screen.
            if (isValidated && Save())
                this.Close();
        }

        /// <summary>
        /// Closes without calling AcceptEdit or Save.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
