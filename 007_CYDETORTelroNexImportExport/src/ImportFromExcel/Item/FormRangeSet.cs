/*
 * Shows a dialog that copies the values a user ticks onto every selected row of an item import
 * grid in one step. The constructor stores the grid view, the ImportStock object and the database
 * setting. It then sets up editor formats and lookup lists, and pre-fills every editor from the
 * grid's focused row. On load, the dialog cancels itself when no row is selected. On OK, it
 * validates the ticked fields and writes each ticked value into each selected DataRow. A write is
 * allowed only when ImportStock reports a column index other than -1 for that field; for some
 * fields, a row whose IsNew flag is true is also allowed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
 
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item
{
    /// <summary>
    /// Each field has a CheckEdit that decides whether it is applied and a value editor that
    /// supplies the value; the pairs are matched by name in sbtnOK_Click.
    /// </summary>
    public class FormRangeSet : XtraForm
    {
        #region Private Members
        /// <summary>
        /// Supplies the Col...Index values read in sbtnOK_Click; an index of -1 blocks the write
        /// for that field, except where a row's IsNew flag allows it.
        /// </summary>
        private ImportStock myImportStock = null;

        /// <summary>
        /// Passed to FormControlUtil and to all four lookup builders, so it must be set before
        /// InitFormControl and SetupLookupEdit run.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Builders are kept as fields for the form's lifetime after they fill their lookup
        /// editors' properties.
        /// </summary>
        private ItemGroupLookupEditBuilder myItemGroupLookupEdit = null;
        private ItemTypeLookupEditBuilder myItemTypeLookupEdit = null;
        /// <summary>
        /// The same builder class serves both tax editors: this one is built with
        /// TaxSupplyPurchase.Supply and the next with TaxSupplyPurchase.Purchase.
        /// </summary>
        private TaxTypeLookupEditBuilder myTaxTypeLookupEdit = null;
        private TaxTypeLookupEditBuilder myPurchaseTaxTypeLookupEdit = null;
        #endregion

        #region Construction
        /// <summary>
        /// The order is fixed: InitializeComponent creates the controls that every later step
        /// touches. myDBSetting must be set before the two setup calls that read it. myGridView
        /// must be set before SetDefaultValue, which reads its focused row.
        /// </summary>
        public FormRangeSet(DevExpress.XtraGrid.Views.Grid.GridView aGridView, ImportStock aImportStock, DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myGridView = aGridView;
            this.myImportStock = aImportStock;
            myDBSetting = dbSetting;
            this.InitFormControl();
            this.SetupLookupEdit();
            this.SetDefaultValue();
        }

        /// <summary>
        /// Pre-fills editors from the focused row only, even when several rows are selected, so the
        /// dialog opens showing that row's current values.
        /// </summary>
        private void SetDefaultValue()
        {
            // When the focused handle does not map to a data row, row is null and every editor
            // keeps its designer value.
            DataRow row = this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
            if (row != null)
            {
                this.luedtItemGroup.EditValue = row["ItemGroup"];
                this.luedtItemType.EditValue = row["ItemType"];
                this.txtLeadTime.EditValue = row["LeadTime"];
                this.txtDutyRate.EditValue = row["DutyRate"];
                // Tri-state-free mapping: a true value selects item 0 and anything else selects
                // item 1. sbtnOK_Click reverses this, writing 'T' for item 0 and 'F' otherwise, so
                // an unchanged combo writes back an equivalent value.
                if (CYDETOR.Data.Convert.TextToBoolean(row["StockControl"]))
                {
                    this.cbStockControl.SelectedIndex = 0;
                }
                else
                {
                    this.cbStockControl.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(row["HasBatchNo"]))
                {
                    this.cbHasBatchNo.SelectedIndex = 0;
                }
                else
                {
                    this.cbHasBatchNo.SelectedIndex = 1;
                }

                this.luedtTaxType.EditValue = row["TaxType"];
                this.luedtPurchaseTaxType.EditValue = row["PurchaseTaxType"];
                // The stored costing method number is used directly as the combo position. For
                // example, a stored 2 selects the third of the five items, and sbtnOK_Click writes
                // the position back as the number.
                this.cbCostingMethod.SelectedIndex = CYDETOR.Data.Convert.ToInt32(row["CostingMethod"]);
                if (CYDETOR.Data.Convert.TextToBoolean(row["IsActive"]))
                {
                    this.cbIsActive.SelectedIndex = 0;
                }
                else
                {
                    this.cbIsActive.SelectedIndex = 1;
                }


                // Rate is the only field converted before display, so txtRate holds a decimal that
                // sbtnOK_Click can compare against 1.
                this.txtRate.EditValue = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                this.txtShelf.EditValue = row["Shelf"];
                this.txtPrice.EditValue = row["Price"];
                this.txtCost.EditValue = row["Cost"];
                this.txtMinSalePrice.EditValue = row["MinSalePrice"];
                this.txtMaxSalePrice.EditValue = row["MaxSalePrice"];
                this.txtMinPurchasePrice.EditValue = row["MinPurchasePrice"];
                this.txtMaxPurchasePrice.EditValue = row["MaxPurchasePrice"];

                this.txtMinQty.EditValue = row["MinQty"];
                this.txtMaxQty.EditValue = row["MaxQty"];
                this.txtNormalLevel.EditValue = row["NormalLevel"];
                this.txtReOLevel.EditValue = row["ReOLevel"];
                this.txtReOQty.EditValue = row["ReOQty"];
                this.txtBarCode.EditValue = row["BarCode"];
                this.txtWeight.EditValue = row["Weight"];
                this.txtVolume.EditValue = row["Volume"];
                this.txtDescription.EditValue = row["Description"];
                this.txtDesc2.EditValue = row["Desc2"];
            }
        }

        /// <summary>
        /// Binds each lookup editor's properties to a builder that fills its list from the database
        /// given by myDBSetting.
        /// </summary>
        private void SetupLookupEdit()
        {
            myItemGroupLookupEdit = ItemGroupLookupEditBuilder.Create();
            myItemGroupLookupEdit.BuildLookupEdit(this.luedtItemGroup.Properties, myDBSetting);
            myItemTypeLookupEdit = ItemTypeLookupEditBuilder.Create();
            myItemTypeLookupEdit.BuildLookupEdit(this.luedtItemType.Properties, myDBSetting);
            myTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply);
            myTaxTypeLookupEdit.BuildLookupEdit(this.luedtTaxType.Properties, myDBSetting);
            myPurchaseTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Purchase);
            myPurchaseTaxTypeLookupEdit.BuildLookupEdit(this.luedtPurchaseTaxType.Properties, myDBSetting);
        }

        /// <summary>
        /// Applies number formats by category name to each numeric editor. Rate is formatted as a
        /// Quantity and duty rate as a Percent.
        /// </summary>
        private void InitFormControl()
        {
            FormControlUtil fUtil = new FormControlUtil(myDBSetting);
            fUtil.SetupRepositoryItem(this.txtRate.Properties, "Quantity");
            fUtil.AddField("Cost", "Cost");

            fUtil.SetupRepositoryItem(this.txtCost.Properties, "Cost");
            fUtil.SetupRepositoryItem(this.txtPrice.Properties, "Price");

            fUtil.SetupRepositoryItem(this.txtMinQty.Properties, "Quantity");
            fUtil.SetupRepositoryItem(this.txtMaxQty.Properties, "Quantity");
            fUtil.SetupRepositoryItem(this.txtNormalLevel.Properties, "Quantity");
            fUtil.SetupRepositoryItem(this.txtReOLevel.Properties, "Quantity");
            fUtil.SetupRepositoryItem(this.txtReOQty.Properties, "Quantity");
            fUtil.SetupRepositoryItem(this.txtWeight.Properties, "Weight");
            fUtil.SetupRepositoryItem(this.txtVolume.Properties, "Volume");
            fUtil.SetupRepositoryItem(this.txtDutyRate.Properties, "Percent");
            fUtil.SetupRepositoryItem(this.txtMinSalePrice.Properties, "Price");
            fUtil.SetupRepositoryItem(this.txtMaxSalePrice.Properties, "Price");
            fUtil.SetupRepositoryItem(this.txtMinPurchasePrice.Properties, "Price");
            fUtil.SetupRepositoryItem(this.txtMaxPurchasePrice.Properties, "Price");
            // Runs after all SetupRepositoryItem and AddField calls, so the registrations above
            // are in place before the form's controls are initialised.
            fUtil.InitControls(this);
        }
        #endregion

        #region Events
        /// <summary>
        /// sbtnOK has DialogResult.OK set in the designer, so a click would close the dialog. Each
        /// failed check sets DialogResult to None to keep it open with the editor focused.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            // Rejects the click when none of the 28 field checkboxes is ticked. Any new field pair
            // must be added to this test as well as to the write loop below.
            if ((this.chkedtItemGroup.Checked == false) &&
                (this.chkedtItemType.Checked == false) &&
                (this.chkedtLeadTime.Checked == false) &&
                (this.chkedtDutyRate.Checked == false) &&
                (this.chkedtStockControl.Checked == false) &&
                (this.chkedtHasBatchNo.Checked == false) &&
                (this.chkedtTaxType.Checked == false) &&
                (this.chkedtPurchaseTaxType.Checked == false) &&
                (this.chkedtCostingMethod.Checked == false) &&
                (this.chkedtIsActive.Checked == false) &&
                (this.chkedtRate.Checked == false) &&
                (this.chkedtShelf.Checked == false) &&
                (this.chkedtPrice.Checked == false) &&
                (this.chkedtCost.Checked == false) &&
                (this.chkedtMinSalePrice.Checked == false) &&
                (this.chkedtMaxSalePrice.Checked == false) &&
                (this.chkedtMinPurchasePrice.Checked == false) &&
                (this.chkedtMaxPurchasePrice.Checked == false) &&
                (this.chkedtMinQty.Checked == false) &&
                (this.chkedtMaxQty.Checked == false) &&
                (this.chkedtNormalLevel.Checked == false) &&
                (this.chkedtReOLevel.Checked == false) &&
                (this.chkedtReOrderQty.Checked == false) &&
                (this.chkedtBarCode.Checked == false) &&
                (this.chkedtWeight.Checked == false) &&
                (this.chkedtVolume.Checked == false) &&
                (this.chkedtDescription.Checked == false) &&
                (this.chkedtDesc2.Checked == false))
            {
                AppMessage.ShowErrorMessage(this, 
                    Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
                chkedtItemGroup.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // Rate is only validated when it is ticked. For example, 0.5 is rejected with focus
            // moved to txtRate, while 1 or 2.5 passes.
            if ((chkedtRate.Checked == true) && (CYDETOR.Data.Convert.ToDecimal(txtRate.EditValue) < 1))
            {
                AppMessage.ShowErrorMessage(this,
                    Localizer.GetString(ImportExportStringId.ErrorMessage_SpecifyRateLargerThanOne));
                txtRate.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // Grid updates are suspended while the rows change and resumed at the end of the loop.
            myGridView.BeginUpdate();
            // GetSelectedRows yields row handles; each is resolved to its DataRow, and handles
            // without one are skipped by the null test.
            foreach (int index in myGridView.GetSelectedRows())
            {
                DataRow row = this.myGridView.GetDataRow(index);
                if (row != null)
                {
                    // Each row's edits are bracketed by BeginEdit and EndEdit, so all ticked
                    // fields of that row are committed together.
                    row.BeginEdit();

                    // Fields use one of two gates. ItemGroup, ItemType, DutyRate, StockControl,
                    // HasBatchNo, both tax types, CostingMethod, IsActive and Rate are written
                    // when their column index is not -1 or the row's IsNew is true. Every later
                    // field needs the column index alone.
                    if (this.chkedtItemGroup.Checked == true)
                    {
                        // Example: a row with IsNew true and ColItemGroupIndex of -1 still
                        // receives the group. The same row with ColLeadTimeIndex of -1 does not
                        // receive a lead time.
                        if ((myImportStock.ColItemGroupIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            row["ItemGroup"] = this.luedtItemGroup.EditValue;
                        }
                    }

                    if (this.chkedtItemType.Checked == true)
                    {
                        if ((myImportStock.ColItemTypeIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            row["ItemType"] = this.luedtItemType.EditValue;
                        }
                    }

                    // Lead time uses the stricter gate: a new row whose lead time column index is
                    // -1 keeps its existing value.
                    if ((this.chkedtLeadTime.Checked == true) && (myImportStock.ColLeadTimeIndex != -1))
                    {
                        row["LeadTime"] = this.txtLeadTime.EditValue;
                    }

                    // Duty rate is written when its column is mapped or the row is a new item, as
                    // the grid lets it be edited.
                    if ((this.chkedtDutyRate.Checked == true) && ((myImportStock.ColDutyRateIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"])))
                    {
                        row["DutyRate"] = this.txtDutyRate.EditValue;
                    }

                    if (this.chkedtStockControl.Checked == true)
                    {
                        if ((myImportStock.ColStockControlIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            // Flag fields are stored as the characters 'T' and 'F', chosen by
                            // combo position 0 versus any other position.
                            if (this.cbStockControl.SelectedIndex == 0)
                            {
                                row["StockControl"] = 'T';
                            }
                            else
                            {
                                row["StockControl"] = 'F';
                            }
                        }
                    }

                    if (this.chkedtHasBatchNo.Checked == true)
                    {
                        if ((myImportStock.ColHasBatchNoIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            if (this.cbHasBatchNo.SelectedIndex == 0)
                            {
                                row["HasBatchNo"] = 'T';
                            }
                            else
                            {
                                row["HasBatchNo"] = 'F';
                            }
                        }
                    }

                    if (this.chkedtTaxType.Checked == true)
                    {
                        if ((myImportStock.ColTaxTypeIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            row["TaxType"] = this.luedtTaxType.EditValue;
                        }
                    }

                    if (this.chkedtPurchaseTaxType.Checked == true)
                    {
                        if ((myImportStock.ColPurchaseTaxTypeIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            row["PurchaseTaxType"] = this.luedtPurchaseTaxType.EditValue;
                        }
                    }

                    if (this.chkedtCostingMethod.Checked == true)
                    {
                        if ((myImportStock.ColCostingMethodIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            // The combo position is stored as is, using the same numbering that
                            // SetDefaultValue reads back.
                            row["CostingMethod"] = this.cbCostingMethod.SelectedIndex;
                        }
                    }

                    if (this.chkedtIsActive.Checked == true)
                    {
                        if ((myImportStock.ColIsActiveIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            if (this.cbIsActive.SelectedIndex == 0)
                            {
                                row["IsActive"] = 'T';
                            }
                            else
                            {
                                row["IsActive"] = 'F';
                            }
                        }
                    }

                    if (this.chkedtRate.Checked == true)
                    {
                        if ((myImportStock.ColRateIndex != -1) || CYDETOR.Data.Convert.ToBoolean(row["IsNew"]))
                        {
                            // The value here has already passed the not-less-than-one check above,
                            // so only values of 1 or more reach rows.
                            row["Rate"] = this.txtRate.EditValue;
                        }
                    }

                    // From here to Desc2, each field is written only when its import column index
                    // is not -1; the IsNew flag has no effect.
                    if ((this.chkedtShelf.Checked == true) && (myImportStock.ColShelfIndex != -1))
                    {
                        row["Shelf"] = this.txtShelf.EditValue;
                    }

                    if ((this.chkedtPrice.Checked == true) && (myImportStock.ColPriceIndex != -1))
                    {
                        row["Price"] = this.txtPrice.EditValue;
                    }

                    if ((this.chkedtCost.Checked == true) && (myImportStock.ColCostIndex != -1))
                    {
                        row["Cost"] = this.txtCost.EditValue;
                    }

                    if ((this.chkedtMinSalePrice.Checked == true) && (myImportStock.ColMinSalePriceIndex != -1))
                    {
                        row["MinSalePrice"] = this.txtMinSalePrice.EditValue;
                    }

                    if ((this.chkedtMaxSalePrice.Checked == true) && (myImportStock.ColMaxSalePriceIndex != -1))
                    {
                        row["MaxSalePrice"] = this.txtMaxSalePrice.EditValue;
                    }

                    if ((this.chkedtMinPurchasePrice.Checked == true) && (myImportStock.ColMinPurchasePriceIndex != -1))
                    {
                        row["MinPurchasePrice"] = this.txtMinPurchasePrice.EditValue;
                    }

                    if ((this.chkedtMaxPurchasePrice.Checked == true) && (myImportStock.ColMaxPurchasePriceIndex != -1))
                    {
                        row["MaxPurchasePrice"] = this.txtMaxPurchasePrice.EditValue;
                    }

                    if ((this.chkedtMinQty.Checked == true) && (myImportStock.ColMinQtyIndex != -1))
                    {
                        row["MinQty"] = this.txtMinQty.EditValue;
                    }

                    if ((this.chkedtMaxQty.Checked == true) && (myImportStock.ColMaxQtyIndex != -1))
                    {
                        row["MaxQty"] = this.txtMaxQty.EditValue;
                    }

                    if ((this.chkedtNormalLevel.Checked == true) && (myImportStock.ColNormalLevelIndex != -1))
                    {
                        row["NormalLevel"] = this.txtNormalLevel.EditValue;
                    }

                    if ((this.chkedtReOLevel.Checked == true) && (myImportStock.ColReOLevelIndex != -1))
                    {
                        row["ReOLevel"] = this.txtReOLevel.EditValue;
                    }

                    // The checkbox name differs from the editor and column names, but the three
                    // belong to the same field.
                    if ((this.chkedtReOrderQty.Checked == true) && (myImportStock.ColReOQtyIndex != -1))
                    {
                        row["ReOQty"] = this.txtReOQty.EditValue;
                    }

                    if ((this.chkedtBarCode.Checked == true) && (myImportStock.ColBarCodeIndex != -1))
                    {
                        row["BarCode"] = this.txtBarCode.EditValue;
                    }

                    if ((this.chkedtWeight.Checked == true) && (myImportStock.ColWeightIndex != -1))
                    {
                        row["Weight"] = this.txtWeight.EditValue;
                    }

                    if ((this.chkedtVolume.Checked == true) && (myImportStock.ColVolumeIndex != -1))
                    {
                        row["Volume"] = this.txtVolume.EditValue;
                    }

                    if ((this.chkedtDescription.Checked == true) && (myImportStock.ColDescriptionIndex != -1))
                    {
                        row["Description"] = this.txtDescription.EditValue;
                    }

                    if ((this.chkedtDesc2.Checked == true) && (myImportStock.ColDesc2Index != -1))
                    {
                        row["Desc2"] = this.txtDesc2.EditValue;
                    }

                    // Commits this row's changes before the loop moves to the next selected row.
                    row.EndEdit();
                }
            }

            // Resumes grid painting once for the whole batch. Setting OK afterwards closes the
            // dialog only after every selected row has been written.
            myGridView.EndUpdate();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Runs before the dialog is shown. With no selected rows, it reports the error and sets
        /// Cancel, which closes the modal dialog so sbtnOK_Click never runs against an empty
        /// selection.
        /// </summary>
        private void FormRangeSet_Load(object sender, System.EventArgs e)
        {
            if (this.myGridView.SelectedRowsCount <= 0)
            {
                AppMessage.ShowErrorMessage(
                    Localizer.GetString(ImportExportStringId.ErrorMessage_SelectOneItem));
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.chkedtItemType = new DevExpress.XtraEditors.CheckEdit();
            this.luedtItemType = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtItemGroup = new DevExpress.XtraEditors.CheckEdit();
            this.luedtItemGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtLeadTime = new DevExpress.XtraEditors.CheckEdit();
            this.txtLeadTime = new DevExpress.XtraEditors.TextEdit();
            this.chkedtDutyRate = new DevExpress.XtraEditors.CheckEdit();
            this.txtDutyRate = new DevExpress.XtraEditors.TextEdit();
            this.chkedtStockControl = new DevExpress.XtraEditors.CheckEdit();
            this.cbStockControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbHasBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtHasBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.luedtTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtCostingMethod = new DevExpress.XtraEditors.CheckEdit();
            this.cbCostingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbIsActive = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtRate = new DevExpress.XtraEditors.TextEdit();
            this.chkedtRate = new DevExpress.XtraEditors.CheckEdit();
            this.txtShelf = new DevExpress.XtraEditors.TextEdit();
            this.chkedtShelf = new DevExpress.XtraEditors.CheckEdit();
            this.txtCost = new DevExpress.XtraEditors.TextEdit();
            this.chkedtCost = new DevExpress.XtraEditors.CheckEdit();
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtPrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtMaxSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtMaxSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtMinSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtMinSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtMaxPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtMaxPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtMinPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtMinPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtMaxQty = new DevExpress.XtraEditors.TextEdit();
            this.chkedtMaxQty = new DevExpress.XtraEditors.CheckEdit();
            this.txtMinQty = new DevExpress.XtraEditors.TextEdit();
            this.chkedtMinQty = new DevExpress.XtraEditors.CheckEdit();
            this.txtReOLevel = new DevExpress.XtraEditors.TextEdit();
            this.chkedtReOLevel = new DevExpress.XtraEditors.CheckEdit();
            this.txtNormalLevel = new DevExpress.XtraEditors.TextEdit();
            this.chkedtNormalLevel = new DevExpress.XtraEditors.CheckEdit();
            this.txtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.chkedtBarCode = new DevExpress.XtraEditors.CheckEdit();
            this.txtReOQty = new DevExpress.XtraEditors.TextEdit();
            this.chkedtReOrderQty = new DevExpress.XtraEditors.CheckEdit();
            this.txtWeight = new DevExpress.XtraEditors.TextEdit();
            this.chkedtWeight = new DevExpress.XtraEditors.CheckEdit();
            this.txtVolume = new DevExpress.XtraEditors.TextEdit();
            this.chkedtVolume = new DevExpress.XtraEditors.CheckEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.chkedtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.chkedtDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtPurchaseTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.luedtPurchaseTaxType = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLeadTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDutyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCostingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCostingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShelf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMaxSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMaxQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMinQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtReOLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNormalLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtReOrderQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // chkedtItemType
            // 
            resources.ApplyResources(this.chkedtItemType, "chkedtItemType");
            this.chkedtItemType.Name = "chkedtItemType";
            this.chkedtItemType.Properties.Caption = resources.GetString("chkedtItemType.Properties.Caption");
            // 
            // luedtItemType
            // 
            resources.ApplyResources(this.luedtItemType, "luedtItemType");
            this.luedtItemType.Name = "luedtItemType";
            this.luedtItemType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemType.Properties.Buttons"))))});
            // 
            // chkedtItemGroup
            // 
            resources.ApplyResources(this.chkedtItemGroup, "chkedtItemGroup");
            this.chkedtItemGroup.Name = "chkedtItemGroup";
            this.chkedtItemGroup.Properties.Caption = resources.GetString("chkedtItemGroup.Properties.Caption");
            // 
            // luedtItemGroup
            // 
            resources.ApplyResources(this.luedtItemGroup, "luedtItemGroup");
            this.luedtItemGroup.Name = "luedtItemGroup";
            this.luedtItemGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemGroup.Properties.Buttons"))))});
            // 
            // chkedtLeadTime
            // 
            resources.ApplyResources(this.chkedtLeadTime, "chkedtLeadTime");
            this.chkedtLeadTime.Name = "chkedtLeadTime";
            this.chkedtLeadTime.Properties.Caption = resources.GetString("chkedtLeadTime.Properties.Caption");
            // 
            // txtLeadTime
            // 
            resources.ApplyResources(this.txtLeadTime, "txtLeadTime");
            this.txtLeadTime.Name = "txtLeadTime";
            // 
            // chkedtDutyRate
            // 
            resources.ApplyResources(this.chkedtDutyRate, "chkedtDutyRate");
            this.chkedtDutyRate.Name = "chkedtDutyRate";
            this.chkedtDutyRate.Properties.Caption = resources.GetString("chkedtDutyRate.Properties.Caption");
            // 
            // txtDutyRate
            // 
            resources.ApplyResources(this.txtDutyRate, "txtDutyRate");
            this.txtDutyRate.Name = "txtDutyRate";
            // 
            // chkedtStockControl
            // 
            resources.ApplyResources(this.chkedtStockControl, "chkedtStockControl");
            this.chkedtStockControl.Name = "chkedtStockControl";
            this.chkedtStockControl.Properties.Caption = resources.GetString("chkedtStockControl.Properties.Caption");
            // 
            // cbStockControl
            // 
            resources.ApplyResources(this.cbStockControl, "cbStockControl");
            this.cbStockControl.Name = "cbStockControl";
            this.cbStockControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStockControl.Properties.Buttons"))))});
            this.cbStockControl.Properties.Items.AddRange(new object[] {
            resources.GetString("cbStockControl.Properties.Items"),
            resources.GetString("cbStockControl.Properties.Items1")});
            this.cbStockControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbHasBatchNo
            // 
            resources.ApplyResources(this.cbHasBatchNo, "cbHasBatchNo");
            this.cbHasBatchNo.Name = "cbHasBatchNo";
            this.cbHasBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasBatchNo.Properties.Buttons"))))});
            this.cbHasBatchNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasBatchNo.Properties.Items"),
            resources.GetString("cbHasBatchNo.Properties.Items1")});
            this.cbHasBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkedtHasBatchNo
            // 
            resources.ApplyResources(this.chkedtHasBatchNo, "chkedtHasBatchNo");
            this.chkedtHasBatchNo.Name = "chkedtHasBatchNo";
            this.chkedtHasBatchNo.Properties.Caption = resources.GetString("chkedtHasBatchNo.Properties.Caption");
            // 
            // chkedtTaxType
            // 
            resources.ApplyResources(this.chkedtTaxType, "chkedtTaxType");
            this.chkedtTaxType.Name = "chkedtTaxType";
            this.chkedtTaxType.Properties.Caption = resources.GetString("chkedtTaxType.Properties.Caption");
            // 
            // luedtTaxType
            // 
            resources.ApplyResources(this.luedtTaxType, "luedtTaxType");
            this.luedtTaxType.Name = "luedtTaxType";
            this.luedtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTaxType.Properties.Buttons"))))});
            // 
            // chkedtCostingMethod
            // 
            resources.ApplyResources(this.chkedtCostingMethod, "chkedtCostingMethod");
            this.chkedtCostingMethod.Name = "chkedtCostingMethod";
            this.chkedtCostingMethod.Properties.Caption = resources.GetString("chkedtCostingMethod.Properties.Caption");
            // 
            // cbCostingMethod
            // 
            resources.ApplyResources(this.cbCostingMethod, "cbCostingMethod");
            this.cbCostingMethod.Name = "cbCostingMethod";
            this.cbCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCostingMethod.Properties.Buttons"))))});
            this.cbCostingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbCostingMethod.Properties.Items"),
            resources.GetString("cbCostingMethod.Properties.Items1"),
            resources.GetString("cbCostingMethod.Properties.Items2"),
            resources.GetString("cbCostingMethod.Properties.Items3"),
            resources.GetString("cbCostingMethod.Properties.Items4")});
            this.cbCostingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbIsActive
            // 
            resources.ApplyResources(this.cbIsActive, "cbIsActive");
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbIsActive.Properties.Buttons"))))});
            this.cbIsActive.Properties.Items.AddRange(new object[] {
            resources.GetString("cbIsActive.Properties.Items"),
            resources.GetString("cbIsActive.Properties.Items1")});
            // 
            // chkedtIsActive
            // 
            resources.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
            this.chkedtIsActive.Name = "chkedtIsActive";
            this.chkedtIsActive.Properties.Caption = resources.GetString("chkedtIsActive.Properties.Caption");
            // 
            // txtRate
            // 
            resources.ApplyResources(this.txtRate, "txtRate");
            this.txtRate.Name = "txtRate";
            // 
            // chkedtRate
            // 
            resources.ApplyResources(this.chkedtRate, "chkedtRate");
            this.chkedtRate.Name = "chkedtRate";
            this.chkedtRate.Properties.Caption = resources.GetString("chkedtRate.Properties.Caption");
            // 
            // txtShelf
            // 
            resources.ApplyResources(this.txtShelf, "txtShelf");
            this.txtShelf.Name = "txtShelf";
            // 
            // chkedtShelf
            // 
            resources.ApplyResources(this.chkedtShelf, "chkedtShelf");
            this.chkedtShelf.Name = "chkedtShelf";
            this.chkedtShelf.Properties.Caption = resources.GetString("chkedtShelf.Properties.Caption");
            // 
            // txtCost
            // 
            resources.ApplyResources(this.txtCost, "txtCost");
            this.txtCost.Name = "txtCost";
            // 
            // chkedtCost
            // 
            resources.ApplyResources(this.chkedtCost, "chkedtCost");
            this.chkedtCost.Name = "chkedtCost";
            this.chkedtCost.Properties.Caption = resources.GetString("chkedtCost.Properties.Caption");
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.Name = "txtPrice";
            // 
            // chkedtPrice
            // 
            resources.ApplyResources(this.chkedtPrice, "chkedtPrice");
            this.chkedtPrice.Name = "chkedtPrice";
            this.chkedtPrice.Properties.Caption = resources.GetString("chkedtPrice.Properties.Caption");
            // 
            // txtMaxSalePrice
            // 
            resources.ApplyResources(this.txtMaxSalePrice, "txtMaxSalePrice");
            this.txtMaxSalePrice.Name = "txtMaxSalePrice";
            // 
            // chkedtMaxSalePrice
            // 
            resources.ApplyResources(this.chkedtMaxSalePrice, "chkedtMaxSalePrice");
            this.chkedtMaxSalePrice.Name = "chkedtMaxSalePrice";
            this.chkedtMaxSalePrice.Properties.Caption = resources.GetString("chkedtMaxSalePrice.Properties.Caption");
            // 
            // txtMinSalePrice
            // 
            resources.ApplyResources(this.txtMinSalePrice, "txtMinSalePrice");
            this.txtMinSalePrice.Name = "txtMinSalePrice";
            // 
            // chkedtMinSalePrice
            // 
            resources.ApplyResources(this.chkedtMinSalePrice, "chkedtMinSalePrice");
            this.chkedtMinSalePrice.Name = "chkedtMinSalePrice";
            this.chkedtMinSalePrice.Properties.Caption = resources.GetString("chkedtMinSalePrice.Properties.Caption");
            // 
            // txtMaxPurchasePrice
            // 
            resources.ApplyResources(this.txtMaxPurchasePrice, "txtMaxPurchasePrice");
            this.txtMaxPurchasePrice.Name = "txtMaxPurchasePrice";
            // 
            // chkedtMaxPurchasePrice
            // 
            resources.ApplyResources(this.chkedtMaxPurchasePrice, "chkedtMaxPurchasePrice");
            this.chkedtMaxPurchasePrice.Name = "chkedtMaxPurchasePrice";
            this.chkedtMaxPurchasePrice.Properties.Caption = resources.GetString("chkedtMaxPurchasePrice.Properties.Caption");
            // 
            // txtMinPurchasePrice
            // 
            resources.ApplyResources(this.txtMinPurchasePrice, "txtMinPurchasePrice");
            this.txtMinPurchasePrice.Name = "txtMinPurchasePrice";
            // 
            // chkedtMinPurchasePrice
            // 
            resources.ApplyResources(this.chkedtMinPurchasePrice, "chkedtMinPurchasePrice");
            this.chkedtMinPurchasePrice.Name = "chkedtMinPurchasePrice";
            this.chkedtMinPurchasePrice.Properties.Caption = resources.GetString("chkedtMinPurchasePrice.Properties.Caption");
            // 
            // txtMaxQty
            // 
            resources.ApplyResources(this.txtMaxQty, "txtMaxQty");
            this.txtMaxQty.Name = "txtMaxQty";
            // 
            // chkedtMaxQty
            // 
            resources.ApplyResources(this.chkedtMaxQty, "chkedtMaxQty");
            this.chkedtMaxQty.Name = "chkedtMaxQty";
            this.chkedtMaxQty.Properties.Caption = resources.GetString("chkedtMaxQty.Properties.Caption");
            // 
            // txtMinQty
            // 
            resources.ApplyResources(this.txtMinQty, "txtMinQty");
            this.txtMinQty.Name = "txtMinQty";
            // 
            // chkedtMinQty
            // 
            resources.ApplyResources(this.chkedtMinQty, "chkedtMinQty");
            this.chkedtMinQty.Name = "chkedtMinQty";
            this.chkedtMinQty.Properties.Caption = resources.GetString("chkedtMinQty.Properties.Caption");
            // 
            // txtReOLevel
            // 
            resources.ApplyResources(this.txtReOLevel, "txtReOLevel");
            this.txtReOLevel.Name = "txtReOLevel";
            // 
            // chkedtReOLevel
            // 
            resources.ApplyResources(this.chkedtReOLevel, "chkedtReOLevel");
            this.chkedtReOLevel.Name = "chkedtReOLevel";
            this.chkedtReOLevel.Properties.Caption = resources.GetString("chkedtReOLevel.Properties.Caption");
            // 
            // txtNormalLevel
            // 
            resources.ApplyResources(this.txtNormalLevel, "txtNormalLevel");
            this.txtNormalLevel.Name = "txtNormalLevel";
            // 
            // chkedtNormalLevel
            // 
            resources.ApplyResources(this.chkedtNormalLevel, "chkedtNormalLevel");
            this.chkedtNormalLevel.Name = "chkedtNormalLevel";
            this.chkedtNormalLevel.Properties.Caption = resources.GetString("chkedtNormalLevel.Properties.Caption");
            // 
            // txtBarCode
            // 
            resources.ApplyResources(this.txtBarCode, "txtBarCode");
            this.txtBarCode.Name = "txtBarCode";
            // 
            // chkedtBarCode
            // 
            resources.ApplyResources(this.chkedtBarCode, "chkedtBarCode");
            this.chkedtBarCode.Name = "chkedtBarCode";
            this.chkedtBarCode.Properties.Caption = resources.GetString("chkedtBarCode.Properties.Caption");
            // 
            // txtReOQty
            // 
            resources.ApplyResources(this.txtReOQty, "txtReOQty");
            this.txtReOQty.Name = "txtReOQty";
            // 
            // chkedtReOrderQty
            // 
            resources.ApplyResources(this.chkedtReOrderQty, "chkedtReOrderQty");
            this.chkedtReOrderQty.Name = "chkedtReOrderQty";
            this.chkedtReOrderQty.Properties.Caption = resources.GetString("chkedtReOrderQty.Properties.Caption");
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.Name = "txtWeight";
            // 
            // chkedtWeight
            // 
            resources.ApplyResources(this.chkedtWeight, "chkedtWeight");
            this.chkedtWeight.Name = "chkedtWeight";
            this.chkedtWeight.Properties.Caption = resources.GetString("chkedtWeight.Properties.Caption");
            // 
            // txtVolume
            // 
            resources.ApplyResources(this.txtVolume, "txtVolume");
            this.txtVolume.Name = "txtVolume";
            // 
            // chkedtVolume
            // 
            resources.ApplyResources(this.chkedtVolume, "chkedtVolume");
            this.chkedtVolume.Name = "chkedtVolume";
            this.chkedtVolume.Properties.Caption = resources.GetString("chkedtVolume.Properties.Caption");
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // chkedtDescription
            // 
            resources.ApplyResources(this.chkedtDescription, "chkedtDescription");
            this.chkedtDescription.Name = "chkedtDescription";
            this.chkedtDescription.Properties.Caption = resources.GetString("chkedtDescription.Properties.Caption");
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            // 
            // chkedtDesc2
            // 
            resources.ApplyResources(this.chkedtDesc2, "chkedtDesc2");
            this.chkedtDesc2.Name = "chkedtDesc2";
            this.chkedtDesc2.Properties.Caption = resources.GetString("chkedtDesc2.Properties.Caption");
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // chkedtPurchaseTaxType
            // 
            resources.ApplyResources(this.chkedtPurchaseTaxType, "chkedtPurchaseTaxType");
            this.chkedtPurchaseTaxType.Name = "chkedtPurchaseTaxType";
            this.chkedtPurchaseTaxType.Properties.Caption = resources.GetString("chkedtPurchaseTaxType.Properties.Caption");
            // 
            // luedtPurchaseTaxType
            // 
            resources.ApplyResources(this.luedtPurchaseTaxType, "luedtPurchaseTaxType");
            this.luedtPurchaseTaxType.Name = "luedtPurchaseTaxType";
            this.luedtPurchaseTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseTaxType.Properties.Buttons"))))});
            // 
            // FormRangeSet
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.chkedtPurchaseTaxType);
            this.Controls.Add(this.luedtPurchaseTaxType);
            this.Controls.Add(this.lblAffectedRows);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.txtDesc2);
            this.Controls.Add(this.chkedtDesc2);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.chkedtDescription);
            this.Controls.Add(this.txtVolume);
            this.Controls.Add(this.chkedtVolume);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.chkedtWeight);
            this.Controls.Add(this.txtBarCode);
            this.Controls.Add(this.chkedtBarCode);
            this.Controls.Add(this.txtReOQty);
            this.Controls.Add(this.chkedtReOrderQty);
            this.Controls.Add(this.txtReOLevel);
            this.Controls.Add(this.chkedtReOLevel);
            this.Controls.Add(this.txtNormalLevel);
            this.Controls.Add(this.chkedtNormalLevel);
            this.Controls.Add(this.txtMaxQty);
            this.Controls.Add(this.chkedtMaxQty);
            this.Controls.Add(this.txtMinQty);
            this.Controls.Add(this.chkedtMinQty);
            this.Controls.Add(this.txtMaxPurchasePrice);
            this.Controls.Add(this.chkedtMaxPurchasePrice);
            this.Controls.Add(this.txtMinPurchasePrice);
            this.Controls.Add(this.chkedtMinPurchasePrice);
            this.Controls.Add(this.txtMaxSalePrice);
            this.Controls.Add(this.chkedtMaxSalePrice);
            this.Controls.Add(this.txtMinSalePrice);
            this.Controls.Add(this.chkedtMinSalePrice);
            this.Controls.Add(this.txtCost);
            this.Controls.Add(this.chkedtCost);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.chkedtPrice);
            this.Controls.Add(this.txtShelf);
            this.Controls.Add(this.chkedtShelf);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.chkedtRate);
            this.Controls.Add(this.cbIsActive);
            this.Controls.Add(this.chkedtIsActive);
            this.Controls.Add(this.cbCostingMethod);
            this.Controls.Add(this.chkedtCostingMethod);
            this.Controls.Add(this.chkedtTaxType);
            this.Controls.Add(this.luedtTaxType);
            this.Controls.Add(this.cbHasBatchNo);
            this.Controls.Add(this.chkedtHasBatchNo);
            this.Controls.Add(this.cbStockControl);
            this.Controls.Add(this.chkedtStockControl);
            this.Controls.Add(this.txtDutyRate);
            this.Controls.Add(this.chkedtDutyRate);
            this.Controls.Add(this.txtLeadTime);
            this.Controls.Add(this.chkedtLeadTime);
            this.Controls.Add(this.chkedtItemType);
            this.Controls.Add(this.luedtItemType);
            this.Controls.Add(this.chkedtItemGroup);
            this.Controls.Add(this.luedtItemGroup);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRangeSet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLeadTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDutyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCostingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCostingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShelf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMaxSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMaxQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMinQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtReOLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNormalLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtReOrderQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Container for designer-created components; Dispose checks it for null before disposing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkedtBarCode;
        private DevExpress.XtraEditors.CheckEdit chkedtCost;
        private DevExpress.XtraEditors.CheckEdit chkedtCostingMethod;
        private DevExpress.XtraEditors.CheckEdit chkedtDesc2;
        private DevExpress.XtraEditors.CheckEdit chkedtDescription;
        private DevExpress.XtraEditors.CheckEdit chkedtDutyRate;
        private DevExpress.XtraEditors.CheckEdit chkedtHasBatchNo;
        private DevExpress.XtraEditors.CheckEdit chkedtIsActive;
        private DevExpress.XtraEditors.CheckEdit chkedtItemGroup;
        private DevExpress.XtraEditors.CheckEdit chkedtItemType;
        private DevExpress.XtraEditors.CheckEdit chkedtLeadTime;
        private DevExpress.XtraEditors.CheckEdit chkedtMaxPurchasePrice;
        private DevExpress.XtraEditors.CheckEdit chkedtMaxQty;
        private DevExpress.XtraEditors.CheckEdit chkedtMaxSalePrice;
        private DevExpress.XtraEditors.CheckEdit chkedtMinPurchasePrice;
        private DevExpress.XtraEditors.CheckEdit chkedtMinQty;
        private DevExpress.XtraEditors.CheckEdit chkedtMinSalePrice;
        private DevExpress.XtraEditors.CheckEdit chkedtNormalLevel;
        private DevExpress.XtraEditors.CheckEdit chkedtPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtRate;
        private DevExpress.XtraEditors.CheckEdit chkedtReOLevel;
        private DevExpress.XtraEditors.CheckEdit chkedtReOrderQty;
        private DevExpress.XtraEditors.CheckEdit chkedtShelf;
        private DevExpress.XtraEditors.CheckEdit chkedtStockControl;
        private DevExpress.XtraEditors.CheckEdit chkedtTaxType;
        private DevExpress.XtraEditors.CheckEdit chkedtVolume;
        private DevExpress.XtraEditors.CheckEdit chkedtWeight;
        /// <summary>
        /// The four combos below use item positions as values. For the flag combos, position 0
        /// means true; cbCostingMethod has five positions that map to stored numbers.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbCostingMethod;
        private DevExpress.XtraEditors.ComboBoxEdit cbHasBatchNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbIsActive;
        private DevExpress.XtraEditors.ComboBoxEdit cbStockControl;
        /// <summary>
        /// Lookup lists for these three editors and luedtPurchaseTaxType are filled by the builders
        /// in SetupLookupEdit, not by the designer.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit luedtItemGroup;
        private DevExpress.XtraEditors.LookUpEdit luedtItemType;
        private DevExpress.XtraEditors.LookUpEdit luedtTaxType;
        /// <summary>
        /// The designer gives both buttons a DialogResult and makes them the form's accept and
        /// cancel buttons. sbtnOK also has sbtnOK_Click attached.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit txtBarCode;
        private DevExpress.XtraEditors.TextEdit txtCost;
        private DevExpress.XtraEditors.TextEdit txtDesc2;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.TextEdit txtDutyRate;
        private DevExpress.XtraEditors.TextEdit txtLeadTime;
        private DevExpress.XtraEditors.TextEdit txtMaxPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtMaxQty;
        private DevExpress.XtraEditors.TextEdit txtMaxSalePrice;
        private DevExpress.XtraEditors.TextEdit txtMinPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtMinQty;
        private DevExpress.XtraEditors.TextEdit txtMinSalePrice;
        private DevExpress.XtraEditors.TextEdit txtNormalLevel;
        private DevExpress.XtraEditors.TextEdit txtPrice;
        /// <summary>
        /// Holds a decimal after SetDefaultValue, so the Rate check in sbtnOK_Click compares
        /// numbers and not text.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtRate;
        private DevExpress.XtraEditors.TextEdit txtReOLevel;
        private DevExpress.XtraEditors.TextEdit txtReOQty;
        private DevExpress.XtraEditors.TextEdit txtShelf;
        private DevExpress.XtraEditors.TextEdit txtVolume;
        private DevExpress.XtraEditors.TextEdit txtWeight;
        /// <summary>
        /// The caller's grid view, assigned in the constructor. Its focused row supplies the
        /// editors' starting values, and its selected rows are the targets of the OK handler.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;
        /// <summary>
        /// Paired with luedtPurchaseTaxType; this pair is declared after the other controls but is
        /// checked and applied in sbtnOK_Click like every other pair.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtPurchaseTaxType;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseTaxType;
    }
}
