/*
 * Holds the shared state and bookkeeping for a data upgrade. CreateUpgrader builds the SQL
 * subclass and attaches the database settings, and the constructor detects the ValnoLix and
 * LeinMing modes from startup files. Progress is reported in two layers. ShowUpgradeProgress gives
 * per-item progress and also turns a pending Cancel into an AbortException. A numbered step table,
 * built from UpgraderOption flags, has its rows marked by SetProgressionAction, which also reports
 * each step's zero-based index. Errors and warnings go to an optional trace log, and errors are
 * counted even when no log is open. A partial-map table records how old detail lines were split
 * into new ones.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;
using System.Data;
using System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public class Upgrader
	{
		protected ShowUpgradeProgressDelegate myUpgradeProgressEvent;
		protected ShowMajorUpgradeProgressDelegate myMajorUpgradeProgressEvent;
		/// <summary>
		/// Set only by Cancel and read only in ShowUpgradeProgress, so a cancel takes effect at the
		/// next progress report rather than at once.
		/// </summary>
		protected bool myCancel;
		protected bool myIsUpgradePremier;
		protected bool myIsUpgradeValnoLix;
		protected bool myIsUpgradeLeinMing;
		protected UpgraderOption myOption;
		/// <summary>
		/// Incremented by every WriteErrorLog call, even when no log writer is open, so ErrorCount
		/// can be non-zero with nothing written.
		/// </summary>
		protected int myErrorCount;
		/// <summary>
		/// Columns are No (1-based step number), Action (status text) and Description (one of the
		/// Upgrade...Name constants). The same instance is cleared and refilled, never replaced, so
		/// callers holding it see later changes.
		/// </summary>
		protected DataTable myProgressionTable;
		protected DBSetting myDBSetting;
		protected UDFUtil myUDFUtil;
		protected DataTable myRegistryTable;
		protected DataTable myUsersTable;
		protected DataTable myCreDebtorTable;
		protected DataTable myBranchTable;
		protected DataTable myItemUOMTable;
		protected DataTable myAllItemUOMTable;
		protected DataTable myPriceCategoryTable;
		/// <summary>
		/// The primary key is the triple DocType, DtlKey, NewDtlKey, so adding the same triple
		/// twice makes the DataTable throw a ConstraintException.
		/// </summary>
		protected DataTable myPartialMapTable;
		protected DataTable myProjectTable;
		protected DataTable myAreaTable;
		protected DataTable mySalesAgentTable;
		protected DataTable myPurchaseAgentTable;
		protected DataTable myTermsTable;
		protected DataTable myJournalTypeTable;
		protected DataTable myTaxTypeTable;
		protected object myInputGSTAccNo;
		protected object myOutputGSTAccNo;
		protected bool myHasGST;
		protected bool myAddItemTaxToSubTotal;
		protected FiscalYear myFiscalYear;
		protected GeneralSetting myGeneralSetting;
		protected DecimalSetting myDecimalSetting;
		protected int myOldCostingMethod = 1;
		protected string myLocalCurrencyCode = "MYR";
		/// <summary>
		/// When null, logging is off: the write methods skip writing but WriteErrorLog still counts
		/// the error.
		/// </summary>
		protected TextWriterTraceListener myLogWriter;
		protected string myLogFilename;
		protected DateTime myPaymentDate;
		protected string myPaymentDocNo;
		protected string myPaymentMethod;
		protected string myPaymentChequeNo;
		protected decimal myPaymentAmount;
		protected decimal myPaymentBankChargeAmount;
		protected string myPaymentBy;

		protected const string OldLocalCurrency = "-----";
		protected const string OldLocation = "--------";
		protected const string OldProjNo = "-------";

		protected const string myLocation = "HQ";

		protected const string ActionUpgrading = "Upgrading...";
		protected const string ActionCompleted = "Completed";

		protected readonly static decimal AcceptableDiff = 0.06m;

		/// <summary>
		/// These names are both the Description stored in progression rows and the key that
		/// SetProgressionAction searches for, so a step is only marked if the text matches exactly.
		/// </summary>
		protected const string UpgradeStockValueName = "Stock Value";
		protected const string UpgradeOpeningBalanceName = "Opening Balance";
		protected const string UpgradeLastYearBalanceName = "Last Year Balance";
		protected const string UpgradePastYearBankReconName = "Past Year Bank Reconciliation Transaction";
		protected const string UpgradePastYearPriceHistoryName = "Past Year Price History Transaction";
		protected const string UpgradeBankReconStatusName = "Bank Reconciliation Status";
		protected const string UpgradeUDFName = "UDF";
		protected const string UpgradeUsersName = "Users";
		protected const string UpgradeJournalTypeName = "JournalType";
		protected const string UpgradeAgentName = "Agent";
		protected const string UpgradeCommissionName = "Commission";
		protected const string UpgradeAreaName = "Area";
		protected const string UpgradeTermsName = "Terms";
		protected const string UpgradeCurrencyName = "Currency";
		protected const string UpgradeAccountMasterName = "Account Master";
		protected const string UpgradeTaxTypeName = "Tax Code";
		protected const string UpgradeDebtorMasterName = "Debtor Master";
		protected const string UpgradeCreditorMasterName = "Creditor Master";
		protected const string UpgradeBranchName = "Branch";
		protected const string UpgradePaymentMethodName = "Payment Method";
		protected const string UpgradeProjectName = "Project";
		protected const string UpgradeAssetLinkName = "Asset Link";
		protected const string UpgradeStockGroupName = "Stock Group";
		protected const string UpgradeStockLocationName = "Stock Location";
		protected const string UpgradeStockItemName = "Stock Item";
		protected const string UpgradeBOMName = "Stock Item BOM";
		protected const string UpgradeStockItemPriceName = "Stock Item Price";
		protected const string UpgradeCustomerSupplierItemPriceName = "Customer and Supplier Item Price";
		protected const string UpgradeStockItemOpeningName = "Stock Item Opening Balance";
		protected const string UpgradeFooterName = "Sales and Purchase Footer";
		protected const string UpgradeDocumentNoName = "Document Numbering Format";
		protected const string UpgradeQuotationName = "Quotation";
		protected const string UpgradeSalesOrderName = "Sales Order";
		protected const string UpgradeDeliveryOrderName = "Delivery Order";
		protected const string UpgradeInvoiceName = "Invoice"; 
		protected const string UpgradeCashSaleName = "Cash Sale";
		protected const string UpgradeCreditNoteName = "Credit Note";
		protected const string UpgradeDebitNoteName = "Debit Note";
		protected const string UpgradeRequestForQuotationName = "Request For Quotation";
		protected const string UpgradePurchaseOrderName = "Purchase Order";
		protected const string UpgradeGoodsReceiveName = "Goods Received Note";
		protected const string UpgradePurchaseInvoiceName = "Purchase Invoice";
		protected const string UpgradeCashPurchaseName = "Cash Purchase";
		protected const string UpgradePurchaseReturnName = "Purchase Return";
		protected const string UpgradeStockAdjustmentName = "Stock Adjustment";
		protected const string UpgradeStockIssueName = "Stock Issue";
		protected const string UpgradeStockReceiveName = "Stock Receive";
		protected const string UpgradeStockWriteOffName = "Stock Write Off";
		protected const string UpgradeStockTransferName = "Stock Transfer";
		protected const string UpgradeStockAssemblyName = "Stock Assembly";
		protected const string UpgradeCashBookEntryName = "Cash Book Entry";
		protected const string UpgradeJournalEntryName = "Journal Entry";
		protected const string UpgradeARInvoiceName = "A/R Invoice";
		protected const string UpgradeARDNName = "A/R Debit Note";
		protected const string UpgradeARPaymentName = "A/R Payment";
		protected const string UpgradeARCNName = "A/R Credit Note";
		protected const string UpgradeAPInvoiceName = "A/P Invoice";
		protected const string UpgradeAPDNName = "A/P Debit Note";
		protected const string UpgradeAPPaymentName = "A/P Payment";
		protected const string UpgradeAPCNName = "A/P Credit Note";

		/// <summary>
		/// Only in-memory tables and flags are prepared here; myDBSetting, myUDFUtil and the
		/// settings objects stay null unless CreateUpgrader assigns them.
		/// </summary>
		public Upgrader()
		{
			myRegistryTable = new DataTable();
			myUsersTable = new DataTable();
			myCreDebtorTable = new DataTable();
			myBranchTable = new DataTable();
			myItemUOMTable = new DataTable();
			myAllItemUOMTable = new DataTable();
			myErrorCount = 0;
			myOption = new UpgraderOption();
			// Assigns myProgressionTable and its columns; this must happen before any progression
			// list is built, because the builders call Clear and Rows.Add on that field.
			CreateUpgradeTable();
			myPartialMapTable = CreatePartialMapTable();
            // ValnoLix mode depends only on whether this startup file exists when the upgrader is
            // constructed.
            if (File.Exists(PathHelper.GetStartupFile("ValnoLix")))
            {
				myIsUpgradeValnoLix = true;
            }
            // LeinMing mode, ValnoLix's sibling, is set the same way by its own startup file: it
            // skips the P35 UOM check and counts a line's smallest quantity as base plus unit 1.
            if (File.Exists(PathHelper.GetStartupFile("LeinMing")))
            {
				myIsUpgradeLeinMing = true;
            }
		}

		/// <summary>
		/// Only DBServerType.SQL is accepted; any other server type throws ArgumentException with
		/// the type in the message. The database-bound fields are protected, which is why this
		/// base-class factory can fill them on the subclass instance it returns.
		/// </summary>
		public static Upgrader CreateUpgrader(DBSetting dbSetting)
		{
			Upgrader upgrader;
			if (dbSetting.ServerType == DBServerType.SQL)
				upgrader = new UpgraderSQL();
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			
			upgrader.myDBSetting = dbSetting;
			upgrader.myUDFUtil = new UDFUtil(dbSetting);
			upgrader.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			upgrader.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			upgrader.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

			return upgrader;
		}

		/// <summary>
		/// Counts first, then writes and flushes each line so the file already holds the error if
		/// the upgrade stops later.
		/// </summary>
		public void WriteErrorLog(string error)
		{
			myErrorCount++;
			if (myLogWriter != null)
			{
				myLogWriter.WriteLine(error);
				myLogWriter.Flush();
			}
		}

		public void WriteWarning(string warning)
		{
			if (myLogWriter != null)
			{
				// Warnings are passed through the localized Warning format and, unlike errors, do
				// not change myErrorCount.
				myLogWriter.WriteLine(Localizer.GetString(UpgraderString.Warning, warning));
				myLogWriter.Flush();
			}
		}

		/// <summary>
		/// Nulling the writer after disposal makes a second call do nothing and turns later log
		/// writes into no-ops.
		/// </summary>
		public void CloseErrorLog()
		{
			if (myLogWriter != null)
			{
				myLogWriter.Close();
				myLogWriter.Dispose();
				myLogWriter = null;
			}
		}

		public int ErrorCount
		{
			get
			{
				return myErrorCount;
			}
		}

		public string LogFilename
		{
			get
			{
				return myLogFilename;
			}
		}

		public UpgraderOption Option
		{
			get
			{
				return myOption;
			}
		}
		
		public ShowUpgradeProgressDelegate UpgradeProgressEvent
		{
			get
			{
				return myUpgradeProgressEvent;
			}
			set
			{
				myUpgradeProgressEvent = value;
			}
		}

		public ShowMajorUpgradeProgressDelegate MajorUpgradeProgressEvent
		{
			get
			{
				return myMajorUpgradeProgressEvent;
			}
			set
			{
				myMajorUpgradeProgressEvent = value;
			}
		}

		/// <summary>
		/// The cancel check runs before the callback, so after Cancel() the next call, e.g. (100,
		/// 5, "X"), throws AbortException and item 5 is never reported; the exception unwinds out
		/// of whatever loop is reporting.
		/// </summary>
		protected void ShowUpgradeProgress(int maxItem, int currentItem, string itemName)
		{
			if (myCancel)
			{
				throw new AbortException();
			}

			if (myUpgradeProgressEvent != null)
			{
				myUpgradeProgressEvent(maxItem, currentItem, itemName);
			}
		}

		private DataTable CreatePartialMapTable()
		{
			DataTable result = new DataTable();
			result.Columns.Add("DocType", typeof(string));
			result.Columns.Add("DtlKey", typeof(int));
			result.Columns.Add("NewDtlKey", typeof(long));
			result.Columns.Add("Qty", typeof(decimal));
			result.PrimaryKey = new DataColumn[]{result.Columns["DocType"], result.Columns["DtlKey"], result.Columns["NewDtlKey"]};

			return result;
		}

		/// <summary>
		/// Records one new detail line made from an old detail line together with the quantity it
		/// received.
		/// </summary>
		protected void AddToPartialMapTable(string docType, int dtlKey, long newDtlKey, decimal qty)
		{
			myPartialMapTable.Rows.Add(new object[]{docType, dtlKey, newDtlKey, qty});
		}

		protected DataRow[] GetPartialRows(string docType, int dtlKey)
		{
			return myPartialMapTable.Select(string.Format("DocType = '{0}' AND DtlKey = {1}", docType, dtlKey), "Qty DESC");
		}

		/// <summary>
		/// The description is quoted with ToSingleQuoteString so it can sit inside the filter
		/// expression. Only the first match is updated, and an unknown description is silently
		/// ignored. The major callback gets No minus 1: with "Users" as step 2, it receives 1.
		/// </summary>
		protected void SetProgressionAction(string description, string action)
		{
			DataRow[] rows = myProgressionTable.Select(string.Format("Description = '{0}'", StringHelper.ToSingleQuoteString(description)));

            if (rows.Length > 0)
			{
                rows[0]["Action"] = action;
				rows[0].EndEdit();
				if (myMajorUpgradeProgressEvent != null)
					myMajorUpgradeProgressEvent(Convert.ToInt16(rows[0]["No"]) - 1);
			}
		}

		private DataTable CreateUpgradeTable()
		{
			myProgressionTable = new DataTable();
			myProgressionTable.Columns.Add("No", Type.GetType("System.Int16"));
			myProgressionTable.Columns.Add("Action", Type.GetType("System.String"));
			myProgressionTable.Columns.Add("Description", Type.GetType("System.String"));

			return myProgressionTable;
		}

		/// <summary>
		/// Step numbers come from Rows.Count + 1 at each add, so they run 1, 2, 3... only when the
		/// table starts empty, which the caller ensures by clearing it.
		/// </summary>
		private void AddCommonProgressionItem(DataTable table)
		{
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeUDFName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeUsersName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeJournalTypeName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAgentName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCommissionName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAreaName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeTermsName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCurrencyName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAccountMasterName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeTaxTypeName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeDebtorMasterName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCreditorMasterName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeBranchName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradePaymentMethodName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeProjectName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAssetLinkName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockGroupName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockLocationName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockItemName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeBOMName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockItemPriceName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCustomerSupplierItemPriceName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockItemOpeningName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeFooterName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeDocumentNoName});
			table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockValueName});
			// These 26 fixed steps become 29 with the opening-balance group, and the price-history
			// step always comes last: 27 rows without that option, 30 with it.
			if (myOption.UpgradeOpeningBalance)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeOpeningBalanceName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeLastYearBalanceName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradePastYearBankReconName});
			}
			table.Rows.Add(new object[] { table.Rows.Count + 1, "", UpgradePastYearPriceHistoryName });
		}

		/// <summary>
		/// Rebuilds the shared progression table in place from the current option flags, so options
		/// must be set before this call; changing them afterwards leaves the list as it was. With
		/// the default options the list has 30 common, 7 sales, 5 purchase, 6 stock, 4 A/R, 4 A/P,
		/// 2 GL and 1 bank-recon step, for 59 rows.
		/// </summary>
		public DataTable CreateUpgradeFromP35ProgressionTable()
		{
			myProgressionTable.Clear();
			DataTable table = myProgressionTable;
			AddCommonProgressionItem(myProgressionTable);
			if (myOption.UpgradeSalesDocuments)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeQuotationName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeSalesOrderName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeDeliveryOrderName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeInvoiceName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCashSaleName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCreditNoteName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeDebitNoteName});
			}

			if (myOption.UpgradePurchaseDocuments)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeRequestForQuotationName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradePurchaseOrderName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeGoodsReceiveName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradePurchaseInvoiceName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradePurchaseReturnName});
			}

			if (myOption.UpgradeStockDocuments)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockReceiveName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockAdjustmentName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockWriteOffName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockIssueName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockTransferName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeStockAssemblyName});
			}

			// The A/R steps (and the A/P steps below) are also listed when UpgradeOpeningBalance
			// is on, even if their document flags are off.
			if (myOption.UpgradeARDocuments || myOption.UpgradeOpeningBalance)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeARInvoiceName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeARDNName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeARPaymentName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeARCNName});
			}

			if (myOption.UpgradeAPDocuments || myOption.UpgradeOpeningBalance)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAPInvoiceName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAPDNName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAPPaymentName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeAPCNName});
			}

			if (myOption.UpgradeGLDocuments)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeCashBookEntryName});
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeJournalEntryName});
			}

			if (myOption.UpgradeBankReconStatus)
			{
				table.Rows.Add(new object[]{table.Rows.Count + 1, "", UpgradeBankReconStatusName});
			}

			return table;
		}

		/// <summary>
		/// The base bodies are empty, so what an upgrade actually does depends on the subclass that
		/// CreateUpgrader returns.
		/// </summary>
		public virtual void UpgradeFromP35(string dbPath, string netFileDir)
		{
		}

		public virtual void UpgradeFromXP(string dbPath, string netFileDir)
		{
		}

		/// <summary>
		/// Only raises the flag; the work stops when ShowUpgradeProgress next runs and throws.
		/// </summary>
		public void Cancel()
		{
			myCancel = true;
		}
	}
}
