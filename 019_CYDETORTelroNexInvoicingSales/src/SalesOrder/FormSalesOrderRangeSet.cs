/*
 * Applies one set of field values to many selected detail rows of a sales order grid at once.
 * RangeSet is the entry point: it collects the selected rows' item codes, builds the dialog,
 * preloads its editors from the focused row, and on OK walks the rows, writing each ticked field
 * unless a column lock for that row's source blocks it. The form only gathers input: each Select
 * property reports a checkbox, each value property wraps an editor, and the Load handler fills the
 * lookups and enables controls by module and tax settings. The static myAllowRunTaxType is written
 * by RangeSet before the form is built and read during Load, so that order matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
	public class FormSalesOrderRangeSet : DevExpress.XtraEditors.XtraForm
	{
        private DevExpress.XtraEditors.CheckEdit checkEdit_Discount;
        private DevExpress.XtraEditors.CheckEdit checkEdit_FOCQty;
        private DevExpress.XtraEditors.CheckEdit checkEdit_TaxType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UnitPrice;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UOM;
		private DevExpress.XtraEditors.CheckEdit chkEditUsePriceBook;
		private DevExpress.XtraEditors.CheckEdit chkEdtDeliveryDate;
		private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
		private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
		private DevExpress.XtraEditors.CheckEdit chkEdtEstimatedDeliveryDate;
		private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
		private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
		private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
		private DevExpress.XtraEditors.CheckEdit chkEdtQty;
		private DevExpress.XtraEditors.CheckEdit chkEdtYourPODate;
		private DevExpress.XtraEditors.CheckEdit chkEdtYourPONo;
		private DevExpress.XtraEditors.DateEdit dateEdtDeliveryDate;
		private DevExpress.XtraEditors.DateEdit dateEdtYourPODate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_UOM;
		private DevExpress.XtraEditors.LookUpEdit luDeptNo;
		private DevExpress.XtraEditors.LookUpEdit luItemCode;
		private DevExpress.XtraEditors.LookUpEdit luLocation;
		private DevExpress.XtraEditors.LookUpEdit luProjNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.TextEdit edtDescription;
		private DevExpress.XtraEditors.TextEdit edtQty;
		private DevExpress.XtraEditors.TextEdit edtUnitPrice;
		private DevExpress.XtraEditors.TextEdit textEdit_Discount;
		private DevExpress.XtraEditors.TextEdit textEdit_EstimatedDeliveryDate;
		private DevExpress.XtraEditors.TextEdit textEdit_FOCQty;
		private DevExpress.XtraEditors.TextEdit txtEditYourPONo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblAffectedRows;

		/// <summary>
		/// Runs the whole bulk edit. Setting state is read first, the dialog is shown modally, and
		/// only a DialogResult.OK leads to row changes. Item codes whose chosen UOM has no ItemUOM
		/// record are appended to the caller's noUOMItemCodeList, and those rows keep their old
		/// UOM. The list is only appended to, so an item on several rows is added once per row.
		/// </summary>
		public static void RangeSet(IWin32Window owner, GridView gridView, SalesOrder document, List<string> noUOMItemCodeList)
		{
			// With no rows at all, the dialog is never built and nothing changes.
			if (gridView.RowCount < 1)
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(SalesOrderStringId.InfoMessage_NoItem));
				return;
			}
            ModuleController moduleController = ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;
            bool useTaxType = document.Command.DBReg.GetBoolean(new UseTaxType());
            // Stored in the static field before the form is constructed, because the form's Load
            // handler reads the same field to enable the tax type controls.
            myAllowRunTaxType = document.IsAllowRunTaxType;
            DBSetting dbSetting = document.Command.DBSetting;
            bool hasTaxTypeAccessRight = document.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SalesOrder_TaxType.ToString());
			bool canEditUnitPrice = SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).SalesOrderSystemOptionPolicy.CanEditUnitPrice;
			// Item codes of the selected rows are passed to the form, which uses them to filter
			// the UOM lookup. Handles that yield no DataRow are skipped, so the list can be
			// shorter than the selection.
			int[] selectedRows = gridView.GetSelectedRows();
			List<string> selectedItemCodeList = new List<string>(selectedRows.Length);
			for (int rowIndex = 0; rowIndex < selectedRows.Length; rowIndex++)
			{
				DataRow dr = gridView.GetDataRow(selectedRows[rowIndex]);
				if (dr != null)
				{
					selectedItemCodeList.Add(dr["ItemCode"].ToString());
				}
			}
			using (FormSalesOrderRangeSet formStockDocumentBulkSet = new FormSalesOrderRangeSet(dbSetting, selectedItemCodeList))
			{
				// Editors are preloaded from the focused row so the dialog opens showing that
				// row's current values. When no row is focused, the editors start empty and the
				// MaxLength limits below are not applied.
				DataRow focusedRow = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (focusedRow != null)
				{
					formStockDocumentBulkSet.ItemCode = focusedRow["ItemCode"];
					formStockDocumentBulkSet.Qty = focusedRow["Qty"];
					formStockDocumentBulkSet.UnitPrice = focusedRow["UnitPrice"];
					formStockDocumentBulkSet.Description = focusedRow["Description"];
					formStockDocumentBulkSet.UOM = focusedRow["UOM"];
					formStockDocumentBulkSet.Discount = focusedRow["Discount"];
					formStockDocumentBulkSet.DeliveryDate = focusedRow["DeliveryDate"];
					formStockDocumentBulkSet.EstimatedDeliveryDate = focusedRow["EstimatedDeliveryDate"];
					formStockDocumentBulkSet.YourPODate = focusedRow["YourPODate"];
					formStockDocumentBulkSet.YourPONo = focusedRow["YourPONo"];
                    // Location, project, department and FOCQty are only preloaded when their
                    // module is enabled, matching the Load handler, which disables those controls
                    // otherwise.
                    if (moduleController.MultiLocationStock.Enable)
					{
						formStockDocumentBulkSet.StockLocation = focusedRow["Location"];
					}
                    if (moduleController.Project.Enable)
					{
						formStockDocumentBulkSet.ProjNo = focusedRow["ProjNo"];
					}
                    if (moduleController.Department.Enable)
					{
						formStockDocumentBulkSet.DeptNo = focusedRow["DeptNo"];
					}
                    if (moduleController.FOC.Enable)
					{
						formStockDocumentBulkSet.FOCQty = focusedRow["FOCQty"];
					}
                    // The same three conditions enable the tax type controls in Load, so the value
                    // is only preloaded when the user can see and edit it.
                    if (useTaxType && myAllowRunTaxType && hasTaxTypeAccessRight)
					{
						formStockDocumentBulkSet.TaxType = focusedRow["TaxType"];
					}

					// Text limits are taken from the detail DataTable's column MaxLength, so typed
					// values fit the columns they are written to.
					formStockDocumentBulkSet.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
					formStockDocumentBulkSet.txtEditYourPONo.Properties.MaxLength = document.DataTableDetail.Columns["YourPONo"].MaxLength;
					formStockDocumentBulkSet.textEdit_EstimatedDeliveryDate.Properties.MaxLength = document.DataTableDetail.Columns["EstimatedDeliveryDate"].MaxLength;
					formStockDocumentBulkSet.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;
				}
				// The label shows the grid's selected-row count. The loop below can still fall
				// back to the focused row when nothing is selected.
				formStockDocumentBulkSet.TotalRowsAffected = gridView.SelectedRowsCount;
				if (formStockDocumentBulkSet.ShowDialog(owner) == DialogResult.OK)
				{
					// Grid updates and net-total calculation are suspended around the whole loop.
					// The finally block restores both even if an assignment throws partway, so
					// earlier rows may already be changed.
					gridView.BeginUpdate();
					document.DisableCalcNetTotal();
					try
					{
						// Selection is read again after the dialog closes. With no selection, the
						// focused row alone is updated, provided it is a real data row (handle >=
						// 0).
						int[] rowHandles = gridView.GetSelectedRows();
						if (rowHandles == null || rowHandles.Length == 0)
						{
							if (gridView.FocusedRowHandle >= 0)
							{
								rowHandles = new int[] { gridView.FocusedRowHandle };
							}
						}
						ColumnLock columnlock = ColumnLock.GetOrCreate(dbSetting);

                        // The lock entities are fetched once before the loop, one for each kind of
                        // row source. Each row picks one of them or none.
                        ColumnLockEntity entity = columnlock.GetColumnLockEntity("SO", ColumnLockDetailType.None);
						ColumnLockEntity newEntity = columnlock.GetColumnLockEntity("SO", ColumnLockDetailType.PO);
						ColumnLockEntity transferSOEntity = columnlock.GetColumnLockEntity("SO", ColumnLockDetailType.PartialTransSO);
						ColumnLockEntity transferQuoEntity = columnlock.GetColumnLockEntity("SO", ColumnLockDetailType.PartialTransQuo);
						ColumnLockEntity transferDebitNoteEntity = columnlock.GetColumnLockEntity("SO", ColumnLockDetailType.PartialTransDN);
						ColumnLockEntity entityLock = null;
						StockPrice stockPrice = StockPrice.Create(dbSetting);
						foreach (int rowHandle in rowHandles)
						{
							DataRow dr = gridView.GetDataRow(rowHandle);
							// Reset for every row, so a lock chosen for one row never carries over
							// to the next.
							entityLock = null;
							if (dr != null)
							{
								// Only detail rows of type "N" or "P" are changed; any other
								// DtlType is skipped entirely. A "P" row never gets a lock entity,
								// so every ticked field is written to it.
								if (dr["DtlType"].ToString() == "N" || dr["DtlType"].ToString() == "P")
								{
									if (dr["DtlType"].ToString() == "N")
									{
										// An "N" row with none of the four source columns set gets
										// the plain lock entity.
										if (dr["FullTransferOption"] == DBNull.Value && dr["FromDocType"] == DBNull.Value && dr["FromDocNo"] == DBNull.Value && dr["FromDocDtlKey"] == DBNull.Value)
										{
											entityLock = entity;
										}
										else
										{
											// When both FullTransferOption and FromDocType are
											// present, the option picks the lock. For example,
											// option "2" selects the PartialTransQuo entity, and
											// if that entity locks "Qty", the row's Qty stays as
											// it was. Option "1" selects PartialTransSO, and any
											// other value selects PartialTransDN.
											if (dr["FullTransferOption"] != DBNull.Value && dr["FromDocType"] != DBNull.Value)
											{
												string fullTransferOption = dr["FullTransferOption"].ToString();
												switch (fullTransferOption)
												{
													case "1":
														entityLock = transferSOEntity;
														break;
													case "2":
														entityLock = transferQuoEntity;
														break;
													default:
														entityLock = transferDebitNoteEntity;
														break;
												}
											}
											else
											{
												// Otherwise, an option converting to 0 together with
												// a FromDocType selects the PO lock entity. Any
												// other combination leaves no lock, so all ticked
												// fields are written.
												if (CYDETOR.Data.Convert.ToInt16(dr["FullTransferOption"]) == 0 && dr["FromDocType"] != DBNull.Value)
												{
													entityLock = newEntity;
												}
											}
										}
									}
									// Every field follows the same pattern: it is written only
									// when its checkbox was ticked and the chosen lock, if any,
									// does not lock that column name.
									if (formStockDocumentBulkSet.SelectItemCode)
									{
										if (entityLock == null || !entityLock.IsLock("ItemCode"))
										{
											dr["ItemCode"] = formStockDocumentBulkSet.ItemCode;
										}
									}
									if (formStockDocumentBulkSet.SelectDescription)
									{
										if (entityLock == null || !entityLock.IsLock("Description"))
										{
											dr["Description"] = formStockDocumentBulkSet.Description;
										}
									}
									if (formStockDocumentBulkSet.SelectLocation)
									{
										if (entityLock == null || !entityLock.IsLock("Location"))
										{
											dr["Location"] = formStockDocumentBulkSet.StockLocation;
										}
									}
									if (formStockDocumentBulkSet.SelectProjNo)
									{
										if (entityLock == null || !entityLock.IsLock("ProjNo"))
										{
											dr["ProjNo"] = formStockDocumentBulkSet.ProjNo;
										}
									}
									if (formStockDocumentBulkSet.SelectDeptNo)
									{
										if (entityLock == null || !entityLock.IsLock("DeptNo"))
										{
											dr["DeptNo"] = formStockDocumentBulkSet.DeptNo;
										}
									}
									if (formStockDocumentBulkSet.SelectQty)
									{
										if (entityLock == null || !entityLock.IsLock("Qty"))
										{
											dr["Qty"] = formStockDocumentBulkSet.Qty;
										}
									}
									// Unit price carries extra conditions. Rows with a
									// PackageDocKey are never repriced, and the system option
									// CanEditUnitPrice must be on. An unticked price book writes
									// the typed price to every row.
									if (formStockDocumentBulkSet.SelectUnitPrice && dr["PackageDocKey"] == DBNull.Value
										&& (entityLock == null || !entityLock.IsLock("UnitPrice")) && canEditUnitPrice)
									{
										if (!formStockDocumentBulkSet.SelectPriceBook)
										{
											dr["UnitPrice"] = formStockDocumentBulkSet.UnitPrice;
										}
										else
										{
											// With the price book ticked, each row gets its own
											// lookup from the debtor, currency rate and the row's
											// ItemCode, UOM and Qty. ItemCode and Qty were already
											// updated above in this pass, but UOM is applied
											// further down, so the lookup uses the row's old UOM.
											// A null result leaves the price unchanged.
											UnitPriceInfo unitPriceInfo = stockPrice.GetPriceBookUnitPriceInfo((string)document.DebtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(),
												CYDETOR.Data.Convert.ToDecimal(dr["Qty"]), (decimal)document.CurrencyRate, true, true);
											if (unitPriceInfo != null)
											{
												dr["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(unitPriceInfo.UnitPrice);
											}
										}
									}
									if (formStockDocumentBulkSet.SelectDiscount)
									{
										if (entityLock == null || !entityLock.IsLock("Discount"))
										{
											if (!formStockDocumentBulkSet.SelectPriceBook)
											{
												dr["Discount"] = formStockDocumentBulkSet.Discount;
											}
											else
											{
												// A separate price-book lookup with the same
												// arguments supplies the discount. This runs
												// whenever Discount is ticked together with the
												// price book, even if Unit Price is not ticked.
												UnitPriceInfo unitPriceInfo = stockPrice.GetPriceBookUnitPriceInfo((string)document.DebtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(),
													CYDETOR.Data.Convert.ToDecimal(dr["Qty"]), (decimal)document.CurrencyRate, true, true);
												if (unitPriceInfo != null)
												{
													dr["Discount"] = CYDETOR.Data.Convert.ToDBObject(unitPriceInfo.Discount);
												}
											}
										}
									}
									if (formStockDocumentBulkSet.SelectFOCQty)
									{
										if (entityLock == null || !entityLock.IsLock("FOCQty"))
										{
											dr["FOCQty"] = formStockDocumentBulkSet.FOCQty;
										}
									}
									if (formStockDocumentBulkSet.SelectTaxType)
									{
										if (entityLock == null || !entityLock.IsLock("TaxType"))
										{
											dr["TaxType"] = formStockDocumentBulkSet.TaxType;
										}
									}
									if (formStockDocumentBulkSet.SelectUOM)
									{
										if (entityLock == null || !entityLock.IsLock("UOM"))
										{
											// Rows without an item code are silently left alone.
											// Otherwise the chosen UOM is only applied if ItemUOM
											// has a record for that item and UOM. For example, a
											// count of 0 keeps the old UOM and adds the item code
											// to noUOMItemCodeList.
											if (dr["ItemCode"] != DBNull.Value)
											{
												if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?", 
													dr["ItemCode"], formStockDocumentBulkSet.UOM) > 0)
												{
													dr["UOM"] = formStockDocumentBulkSet.UOM;
												}
												else
												{
													noUOMItemCodeList.Add(dr["ItemCode"].ToString());
												}
											}
										}
									}
									if (formStockDocumentBulkSet.SelectYourPODate)
									{
										if (entityLock == null || !entityLock.IsLock("YourPODate"))
										{
											dr["YourPODate"] = formStockDocumentBulkSet.YourPODate;
										}
									}
									if (formStockDocumentBulkSet.SelectYourPONo)
									{
										if (entityLock == null || !entityLock.IsLock("YourPONo"))
										{
											dr["YourPONo"] = formStockDocumentBulkSet.YourPONo;
										}
									}
									if (formStockDocumentBulkSet.SelectDeliveryDate)
									{
										if (entityLock == null || !entityLock.IsLock("DeliveryDate"))
										{
											dr["DeliveryDate"] = formStockDocumentBulkSet.DeliveryDate;
										}
									}
									if (formStockDocumentBulkSet.SelectEstimatedDeliveryDate)
									{
										if (entityLock == null || !entityLock.IsLock("EstimatedDeliveryDate"))
										{
											dr["EstimatedDeliveryDate"] = formStockDocumentBulkSet.EstimatedDeliveryDate;
										}
									}
									// Ends the row edit so the assignments made above are
									// committed as one edit of the row.
									dr.EndEdit();
								}
							}
						}
					}
					finally
					{
						document.EnableCalcNetTotal();
						gridView.EndUpdate();
					}
				}
			}
		}
        /// <summary>
        /// Static, so every instance shares it. RangeSet overwrites it on each call, and Load reads
        /// whatever was written last.
        /// </summary>
        private static bool myAllowRunTaxType = true;
		CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Item codes of the selected rows, used only to filter the UOM lookup in Load.
		/// </summary>
		List<string> myItemCodeList;
		/// <summary>
		/// Set in the constructor after InitializeComponent. The Qty, FOCQty and UnitPrice setters
		/// depend on it, so they work only once construction has finished.
		/// </summary>
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the controls first, then stores the settings. The lookups themselves are not
		/// filled until the Load event fires.
		/// </summary>
		public FormSalesOrderRangeSet(DBSetting dbSetting, List<string> itemCodeList)
		{
			InitializeComponent();
			this.AfterInitializeComponent();
			myDBSetting = dbSetting;
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			myItemCodeList = itemCodeList;
		}

		#region Controls Properties
		/// <summary>
		/// Each Select property reports whether the user ticked the matching field. RangeSet writes
		/// only the fields whose property is true.
		/// </summary>
		public bool SelectItemCode
		{
			get { return chkEdtItemCode.Checked; }
		}

		public bool SelectLocation
		{
			get { return chkEdtLocation.Checked; }
		}

		public bool SelectProjNo
		{
			get { return chkEdtProjNo.Checked; }
		}

		public bool SelectDeptNo
		{
			get { return chkEdtDeptNo.Checked; }
		}

		public bool SelectQty
		{
			get { return chkEdtQty.Checked; }
		}

		public bool SelectUnitPrice
		{
			get { return checkEdit_UnitPrice.Checked; }
		}

		/// <summary>
		/// When true, RangeSet ignores the typed unit price and discount and reads both from the
		/// price book for each row.
		/// </summary>
		public bool SelectPriceBook
		{
			get { return chkEditUsePriceBook.Checked; }
		}

		public bool SelectDescription
		{
			get { return chkEdtDescription.Checked; }
		}

		public object ItemCode
		{
			get { return luItemCode.EditValue; }
			set { luItemCode.EditValue = value; }
		}

		public bool SelectUOM
		{
            get { return checkEdit_UOM.Checked; }
		}

		public bool SelectTaxType
		{
            get { return checkEdit_TaxType.Checked; }
		}

		public bool SelectFOCQty
		{
            get { return checkEdit_FOCQty.Checked; }
		}

		public bool SelectDiscount
		{
            get { return checkEdit_Discount.Checked; }
		}

		public bool SelectDeliveryDate
		{
			get { return chkEdtDeliveryDate.Checked; }
		}

		public bool SelectEstimatedDeliveryDate
		{
			get { return chkEdtEstimatedDeliveryDate.Checked; }
		}

		public bool SelectYourPONo
		{
			get { return chkEdtYourPONo.Checked; }
		}

		public bool SelectYourPODate
		{
			get { return chkEdtYourPODate.Checked; }
		}

		public object YourPONo
		{
			// Returns the editor's text, so an empty box writes an empty string to the row rather
			// than DBNull.
			get { return txtEditYourPONo.Text; }
			set
			{
				if (value != DBNull.Value)
				{
					txtEditYourPONo.Text = value.ToString();
				}
				else
				{
					txtEditYourPONo.Text = "";
				}
			}
		}

		public object YourPODate
		{
			// Gives DBNull when the date box is blank, so ticking the field with no date clears
			// YourPODate on every affected row.
			get
			{
				if (dateEdtYourPODate.Text != "")
				{
					return dateEdtYourPODate.DateTime;
				}
				return DBNull.Value;
			}
			set
			{
				// DBNull clears the editor; any other value is converted to a DateTime.
				if (value != DBNull.Value)
				{
					dateEdtYourPODate.DateTime = CYDETOR.Data.Convert.ToDateTime(value);
				}
				else
				{
					dateEdtYourPODate.EditValue = null;
				}
			}
		}

		public object DeliveryDate
		{
			get
			{
				// Same rule as YourPODate: a blank box yields DBNull, which clears DeliveryDate on
				// the rows.
				if (dateEdtDeliveryDate.Text != "")
				{
					return dateEdtDeliveryDate.DateTime;
				}
				return DBNull.Value;
			}
			set
			{
				if (value != DBNull.Value)
				{
					dateEdtDeliveryDate.DateTime = CYDETOR.Data.Convert.ToDateTime(value);
				}
				else
				{
					dateEdtDeliveryDate.EditValue = null;
				}
			}
		}

		public object EstimatedDeliveryDate
		{
			get { return textEdit_EstimatedDeliveryDate.EditValue; }
			set { textEdit_EstimatedDeliveryDate.EditValue = value; }
		}
        public object UOM
        {
            get { return lookUpEdit_UOM.EditValue; }
            set { lookUpEdit_UOM.EditValue = value; }
        }

        public object TaxType
        {
            get { return lookUpEdit_TaxType.EditValue; }
            set { lookUpEdit_TaxType.EditValue = value; }
        }

		public object FOCQty
		{
			get { return textEdit_FOCQty.EditValue; }
			set
			{
				// Non-null values are rounded with the quantity setting before display; DBNull is
				// passed through unchanged. Qty below follows the same rule.
				if (value != DBNull.Value)
				{
					textEdit_FOCQty.EditValue = myDecimalSetting.RoundQuantity(value);
				}
				else
				{
					textEdit_FOCQty.EditValue = value;
				}
			}
		}

		public object Discount
		{
			get { return textEdit_Discount.EditValue; }
			set { textEdit_Discount.EditValue = value; }
		}

		public object StockLocation
		{
			get { return luLocation.EditValue; }
			set { luLocation.EditValue = value; }
		}

		public object ProjNo
		{
			get { return luProjNo.EditValue; }
			set { luProjNo.EditValue = value; }
		}

		public object DeptNo
		{
			get { return luDeptNo.EditValue; }
			set { luDeptNo.EditValue = value; }
		}

		public object Qty
		{
			get { return edtQty.EditValue; }
			set
			{
				if (value != DBNull.Value)
				{
					edtQty.EditValue = myDecimalSetting.RoundQuantity(value);
				}
				else
				{
					edtQty.EditValue = value;
				}
			}
		}

		public object UnitPrice
		{
			get { return edtUnitPrice.EditValue; }
			set
			{
				// Prices are rounded with the cost setting rather than the quantity setting;
				// DBNull passes through.
				if (value != DBNull.Value)
				{
					edtUnitPrice.EditValue = myDecimalSetting.RoundCost(value);
				}
				else
				{
					edtUnitPrice.EditValue = value;
				}
			}
		}

		public object Description
		{
			get { return edtDescription.EditValue; }
			set { edtDescription.EditValue = value; }
		}

		/// <summary>
		/// Write-only; the count is inserted into a localized message shown in the label.
		/// </summary>
		public int TotalRowsAffected
		{
			set { lblAffectedRows.Text = Localizer.GetString(SalesOrderStringId.ErrorMessage_AffectedRows, value.ToString()); }
		}
		#endregion

		/// <summary>
		/// Fills every lookup from the database, narrowing the UOM list to the selected rows' item
		/// codes. It then enables each optional field only when its module is on. Tax type also
		/// needs the registry flag, the static run flag and the user's access right, all three
		/// true.
		/// </summary>
		private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
		{
			ItemLookupEditBuilder.Create().BuildLookupEdit(this.luItemCode.Properties, myDBSetting);
			new LocationLookupEditBuilder().BuildLookupEdit(this.luLocation.Properties, myDBSetting);
			new ProjectLookupEditBuilder().BuildLookupEdit(this.luProjNo.Properties, myDBSetting);
			new DepartmentLookupEditBuilder().BuildLookupEdit(this.luDeptNo.Properties, myDBSetting);
			ItemUOMLookupEditBuilder itemUoMLookupEditBuilder = new ItemUOMLookupEditBuilder();
			itemUoMLookupEditBuilder.BuildLookupEdit(lookUpEdit_UOM.Properties, myDBSetting);
			itemUoMLookupEditBuilder.FilterItemCodeUOMList(myItemCodeList);
			new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply).BuildLookupEdit(this.lookUpEdit_TaxType.Properties, this.myDBSetting);

			// Both PO date and delivery date editors get the same "Date2" setup from
			// FormControlUtil.
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.SetupRepositoryItem(this.dateEdtYourPODate.Properties, "Date2");
			formControlUtil.SetupRepositoryItem(this.dateEdtDeliveryDate.Properties, "Date2");
			DBRegistry reg = DBRegistry.Create(myDBSetting);

			ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			bool useTaxType = reg.GetBoolean(new UseTaxType());
			bool hasTaxTypeAccessRight = UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.SalesOrder_TaxType.ToString());

			chkEdtLocation.Enabled = moduleController.MultiLocationStock.Enable;
			luLocation.Enabled = moduleController.MultiLocationStock.Enable;
			chkEdtProjNo.Enabled = moduleController.Project.Enable;
			luProjNo.Enabled = moduleController.Project.Enable;
			chkEdtDeptNo.Enabled = moduleController.Department.Enable;
			luDeptNo.Enabled = moduleController.Department.Enable;
            checkEdit_FOCQty.Enabled = moduleController.FOC.Enable;
            textEdit_FOCQty.Enabled = moduleController.FOC.Enable;
            checkEdit_TaxType.Enabled = useTaxType && myAllowRunTaxType && hasTaxTypeAccessRight;
            lookUpEdit_TaxType.Enabled = useTaxType && myAllowRunTaxType && hasTaxTypeAccessRight;
		}

		/// <summary>
		/// sbtnOK carries DialogResult.OK from InitializeComponent. Resetting it to None first
		/// keeps the dialog open whenever a check below returns early.
		/// </summary>
		private void sbtnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.None;
            // At least one of the fifteen field checkboxes must be ticked. Ticking only the price
            // book checkbox does not count, since it changes no field by itself.
            if (!this.chkEdtItemCode.Checked && !this.chkEdtLocation.Checked && !this.chkEdtProjNo.Checked && !this.chkEdtDeptNo.Checked && !this.chkEdtQty.Checked
                && !this.checkEdit_UnitPrice.Checked && !this.chkEdtDescription.Checked && !this.checkEdit_Discount.Checked && !this.checkEdit_FOCQty.Checked && !this.checkEdit_TaxType.Checked && !this.checkEdit_UOM.Checked
                && !this.chkEdtYourPODate.Checked && !this.chkEdtYourPONo.Checked && !this.chkEdtDeliveryDate.Checked && !this.chkEdtEstimatedDeliveryDate.Checked)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(SalesOrderStringId.InfoMessage_TickCheckBoxToUpdate));
                chkEdtLocation.Focus();
                return;
            }
			// Ticked numeric fields must convert to decimal; any failure shows an error and
			// focuses the offending editor. Qty and FOCQty share the invalid-quantity message.
			// Discount is not tested here.
			if (chkEdtQty.Checked)
			{
				try
				{
					CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
				}
				catch
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_InvalidQty));
					edtQty.Focus();
					return;
				}
			}
            if (checkEdit_FOCQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(textEdit_FOCQty.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_InvalidQty));
                    textEdit_FOCQty.Focus();
                    return;
                }
            }
            if (checkEdit_UnitPrice.Checked)
			{
				try
				{
					CYDETOR.Data.Convert.ToDecimal(edtUnitPrice.EditValue);
				}
				catch
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_InvalidUnitPrice));
					edtUnitPrice.Focus();
					return;
				}
			}
			// Reached only after every check passes, which lets ShowDialog return OK to RangeSet.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The typed unit price is unused while the price book is ticked, so its editor is disabled
		/// then and re-enabled when unticked.
		/// </summary>
		private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
		{
			if (chkEditUsePriceBook.Checked)
			{
				edtUnitPrice.Enabled = false;
			}
			else
			{
				edtUnitPrice.Enabled = true;
			}
		}

		/// <summary>
		/// Disposes the designer's component container along with the form. RangeSet's using block
		/// triggers this after the dialog closes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, applies their layout and captions from the form's resources, and
		/// puts them all on one panel. It wires the Load, OK Click and price-book CheckedChanged
		/// handlers, and gives sbtnOK and sbtnCancel their dialog results. Both date editors
		/// display and edit as dd/MM/yyyy.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesOrderRangeSet));
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_UnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.edtQty = new DevExpress.XtraEditors.TextEdit();
            this.edtUnitPrice = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.checkEdit_UOM = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_FOCQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_TaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_Discount = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_Discount = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_FOCQty = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_TaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_UOM = new DevExpress.XtraEditors.LookUpEdit();
            this.txtEditYourPONo = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtYourPONo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtYourPODate = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdtYourPODate = new DevExpress.XtraEditors.DateEdit();
            this.chkEditUsePriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkEdtEstimatedDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdtDeliveryDate = new DevExpress.XtraEditors.DateEdit();
            this.textEdit_EstimatedDeliveryDate = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPODate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.AccessibleDescription = resources.GetString("chkEdtLocation.Properties.AccessibleDescription");
            this.chkEdtLocation.Properties.AccessibleName = resources.GetString("chkEdtLocation.Properties.AccessibleName");
            this.chkEdtLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtLocation.Properties.Appearance.BackColor")));
            this.chkEdtLocation.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtLocation.Properties.Appearance.GradientMode")));
            this.chkEdtLocation.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtLocation.Properties.Appearance.Image")));
            this.chkEdtLocation.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
            this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
            this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // chkEdtProjNo
            // 
            resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
            this.chkEdtProjNo.Name = "chkEdtProjNo";
            this.chkEdtProjNo.Properties.AccessibleDescription = resources.GetString("chkEdtProjNo.Properties.AccessibleDescription");
            this.chkEdtProjNo.Properties.AccessibleName = resources.GetString("chkEdtProjNo.Properties.AccessibleName");
            this.chkEdtProjNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtProjNo.Properties.Appearance.BackColor")));
            this.chkEdtProjNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtProjNo.Properties.Appearance.GradientMode")));
            this.chkEdtProjNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtProjNo.Properties.Appearance.Image")));
            this.chkEdtProjNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtProjNo.Properties.AutoHeight")));
            this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            this.chkEdtProjNo.Properties.DisplayValueChecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueChecked");
            this.chkEdtProjNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtProjNo.Properties.DisplayValueGrayed");
            this.chkEdtProjNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtDeptNo
            // 
            resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
            this.chkEdtDeptNo.Name = "chkEdtDeptNo";
            this.chkEdtDeptNo.Properties.AccessibleDescription = resources.GetString("chkEdtDeptNo.Properties.AccessibleDescription");
            this.chkEdtDeptNo.Properties.AccessibleName = resources.GetString("chkEdtDeptNo.Properties.AccessibleName");
            this.chkEdtDeptNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.BackColor")));
            this.chkEdtDeptNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.GradientMode")));
            this.chkEdtDeptNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.Image")));
            this.chkEdtDeptNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeptNo.Properties.AutoHeight")));
            this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            this.chkEdtDeptNo.Properties.DisplayValueChecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueChecked");
            this.chkEdtDeptNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeptNo.Properties.DisplayValueGrayed");
            this.chkEdtDeptNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtQty
            // 
            resources.ApplyResources(this.chkEdtQty, "chkEdtQty");
            this.chkEdtQty.Name = "chkEdtQty";
            this.chkEdtQty.Properties.AccessibleDescription = resources.GetString("chkEdtQty.Properties.AccessibleDescription");
            this.chkEdtQty.Properties.AccessibleName = resources.GetString("chkEdtQty.Properties.AccessibleName");
            this.chkEdtQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtQty.Properties.Appearance.BackColor")));
            this.chkEdtQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtQty.Properties.Appearance.GradientMode")));
            this.chkEdtQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtQty.Properties.Appearance.Image")));
            this.chkEdtQty.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtQty.Properties.AutoHeight")));
            this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            this.chkEdtQty.Properties.DisplayValueChecked = resources.GetString("chkEdtQty.Properties.DisplayValueChecked");
            this.chkEdtQty.Properties.DisplayValueGrayed = resources.GetString("chkEdtQty.Properties.DisplayValueGrayed");
            this.chkEdtQty.Properties.DisplayValueUnchecked = resources.GetString("chkEdtQty.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_UnitPrice
            // 
            resources.ApplyResources(this.checkEdit_UnitPrice, "checkEdit_UnitPrice");
            this.checkEdit_UnitPrice.Name = "checkEdit_UnitPrice";
            this.checkEdit_UnitPrice.Properties.AccessibleDescription = resources.GetString("checkEdit_UnitPrice.Properties.AccessibleDescription");
            this.checkEdit_UnitPrice.Properties.AccessibleName = resources.GetString("checkEdit_UnitPrice.Properties.AccessibleName");
            this.checkEdit_UnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.BackColor")));
            this.checkEdit_UnitPrice.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.GradientMode")));
            this.checkEdit_UnitPrice.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.Image")));
            this.checkEdit_UnitPrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UnitPrice.Properties.AutoHeight")));
            this.checkEdit_UnitPrice.Properties.Caption = resources.GetString("checkEdit_UnitPrice.Properties.Caption");
            this.checkEdit_UnitPrice.Properties.DisplayValueChecked = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueChecked");
            this.checkEdit_UnitPrice.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueGrayed");
            this.checkEdit_UnitPrice.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueUnchecked");
            // 
            // luLocation
            // 
            resources.ApplyResources(this.luLocation, "luLocation");
            this.luLocation.Name = "luLocation";
            this.luLocation.Properties.AccessibleDescription = resources.GetString("luLocation.Properties.AccessibleDescription");
            this.luLocation.Properties.AccessibleName = resources.GetString("luLocation.Properties.AccessibleName");
            this.luLocation.Properties.AutoHeight = ((bool)(resources.GetObject("luLocation.Properties.AutoHeight")));
            this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
            this.luLocation.Properties.NullValuePrompt = resources.GetString("luLocation.Properties.NullValuePrompt");
            this.luLocation.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luLocation.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luProjNo
            // 
            resources.ApplyResources(this.luProjNo, "luProjNo");
            this.luProjNo.Name = "luProjNo";
            this.luProjNo.Properties.AccessibleDescription = resources.GetString("luProjNo.Properties.AccessibleDescription");
            this.luProjNo.Properties.AccessibleName = resources.GetString("luProjNo.Properties.AccessibleName");
            this.luProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("luProjNo.Properties.AutoHeight")));
            this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
            this.luProjNo.Properties.NullValuePrompt = resources.GetString("luProjNo.Properties.NullValuePrompt");
            this.luProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luProjNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luDeptNo
            // 
            resources.ApplyResources(this.luDeptNo, "luDeptNo");
            this.luDeptNo.Name = "luDeptNo";
            this.luDeptNo.Properties.AccessibleDescription = resources.GetString("luDeptNo.Properties.AccessibleDescription");
            this.luDeptNo.Properties.AccessibleName = resources.GetString("luDeptNo.Properties.AccessibleName");
            this.luDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("luDeptNo.Properties.AutoHeight")));
            this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
            this.luDeptNo.Properties.NullValuePrompt = resources.GetString("luDeptNo.Properties.NullValuePrompt");
            this.luDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luDeptNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtQty
            // 
            resources.ApplyResources(this.edtQty, "edtQty");
            this.edtQty.Name = "edtQty";
            this.edtQty.Properties.AccessibleDescription = resources.GetString("edtQty.Properties.AccessibleDescription");
            this.edtQty.Properties.AccessibleName = resources.GetString("edtQty.Properties.AccessibleName");
            this.edtQty.Properties.AutoHeight = ((bool)(resources.GetObject("edtQty.Properties.AutoHeight")));
            this.edtQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtQty.Properties.Mask.AutoComplete")));
            this.edtQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtQty.Properties.Mask.BeepOnError")));
            this.edtQty.Properties.Mask.EditMask = resources.GetString("edtQty.Properties.Mask.EditMask");
            this.edtQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtQty.Properties.Mask.IgnoreMaskBlank")));
            this.edtQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtQty.Properties.Mask.MaskType")));
            this.edtQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtQty.Properties.Mask.PlaceHolder")));
            this.edtQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtQty.Properties.Mask.SaveLiteral")));
            this.edtQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtQty.Properties.Mask.ShowPlaceHolders")));
            this.edtQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtQty.Properties.NullValuePrompt = resources.GetString("edtQty.Properties.NullValuePrompt");
            this.edtQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtUnitPrice
            // 
            resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
            this.edtUnitPrice.Name = "edtUnitPrice";
            this.edtUnitPrice.Properties.AccessibleDescription = resources.GetString("edtUnitPrice.Properties.AccessibleDescription");
            this.edtUnitPrice.Properties.AccessibleName = resources.GetString("edtUnitPrice.Properties.AccessibleName");
            this.edtUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("edtUnitPrice.Properties.AutoHeight")));
            this.edtUnitPrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtUnitPrice.Properties.Mask.AutoComplete")));
            this.edtUnitPrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.BeepOnError")));
            this.edtUnitPrice.Properties.Mask.EditMask = resources.GetString("edtUnitPrice.Properties.Mask.EditMask");
            this.edtUnitPrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.IgnoreMaskBlank")));
            this.edtUnitPrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtUnitPrice.Properties.Mask.MaskType")));
            this.edtUnitPrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtUnitPrice.Properties.Mask.PlaceHolder")));
            this.edtUnitPrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.SaveLiteral")));
            this.edtUnitPrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.ShowPlaceHolders")));
            this.edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtUnitPrice.Properties.NullValuePrompt = resources.GetString("edtUnitPrice.Properties.NullValuePrompt");
            this.edtUnitPrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtUnitPrice.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // chkEdtItemCode
            // 
            resources.ApplyResources(this.chkEdtItemCode, "chkEdtItemCode");
            this.chkEdtItemCode.Name = "chkEdtItemCode";
            this.chkEdtItemCode.Properties.AccessibleDescription = resources.GetString("chkEdtItemCode.Properties.AccessibleDescription");
            this.chkEdtItemCode.Properties.AccessibleName = resources.GetString("chkEdtItemCode.Properties.AccessibleName");
            this.chkEdtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemCode.Properties.Appearance.BackColor")));
            this.chkEdtItemCode.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtItemCode.Properties.Appearance.GradientMode")));
            this.chkEdtItemCode.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtItemCode.Properties.Appearance.Image")));
            this.chkEdtItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtItemCode.Properties.AutoHeight")));
            this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            this.chkEdtItemCode.Properties.DisplayValueChecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueChecked");
            this.chkEdtItemCode.Properties.DisplayValueGrayed = resources.GetString("chkEdtItemCode.Properties.DisplayValueGrayed");
            this.chkEdtItemCode.Properties.DisplayValueUnchecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueUnchecked");
            // 
            // luItemCode
            // 
            resources.ApplyResources(this.luItemCode, "luItemCode");
            this.luItemCode.Name = "luItemCode";
            this.luItemCode.Properties.AccessibleDescription = resources.GetString("luItemCode.Properties.AccessibleDescription");
            this.luItemCode.Properties.AccessibleName = resources.GetString("luItemCode.Properties.AccessibleName");
            this.luItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("luItemCode.Properties.AutoHeight")));
            this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
            this.luItemCode.Properties.NullValuePrompt = resources.GetString("luItemCode.Properties.NullValuePrompt");
            this.luItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luItemCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtDescription
            // 
            resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
            this.chkEdtDescription.Name = "chkEdtDescription";
            this.chkEdtDescription.Properties.AccessibleDescription = resources.GetString("chkEdtDescription.Properties.AccessibleDescription");
            this.chkEdtDescription.Properties.AccessibleName = resources.GetString("chkEdtDescription.Properties.AccessibleName");
            this.chkEdtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDescription.Properties.Appearance.BackColor")));
            this.chkEdtDescription.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDescription.Properties.Appearance.GradientMode")));
            this.chkEdtDescription.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDescription.Properties.Appearance.Image")));
            this.chkEdtDescription.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDescription.Properties.AutoHeight")));
            this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            this.chkEdtDescription.Properties.DisplayValueChecked = resources.GetString("chkEdtDescription.Properties.DisplayValueChecked");
            this.chkEdtDescription.Properties.DisplayValueGrayed = resources.GetString("chkEdtDescription.Properties.DisplayValueGrayed");
            this.chkEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDescription.Properties.DisplayValueUnchecked");
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Properties.AccessibleDescription = resources.GetString("edtDescription.Properties.AccessibleDescription");
            this.edtDescription.Properties.AccessibleName = resources.GetString("edtDescription.Properties.AccessibleName");
            this.edtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("edtDescription.Properties.AutoHeight")));
            this.edtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDescription.Properties.Mask.AutoComplete")));
            this.edtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDescription.Properties.Mask.BeepOnError")));
            this.edtDescription.Properties.Mask.EditMask = resources.GetString("edtDescription.Properties.Mask.EditMask");
            this.edtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.edtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDescription.Properties.Mask.MaskType")));
            this.edtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDescription.Properties.Mask.PlaceHolder")));
            this.edtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDescription.Properties.Mask.SaveLiteral")));
            this.edtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDescription.Properties.Mask.ShowPlaceHolders")));
            this.edtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
            this.edtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // checkEdit_UOM
            // 
            resources.ApplyResources(this.checkEdit_UOM, "checkEdit_UOM");
            this.checkEdit_UOM.Name = "checkEdit_UOM";
            this.checkEdit_UOM.Properties.AccessibleDescription = resources.GetString("checkEdit_UOM.Properties.AccessibleDescription");
            this.checkEdit_UOM.Properties.AccessibleName = resources.GetString("checkEdit_UOM.Properties.AccessibleName");
            this.checkEdit_UOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UOM.Properties.Appearance.BackColor")));
            this.checkEdit_UOM.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_UOM.Properties.Appearance.GradientMode")));
            this.checkEdit_UOM.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_UOM.Properties.Appearance.Image")));
            this.checkEdit_UOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UOM.Properties.AutoHeight")));
            this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            this.checkEdit_UOM.Properties.DisplayValueChecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueChecked");
            this.checkEdit_UOM.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UOM.Properties.DisplayValueGrayed");
            this.checkEdit_UOM.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_FOCQty
            // 
            resources.ApplyResources(this.checkEdit_FOCQty, "checkEdit_FOCQty");
            this.checkEdit_FOCQty.Name = "checkEdit_FOCQty";
            this.checkEdit_FOCQty.Properties.AccessibleDescription = resources.GetString("checkEdit_FOCQty.Properties.AccessibleDescription");
            this.checkEdit_FOCQty.Properties.AccessibleName = resources.GetString("checkEdit_FOCQty.Properties.AccessibleName");
            this.checkEdit_FOCQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_FOCQty.Properties.Appearance.BackColor")));
            this.checkEdit_FOCQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_FOCQty.Properties.Appearance.GradientMode")));
            this.checkEdit_FOCQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_FOCQty.Properties.Appearance.Image")));
            this.checkEdit_FOCQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_FOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_FOCQty.Properties.AutoHeight")));
            this.checkEdit_FOCQty.Properties.Caption = resources.GetString("checkEdit_FOCQty.Properties.Caption");
            this.checkEdit_FOCQty.Properties.DisplayValueChecked = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueChecked");
            this.checkEdit_FOCQty.Properties.DisplayValueGrayed = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueGrayed");
            this.checkEdit_FOCQty.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_TaxType
            // 
            resources.ApplyResources(this.checkEdit_TaxType, "checkEdit_TaxType");
            this.checkEdit_TaxType.Name = "checkEdit_TaxType";
            this.checkEdit_TaxType.Properties.AccessibleDescription = resources.GetString("checkEdit_TaxType.Properties.AccessibleDescription");
            this.checkEdit_TaxType.Properties.AccessibleName = resources.GetString("checkEdit_TaxType.Properties.AccessibleName");
            this.checkEdit_TaxType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.BackColor")));
            this.checkEdit_TaxType.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.GradientMode")));
            this.checkEdit_TaxType.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.Image")));
            this.checkEdit_TaxType.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_TaxType.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_TaxType.Properties.AutoHeight")));
            this.checkEdit_TaxType.Properties.Caption = resources.GetString("checkEdit_TaxType.Properties.Caption");
            this.checkEdit_TaxType.Properties.DisplayValueChecked = resources.GetString("checkEdit_TaxType.Properties.DisplayValueChecked");
            this.checkEdit_TaxType.Properties.DisplayValueGrayed = resources.GetString("checkEdit_TaxType.Properties.DisplayValueGrayed");
            this.checkEdit_TaxType.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_TaxType.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_Discount
            // 
            resources.ApplyResources(this.checkEdit_Discount, "checkEdit_Discount");
            this.checkEdit_Discount.Name = "checkEdit_Discount";
            this.checkEdit_Discount.Properties.AccessibleDescription = resources.GetString("checkEdit_Discount.Properties.AccessibleDescription");
            this.checkEdit_Discount.Properties.AccessibleName = resources.GetString("checkEdit_Discount.Properties.AccessibleName");
            this.checkEdit_Discount.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_Discount.Properties.Appearance.BackColor")));
            this.checkEdit_Discount.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_Discount.Properties.Appearance.GradientMode")));
            this.checkEdit_Discount.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_Discount.Properties.Appearance.Image")));
            this.checkEdit_Discount.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_Discount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_Discount.Properties.AutoHeight")));
            this.checkEdit_Discount.Properties.Caption = resources.GetString("checkEdit_Discount.Properties.Caption");
            this.checkEdit_Discount.Properties.DisplayValueChecked = resources.GetString("checkEdit_Discount.Properties.DisplayValueChecked");
            this.checkEdit_Discount.Properties.DisplayValueGrayed = resources.GetString("checkEdit_Discount.Properties.DisplayValueGrayed");
            this.checkEdit_Discount.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_Discount.Properties.DisplayValueUnchecked");
            // 
            // textEdit_Discount
            // 
            resources.ApplyResources(this.textEdit_Discount, "textEdit_Discount");
            this.textEdit_Discount.Name = "textEdit_Discount";
            this.textEdit_Discount.Properties.AccessibleDescription = resources.GetString("textEdit_Discount.Properties.AccessibleDescription");
            this.textEdit_Discount.Properties.AccessibleName = resources.GetString("textEdit_Discount.Properties.AccessibleName");
            this.textEdit_Discount.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_Discount.Properties.AutoHeight")));
            this.textEdit_Discount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_Discount.Properties.Mask.AutoComplete")));
            this.textEdit_Discount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.BeepOnError")));
            this.textEdit_Discount.Properties.Mask.EditMask = resources.GetString("textEdit_Discount.Properties.Mask.EditMask");
            this.textEdit_Discount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_Discount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_Discount.Properties.Mask.MaskType")));
            this.textEdit_Discount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_Discount.Properties.Mask.PlaceHolder")));
            this.textEdit_Discount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.SaveLiteral")));
            this.textEdit_Discount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_Discount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_Discount.Properties.NullValuePrompt = resources.GetString("textEdit_Discount.Properties.NullValuePrompt");
            this.textEdit_Discount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_Discount.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEdit_FOCQty
            // 
            resources.ApplyResources(this.textEdit_FOCQty, "textEdit_FOCQty");
            this.textEdit_FOCQty.Name = "textEdit_FOCQty";
            this.textEdit_FOCQty.Properties.AccessibleDescription = resources.GetString("textEdit_FOCQty.Properties.AccessibleDescription");
            this.textEdit_FOCQty.Properties.AccessibleName = resources.GetString("textEdit_FOCQty.Properties.AccessibleName");
            this.textEdit_FOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.AutoHeight")));
            this.textEdit_FOCQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_FOCQty.Properties.Mask.AutoComplete")));
            this.textEdit_FOCQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.BeepOnError")));
            this.textEdit_FOCQty.Properties.Mask.EditMask = resources.GetString("textEdit_FOCQty.Properties.Mask.EditMask");
            this.textEdit_FOCQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_FOCQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_FOCQty.Properties.Mask.MaskType")));
            this.textEdit_FOCQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_FOCQty.Properties.Mask.PlaceHolder")));
            this.textEdit_FOCQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.SaveLiteral")));
            this.textEdit_FOCQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_FOCQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_FOCQty.Properties.NullValuePrompt = resources.GetString("textEdit_FOCQty.Properties.NullValuePrompt");
            this.textEdit_FOCQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEdit_TaxType
            // 
            resources.ApplyResources(this.lookUpEdit_TaxType, "lookUpEdit_TaxType");
            this.lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
            this.lookUpEdit_TaxType.Properties.AccessibleDescription = resources.GetString("lookUpEdit_TaxType.Properties.AccessibleDescription");
            this.lookUpEdit_TaxType.Properties.AccessibleName = resources.GetString("lookUpEdit_TaxType.Properties.AccessibleName");
            this.lookUpEdit_TaxType.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_TaxType.Properties.AutoHeight")));
            this.lookUpEdit_TaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxType.Properties.Buttons"))))});
            this.lookUpEdit_TaxType.Properties.NullValuePrompt = resources.GetString("lookUpEdit_TaxType.Properties.NullValuePrompt");
            this.lookUpEdit_TaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_TaxType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEdit_UOM
            // 
            resources.ApplyResources(this.lookUpEdit_UOM, "lookUpEdit_UOM");
            this.lookUpEdit_UOM.Name = "lookUpEdit_UOM";
            this.lookUpEdit_UOM.Properties.AccessibleDescription = resources.GetString("lookUpEdit_UOM.Properties.AccessibleDescription");
            this.lookUpEdit_UOM.Properties.AccessibleName = resources.GetString("lookUpEdit_UOM.Properties.AccessibleName");
            this.lookUpEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.AutoHeight")));
            this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
            this.lookUpEdit_UOM.Properties.NullValuePrompt = resources.GetString("lookUpEdit_UOM.Properties.NullValuePrompt");
            this.lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtEditYourPONo
            // 
            resources.ApplyResources(this.txtEditYourPONo, "txtEditYourPONo");
            this.txtEditYourPONo.Name = "txtEditYourPONo";
            this.txtEditYourPONo.Properties.AccessibleDescription = resources.GetString("txtEditYourPONo.Properties.AccessibleDescription");
            this.txtEditYourPONo.Properties.AccessibleName = resources.GetString("txtEditYourPONo.Properties.AccessibleName");
            this.txtEditYourPONo.Properties.AutoHeight = ((bool)(resources.GetObject("txtEditYourPONo.Properties.AutoHeight")));
            this.txtEditYourPONo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtEditYourPONo.Properties.Mask.AutoComplete")));
            this.txtEditYourPONo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.BeepOnError")));
            this.txtEditYourPONo.Properties.Mask.EditMask = resources.GetString("txtEditYourPONo.Properties.Mask.EditMask");
            this.txtEditYourPONo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.IgnoreMaskBlank")));
            this.txtEditYourPONo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEditYourPONo.Properties.Mask.MaskType")));
            this.txtEditYourPONo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtEditYourPONo.Properties.Mask.PlaceHolder")));
            this.txtEditYourPONo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.SaveLiteral")));
            this.txtEditYourPONo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.ShowPlaceHolders")));
            this.txtEditYourPONo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtEditYourPONo.Properties.NullValuePrompt = resources.GetString("txtEditYourPONo.Properties.NullValuePrompt");
            this.txtEditYourPONo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtEditYourPONo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtYourPONo
            // 
            resources.ApplyResources(this.chkEdtYourPONo, "chkEdtYourPONo");
            this.chkEdtYourPONo.Name = "chkEdtYourPONo";
            this.chkEdtYourPONo.Properties.AccessibleDescription = resources.GetString("chkEdtYourPONo.Properties.AccessibleDescription");
            this.chkEdtYourPONo.Properties.AccessibleName = resources.GetString("chkEdtYourPONo.Properties.AccessibleName");
            this.chkEdtYourPONo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtYourPONo.Properties.Appearance.BackColor")));
            this.chkEdtYourPONo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtYourPONo.Properties.Appearance.GradientMode")));
            this.chkEdtYourPONo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtYourPONo.Properties.Appearance.Image")));
            this.chkEdtYourPONo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtYourPONo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtYourPONo.Properties.AutoHeight")));
            this.chkEdtYourPONo.Properties.Caption = resources.GetString("chkEdtYourPONo.Properties.Caption");
            this.chkEdtYourPONo.Properties.DisplayValueChecked = resources.GetString("chkEdtYourPONo.Properties.DisplayValueChecked");
            this.chkEdtYourPONo.Properties.DisplayValueGrayed = resources.GetString("chkEdtYourPONo.Properties.DisplayValueGrayed");
            this.chkEdtYourPONo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtYourPONo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtDeliveryDate, "chkEdtDeliveryDate");
            this.chkEdtDeliveryDate.Name = "chkEdtDeliveryDate";
            this.chkEdtDeliveryDate.Properties.AccessibleDescription = resources.GetString("chkEdtDeliveryDate.Properties.AccessibleDescription");
            this.chkEdtDeliveryDate.Properties.AccessibleName = resources.GetString("chkEdtDeliveryDate.Properties.AccessibleName");
            this.chkEdtDeliveryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.BackColor")));
            this.chkEdtDeliveryDate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.GradientMode")));
            this.chkEdtDeliveryDate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.Image")));
            this.chkEdtDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeliveryDate.Properties.AutoHeight")));
            this.chkEdtDeliveryDate.Properties.Caption = resources.GetString("chkEdtDeliveryDate.Properties.Caption");
            this.chkEdtDeliveryDate.Properties.DisplayValueChecked = resources.GetString("chkEdtDeliveryDate.Properties.DisplayValueChecked");
            this.chkEdtDeliveryDate.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeliveryDate.Properties.DisplayValueGrayed");
            this.chkEdtDeliveryDate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeliveryDate.Properties.DisplayValueUnchecked");
            // 
            // chkEdtYourPODate
            // 
            resources.ApplyResources(this.chkEdtYourPODate, "chkEdtYourPODate");
            this.chkEdtYourPODate.Name = "chkEdtYourPODate";
            this.chkEdtYourPODate.Properties.AccessibleDescription = resources.GetString("chkEdtYourPODate.Properties.AccessibleDescription");
            this.chkEdtYourPODate.Properties.AccessibleName = resources.GetString("chkEdtYourPODate.Properties.AccessibleName");
            this.chkEdtYourPODate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtYourPODate.Properties.Appearance.BackColor")));
            this.chkEdtYourPODate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtYourPODate.Properties.Appearance.GradientMode")));
            this.chkEdtYourPODate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtYourPODate.Properties.Appearance.Image")));
            this.chkEdtYourPODate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtYourPODate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtYourPODate.Properties.AutoHeight")));
            this.chkEdtYourPODate.Properties.Caption = resources.GetString("chkEdtYourPODate.Properties.Caption");
            this.chkEdtYourPODate.Properties.DisplayValueChecked = resources.GetString("chkEdtYourPODate.Properties.DisplayValueChecked");
            this.chkEdtYourPODate.Properties.DisplayValueGrayed = resources.GetString("chkEdtYourPODate.Properties.DisplayValueGrayed");
            this.chkEdtYourPODate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtYourPODate.Properties.DisplayValueUnchecked");
            // 
            // dateEdtYourPODate
            // 
            resources.ApplyResources(this.dateEdtYourPODate, "dateEdtYourPODate");
            this.dateEdtYourPODate.Name = "dateEdtYourPODate";
            this.dateEdtYourPODate.Properties.AccessibleDescription = resources.GetString("dateEdtYourPODate.Properties.AccessibleDescription");
            this.dateEdtYourPODate.Properties.AccessibleName = resources.GetString("dateEdtYourPODate.Properties.AccessibleName");
            this.dateEdtYourPODate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.AutoHeight")));
            this.dateEdtYourPODate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtYourPODate.Properties.Buttons"))))});
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdtYourPODate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtYourPODate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdtYourPODate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtYourPODate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdtYourPODate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtYourPODate.Properties.Mask.AutoComplete")));
            this.dateEdtYourPODate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.BeepOnError")));
            this.dateEdtYourPODate.Properties.Mask.EditMask = resources.GetString("dateEdtYourPODate.Properties.Mask.EditMask");
            this.dateEdtYourPODate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdtYourPODate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtYourPODate.Properties.Mask.MaskType")));
            this.dateEdtYourPODate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtYourPODate.Properties.Mask.PlaceHolder")));
            this.dateEdtYourPODate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.SaveLiteral")));
            this.dateEdtYourPODate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.ShowPlaceHolders")));
            this.dateEdtYourPODate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtYourPODate.Properties.NullValuePrompt = resources.GetString("dateEdtYourPODate.Properties.NullValuePrompt");
            this.dateEdtYourPODate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEditUsePriceBook
            // 
            resources.ApplyResources(this.chkEditUsePriceBook, "chkEditUsePriceBook");
            this.chkEditUsePriceBook.Name = "chkEditUsePriceBook";
            this.chkEditUsePriceBook.Properties.AccessibleDescription = resources.GetString("chkEditUsePriceBook.Properties.AccessibleDescription");
            this.chkEditUsePriceBook.Properties.AccessibleName = resources.GetString("chkEditUsePriceBook.Properties.AccessibleName");
            this.chkEditUsePriceBook.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.BackColor")));
            this.chkEditUsePriceBook.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.GradientMode")));
            this.chkEditUsePriceBook.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.Image")));
            this.chkEditUsePriceBook.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditUsePriceBook.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditUsePriceBook.Properties.AutoHeight")));
            this.chkEditUsePriceBook.Properties.Caption = resources.GetString("chkEditUsePriceBook.Properties.Caption");
            this.chkEditUsePriceBook.Properties.DisplayValueChecked = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueChecked");
            this.chkEditUsePriceBook.Properties.DisplayValueGrayed = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueGrayed");
            this.chkEditUsePriceBook.Properties.DisplayValueUnchecked = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueUnchecked");
            this.chkEditUsePriceBook.CheckedChanged += new System.EventHandler(this.chkEditUsePriceBook_CheckedChanged);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkEdtEstimatedDeliveryDate);
            this.panelControl1.Controls.Add(this.dateEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.checkEdit_UOM);
            this.panelControl1.Controls.Add(this.checkEdit_FOCQty);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.checkEdit_UnitPrice);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.checkEdit_TaxType);
            this.panelControl1.Controls.Add(this.checkEdit_Discount);
            this.panelControl1.Controls.Add(this.textEdit_Discount);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.textEdit_FOCQty);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.lookUpEdit_TaxType);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
            this.panelControl1.Controls.Add(this.txtEditYourPONo);
            this.panelControl1.Controls.Add(this.chkEdtYourPONo);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.chkEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.chkEdtYourPODate);
            this.panelControl1.Controls.Add(this.dateEdtYourPODate);
            this.panelControl1.Controls.Add(this.chkEditUsePriceBook);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.edtUnitPrice);
            this.panelControl1.Controls.Add(this.textEdit_EstimatedDeliveryDate);
            this.panelControl1.Name = "panelControl1";
            // 
            // chkEdtEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtEstimatedDeliveryDate, "chkEdtEstimatedDeliveryDate");
            this.chkEdtEstimatedDeliveryDate.Name = "chkEdtEstimatedDeliveryDate";
            this.chkEdtEstimatedDeliveryDate.Properties.AccessibleDescription = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.AccessibleDescription");
            this.chkEdtEstimatedDeliveryDate.Properties.AccessibleName = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.AccessibleName");
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.GradientMode")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.Image")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtEstimatedDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.AutoHeight")));
            this.chkEdtEstimatedDeliveryDate.Properties.Caption = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.Caption");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueChecked = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueChecked");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueGrayed = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueGrayed");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueUnchecked");
            // 
            // dateEdtDeliveryDate
            // 
            resources.ApplyResources(this.dateEdtDeliveryDate, "dateEdtDeliveryDate");
            this.dateEdtDeliveryDate.Name = "dateEdtDeliveryDate";
            this.dateEdtDeliveryDate.Properties.AccessibleDescription = resources.GetString("dateEdtDeliveryDate.Properties.AccessibleDescription");
            this.dateEdtDeliveryDate.Properties.AccessibleName = resources.GetString("dateEdtDeliveryDate.Properties.AccessibleName");
            this.dateEdtDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.AutoHeight")));
            this.dateEdtDeliveryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdtDeliveryDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtDeliveryDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdtDeliveryDate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtDeliveryDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdtDeliveryDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.AutoComplete")));
            this.dateEdtDeliveryDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.BeepOnError")));
            this.dateEdtDeliveryDate.Properties.Mask.EditMask = resources.GetString("dateEdtDeliveryDate.Properties.Mask.EditMask");
            this.dateEdtDeliveryDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdtDeliveryDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.MaskType")));
            this.dateEdtDeliveryDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.PlaceHolder")));
            this.dateEdtDeliveryDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.SaveLiteral")));
            this.dateEdtDeliveryDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.ShowPlaceHolders")));
            this.dateEdtDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtDeliveryDate.Properties.NullValuePrompt = resources.GetString("dateEdtDeliveryDate.Properties.NullValuePrompt");
            this.dateEdtDeliveryDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEdit_EstimatedDeliveryDate
            // 
            resources.ApplyResources(this.textEdit_EstimatedDeliveryDate, "textEdit_EstimatedDeliveryDate");
            this.textEdit_EstimatedDeliveryDate.Name = "textEdit_EstimatedDeliveryDate";
            this.textEdit_EstimatedDeliveryDate.Properties.AccessibleDescription = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.AccessibleDescription");
            this.textEdit_EstimatedDeliveryDate.Properties.AccessibleName = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.AccessibleName");
            this.textEdit_EstimatedDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.AutoHeight")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.AutoComplete")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.BeepOnError")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.EditMask = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.Mask.EditMask");
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.MaskType")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.PlaceHolder")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.SaveLiteral")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_EstimatedDeliveryDate.Properties.NullValuePrompt = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.NullValuePrompt");
            this.textEdit_EstimatedDeliveryDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // FormSalesOrderRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSalesOrderRangeSet";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPODate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).EndInit();
            this.ResumeLayout(false);
		}
	}
}
