/*
 * Writes chosen values into every selected row of an item-import grid in one step. The constructor
 * builds the controls, formats the numeric editors and lookup lists from the database setting, and
 * then fills each editor from the grid's focused row. On load, the dialog is cancelled when no
 * rows are selected. On OK, each field whose checkbox is ticked is copied into each selected
 * DataRow, gated by ImportStock.CheckFieldVisible for that column and, for some columns, by the
 * row's IsNew flag. Yes/no columns are stored as the chars 'T' or 'F', with combo index 0 meaning
 * 'T'.
 */
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item
{
	/// <summary>
	/// Edits the caller's DataRows in place; the caller learns only the DialogResult, which is OK
	/// once the selected rows have been written.
	/// </summary>
	public class FormRangeSet : XtraForm
	{
		/// <summary>
		/// Queried once per ticked field and per row, through CheckFieldVisible with an upper-case
		/// column key, to decide whether that field may be written.
		/// </summary>
		private ImportStock myImportStock;

		/// <summary>
		/// Used by both the lookup builders and FormControlUtil, so it must be assigned before
		/// InitFormControl and SetupLookupEdit run.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;

		private LookupEditBuilder.ItemGroupLookupEditBuilder myItemGroupLookupEdit;

		private LookupEditBuilder.ItemTypeLookupEditBuilder myItemTypeLookupEdit;

		/// <summary>
		/// Built for the supply side; myPurchaseTaxTypeLookupEdit below is the same builder type
		/// created for the purchase side.
		/// </summary>
		private LookupEditBuilder.TaxTypeLookupEditBuilder myTaxTypeLookupEdit;

		private LookupEditBuilder.TaxTypeLookupEditBuilder myPurchaseTaxTypeLookupEdit;

		private IContainer components;

		private CheckEdit chkedtBarCode;

		private CheckEdit chkedtCost;

		private CheckEdit chkedtCostingMethod;

		private CheckEdit chkedtDesc2;

		private CheckEdit chkedtDescription;

		private CheckEdit chkedtDutyRate;

		private CheckEdit chkedtHasBatchNo;

		private CheckEdit chkedtIsActive;

		private CheckEdit chkedtItemGroup;

		private CheckEdit chkedtItemType;

		private CheckEdit chkedtLeadTime;

		private CheckEdit chkedtMaxPurchasePrice;

		private CheckEdit chkedtMaxQty;

		private CheckEdit chkedtMaxSalePrice;

		private CheckEdit chkedtMinPurchasePrice;

		private CheckEdit chkedtMinQty;

		private CheckEdit chkedtMinSalePrice;

		private CheckEdit chkedtNormalLevel;

		private CheckEdit chkedtPrice;

		private CheckEdit chkedtRate;

		private CheckEdit chkedtReOLevel;

		private CheckEdit chkedtReOrderQty;

		private CheckEdit chkedtShelf;

		private CheckEdit chkedtStockControl;

		private CheckEdit chkedtTaxType;

		private CheckEdit chkedtVolume;

		private CheckEdit chkedtWeight;

		private ComboBoxEdit cbCostingMethod;

		private ComboBoxEdit cbHasBatchNo;

		private ComboBoxEdit cbIsActive;

		private ComboBoxEdit cbStockControl;

		private LookUpEdit luedtItemGroup;

		private LookUpEdit luedtItemType;

		private LookUpEdit luedtTaxType;

		private SimpleButton sbtnCancel;

		private SimpleButton sbtnOK;

		private TextEdit txtBarCode;

		private TextEdit txtCost;

		private TextEdit txtDesc2;

		private TextEdit txtDescription;

		private TextEdit txtDutyRate;

		private TextEdit txtLeadTime;

		private TextEdit txtMaxPurchasePrice;

		private TextEdit txtMaxQty;

		private TextEdit txtMaxSalePrice;

		private TextEdit txtMinPurchasePrice;

		private TextEdit txtMinQty;

		private TextEdit txtMinSalePrice;

		private TextEdit txtNormalLevel;

		private TextEdit txtPrice;

		private TextEdit txtRate;

		private TextEdit txtReOLevel;

		private TextEdit txtReOQty;

		private TextEdit txtShelf;

		private TextEdit txtVolume;

		private TextEdit txtWeight;

		/// <summary>
		/// Supplies the defaults from its focused row and receives values in its selected rows;
		/// those rows must carry every column named in this form, including IsNew.
		/// </summary>
		private GridView myGridView;

		private Label label1;

		private Label lblAffectedRows;

		private CheckEdit chkedtPurchaseTaxType;

		private LookUpEdit luedtPurchaseTaxType;

		/// <summary>
		/// Assigns the grid, import object and setting before the three setup calls because each of
		/// them reads these fields.
		/// </summary>
		public FormRangeSet(GridView aGridView, ImportStock aImportStock, CYDETOR.Data.DBSetting dbSetting)
		{
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myGridView = aGridView;
			this.myImportStock = aImportStock;
			this.myDBSetting = dbSetting;
			this.InitFormControl();
			this.SetupLookupEdit();
			// Runs after SetupLookupEdit, so the lookup editors already have their lists built
			// when their keys are assigned.
			this.SetDefaultValue();
		}

		/// <summary>
		/// Copies the focused row into the editors as starting values. When GetDataRow returns
		/// null, for example when the focused handle is not a data row, every editor keeps its
		/// designer default.
		/// </summary>
		private void SetDefaultValue()
		{
			DataRow dataRow = this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
			if (dataRow != null)
			{
				this.luedtItemGroup.EditValue = dataRow["ItemGroup"];
				this.luedtItemType.EditValue = dataRow["ItemType"];
				this.txtLeadTime.EditValue = dataRow["LeadTime"];
				this.txtDutyRate.EditValue = dataRow["DutyRate"];
				// Uses the reverse of the mapping in sbtnOK_Click: a true value selects index 0
				// and anything else selects index 1, so a stored 'T' reads back as index 0.
				if (CYDETOR.Data.Convert.TextToBoolean(dataRow["StockControl"]))
				{
					this.cbStockControl.SelectedIndex = 0;
				}
				else
				{
					this.cbStockControl.SelectedIndex = 1;
				}
				if (CYDETOR.Data.Convert.TextToBoolean(dataRow["HasBatchNo"]))
				{
					this.cbHasBatchNo.SelectedIndex = 0;
				}
				else
				{
					this.cbHasBatchNo.SelectedIndex = 1;
				}
				this.luedtTaxType.EditValue = dataRow["TaxType"];
				this.luedtPurchaseTaxType.EditValue = dataRow["PurchaseTaxType"];
				// The stored number is used directly as the combo index, so it must fall within 0
				// to 4 to match the five items loaded from resources.
				this.cbCostingMethod.SelectedIndex = CYDETOR.Data.Convert.ToInt32(dataRow["CostingMethod"]);
				if (CYDETOR.Data.Convert.TextToBoolean(dataRow["IsActive"]))
				{
					this.cbIsActive.SelectedIndex = 0;
				}
				else
				{
					this.cbIsActive.SelectedIndex = 1;
				}
				// Rate alone is converted to decimal first; the other editors receive the raw cell
				// object.
				this.txtRate.EditValue = CYDETOR.Data.Convert.ToDecimal(dataRow["Rate"]);
				this.txtShelf.EditValue = dataRow["Shelf"];
				this.txtPrice.EditValue = dataRow["Price"];
				this.txtCost.EditValue = dataRow["Cost"];
				this.txtMinSalePrice.EditValue = dataRow["MinSalePrice"];
				this.txtMaxSalePrice.EditValue = dataRow["MaxSalePrice"];
				this.txtMinPurchasePrice.EditValue = dataRow["MinPurchasePrice"];
				this.txtMaxPurchasePrice.EditValue = dataRow["MaxPurchasePrice"];
				this.txtMinQty.EditValue = dataRow["MinQty"];
				this.txtMaxQty.EditValue = dataRow["MaxQty"];
				this.txtNormalLevel.EditValue = dataRow["NormalLevel"];
				this.txtReOLevel.EditValue = dataRow["ReOLevel"];
				this.txtReOQty.EditValue = dataRow["ReOQty"];
				this.txtBarCode.EditValue = dataRow["BarCode"];
				this.txtWeight.EditValue = dataRow["Weight"];
				this.txtVolume.EditValue = dataRow["Volume"];
				this.txtDescription.EditValue = dataRow["Description"];
				this.txtDesc2.EditValue = dataRow["Desc2"];
			}
		}

		/// <summary>
		/// Binds each lookup editor's Properties to a list built from the database setting; the
		/// builders are kept in fields and not used again in this form.
		/// </summary>
		private void SetupLookupEdit()
		{
			this.myItemGroupLookupEdit = LookupEditBuilder.ItemGroupLookupEditBuilder.Create();
			((LookupEditBuilder.LookupEditBuilderEx)this.myItemGroupLookupEdit).BuildLookupEdit(this.luedtItemGroup.Properties, this.myDBSetting);
			this.myItemTypeLookupEdit = LookupEditBuilder.ItemTypeLookupEditBuilder.Create();
			((LookupEditBuilder.LookupEditBuilderEx)this.myItemTypeLookupEdit).BuildLookupEdit(this.luedtItemType.Properties, this.myDBSetting);
			this.myTaxTypeLookupEdit = new LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply);
			((LookupEditBuilder.LookupEditBuilderEx)this.myTaxTypeLookupEdit).BuildLookupEdit(this.luedtTaxType.Properties, this.myDBSetting);
			this.myPurchaseTaxTypeLookupEdit = new LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
			((LookupEditBuilder.LookupEditBuilderEx)this.myPurchaseTaxTypeLookupEdit).BuildLookupEdit(this.luedtPurchaseTaxType.Properties, this.myDBSetting);
		}

		private void InitFormControl()
		{
			// Applies display formats by category name; Rate is formatted as a Quantity and
			// DutyRate as a Percent.
			CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting);
			formControlUtil.SetupRepositoryItem(this.txtRate.Properties, "Quantity");
			formControlUtil.AddField("Cost", "Cost");
			formControlUtil.SetupRepositoryItem(this.txtCost.Properties, "Cost");
			formControlUtil.SetupRepositoryItem(this.txtPrice.Properties, "Price");
			formControlUtil.SetupRepositoryItem(this.txtMinQty.Properties, "Quantity");
			formControlUtil.SetupRepositoryItem(this.txtMaxQty.Properties, "Quantity");
			formControlUtil.SetupRepositoryItem(this.txtNormalLevel.Properties, "Quantity");
			formControlUtil.SetupRepositoryItem(this.txtReOLevel.Properties, "Quantity");
			formControlUtil.SetupRepositoryItem(this.txtReOQty.Properties, "Quantity");
			formControlUtil.SetupRepositoryItem(this.txtWeight.Properties, "Weight");
			formControlUtil.SetupRepositoryItem(this.txtVolume.Properties, "Volume");
			formControlUtil.SetupRepositoryItem(this.txtDutyRate.Properties, "Percent");
			formControlUtil.SetupRepositoryItem(this.txtMinSalePrice.Properties, "Price");
			formControlUtil.SetupRepositoryItem(this.txtMaxSalePrice.Properties, "Price");
			formControlUtil.SetupRepositoryItem(this.txtMinPurchasePrice.Properties, "Price");
			formControlUtil.SetupRepositoryItem(this.txtMaxPurchasePrice.Properties, "Price");
			// Called after all the SetupRepositoryItem and AddField registrations so the controls
			// are initialised with the complete setup.
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// sbtnOK has DialogResult OK in the designer, so the click closes the form as OK unless
		/// this handler resets DialogResult to None, which each rejecting branch does.
		/// </summary>
		private void sbtnOK_Click(object sender, EventArgs e)
		{
			// Lists all 28 field checkboxes; a new field needs its checkbox added here as well, or
			// ticking only that field will be rejected.
			if (!this.chkedtItemGroup.Checked && !this.chkedtItemType.Checked && !this.chkedtLeadTime.Checked && !this.chkedtDutyRate.Checked && !this.chkedtStockControl.Checked && !this.chkedtHasBatchNo.Checked && !this.chkedtTaxType.Checked && !this.chkedtPurchaseTaxType.Checked && !this.chkedtCostingMethod.Checked && !this.chkedtIsActive.Checked && !this.chkedtRate.Checked && !this.chkedtShelf.Checked && !this.chkedtPrice.Checked && !this.chkedtCost.Checked && !this.chkedtMinSalePrice.Checked && !this.chkedtMaxSalePrice.Checked && !this.chkedtMinPurchasePrice.Checked && !this.chkedtMaxPurchasePrice.Checked && !this.chkedtMinQty.Checked && !this.chkedtMaxQty.Checked && !this.chkedtNormalLevel.Checked && !this.chkedtReOLevel.Checked && !this.chkedtReOrderQty.Checked && !this.chkedtBarCode.Checked && !this.chkedtWeight.Checked && !this.chkedtVolume.Checked && !this.chkedtDescription.Checked && !this.chkedtDesc2.Checked)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn, new object[0]));
				this.chkedtItemGroup.Focus();
				// Keeps the dialog open; without this the button's own DialogResult would close it
				// with OK and no rows written.
				base.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			// Applies only when Rate is ticked; for example 0.5 is rejected while 1 or 2.5 passes.
			if (this.chkedtRate.Checked && CYDETOR.Data.Convert.ToDecimal(this.txtRate.EditValue) < new decimal(1))
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_SpecifyRateLargerThanOne, new object[0]));
				this.txtRate.Focus();
				base.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			// Suspends grid redraw while many rows change; the EndUpdate after the loop restores
			// it.
			this.myGridView.BeginUpdate();
			// The loop below iterates this array of row handles once; a handle whose GetDataRow
			// result is null is skipped.
			int[] array = this.myGridView.GetSelectedRows();
			for (int i = 0; i < array.Length; i++)
			{
				int rowHandle = array[i];
				DataRow dataRow = this.myGridView.GetDataRow(rowHandle);
				if (dataRow != null)
				{
					// Defers the DataRow's change processing so each row's ticked fields are
					// committed together at EndEdit.
					dataRow.BeginEdit();
					// These columns accept a value when the column is visible or when the row is
					// new. For example, with ITEMGROUP hidden, a row whose IsNew is true is set
					// and an existing row keeps its group.
					if (this.chkedtItemGroup.Checked && (this.myImportStock.CheckFieldVisible("ITEMGROUP") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						dataRow["ItemGroup"] = this.luedtItemGroup.EditValue;
					}
					if (this.chkedtItemType.Checked && (this.myImportStock.CheckFieldVisible("ITEMTYPE") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						dataRow["ItemType"] = this.luedtItemType.EditValue;
					}
					// LeadTime checks visibility only, so a new row with the column hidden is left
					// unchanged.
					if (this.chkedtLeadTime.Checked && this.myImportStock.CheckFieldVisible("LEADTIME"))
					{
						dataRow["LeadTime"] = this.txtLeadTime.EditValue;
					}
					// DutyRate follows the same rule as the grid's own editing of that column.
					if (this.chkedtDutyRate.Checked && (this.myImportStock.CheckFieldVisible("DUTYRATE") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						dataRow["DutyRate"] = this.txtDutyRate.EditValue;
					}
					if (this.chkedtStockControl.Checked && (this.myImportStock.CheckFieldVisible("STOCKCONTROL") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						// Index 0 stores the char 'T' and any other index stores 'F', which
						// SetDefaultValue reads back through TextToBoolean.
						if (this.cbStockControl.SelectedIndex == 0)
						{
							dataRow["StockControl"] = 'T';
						}
						else
						{
							dataRow["StockControl"] = 'F';
						}
					}
					if (this.chkedtHasBatchNo.Checked && (this.myImportStock.CheckFieldVisible("HASBATCHNO") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						if (this.cbHasBatchNo.SelectedIndex == 0)
						{
							dataRow["HasBatchNo"] = 'T';
						}
						else
						{
							dataRow["HasBatchNo"] = 'F';
						}
					}
					if (this.chkedtTaxType.Checked && (this.myImportStock.CheckFieldVisible("TAXTYPE") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						dataRow["TaxType"] = this.luedtTaxType.EditValue;
					}
					if (this.chkedtPurchaseTaxType.Checked && (this.myImportStock.CheckFieldVisible("PURCHASETAXTYPE") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						dataRow["PurchaseTaxType"] = this.luedtPurchaseTaxType.EditValue;
					}
					if (this.chkedtCostingMethod.Checked && (this.myImportStock.CheckFieldVisible("COSTINGMETHOD") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						// The combo index itself is stored as the column value, matching how
						// SetDefaultValue selects it.
						dataRow["CostingMethod"] = this.cbCostingMethod.SelectedIndex;
					}
					if (this.chkedtIsActive.Checked && (this.myImportStock.CheckFieldVisible("ISACTIVE") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						if (this.cbIsActive.SelectedIndex == 0)
						{
							dataRow["IsActive"] = 'T';
						}
						else
						{
							dataRow["IsActive"] = 'F';
						}
					}
					if (this.chkedtRate.Checked && (this.myImportStock.CheckFieldVisible("RATE") || CYDETOR.Data.Convert.ToBoolean(dataRow["IsNew"])))
					{
						dataRow["Rate"] = this.txtRate.EditValue;
					}
					// From here to the end of the loop, each column is written only when
					// CheckFieldVisible allows it, whether or not the row is new.
					if (this.chkedtShelf.Checked && this.myImportStock.CheckFieldVisible("SHELF"))
					{
						dataRow["Shelf"] = this.txtShelf.EditValue;
					}
					if (this.chkedtPrice.Checked && this.myImportStock.CheckFieldVisible("PRICE"))
					{
						dataRow["Price"] = this.txtPrice.EditValue;
					}
					if (this.chkedtCost.Checked && this.myImportStock.CheckFieldVisible("COST"))
					{
						dataRow["Cost"] = this.txtCost.EditValue;
					}
					// The visibility key differs in spelling from the DataRow column name; the key
					// is what CheckFieldVisible receives.
					if (this.chkedtMinSalePrice.Checked && this.myImportStock.CheckFieldVisible("MINSALESPRICE"))
					{
						dataRow["MinSalePrice"] = this.txtMinSalePrice.EditValue;
					}
					if (this.chkedtMaxSalePrice.Checked && this.myImportStock.CheckFieldVisible("MAXSALESPRICE"))
					{
						dataRow["MaxSalePrice"] = this.txtMaxSalePrice.EditValue;
					}
					if (this.chkedtMinPurchasePrice.Checked && this.myImportStock.CheckFieldVisible("MINPURCHASEPRICE"))
					{
						dataRow["MinPurchasePrice"] = this.txtMinPurchasePrice.EditValue;
					}
					if (this.chkedtMaxPurchasePrice.Checked && this.myImportStock.CheckFieldVisible("MAXPURCHASEPRICE"))
					{
						dataRow["MaxPurchasePrice"] = this.txtMaxPurchasePrice.EditValue;
					}
					if (this.chkedtMinQty.Checked && this.myImportStock.CheckFieldVisible("MINQTY"))
					{
						dataRow["MinQty"] = this.txtMinQty.EditValue;
					}
					if (this.chkedtMaxQty.Checked && this.myImportStock.CheckFieldVisible("MAXQTY"))
					{
						dataRow["MaxQty"] = this.txtMaxQty.EditValue;
					}
					if (this.chkedtNormalLevel.Checked && this.myImportStock.CheckFieldVisible("NORMALLEVEL"))
					{
						dataRow["NormalLevel"] = this.txtNormalLevel.EditValue;
					}
					if (this.chkedtReOLevel.Checked && this.myImportStock.CheckFieldVisible("REOLEVEL"))
					{
						dataRow["ReOLevel"] = this.txtReOLevel.EditValue;
					}
					if (this.chkedtReOrderQty.Checked && this.myImportStock.CheckFieldVisible("REOQTY"))
					{
						dataRow["ReOQty"] = this.txtReOQty.EditValue;
					}
					if (this.chkedtBarCode.Checked && this.myImportStock.CheckFieldVisible("BARCODE"))
					{
						dataRow["BarCode"] = this.txtBarCode.EditValue;
					}
					if (this.chkedtWeight.Checked && this.myImportStock.CheckFieldVisible("WEIGHT"))
					{
						dataRow["Weight"] = this.txtWeight.EditValue;
					}
					if (this.chkedtVolume.Checked && this.myImportStock.CheckFieldVisible("VOLUME"))
					{
						dataRow["Volume"] = this.txtVolume.EditValue;
					}
					if (this.chkedtDescription.Checked && this.myImportStock.CheckFieldVisible("DESCRIPTION"))
					{
						dataRow["Description"] = this.txtDescription.EditValue;
					}
					if (this.chkedtDesc2.Checked && this.myImportStock.CheckFieldVisible("DESC2"))
					{
						dataRow["Desc2"] = this.txtDesc2.EditValue;
					}
					// Commits this row's edits before moving on to the next selected handle.
					dataRow.EndEdit();
				}
			}
			this.myGridView.EndUpdate();
			// Set explicitly so the form closes as OK once every selected row has been processed.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Runs once, before the form is shown. With no selected rows it shows an error and sets
		/// DialogResult to Cancel, which ends the modal dialog.
		/// </summary>
		private void FormRangeSet_Load(object sender, EventArgs e)
		{
			if (this.myGridView.SelectedRowsCount <= 0)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_SelectOneItem, new object[0]));
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Disposes the designer's component container, when there is one, before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. Captions, positions and combo items come from the form's
		/// resources, and the order of those items decides which index means true, false or a given
		/// costing method. It also wires sbtnOK.Click and the form's Load event to the handlers
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormRangeSet));
			this.label1 = new Label();
			this.chkedtItemType = new CheckEdit();
			this.luedtItemType = new LookUpEdit();
			this.chkedtItemGroup = new CheckEdit();
			this.luedtItemGroup = new LookUpEdit();
			this.chkedtLeadTime = new CheckEdit();
			this.txtLeadTime = new TextEdit();
			this.chkedtDutyRate = new CheckEdit();
			this.txtDutyRate = new TextEdit();
			this.chkedtStockControl = new CheckEdit();
			this.cbStockControl = new ComboBoxEdit();
			this.cbHasBatchNo = new ComboBoxEdit();
			this.chkedtHasBatchNo = new CheckEdit();
			this.chkedtTaxType = new CheckEdit();
			this.luedtTaxType = new LookUpEdit();
			this.chkedtCostingMethod = new CheckEdit();
			this.cbCostingMethod = new ComboBoxEdit();
			this.cbIsActive = new ComboBoxEdit();
			this.chkedtIsActive = new CheckEdit();
			this.txtRate = new TextEdit();
			this.chkedtRate = new CheckEdit();
			this.txtShelf = new TextEdit();
			this.chkedtShelf = new CheckEdit();
			this.txtCost = new TextEdit();
			this.chkedtCost = new CheckEdit();
			this.txtPrice = new TextEdit();
			this.chkedtPrice = new CheckEdit();
			this.txtMaxSalePrice = new TextEdit();
			this.chkedtMaxSalePrice = new CheckEdit();
			this.txtMinSalePrice = new TextEdit();
			this.chkedtMinSalePrice = new CheckEdit();
			this.txtMaxPurchasePrice = new TextEdit();
			this.chkedtMaxPurchasePrice = new CheckEdit();
			this.txtMinPurchasePrice = new TextEdit();
			this.chkedtMinPurchasePrice = new CheckEdit();
			this.txtMaxQty = new TextEdit();
			this.chkedtMaxQty = new CheckEdit();
			this.txtMinQty = new TextEdit();
			this.chkedtMinQty = new CheckEdit();
			this.txtReOLevel = new TextEdit();
			this.chkedtReOLevel = new CheckEdit();
			this.txtNormalLevel = new TextEdit();
			this.chkedtNormalLevel = new CheckEdit();
			this.txtBarCode = new TextEdit();
			this.chkedtBarCode = new CheckEdit();
			this.txtReOQty = new TextEdit();
			this.chkedtReOrderQty = new CheckEdit();
			this.txtWeight = new TextEdit();
			this.chkedtWeight = new CheckEdit();
			this.txtVolume = new TextEdit();
			this.chkedtVolume = new CheckEdit();
			this.txtDescription = new TextEdit();
			this.chkedtDescription = new CheckEdit();
			this.txtDesc2 = new TextEdit();
			this.chkedtDesc2 = new CheckEdit();
			this.lblAffectedRows = new Label();
			this.sbtnCancel = new SimpleButton();
			this.sbtnOK = new SimpleButton();
			this.chkedtPurchaseTaxType = new CheckEdit();
			this.luedtPurchaseTaxType = new LookUpEdit();
			((ISupportInitialize)this.chkedtItemType.Properties).BeginInit();
			((ISupportInitialize)this.luedtItemType.Properties).BeginInit();
			((ISupportInitialize)this.chkedtItemGroup.Properties).BeginInit();
			((ISupportInitialize)this.luedtItemGroup.Properties).BeginInit();
			((ISupportInitialize)this.chkedtLeadTime.Properties).BeginInit();
			((ISupportInitialize)this.txtLeadTime.Properties).BeginInit();
			((ISupportInitialize)this.chkedtDutyRate.Properties).BeginInit();
			((ISupportInitialize)this.txtDutyRate.Properties).BeginInit();
			((ISupportInitialize)this.chkedtStockControl.Properties).BeginInit();
			((ISupportInitialize)this.cbStockControl.Properties).BeginInit();
			((ISupportInitialize)this.cbHasBatchNo.Properties).BeginInit();
			((ISupportInitialize)this.chkedtHasBatchNo.Properties).BeginInit();
			((ISupportInitialize)this.chkedtTaxType.Properties).BeginInit();
			((ISupportInitialize)this.luedtTaxType.Properties).BeginInit();
			((ISupportInitialize)this.chkedtCostingMethod.Properties).BeginInit();
			((ISupportInitialize)this.cbCostingMethod.Properties).BeginInit();
			((ISupportInitialize)this.cbIsActive.Properties).BeginInit();
			((ISupportInitialize)this.chkedtIsActive.Properties).BeginInit();
			((ISupportInitialize)this.txtRate.Properties).BeginInit();
			((ISupportInitialize)this.chkedtRate.Properties).BeginInit();
			((ISupportInitialize)this.txtShelf.Properties).BeginInit();
			((ISupportInitialize)this.chkedtShelf.Properties).BeginInit();
			((ISupportInitialize)this.txtCost.Properties).BeginInit();
			((ISupportInitialize)this.chkedtCost.Properties).BeginInit();
			((ISupportInitialize)this.txtPrice.Properties).BeginInit();
			((ISupportInitialize)this.chkedtPrice.Properties).BeginInit();
			((ISupportInitialize)this.txtMaxSalePrice.Properties).BeginInit();
			((ISupportInitialize)this.chkedtMaxSalePrice.Properties).BeginInit();
			((ISupportInitialize)this.txtMinSalePrice.Properties).BeginInit();
			((ISupportInitialize)this.chkedtMinSalePrice.Properties).BeginInit();
			((ISupportInitialize)this.txtMaxPurchasePrice.Properties).BeginInit();
			((ISupportInitialize)this.chkedtMaxPurchasePrice.Properties).BeginInit();
			((ISupportInitialize)this.txtMinPurchasePrice.Properties).BeginInit();
			((ISupportInitialize)this.chkedtMinPurchasePrice.Properties).BeginInit();
			((ISupportInitialize)this.txtMaxQty.Properties).BeginInit();
			((ISupportInitialize)this.chkedtMaxQty.Properties).BeginInit();
			((ISupportInitialize)this.txtMinQty.Properties).BeginInit();
			((ISupportInitialize)this.chkedtMinQty.Properties).BeginInit();
			((ISupportInitialize)this.txtReOLevel.Properties).BeginInit();
			((ISupportInitialize)this.chkedtReOLevel.Properties).BeginInit();
			((ISupportInitialize)this.txtNormalLevel.Properties).BeginInit();
			((ISupportInitialize)this.chkedtNormalLevel.Properties).BeginInit();
			((ISupportInitialize)this.txtBarCode.Properties).BeginInit();
			((ISupportInitialize)this.chkedtBarCode.Properties).BeginInit();
			((ISupportInitialize)this.txtReOQty.Properties).BeginInit();
			((ISupportInitialize)this.chkedtReOrderQty.Properties).BeginInit();
			((ISupportInitialize)this.txtWeight.Properties).BeginInit();
			((ISupportInitialize)this.chkedtWeight.Properties).BeginInit();
			((ISupportInitialize)this.txtVolume.Properties).BeginInit();
			((ISupportInitialize)this.chkedtVolume.Properties).BeginInit();
			((ISupportInitialize)this.txtDescription.Properties).BeginInit();
			((ISupportInitialize)this.chkedtDescription.Properties).BeginInit();
			((ISupportInitialize)this.txtDesc2.Properties).BeginInit();
			((ISupportInitialize)this.chkedtDesc2.Properties).BeginInit();
			((ISupportInitialize)this.chkedtPurchaseTaxType.Properties).BeginInit();
			((ISupportInitialize)this.luedtPurchaseTaxType.Properties).BeginInit();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.chkedtItemType, "chkedtItemType");
			this.chkedtItemType.Name = "chkedtItemType";
			this.chkedtItemType.Properties.Caption = componentResourceManager.GetString("chkedtItemType.Properties.Caption");
			componentResourceManager.ApplyResources(this.luedtItemType, "luedtItemType");
			this.luedtItemType.Name = "luedtItemType";
			this.luedtItemType.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("luedtItemType.Properties.Buttons"))
			});
			componentResourceManager.ApplyResources(this.chkedtItemGroup, "chkedtItemGroup");
			this.chkedtItemGroup.Name = "chkedtItemGroup";
			this.chkedtItemGroup.Properties.Caption = componentResourceManager.GetString("chkedtItemGroup.Properties.Caption");
			componentResourceManager.ApplyResources(this.luedtItemGroup, "luedtItemGroup");
			this.luedtItemGroup.Name = "luedtItemGroup";
			this.luedtItemGroup.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("luedtItemGroup.Properties.Buttons"))
			});
			componentResourceManager.ApplyResources(this.chkedtLeadTime, "chkedtLeadTime");
			this.chkedtLeadTime.Name = "chkedtLeadTime";
			this.chkedtLeadTime.Properties.Caption = componentResourceManager.GetString("chkedtLeadTime.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtLeadTime, "txtLeadTime");
			this.txtLeadTime.Name = "txtLeadTime";
			componentResourceManager.ApplyResources(this.chkedtDutyRate, "chkedtDutyRate");
			this.chkedtDutyRate.Name = "chkedtDutyRate";
			this.chkedtDutyRate.Properties.Caption = componentResourceManager.GetString("chkedtDutyRate.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtDutyRate, "txtDutyRate");
			this.txtDutyRate.Name = "txtDutyRate";
			componentResourceManager.ApplyResources(this.chkedtStockControl, "chkedtStockControl");
			this.chkedtStockControl.Name = "chkedtStockControl";
			this.chkedtStockControl.Properties.Caption = componentResourceManager.GetString("chkedtStockControl.Properties.Caption");
			componentResourceManager.ApplyResources(this.cbStockControl, "cbStockControl");
			this.cbStockControl.Name = "cbStockControl";
			this.cbStockControl.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("cbStockControl.Properties.Buttons"))
			});
			this.cbStockControl.Properties.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("cbStockControl.Properties.Items"),
				componentResourceManager.GetString("cbStockControl.Properties.Items1")
			});
			this.cbStockControl.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			componentResourceManager.ApplyResources(this.cbHasBatchNo, "cbHasBatchNo");
			this.cbHasBatchNo.Name = "cbHasBatchNo";
			this.cbHasBatchNo.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("cbHasBatchNo.Properties.Buttons"))
			});
			this.cbHasBatchNo.Properties.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("cbHasBatchNo.Properties.Items"),
				componentResourceManager.GetString("cbHasBatchNo.Properties.Items1")
			});
			this.cbHasBatchNo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			componentResourceManager.ApplyResources(this.chkedtHasBatchNo, "chkedtHasBatchNo");
			this.chkedtHasBatchNo.Name = "chkedtHasBatchNo";
			this.chkedtHasBatchNo.Properties.Caption = componentResourceManager.GetString("chkedtHasBatchNo.Properties.Caption");
			componentResourceManager.ApplyResources(this.chkedtTaxType, "chkedtTaxType");
			this.chkedtTaxType.Name = "chkedtTaxType";
			this.chkedtTaxType.Properties.Caption = componentResourceManager.GetString("chkedtTaxType.Properties.Caption");
			componentResourceManager.ApplyResources(this.luedtTaxType, "luedtTaxType");
			this.luedtTaxType.Name = "luedtTaxType";
			this.luedtTaxType.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("luedtTaxType.Properties.Buttons"))
			});
			componentResourceManager.ApplyResources(this.chkedtCostingMethod, "chkedtCostingMethod");
			this.chkedtCostingMethod.Name = "chkedtCostingMethod";
			this.chkedtCostingMethod.Properties.Caption = componentResourceManager.GetString("chkedtCostingMethod.Properties.Caption");
			componentResourceManager.ApplyResources(this.cbCostingMethod, "cbCostingMethod");
			this.cbCostingMethod.Name = "cbCostingMethod";
			this.cbCostingMethod.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("cbCostingMethod.Properties.Buttons"))
			});
			this.cbCostingMethod.Properties.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("cbCostingMethod.Properties.Items"),
				componentResourceManager.GetString("cbCostingMethod.Properties.Items1"),
				componentResourceManager.GetString("cbCostingMethod.Properties.Items2"),
				componentResourceManager.GetString("cbCostingMethod.Properties.Items3"),
				componentResourceManager.GetString("cbCostingMethod.Properties.Items4")
			});
			this.cbCostingMethod.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			componentResourceManager.ApplyResources(this.cbIsActive, "cbIsActive");
			this.cbIsActive.Name = "cbIsActive";
			this.cbIsActive.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("cbIsActive.Properties.Buttons"))
			});
			this.cbIsActive.Properties.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("cbIsActive.Properties.Items"),
				componentResourceManager.GetString("cbIsActive.Properties.Items1")
			});
			componentResourceManager.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
			this.chkedtIsActive.Name = "chkedtIsActive";
			this.chkedtIsActive.Properties.Caption = componentResourceManager.GetString("chkedtIsActive.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtRate, "txtRate");
			this.txtRate.Name = "txtRate";
			componentResourceManager.ApplyResources(this.chkedtRate, "chkedtRate");
			this.chkedtRate.Name = "chkedtRate";
			this.chkedtRate.Properties.Caption = componentResourceManager.GetString("chkedtRate.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtShelf, "txtShelf");
			this.txtShelf.Name = "txtShelf";
			componentResourceManager.ApplyResources(this.chkedtShelf, "chkedtShelf");
			this.chkedtShelf.Name = "chkedtShelf";
			this.chkedtShelf.Properties.Caption = componentResourceManager.GetString("chkedtShelf.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtCost, "txtCost");
			this.txtCost.Name = "txtCost";
			componentResourceManager.ApplyResources(this.chkedtCost, "chkedtCost");
			this.chkedtCost.Name = "chkedtCost";
			this.chkedtCost.Properties.Caption = componentResourceManager.GetString("chkedtCost.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtPrice, "txtPrice");
			this.txtPrice.Name = "txtPrice";
			componentResourceManager.ApplyResources(this.chkedtPrice, "chkedtPrice");
			this.chkedtPrice.Name = "chkedtPrice";
			this.chkedtPrice.Properties.Caption = componentResourceManager.GetString("chkedtPrice.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtMaxSalePrice, "txtMaxSalePrice");
			this.txtMaxSalePrice.Name = "txtMaxSalePrice";
			componentResourceManager.ApplyResources(this.chkedtMaxSalePrice, "chkedtMaxSalePrice");
			this.chkedtMaxSalePrice.Name = "chkedtMaxSalePrice";
			this.chkedtMaxSalePrice.Properties.Caption = componentResourceManager.GetString("chkedtMaxSalePrice.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtMinSalePrice, "txtMinSalePrice");
			this.txtMinSalePrice.Name = "txtMinSalePrice";
			componentResourceManager.ApplyResources(this.chkedtMinSalePrice, "chkedtMinSalePrice");
			this.chkedtMinSalePrice.Name = "chkedtMinSalePrice";
			this.chkedtMinSalePrice.Properties.Caption = componentResourceManager.GetString("chkedtMinSalePrice.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtMaxPurchasePrice, "txtMaxPurchasePrice");
			this.txtMaxPurchasePrice.Name = "txtMaxPurchasePrice";
			componentResourceManager.ApplyResources(this.chkedtMaxPurchasePrice, "chkedtMaxPurchasePrice");
			this.chkedtMaxPurchasePrice.Name = "chkedtMaxPurchasePrice";
			this.chkedtMaxPurchasePrice.Properties.Caption = componentResourceManager.GetString("chkedtMaxPurchasePrice.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtMinPurchasePrice, "txtMinPurchasePrice");
			this.txtMinPurchasePrice.Name = "txtMinPurchasePrice";
			componentResourceManager.ApplyResources(this.chkedtMinPurchasePrice, "chkedtMinPurchasePrice");
			this.chkedtMinPurchasePrice.Name = "chkedtMinPurchasePrice";
			this.chkedtMinPurchasePrice.Properties.Caption = componentResourceManager.GetString("chkedtMinPurchasePrice.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtMaxQty, "txtMaxQty");
			this.txtMaxQty.Name = "txtMaxQty";
			componentResourceManager.ApplyResources(this.chkedtMaxQty, "chkedtMaxQty");
			this.chkedtMaxQty.Name = "chkedtMaxQty";
			this.chkedtMaxQty.Properties.Caption = componentResourceManager.GetString("chkedtMaxQty.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtMinQty, "txtMinQty");
			this.txtMinQty.Name = "txtMinQty";
			componentResourceManager.ApplyResources(this.chkedtMinQty, "chkedtMinQty");
			this.chkedtMinQty.Name = "chkedtMinQty";
			this.chkedtMinQty.Properties.Caption = componentResourceManager.GetString("chkedtMinQty.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtReOLevel, "txtReOLevel");
			this.txtReOLevel.Name = "txtReOLevel";
			componentResourceManager.ApplyResources(this.chkedtReOLevel, "chkedtReOLevel");
			this.chkedtReOLevel.Name = "chkedtReOLevel";
			this.chkedtReOLevel.Properties.Caption = componentResourceManager.GetString("chkedtReOLevel.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtNormalLevel, "txtNormalLevel");
			this.txtNormalLevel.Name = "txtNormalLevel";
			componentResourceManager.ApplyResources(this.chkedtNormalLevel, "chkedtNormalLevel");
			this.chkedtNormalLevel.Name = "chkedtNormalLevel";
			this.chkedtNormalLevel.Properties.Caption = componentResourceManager.GetString("chkedtNormalLevel.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtBarCode, "txtBarCode");
			this.txtBarCode.Name = "txtBarCode";
			componentResourceManager.ApplyResources(this.chkedtBarCode, "chkedtBarCode");
			this.chkedtBarCode.Name = "chkedtBarCode";
			this.chkedtBarCode.Properties.Caption = componentResourceManager.GetString("chkedtBarCode.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtReOQty, "txtReOQty");
			this.txtReOQty.Name = "txtReOQty";
			componentResourceManager.ApplyResources(this.chkedtReOrderQty, "chkedtReOrderQty");
			this.chkedtReOrderQty.Name = "chkedtReOrderQty";
			this.chkedtReOrderQty.Properties.Caption = componentResourceManager.GetString("chkedtReOrderQty.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtWeight, "txtWeight");
			this.txtWeight.Name = "txtWeight";
			componentResourceManager.ApplyResources(this.chkedtWeight, "chkedtWeight");
			this.chkedtWeight.Name = "chkedtWeight";
			this.chkedtWeight.Properties.Caption = componentResourceManager.GetString("chkedtWeight.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtVolume, "txtVolume");
			this.txtVolume.Name = "txtVolume";
			componentResourceManager.ApplyResources(this.chkedtVolume, "chkedtVolume");
			this.chkedtVolume.Name = "chkedtVolume";
			this.chkedtVolume.Properties.Caption = componentResourceManager.GetString("chkedtVolume.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			componentResourceManager.ApplyResources(this.chkedtDescription, "chkedtDescription");
			this.chkedtDescription.Name = "chkedtDescription";
			this.chkedtDescription.Properties.Caption = componentResourceManager.GetString("chkedtDescription.Properties.Caption");
			componentResourceManager.ApplyResources(this.txtDesc2, "txtDesc2");
			this.txtDesc2.Name = "txtDesc2";
			componentResourceManager.ApplyResources(this.chkedtDesc2, "chkedtDesc2");
			this.chkedtDesc2.Name = "chkedtDesc2";
			this.chkedtDesc2.Properties.Caption = componentResourceManager.GetString("chkedtDesc2.Properties.Caption");
			componentResourceManager.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
			this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
			this.lblAffectedRows.Name = "lblAffectedRows";
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			componentResourceManager.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			componentResourceManager.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
			componentResourceManager.ApplyResources(this.chkedtPurchaseTaxType, "chkedtPurchaseTaxType");
			this.chkedtPurchaseTaxType.Name = "chkedtPurchaseTaxType";
			this.chkedtPurchaseTaxType.Properties.Caption = componentResourceManager.GetString("chkedtPurchaseTaxType.Properties.Caption");
			componentResourceManager.ApplyResources(this.luedtPurchaseTaxType, "luedtPurchaseTaxType");
			this.luedtPurchaseTaxType.Name = "luedtPurchaseTaxType";
			this.luedtPurchaseTaxType.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("luedtPurchaseTaxType.Properties.Buttons"))
			});
			base.AcceptButton = this.sbtnOK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.CancelButton = this.sbtnCancel;
			base.Controls.Add(this.chkedtPurchaseTaxType);
			base.Controls.Add(this.luedtPurchaseTaxType);
			base.Controls.Add(this.lblAffectedRows);
			base.Controls.Add(this.sbtnCancel);
			base.Controls.Add(this.sbtnOK);
			base.Controls.Add(this.txtDesc2);
			base.Controls.Add(this.chkedtDesc2);
			base.Controls.Add(this.txtDescription);
			base.Controls.Add(this.chkedtDescription);
			base.Controls.Add(this.txtVolume);
			base.Controls.Add(this.chkedtVolume);
			base.Controls.Add(this.txtWeight);
			base.Controls.Add(this.chkedtWeight);
			base.Controls.Add(this.txtBarCode);
			base.Controls.Add(this.chkedtBarCode);
			base.Controls.Add(this.txtReOQty);
			base.Controls.Add(this.chkedtReOrderQty);
			base.Controls.Add(this.txtReOLevel);
			base.Controls.Add(this.chkedtReOLevel);
			base.Controls.Add(this.txtNormalLevel);
			base.Controls.Add(this.chkedtNormalLevel);
			base.Controls.Add(this.txtMaxQty);
			base.Controls.Add(this.chkedtMaxQty);
			base.Controls.Add(this.txtMinQty);
			base.Controls.Add(this.chkedtMinQty);
			base.Controls.Add(this.txtMaxPurchasePrice);
			base.Controls.Add(this.chkedtMaxPurchasePrice);
			base.Controls.Add(this.txtMinPurchasePrice);
			base.Controls.Add(this.chkedtMinPurchasePrice);
			base.Controls.Add(this.txtMaxSalePrice);
			base.Controls.Add(this.chkedtMaxSalePrice);
			base.Controls.Add(this.txtMinSalePrice);
			base.Controls.Add(this.chkedtMinSalePrice);
			base.Controls.Add(this.txtCost);
			base.Controls.Add(this.chkedtCost);
			base.Controls.Add(this.txtPrice);
			base.Controls.Add(this.chkedtPrice);
			base.Controls.Add(this.txtShelf);
			base.Controls.Add(this.chkedtShelf);
			base.Controls.Add(this.txtRate);
			base.Controls.Add(this.chkedtRate);
			base.Controls.Add(this.cbIsActive);
			base.Controls.Add(this.chkedtIsActive);
			base.Controls.Add(this.cbCostingMethod);
			base.Controls.Add(this.chkedtCostingMethod);
			base.Controls.Add(this.chkedtTaxType);
			base.Controls.Add(this.luedtTaxType);
			base.Controls.Add(this.cbHasBatchNo);
			base.Controls.Add(this.chkedtHasBatchNo);
			base.Controls.Add(this.cbStockControl);
			base.Controls.Add(this.chkedtStockControl);
			base.Controls.Add(this.txtDutyRate);
			base.Controls.Add(this.chkedtDutyRate);
			base.Controls.Add(this.txtLeadTime);
			base.Controls.Add(this.chkedtLeadTime);
			base.Controls.Add(this.chkedtItemType);
			base.Controls.Add(this.luedtItemType);
			base.Controls.Add(this.chkedtItemGroup);
			base.Controls.Add(this.luedtItemGroup);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormRangeSet";
			base.ShowInTaskbar = false;
			base.Load += new EventHandler(this.FormRangeSet_Load);
			((ISupportInitialize)this.chkedtItemType.Properties).EndInit();
			((ISupportInitialize)this.luedtItemType.Properties).EndInit();
			((ISupportInitialize)this.chkedtItemGroup.Properties).EndInit();
			((ISupportInitialize)this.luedtItemGroup.Properties).EndInit();
			((ISupportInitialize)this.chkedtLeadTime.Properties).EndInit();
			((ISupportInitialize)this.txtLeadTime.Properties).EndInit();
			((ISupportInitialize)this.chkedtDutyRate.Properties).EndInit();
			((ISupportInitialize)this.txtDutyRate.Properties).EndInit();
			((ISupportInitialize)this.chkedtStockControl.Properties).EndInit();
			((ISupportInitialize)this.cbStockControl.Properties).EndInit();
			((ISupportInitialize)this.cbHasBatchNo.Properties).EndInit();
			((ISupportInitialize)this.chkedtHasBatchNo.Properties).EndInit();
			((ISupportInitialize)this.chkedtTaxType.Properties).EndInit();
			((ISupportInitialize)this.luedtTaxType.Properties).EndInit();
			((ISupportInitialize)this.chkedtCostingMethod.Properties).EndInit();
			((ISupportInitialize)this.cbCostingMethod.Properties).EndInit();
			((ISupportInitialize)this.cbIsActive.Properties).EndInit();
			((ISupportInitialize)this.chkedtIsActive.Properties).EndInit();
			((ISupportInitialize)this.txtRate.Properties).EndInit();
			((ISupportInitialize)this.chkedtRate.Properties).EndInit();
			((ISupportInitialize)this.txtShelf.Properties).EndInit();
			((ISupportInitialize)this.chkedtShelf.Properties).EndInit();
			((ISupportInitialize)this.txtCost.Properties).EndInit();
			((ISupportInitialize)this.chkedtCost.Properties).EndInit();
			((ISupportInitialize)this.txtPrice.Properties).EndInit();
			((ISupportInitialize)this.chkedtPrice.Properties).EndInit();
			((ISupportInitialize)this.txtMaxSalePrice.Properties).EndInit();
			((ISupportInitialize)this.chkedtMaxSalePrice.Properties).EndInit();
			((ISupportInitialize)this.txtMinSalePrice.Properties).EndInit();
			((ISupportInitialize)this.chkedtMinSalePrice.Properties).EndInit();
			((ISupportInitialize)this.txtMaxPurchasePrice.Properties).EndInit();
			((ISupportInitialize)this.chkedtMaxPurchasePrice.Properties).EndInit();
			((ISupportInitialize)this.txtMinPurchasePrice.Properties).EndInit();
			((ISupportInitialize)this.chkedtMinPurchasePrice.Properties).EndInit();
			((ISupportInitialize)this.txtMaxQty.Properties).EndInit();
			((ISupportInitialize)this.chkedtMaxQty.Properties).EndInit();
			((ISupportInitialize)this.txtMinQty.Properties).EndInit();
			((ISupportInitialize)this.chkedtMinQty.Properties).EndInit();
			((ISupportInitialize)this.txtReOLevel.Properties).EndInit();
			((ISupportInitialize)this.chkedtReOLevel.Properties).EndInit();
			((ISupportInitialize)this.txtNormalLevel.Properties).EndInit();
			((ISupportInitialize)this.chkedtNormalLevel.Properties).EndInit();
			((ISupportInitialize)this.txtBarCode.Properties).EndInit();
			((ISupportInitialize)this.chkedtBarCode.Properties).EndInit();
			((ISupportInitialize)this.txtReOQty.Properties).EndInit();
			((ISupportInitialize)this.chkedtReOrderQty.Properties).EndInit();
			((ISupportInitialize)this.txtWeight.Properties).EndInit();
			((ISupportInitialize)this.chkedtWeight.Properties).EndInit();
			((ISupportInitialize)this.txtVolume.Properties).EndInit();
			((ISupportInitialize)this.chkedtVolume.Properties).EndInit();
			((ISupportInitialize)this.txtDescription.Properties).EndInit();
			((ISupportInitialize)this.chkedtDescription.Properties).EndInit();
			((ISupportInitialize)this.txtDesc2.Properties).EndInit();
			((ISupportInitialize)this.chkedtDesc2.Properties).EndInit();
			((ISupportInitialize)this.chkedtPurchaseTaxType.Properties).EndInit();
			((ISupportInitialize)this.luedtPurchaseTaxType.Properties).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
