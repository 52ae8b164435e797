/*
 * Builds, loads, checks and records purchase order documents on top of the shared purchase command
 * base. Create checks the login and returns the SQL Server implementation, or calls the base's
 * server-type error for any other server. AddNew loads a dataset, fills a new master row with the
 * registry description, the Transferable flag and delivery details cached per command instance,
 * wraps it in a PurchaseOrder and runs the OnNewDocument script hook. View, Edit and the
 * First/Last/Next/Prev calls defer to the base and cast the result. After a save, PostAuditLog
 * writes the audit trail and activity stream, and PostToIPHIST writes or removes the price history
 * rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	public class PurchaseOrderCommand : PurchaseCommonCommand
	{
		public const string myMasterCommandSQL = 
			" Select * From PO Where DocKey = @DocKey ";

		/// <summary>
		/// Top-level detail lines only: a null ParentDtlKey marks a line that is not a child inside
		/// a package.
		/// </summary>
		public const string myDetailCommandSQL = 
			" Select * From PODTL Where DocKey = @DocKey  AND ParentDtlKey is null";

		/// <summary>
		/// The child lines of package items, which the code keeps in a separate PackageDetail
		/// table.
		/// </summary>
		public const string myPackageDetailCommandSQL =
			" Select * From PODTL Where DocKey = @DocKey AND ParentDtlKey is not null";

		public const string LoadMasterDataSQL =
			" SELECT * FROM PO WHERE DocNo= @DocNo";

		/// <summary>
		/// Same split as the key-based detail query, but it joins PO to find the document by number
		/// and returns lines in Seq order.
		/// </summary>
		public const string LoadDetailDataSQL =
			" SELECT A.* FROM PODTL A, PO B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";

		public const string LoadPackageDetailDataSQL =
			" SELECT A.* FROM PODTL A, PO B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

		protected const string LoadTransferedRQSQL =
			" SELECT * FROM RQ WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

		/// <summary>
		/// Static, so every PurchaseOrderCommand instance shares one updater; the DataSetUpdate
		/// getter creates it on first use.
		/// </summary>
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;

		/// <summary>
		/// Set and read only through the CmdFormStartupSetting property; nothing else in this class
		/// reads it.
		/// </summary>
		private CmdFormStartupSetting myCmdFormStartupSetting;

		/// <summary>
		/// Holds the delivery details from the company profile once they are first read, so later
		/// new documents from this instance skip the query.
		/// </summary>
		private System.Data.DataRow myDeliveryInfoRow = null;


		#region Private or Internal Method

		#region constructor

		/// <summary>
		/// Passes DocumentType.PurchaseOrder to the base so the shared document logic works on this
		/// type; callers get instances through Create.
		/// </summary>
		internal PurchaseOrderCommand(DBSetting dbSetting)
			: base(dbSetting, DocumentType.PurchaseOrder)
		{

		}

		/// <summary>
		/// The login check runs before any command is built, so an unauthenticated caller never
		/// gets an instance.
		/// </summary>
		public static PurchaseOrderCommand Create(DBSetting dbSetting)
		{
			CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

			PurchaseOrderCommand ret = null;
			// SQL Server is the only server type that gets an instance here. For any other type,
			// ret stays null, so null is returned if ThrowServerTypeNotSupportedException returns
			// without throwing.
			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
				ret = new PurchaseOrderCommandSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return ret;
		}

		#endregion

		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				// Created on first read; later reads return the same static object.
				if (PurchaseOrderCommand.myDataSetUpdate == null)
				{
					PurchaseOrderCommand.myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				}
				return PurchaseOrderCommand.myDataSetUpdate;
			}
		}

		public CmdFormStartupSetting CmdFormStartupSetting
		{
			set { this.myCmdFormStartupSetting = value; }
			get { return this.myCmdFormStartupSetting; }
		}

		protected override string GetReportOptionFilename()
		{
			// The base uses this file name to store the report options for purchase orders.
			return "PurchaseOrderReportOption.setting";
		}

		protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
		{
			// The factory hook for the document wrapper; AddNew casts its result to PurchaseOrder,
			// so an override must still return that type.
			return new PurchaseOrder(this, newDataSet, action);
		}

		protected override void CheckAndFixDocumentStructure(DataSet ds)
		{
			// The base structure fixes run first. Each step below checks first and adds only what
			// is missing, so calling this again on the same dataset changes nothing.
			base.CheckAndFixDocumentStructure(ds);

			if (!ds.Tables.Contains("FullTransferred"))
			{
				// The DocKey comes from Master row 0, so this step needs a master row to exist.
				// Only request quotations are asked about as source documents for the
				// full-transfer data.
				System.Data.DataTable dt = FullTransferHelper.GetFullTransferredTable(this.myDBSetting,
					CYDETOR.TelroNex.Document.DocumentType.PurchaseOrder, CYDETOR.Data.Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]),
					new string[] { CYDETOR.TelroNex.Document.DocumentType.RequestQuotation });
				dt.TableName = "FullTransferred";
				ds.Tables.Add(dt);
			}

			if (!ds.Tables["Master"].Columns.Contains("IsRoundAdj"))
			{
				// Adds a missing column and sets it to 'F' on the first row, which the string
				// column stores as "F". The row-count check lets an empty master table pass.
				ds.Tables["Master"].Columns.Add("IsRoundAdj", typeof(string));
				if (ds.Tables["Master"].Rows.Count > 0)
					ds.Tables["Master"].Rows[0]["IsRoundAdj"] = 'F';
			}

			if (!ds.Tables["Master"].Columns.Contains("RoundAdj"))
			{
				// Added with no default, so existing rows read DBNull in this column until
				// something sets it.
				ds.Tables["Master"].Columns.Add("RoundAdj", typeof(decimal));
			}

			if (!ds.Tables["Master"].Columns.Contains("FinalTotal"))
			{
				ds.Tables["Master"].Columns.Add("FinalTotal", typeof(decimal));
			}
		}
		#endregion

		#region Public Method
		/// <summary>
		/// This returns null and the search methods below do nothing; each is virtual, so a
		/// subclass can supply the real query.
		/// </summary>
		public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
		{
			return null;
		}

		public virtual void BasicSearch(PurchaseOrderCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvSearch2(PurchaseOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{

		}

		/// <summary>
		/// The back-order loaders and quantity lookups below also return null here unless a
		/// subclass overrides them.
		/// </summary>
		internal virtual DataTable LoadBackOrderFromSO(string debtorCode)
		{
			return null;
		}

		internal virtual DataTable LoadBackOrderFromSOByDate(string debtorCode, DateTime fromDate, DateTime toDate)
		{
			return null;
		}

		internal virtual DataTable LoadBackOrderFromAO()
		{
			return null;
		}

		internal virtual void SaveData(PurchaseOrder purchaseOrder)
		{

		}

		internal virtual DataTable GetRequestQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
		{
			return null;
		}

		internal virtual DataTable GetSalesOrderItemQty(object fromSODtlKey, bool isLoadSchema)
		{
			return null;
		}

		internal virtual DataTable GetAssemblyOrderItemQty(object fromSODtlKey, bool isLoadSchema)
		{
			return null;
		}

		public virtual void OutStandingDocumentListingAdvanceSearch(PurchaseOrderAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
		{
		}

		public virtual void BasicSearchForOutStandingDocumentListing(PurchaseOrderReportingCriteria criteria, DataTable table, string checkEditColumnName)
		{
		}

		/// <summary>
		/// Fills the TransferFrom columns for one purchase order, but only when the table has both
		/// TransferFrom and TransferFromDetail. Otherwise it runs no query.
		/// </summary>
		internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
		{
			if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
			{
				System.Data.DataTable dt;
				// The first query finds request quotations linked at header level, where the RQ
				// row itself names this PO as its target. The ? placeholder takes docKey.
				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
											"FROM RQ A WHERE A.ToDocType='PO' AND A.ToDocKey=? ORDER BY A.ToDocKey", false,
											new object[] { docKey });
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, DocumentType.RequestQuotation);

				// The second query finds links at line level: PO lines whose FromDocDtlKey matches
				// an RQ detail line. It leaves out cancelled RQs and PO lines that have a
				// FullTransferOption. Both result sets are merged into cmdTable under the
				// RequestQuotation type.
				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM RQ A, RQDTL B, PODTL C WHERE A.Cancelled='F' "
					+ "AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='RQ' AND C.DocKey=? ORDER BY C.DocKey", false, new object[] { docKey });
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, DocumentType.RequestQuotation);
			}
		}
		#endregion

		#region Document Operation
		public PurchaseOrder AddNew()
		{
			// Loads the dataset for key -1, then gives it a fresh master row, so the new document
			// starts with the full table structure and a single master row.
			DataSet ds = this.LoadData(-1L);
			DataRow row = ds.Tables["Master"].NewRow();
			// The row is filled before Rows.Add, so the defaults are in place when the row joins
			// the table.
			this.InitNewMasterRow(row);
			ds.Tables["Master"].Rows.Add(row);

			PurchaseOrder ret = (PurchaseOrder)CreateDocument(ds, Action.AddNew);

			PurchaseOrderEventArgs e = new PurchaseOrderEventArgs(ret);
			// The script hook runs only after the PurchaseOrder is built, so a script handler gets
			// the whole document through the event args and can change it before AddNew returns.
			ret.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

			return ret;
		}

		/// <summary>
		/// Kept only as an alias; it returns exactly what AddNew returns.
		/// </summary>
		[Obsolete("Use AddNew() method.")]
		public PurchaseOrder AddNewMasterRow()
		{
			return AddNew();
		}

		protected override void InitNewMasterRow(System.Data.DataRow row)
		{
			// The base defaults are applied first, so the values set below override any the base
			// gave for the same columns.
			base.InitNewMasterRow(row);

			row.BeginEdit();

			// The default description comes from the registry entry kept for purchase order
			// descriptions.
			row["Description"] = myDBReg.GetString(new PurchaseOrderDescriptionID());
			// Stored as text through BooleanToText, like other flag columns read with
			// TextToBoolean elsewhere.
			row["Transferable"] = Convert.BooleanToText(true);

			this.InitDeliveryInfo(row);
			row.EndEdit();
		}

		/// <summary>
		/// The first call reads the company's delivery address. If all four delivery address lines
		/// are null, it reads the company's main address instead, aliased to the delivery column
		/// names so the copy below works for either source. The result is cached for this command's
		/// lifetime, so later changes to the company profile do not reach new documents from the
		/// same instance.
		/// </summary>
		private void InitDeliveryInfo(DataRow row)
		{
			if (myDeliveryInfoRow == null)
			{
				myDeliveryInfoRow = myDBSetting.GetFirstDataRow("SELECT DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, " +
					"DeliverFax1, DeliverContact FROM vCompanyProfile");
				if (myDeliveryInfoRow.IsNull("DeliverAddr1") && myDeliveryInfoRow.IsNull("DeliverAddr2") && myDeliveryInfoRow.IsNull("DeliverAddr3")
					&& myDeliveryInfoRow.IsNull("DeliverAddr4"))
				{ //fall back to the company address
					myDeliveryInfoRow = myDBSetting.GetFirstDataRow("SELECT Address1 AS DeliverAddr1, Address2 AS DeliverAddr2, " +
						"Address3 AS DeliverAddr3, Address4 AS DeliverAddr4, Phone1 AS DeliverPhone1, " +
					"Fax1 AS DeliverFax1, Contact AS DeliverContact FROM vCompanyProfile");
				}
			}

			// Copies the cached values field by field, so each new master row gets its own values
			// rather than a link to the cached row.
			row["DeliverAddr1"] = myDeliveryInfoRow["DeliverAddr1"];
			row["DeliverAddr2"] = myDeliveryInfoRow["DeliverAddr2"];
			row["DeliverAddr3"] = myDeliveryInfoRow["DeliverAddr3"];
			row["DeliverAddr4"] = myDeliveryInfoRow["DeliverAddr4"];
			row["DeliverPhone1"] = myDeliveryInfoRow["DeliverPhone1"];
			row["DeliverFax1"] = myDeliveryInfoRow["DeliverFax1"];
			row["DeliverContact"] = myDeliveryInfoRow["DeliverContact"];
			
		}

		public PurchaseOrder View(long docKey)
		{
			// Uses "as", so the result is null if the base returns null or a document that is not
			// a PurchaseOrder.
			return base.View(docKey) as PurchaseOrder;
		}

		public PurchaseOrder View(string docNo)
		{
			return base.View(docNo) as PurchaseOrder;
		}

		public PurchaseOrder Edit(long docKey)
		{
			return base.Edit(docKey) as PurchaseOrder;
		}

		public PurchaseOrder Edit(string docNo)
		{
			return base.Edit(docNo) as PurchaseOrder;
		}

		public PurchaseOrder ViewFirst()
		{
			// A negative key from the base loader means there is no document to show, so null is
			// returned instead of calling View. ViewLast, ViewNext and ViewPrev follow the same
			// rule.
			long dockey = this.LoadFirst();
			return dockey < 0 ? null : this.View(dockey);
		}

		public PurchaseOrder ViewLast()
		{
			long dockey = this.LoadLast();
			return dockey < 0 ? null : this.View(dockey);
		}

		public PurchaseOrder ViewNext(string docNo)
		{
			long dockey = this.LoadNext(docNo);
			return dockey < 0 ? null : this.View(dockey);
		}

		public PurchaseOrder ViewPrev(string docNo)
		{
			long dockey = this.LoadPrev(docNo);
			return dockey < 0 ? null : this.View(dockey);
		}
		#endregion
		
		/// <summary>
		/// Expects the dataset after a save, with a Master table holding the row at index 0 and a
		/// Detail table. Each audit map links a column to a localized label and to a type used to
		/// format its value.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
		{
			DataRow masterRow = ds.Tables["Master"].Rows[0];

			AuditColumnMap masterMap = new AuditColumnMap(
				CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.PurchaseOrder),
				ds.Tables["Master"]);

			masterMap.AddColumn("DocNo", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.DocumentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
			masterMap.AddColumn("DocDate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Date), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
			masterMap.AddColumn("CreditorCode", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.CreditorCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("CreditorName", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.CreditorName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("BranchCode", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.BranchCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("DisplayTerm", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.CreditTerm), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("PurchaseAgent", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.PurchaseAgent), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("CurrencyCode", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.CurrencyCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("CurrencyRate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.CurrencyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
			masterMap.AddColumn("ToTaxCurrencyRate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.ToTaxCurrencyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
			masterMap.AddColumn("InvAddr1", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.InvoiceAddress1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("InvAddr2", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.InvoiceAddress2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("InvAddr3", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.InvoiceAddress3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("InvAddr4", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.InvoiceAddress4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Phone1", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Phone1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Fax1", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Fax1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Attention", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Attention), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("ShipVia", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.ShipVia), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("ShipInfo", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.ShipInfo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Footer1TaxType", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer1TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Footer1TaxRate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer1TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percentage);
			masterMap.AddColumn("Footer1Param", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer1Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Footer2TaxType", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer2TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Footer2TaxRate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer2TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percentage);
			masterMap.AddColumn("Footer2Param", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer2Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Footer3TaxType", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer3TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Footer3TaxRate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer3TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percentage);
			masterMap.AddColumn("Footer3Param", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Footer3Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Description", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Ref", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Ref), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("RefDocNo", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.RefDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Transferable", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.Transferable), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Checkbox);
			masterMap.AddColumn("CalcDiscountOnUnitPrice", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.CalcDiscountOnUnitPrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Checkbox);
			masterMap.AddColumn("RoundingMethod", CYDETOR.Localization.Localizer.GetString(PurchaseOrderColumnStringId.RoundingMethod), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.RoundingMethod);

			// The four remark labels come from the remark names set up for purchase orders, so the
			// audit trail shows the same captions users see.
			RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName(DocumentType.PurchaseOrder);

			masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);

			AuditColumnMap detailMap = new AuditColumnMap(
				CYDETOR.Localization.Localizer.GetString(
				PurchaseOrderDetailColumnStringId.Detail),
				ds.Tables["Detail"]);

			detailMap.AddColumn("ItemCode", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.ItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
			detailMap.AddColumn("UOM", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.UOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
			detailMap.AddColumn("Description", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("Location", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Location), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("ProjNo", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.ProjectNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("DeptNo", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.DepartmentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("DeliveryDate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.DeliveryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
			detailMap.AddColumn("EstimatedDeliveryDate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.EstimatedDeliveryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("Qty", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Quantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
			detailMap.AddColumn("FOCQty", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Quantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
			detailMap.AddColumn("UnitPrice", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.UnitCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Amount);
			detailMap.AddColumn("Discount", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Discount), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("TaxType", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("TaxRate", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Percentage);
			detailMap.AddColumn("SubTotal", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.SubTotal), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			detailMap.AddColumn("Transferable", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Transferable), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Checkbox);
			detailMap.AddColumn("PrintOut", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.Print), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Checkbox);
			detailMap.AddColumn("FromDocType", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.FromDocType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("FromDocNo", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.FromDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			detailMap.AddColumn("UserUOM", CYDETOR.Localization.Localizer.GetString(PurchaseOrderDetailColumnStringId.UserUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			
			DocumentAuditTrail trail = new DocumentAuditTrail(dbSetting, DocumentType.PurchaseOrder);
			// The audit trail is posted first. BuildAuditLog then fills activityLog through ref
			// with the change text used for the activity stream below.
			trail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

			string activityLog = "";
			trail.BuildAuditLog(masterMap, detailMap, eventType, ref activityLog);

			long docKey;

			// Once a row is deleted, DataRow throws when its current values are read, so the key
			// must come from the Original version.
			if (masterRow.RowState == DataRowState.Deleted)
			{
				docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
			}
			else
			{
				docKey = Convert.ToInt64(masterRow["DocKey"]);
			}

			string message = "";

			// For a new document, the current DocNo is used, because a new row has no original
			// version. The activity entry is always logged.
			if (eventType == AuditTrail.EventType.New)
			{
				message = CYDETOR.Localization.Localizer.GetString(PurchaseOrderString.CreateNewPurchaseOrder,
					myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, DocumentType.PurchaseOrder, docKey, 0, message, activityLog);
			}
			else if (eventType == AuditTrail.EventType.Edit)
			{
				// An edit is logged only when BuildAuditLog produced some text. The message uses
				// the original DocNo, so a renumbered document is reported under the number it had
				// before the edit.
				if (activityLog.Length > 0)
				{
					message = CYDETOR.Localization.Localizer.GetString(PurchaseOrderString.UpdatedPurchaseOrder,
						myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());

					CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, DocumentType.PurchaseOrder, docKey, 0, message, activityLog);
				}
			}
			else if (eventType == AuditTrail.EventType.Delete)
			{
				// The delete message also uses the original DocNo, because the current values of a
				// deleted row cannot be read.
				message = CYDETOR.Localization.Localizer.GetString(PurchaseOrderString.DeletedPurchaseOrder,
					myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());

				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, DocumentType.PurchaseOrder, docKey, 0, message, activityLog);
			}
		}

        /// <summary>
        /// Writes price history for this document when its DocDate is on or after the fiscal year's
        /// ActualDataStartDate. For an earlier date it removes any history held for the key. The
        /// dataset must have Detail and PackageDetail tables and a master row with a non-null Guid,
        /// because the cast to Guid needs one.
        /// </summary>
        protected void PostToIPHIST(System.Data.DataSet ds, CYDETOR.Data.DBSetting newDBSetting)
        {
            DataTable dt = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDT = ds.Tables["PackageDetail"];
            
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["DocKey"]);

            if (docDate >= this.FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans dc = new PriceHistoryTrans(DocumentType.PurchaseOrder, docKey);
                // The empty filter with CurrentRows returns every row not marked deleted, sorted
                // by Seq, so removed lines are not written.
                foreach (DataRow detailRow in dt.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
                    // Top-level lines pass their PackageDocKey and DBNull where a parent line key
                    // would go. The master's creditor, branch, currency rate and cancelled flag
                    // are copied onto every entry.
                    dc.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate,
                        masterRow["PurchaseAgent"], detailRow["Description"], detailRow["FurtherDescription"],
                        detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], DBNull.Value,
                        detailRow["ProjNo"], detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"],
                        detailRow["FOCQty"], detailRow["UnitPrice"], detailRow["Discount"],
                        detailRow["TaxType"], detailRow["SubTotal"], masterRow["BranchCode"], Convert.ToDecimal(masterRow["CurrencyRate"]),
                        Convert.TextToBoolean(masterRow["Cancelled"]), detailRow["PackageDocKey"], DBNull.Value, DBNull.Value, (Guid)masterRow["Guid"], detailRow["TaxRate"]);
                }

                // Insert Package detail
                foreach (DataRow packageDetailRow in packageDT.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(packageDetailRow["DtlKey"]);
                    // Package child lines reverse that: DBNull in place of PackageDocKey and their
                    // ParentDtlKey in the parent slot, so history can tie each child back to its
                    // package line.
                    dc.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate,
                        masterRow["PurchaseAgent"], packageDetailRow["Description"], packageDetailRow["FurtherDescription"],
                        packageDetailRow["ItemCode"], packageDetailRow["UOM"], packageDetailRow["Location"], DBNull.Value,
                        packageDetailRow["ProjNo"], packageDetailRow["DeptNo"], packageDetailRow["Qty"], packageDetailRow["Rate"], packageDetailRow["SmallestQty"],
                        packageDetailRow["FOCQty"], packageDetailRow["UnitPrice"], packageDetailRow["Discount"],
                        packageDetailRow["TaxType"], packageDetailRow["SubTotal"], masterRow["BranchCode"], Convert.ToDecimal(masterRow["CurrencyRate"]),
                        Convert.TextToBoolean(masterRow["Cancelled"]), DBNull.Value, packageDetailRow["ParentDtlKey"], DBNull.Value, (Guid) masterRow["Guid"], packageDetailRow["TaxRate"]);
                }

                PriceHistoryCommand priceHistoryCommand = PriceHistoryCommand.Create(newDBSetting);
                // Every line from both loops is collected in dc and handed to the price history
                // command in one Add call.
                priceHistoryCommand.Add(dc);
            }
            else
            {
                // A document dated before the start date keeps no price history, so entries from
                // an earlier save with a later date are removed.
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        protected void DeleteFromIPHIST(long dockey, CYDETOR.Data.DBSetting newDBSetting)
        {
            // Removes the price history rows stored for this purchase order's key, using the
            // connection settings passed in.
            PriceHistoryCommand priceHistoryCommand = PriceHistoryCommand.Create(newDBSetting);
            priceHistoryCommand.Remove(DocumentType.PurchaseOrder, dockey);
        }
	}
}
