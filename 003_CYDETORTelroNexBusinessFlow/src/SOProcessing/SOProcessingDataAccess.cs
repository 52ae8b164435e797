/*
 * Saves the purchase, delivery and assembly order requests attached to sales order detail
 * entities, then writes audit trail entries and sends in-app notifications about them. Instances
 * come from the static Create factory, which picks a database-specific subclass and sets the
 * shared database setting and user authentication. Each save follows the same order. It copies the
 * request table first, so that the row states (added, deleted, modified) are kept as they were
 * before saving. It then runs the virtual Db hook, which is empty in this base class. Finally it
 * sorts the copy's rows by state to build the audit and notification output. The static
 * Generate*Summary methods fill a localized Summary column on each request row and then accept all
 * changes on that table.
 */
using System;
using System.Data;
using System.Net;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Notification;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class SOProcessingDataAccess
	{
		/// <summary>
		/// Set only by Create. Every audit trail, access right and notification call below passes
		/// it.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Set by Create. Only its LoginUserID is read, to build the AccessRight that picks who
		/// receives notifications.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
		
		/// <summary>
		/// Protected so that instances come through Create. A subclass constructed any other way
		/// leaves both fields null.
		/// </summary>
		protected SOProcessingDataAccess()
		{
		}
		
		/// <summary>
		/// Only DBServerType.SQL yields an instance, a SOProcessingDataAccessSql. For any other
		/// server type the setting's throw helper is called instead.
		/// </summary>
		public static SOProcessingDataAccess Create(DBSetting dbSetting)
		{
			SOProcessingDataAccess result = null;

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new SOProcessingDataAccessSql();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			// The fields are assigned here because the constructors take no arguments.
			result.myDBSetting = dbSetting;
			result.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

			return result;
		}
		
		/// <summary>
		/// Returns null in this base class. A subclass may override it to load real data.
		/// </summary>
		public virtual SOProcessingEntities LoadOrderProcessing(long aSODocKey)
		{
			return null;
		}
		
		/// <summary>
		/// Returns null in this base class. The auto-generate save methods ignore the return value
		/// and keep working with the entity they passed in.
		/// </summary>
		public virtual SODtlEntity LoadDetail(SODtlEntity aSODtlEntity)
		{
			return null;
		}
		
		public void SaveAutoGeneratePurchaseRequest(SOProcessingEntities aEntities, DataTable autoGeneratePrpTable)
		{
			// An empty table returns at once, so no audit or notification is produced.
			if (autoGeneratePrpTable.Rows.Count == 0)
			{
				return;
			}
			// Clone copies only the schema. Rows are imported into it one by one, after each save
			// succeeds.
			DataTable aAuditTrailPrpTable = autoGeneratePrpTable.Clone();
			try
			{
				// The loop walks backwards because each processed row is deleted inside it, and
				// going backwards keeps the remaining indices valid.
				for (int i = autoGeneratePrpTable.Rows.Count - 1; i >= 0; --i)
				{
					SODtlEntity aSODtlEntity = aEntities.GetDetail(Convert.ToInt64(autoGeneratePrpTable.Rows[i]["FromDtlKey"]));
					LoadDetail(aSODtlEntity);
					aSODtlEntity.NewPRDetailFromAutoGenerate(autoGeneratePrpTable.Rows[i]);
					SavePurchaseRequest(aSODtlEntity, false);
					// ImportRow keeps the row's state. PrpNotificationAuditTrail later sorts these
					// rows by that state.
					aAuditTrailPrpTable.ImportRow(autoGeneratePrpTable.Rows[i]);
					// The row is deleted only after its save and import. If an exception stops the
					// loop, the rows not yet processed stay in the table.
					autoGeneratePrpTable.Rows[i].Delete();
				}
			}
			finally
			{
				// Runs even when an exception stops the loop, so rows already saved still get
				// audit entries and a notification. The exception still propagates afterwards.
				if(aAuditTrailPrpTable.Rows.Count>0)
				{
					this.PrpNotificationAuditTrail(aEntities.DocNo, aAuditTrailPrpTable);
				}
			}
		}
		
		/// <summary>
		/// The public entry point always audits and notifies for this single detail.
		/// </summary>
		public void SavePurchaseRequest(SODtlEntity aSODtlEntity)
		{
			SavePurchaseRequest(aSODtlEntity, true);
		}

		private void SavePurchaseRequest(SODtlEntity aSODtlEntity, bool isNotificationAuditTrail)
		{
			// The copy is taken before the Db hook so it still shows which rows are added, deleted
			// or modified. No copy is taken when auditing is off.
			DataTable aPrpCopyTable = isNotificationAuditTrail ? aSODtlEntity.PRProcessingTable.Copy() : null;

			foreach (DataRow aRow in aSODtlEntity.PRProcessingTable.Rows)
			{
				// For each added or modified request row, the earliest linked PO row (by
				// CreatedTimeStamp) gets its OrderQty set to RequestQty. Example: a request row
				// with DocKey 15 and RequestQty 8 has PO rows created at t1 and t2. Only the t1
				// row gets OrderQty 8.
				if (aRow.RowState == DataRowState.Added || aRow.RowState == DataRowState.Modified)
				{
					// The filter is built by string concatenation, so DocKey must format as a
					// valid numeric literal.
					DataRow[] aPrpPoRows = aSODtlEntity.PRProcessingPOTable.Select("PRPKey = " + aRow["DocKey"], "CreatedTimeStamp");

					if (aPrpPoRows != null && aPrpPoRows.Length > 0)
					{
						aPrpPoRows[0].BeginEdit();
						aPrpPoRows[0]["OrderQty"] = aRow["RequestQty"];
						aPrpPoRows[0].EndEdit();
					}
				}
			}

			// The Db hook runs after the sync so that the updated OrderQty is part of what gets
			// saved.
			SavePurchaseRequestDb(aSODtlEntity);
			if (isNotificationAuditTrail)
			{
				// The document number is read from the first SOTable row, so that table needs at
				// least one row.
				this.PrpNotificationAuditTrail(aSODtlEntity.SOTable.Rows[0]["DocNo"].ToString(), aPrpCopyTable);
			}
		}
		
		/// <summary>
		/// Sorts the copied rows by state. Added rows produce one Add audit entry each and one
		/// shared notification listing all of them. Deleted rows produce Delete entries. Modified
		/// rows produce Edit entries.
		/// </summary>
		private void PrpNotificationAuditTrail(string docNo, DataTable copyTable)
		{
			// An empty filter and empty sort combined with a row-state filter select every row in
			// that state. ModifiedCurrent returns the current values of modified rows.
			DataRow[] addedRow = copyTable.Select("", "", DataViewRowState.Added);
			DataRow[] deletedRow = copyTable.Select("", "", DataViewRowState.Deleted);
			DataRow[] changedRow = copyTable.Select("", "", DataViewRowState.ModifiedCurrent);

			if (addedRow.Length > 0)
			{
				string title = Localizer.GetString(BusinessFlowStringId.NewPurchaseRequestFrom, docNo);
				string href = NotifHelper.BuildHyperlink(Localizer.GetString(BusinessFlowStringId.PurchaseRequestProcessing), typeof(CYDETOR.TelroNex.BusinessFlow.PRProcessing.FormPRProcessingCmd), "StartPRProcessingCmd");
				string str = "";
				for (int i = 0; i < addedRow.Length; i++)
				{
					// Each added row becomes an HTML list item with its item and creditor codes
					// HTML-encoded. An empty creditor code is replaced by the localized NoCreditor
					// text.
					str += "<li><span style=\"color: rgb(102, 0, 204); font-weight: bold;\">" + WebUtility.HtmlEncode(addedRow[i]["ItemCode"].ToString()) + "</span> " + Localizer.GetString(BusinessFlowStringId.AssignTo) + " <span style=\"color: rgb(0, 102, 0); font-weight: bold;\">" + (addedRow[i]["CreditorCode"].ToString().Length == 0 ? Localizer.GetString(BusinessFlowStringId.NoCreditor) : WebUtility.HtmlEncode(addedRow[i]["CreditorCode"].ToString())) + "</span></li>";
					if (addedRow[i]["Remark"].ToString().Length > 0)
					{
						// The remark is appended after the closing li tag, outside the list item.
						str += Localizer.GetString(BusinessFlowStringId.Remark, WebUtility.HtmlEncode(addedRow[i]["Remark"].ToString()));
					}

					string addLogEvent = Localizer.GetString(BusinessFlowStringId.NewPurchaseRequestFrom, docNo);
					string addLogDesc = addedRow[i]["CreditorCode"].ToString().Length == 0 ? Localizer.GetString(BusinessFlowStringId.ItemNotAssignedToCreditor, addedRow[i]["ItemCode"].ToString()) : Localizer.GetString(BusinessFlowStringId.AssignedItemToCreditor, addedRow[i]["ItemCode"].ToString(), addedRow[i]["CreditorCode"].ToString());
					// Each added row is logged under module code "BS", keyed by that row's DocKey.
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(addedRow[i]["DocKey"]), AuditTrail.EventType.Add, addLogEvent, addLogDesc);
				}
				str = "<ol> " + str + " </ol>";
				// The document number is HTML-encoded before it goes into the localized template,
				// together with the list and the hyperlink.
				string msg = "<html><body><font size=\"-1\"><span style=\"font-family: Verdana;\">" + Localizer.GetString(BusinessFlowStringId.PurchaseRequest, WebUtility.HtmlEncode(docNo), str, href) + "</font></body></html>";
				AccessRight ar = AccessRight.Create(myDBSetting, myUserAuthentication.LoginUserID);
				// The notification goes to every user ID returned for the access right
				// "BFLOW_PRP_NOTIF".
				NotifHelper.AddNewNotif(myDBSetting, title, msg, ar.GetAllUserID("BFLOW_PRP_NOTIF"));
			}
			if (deletedRow.Length > 0)
			{
				foreach (DataRow dr in deletedRow)
				{
					string deleteLogEvent = Localizer.GetString(BusinessFlowStringId.DeletePurchaseRequestAt, docNo);
					// Deleted rows are read through DataRowVersion.Original because reading their
					// current version throws.
					string deleteLogDesc = Localizer.GetString(BusinessFlowStringId.Delete, dr["ItemCode", DataRowVersion.Original]);
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(dr["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, deleteLogEvent, deleteLogDesc);
				}
			}
			if (changedRow.Length > 0)
			{
				foreach (DataRow dr in changedRow)
				{
					string changedLogEvent = Localizer.GetString(BusinessFlowStringId.EditPurchaseRequestAt, docNo);
					string changedLogDesc = "";
					// An Edit entry is always logged. Its description is filled only when
					// RequestQty changed. Example: 5 to 7 gives a description with the item code,
					// 5 and 7, while an unchanged quantity logs an empty description.
					if (Convert.ToInt32(dr["RequestQty", DataRowVersion.Original]) != Convert.ToInt32(dr["RequestQty"]))
					{
						changedLogDesc = Localizer.GetString(BusinessFlowStringId.RequestQtyFor_ChangeFrom_To, dr["ItemCode"], Convert.ToInt32(dr["RequestQty", DataRowVersion.Original]), Convert.ToInt32(dr["RequestQty"]));
					}
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(dr["DocKey"]), AuditTrail.EventType.Edit, changedLogEvent, changedLogDesc);
				}
			}
		}
		
		/// <summary>
		/// Works like SaveAutoGeneratePurchaseRequest but for delivery requests. It finds the
		/// detail by SODtlKey and audits through DrpNotificationAuditTrail.
		/// </summary>
		public void SaveAutoGenerateDeliveryRequest(SOProcessingEntities aEntities, DataTable autoGenerateDrpTable)
		{
			if (autoGenerateDrpTable.Rows.Count == 0)
			{
				return;
			}
			DataTable aAuditTrailDrpTable = autoGenerateDrpTable.Clone();
			try
			{
				// Walks backwards because each processed row is deleted inside the loop.
				for (int i = autoGenerateDrpTable.Rows.Count - 1; i >= 0; --i)
				{
					SODtlEntity aSODtlEntity = aEntities.GetDetail(Convert.ToInt64(autoGenerateDrpTable.Rows[i]["SODtlKey"]));
					LoadDetail(aSODtlEntity);
					aSODtlEntity.NewDRDetailFromAutoGenerate(autoGenerateDrpTable.Rows[i]);
					SaveDeliveryRequest(aSODtlEntity, false);
					aAuditTrailDrpTable.ImportRow(autoGenerateDrpTable.Rows[i]);
					autoGenerateDrpTable.Rows[i].Delete();
				}
			}
			finally
			{
				// Runs even if a save throws, so delivery requests saved before the failure are
				// still audited.
				if (aAuditTrailDrpTable.Rows.Count > 0)
				{
					this.DrpNotificationAuditTrail(aEntities.DocNo, aAuditTrailDrpTable);
				}
			}
		}
		
		public void SaveDeliveryRequest(SODtlEntity aSODtlEntity)
		{
			SaveDeliveryRequest(aSODtlEntity, true);
		}
		
		/// <summary>
		/// Public, unlike the purchase request overload, so callers can skip auditing directly.
		/// </summary>
		public void SaveDeliveryRequest(SODtlEntity aSODtlEntity, bool isNotificationAuditTrail)
		{
			DataTable aDrpCopyTable = isNotificationAuditTrail ? aSODtlEntity.DRProcessingTable.Copy() : null;
			foreach (DataRow aRow in aSODtlEntity.DRProcessingTable.Rows)
			{
				if (aRow.RowState == DataRowState.Added || aRow.RowState == DataRowState.Modified)
				{
					// The earliest linked DO row (by CreatedTimeStamp) gets DeliveryQty,
					// DeliveryUOM and DeliveryRate copied from the request row.
					DataRow[] aPrpPoRows = aSODtlEntity.DRProcessingDOTable.Select("DRPKey = " + aRow["DocKey"], "CreatedTimeStamp");

					if (aPrpPoRows != null && aPrpPoRows.Length > 0)
					{
						aPrpPoRows[0].BeginEdit();
						aPrpPoRows[0]["DeliveryQty"] = aRow["DeliveryQty"];
						aPrpPoRows[0]["DeliveryUOM"] = aRow["DeliveryUOM"];
						aPrpPoRows[0]["DeliveryRate"] = aRow["DeliveryRate"];
						aPrpPoRows[0].EndEdit();
					}
				}
			}
			// The Db hook runs after the sync so that the copied delivery values are saved.
			SaveDeliveryRequestDb(aSODtlEntity);
			if (isNotificationAuditTrail)
			{
				this.DrpNotificationAuditTrail(aSODtlEntity.SOTable.Rows[0]["DocNo"].ToString(), aDrpCopyTable);
			}
		}

		/// <summary>
		/// Mirrors PrpNotificationAuditTrail for delivery requests. The debtor code is shown
		/// without an empty-value substitute, recipients come from "BFLOW_DRP_NOTIF", and edits
		/// compare DeliveryQty.
		/// </summary>
		private void DrpNotificationAuditTrail(string docNo, DataTable copyTable)
		{
			DataRow[] addedRow = copyTable.Select("", "", DataViewRowState.Added);
			DataRow[] deletedRow = copyTable.Select("", "", DataViewRowState.Deleted);
			DataRow[] changedRow = copyTable.Select("", "", DataViewRowState.ModifiedCurrent);

			if (addedRow.Length > 0)
			{
				string title = Localizer.GetString(BusinessFlowStringId.NewDeliveryRequestFrom, docNo);
				string href = NotifHelper.BuildHyperlink(Localizer.GetString(BusinessFlowStringId.DeliveryRequestProcessing), typeof(CYDETOR.TelroNex.BusinessFlow.DRProcessing.FormDRProcessingCmd), "StartDRProcessingCmd");
				string str = "";
				for (int i = 0; i < addedRow.Length; i++)
				{
					str += "<li><span style=\"color: rgb(102, 0, 204); font-weight: bold;\">" + WebUtility.HtmlEncode(addedRow[i]["ItemCode"].ToString()) + "</span> " + Localizer.GetString(BusinessFlowStringId.DeliveryTo) + " <span style=\"color: rgb(0, 102, 0); font-weight: bold;\">" + WebUtility.HtmlEncode(addedRow[i]["DebtorCode"].ToString()) + "</span></li>";
					if (addedRow[i]["Remark"].ToString().Length > 0)
					{
						str += Localizer.GetString(BusinessFlowStringId.Remark, WebUtility.HtmlEncode(addedRow[i]["Remark"].ToString()));
					}

					string addLogEvent = Localizer.GetString(BusinessFlowStringId.NewDeliveryRequestFrom, docNo);
					string addLogDesc = Localizer.GetString(BusinessFlowStringId.DeliverItemToDebtor, addedRow[i]["ItemCode"].ToString(), addedRow[i]["DebtorCode"]);
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(addedRow[i]["DocKey"]), AuditTrail.EventType.Add, addLogEvent, addLogDesc);
				}
				str = "<ol> " + str + " </ol>";
				string msg = "<html><body><font size=\"-1\"><span style=\"font-family: Verdana;\">" + Localizer.GetString(BusinessFlowStringId.DeliveryRequest, WebUtility.HtmlEncode(docNo), str, href) + "</font></body></html>";
				AccessRight ar = AccessRight.Create(myDBSetting, myUserAuthentication.LoginUserID);
				// One notification covers all added delivery requests in the batch.
				NotifHelper.AddNewNotif(myDBSetting, title, msg, ar.GetAllUserID("BFLOW_DRP_NOTIF"));
			}
			if (deletedRow.Length > 0)
			{
				foreach (DataRow dr in deletedRow)
				{
					string deleteLogEvent = Localizer.GetString(BusinessFlowStringId.DeleteDeliveryRequestAt, docNo);
					string deleteLogDesc = Localizer.GetString(BusinessFlowStringId.Delete, dr["ItemCode", DataRowVersion.Original]);
					// The deleted row's original DocKey and ItemCode are used because its current
					// version cannot be read.
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(dr["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, deleteLogEvent, deleteLogDesc);
				}
			}
			if (changedRow.Length > 0)
			{
				foreach (DataRow dr in changedRow)
				{
					string changedLogEvent = Localizer.GetString(BusinessFlowStringId.EditDeliveryRequestAt, docNo);
					string changedLogDesc = "";
					// DeliveryQty is compared, but the description reuses the
					// RequestQtyFor_ChangeFrom_To text.
					if (Convert.ToInt32(dr["DeliveryQty", DataRowVersion.Original]) != Convert.ToInt32(dr["DeliveryQty"]))
					{
						changedLogDesc = Localizer.GetString(BusinessFlowStringId.RequestQtyFor_ChangeFrom_To, dr["ItemCode"], Convert.ToInt32(dr["DeliveryQty", DataRowVersion.Original]), Convert.ToInt32(dr["DeliveryQty"]));
					}
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(dr["DocKey"]), AuditTrail.EventType.Edit, changedLogEvent, changedLogDesc);
				}
			}
		}
		
		/// <summary>
		/// Always audits and notifies, and does no linked-row sync before saving. The copy is taken
		/// before the Db hook so that the row states survive it. Recipients come from
		/// "BFLOW_AORP_NOTIF".
		/// </summary>
		public void SaveAssemblyOrderRequest(SODtlEntity aSODtlEntity)
		{
			DataTable aAorCopyTable = aSODtlEntity.AORProcessingTable.Copy();
			SaveAssemblyOrderRequestDb(aSODtlEntity);
			
			DataRow[] addedRow = aAorCopyTable.Select("", "", DataViewRowState.Added);
			DataRow[] deletedRow = aAorCopyTable.Select("", "", DataViewRowState.Deleted);
			DataRow[] changedRow = aAorCopyTable.Select("", "", DataViewRowState.ModifiedCurrent);

			if (addedRow.Length > 0)
			{
				string title = Localizer.GetString(BusinessFlowStringId.NewAssemblyOrderRequestFrom, aSODtlEntity.SOTable.Rows[0]["DocNo"]);
				string href = NotifHelper.BuildHyperlink(Localizer.GetString(BusinessFlowStringId.AssemblyOrderRequestProcessing), typeof(CYDETOR.TelroNex.BusinessFlow.AORProcessing.FormAORProcessingCmd), "StartAORProcessingCmd");
				string str = "";
				for (int i = 0; i < addedRow.Length; i++)
				{
					// Each list item shows only the encoded item code. The remark, if any, follows
					// the item.
					str += "<li><span style=\"color: rgb(102, 0, 204); font-weight: bold;\">" + WebUtility.HtmlEncode(addedRow[i]["ItemCode"].ToString()) + "</span></li>";
					if (addedRow[i]["Remark"].ToString().Length > 0)
					{
						str += Localizer.GetString(BusinessFlowStringId.Remark, WebUtility.HtmlEncode(addedRow[i]["Remark"].ToString()));
					}

					string addLogEvent = Localizer.GetString(BusinessFlowStringId.NewAssemblyOrderRequestFrom, aSODtlEntity.SOTable.Rows[0]["DocNo"]);
					string addLogDesc = addedRow[i]["ItemCode"].ToString();
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(addedRow[i]["DocKey"]), AuditTrail.EventType.Add, addLogEvent, addLogDesc);
				}
				str = "<ol> " + str + " </ol>";
				string msg = "<html><body><font size=\"-1\"><span style=\"font-family: Verdana;\">" + Localizer.GetString(BusinessFlowStringId.AssemblyRequest, WebUtility.HtmlEncode(aSODtlEntity.SOTable.Rows[0]["DocNo"].ToString()), str, href) + "</font></body></html>";
				AccessRight ar = AccessRight.Create(myDBSetting, myUserAuthentication.LoginUserID);
				NotifHelper.AddNewNotif(myDBSetting, title, msg, ar.GetAllUserID("BFLOW_AORP_NOTIF"));
			}
			if (deletedRow.Length > 0)
			{
				foreach (DataRow dr in deletedRow)
				{
					string deleteLogEvent = Localizer.GetString(BusinessFlowStringId.DeleteAssemblyOrderRequestAt, aSODtlEntity.SOTable.Rows[0]["DocNo"]);
					string deleteLogDesc = Localizer.GetString(BusinessFlowStringId.Delete, dr["ItemCode", DataRowVersion.Original]);
					// The original version is read because the row is marked deleted.
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(dr["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, deleteLogEvent, deleteLogDesc);
				}
			}
			if (changedRow.Length > 0)
			{
				foreach (DataRow dr in changedRow)
				{
					string changedLogEvent = Localizer.GetString(BusinessFlowStringId.EditAssemblyOrderRequestAt, aSODtlEntity.SOTable.Rows[0]["DocNo"]);
					string changedLogDesc = "";
					// An Edit entry is logged for every modified row. The description is set only
					// when RequestQty differs from its original value.
					if (Convert.ToInt32(dr["RequestQty", DataRowVersion.Original]) != Convert.ToInt32(dr["RequestQty"]))
					{
						changedLogDesc = Localizer.GetString(BusinessFlowStringId.RequestQtyFor_ChangeFrom_To, dr["ItemCode"], Convert.ToInt32(dr["RequestQty", DataRowVersion.Original]), Convert.ToInt32(dr["RequestQty"]));
					}
					AuditTrail.Log(myDBSetting, "BS", Convert.ToInt64(dr["DocKey"]), AuditTrail.EventType.Edit, changedLogEvent, changedLogDesc);
				}
			}
		}
		
		/// <summary>
		/// Writes a Summary on each purchase request row from the PO rows linked by PRPKey, then
		/// accepts all changes on the request table.
		/// </summary>
		public static void GenerateOPSummary(DataTable prProcessingTable, DataTable prProcessingPOTable)
		{
			foreach (DataRow aPRPDtlRow in prProcessingTable.Rows)
			{
				DataRow[] aPRPPODtlRows = prProcessingPOTable.Select("PRPKey = " + aPRPDtlRow["DocKey"].ToString());

				// A row shows Pending only when it has exactly one linked PO row, IsAllowOPEdit is
				// true, RefDocKey is null and KIV is false.
				if (aPRPPODtlRows.Length == 1 && Convert.TextToBoolean(aPRPDtlRow["IsAllowOPEdit"]) && aPRPPODtlRows[0]["RefDocKey"] == System.DBNull.Value && !Convert.TextToBoolean(aPRPPODtlRows[0]["KIV"]))
				{
					aPRPDtlRow.BeginEdit();
					aPRPDtlRow["Summary"] = Localizer.GetString(BusinessFlowStringId.Pending);
					aPRPDtlRow.EndEdit();
					continue;
				}

				// Any other row gets "TotalHave N Row(s) (status counts)." With zero linked rows
				// this gives the plural label and empty brackets, such as "0 Rows ()."
				string summary = Localizer.GetString(BusinessFlowStringId.TotalHave) + " ";
				if (aPRPPODtlRows.Length == 1)
				{
					summary += "1 " + Localizer.GetString(BusinessFlowStringId.Row) + " (";
				}
				else
				{
					summary += aPRPPODtlRows.Length + " " + Localizer.GetString(BusinessFlowStringId.Rows) + " (";
				}
				// Each linked row is counted once. A non-null RefDocKey counts as success before
				// KIV is checked. A row with neither counts as in process.
				int[] aStatusCountArr = new int[] { 0, 0, 0 };  // 0: Success, 1: KIV, 2: In Process
				foreach (DataRow dr in aPRPPODtlRows)
				{
					if (dr["RefDocKey"] != System.DBNull.Value)
					{
						aStatusCountArr[0] = aStatusCountArr[0] + 1;
						continue;
					}
					if (Convert.TextToBoolean(dr["KIV"]))
					{
						aStatusCountArr[1] = aStatusCountArr[1] + 1;
						continue;
					}
					aStatusCountArr[2] = aStatusCountArr[2] + 1;
				}
				string aStatusStr = String.Empty;
				// Only non-zero counts appear, joined by ", ". Example: one finished, one KIV and
				// one in-process row give FinishGeneratePO(1), then "1 InKIV", then "1 InProcess".
				if (aStatusCountArr[0] != 0)
				{
					aStatusStr += Localizer.GetString(BusinessFlowStringId.FinishGeneratePO, aStatusCountArr[0]);
				}
				if (aStatusCountArr[1] != 0)
				{
					if (aStatusStr.Length != 0)
					{
						aStatusStr += ", ";
					}
					aStatusStr += aStatusCountArr[1] + " " + Localizer.GetString(BusinessFlowStringId.InKIV);
				}
				if (aStatusCountArr[2] != 0)
				{
					if (aStatusStr.Length != 0)
					{
						aStatusStr += ", ";
					}
					aStatusStr += aStatusCountArr[2] + " " + Localizer.GetString(BusinessFlowStringId.InProcess);
				}
				aPRPDtlRow.BeginEdit();
				aPRPDtlRow["Summary"] = summary + aStatusStr + ").";
				aPRPDtlRow.EndEdit();
			}
			// AcceptChanges commits every pending row state in the table, not just the Summary
			// edits. After this call no row is seen as added, modified or deleted any more.
			prProcessingTable.AcceptChanges();
		}
		
		/// <summary>
		/// Same rules as GenerateOPSummary, but links rows by DRPKey and treats a non-null DODocKey
		/// as finished.
		/// </summary>
		public static void GenerateDRPSummary(DataTable drProcessingTable, DataTable drProcessingDOTable)
		{
			foreach (DataRow aPRPDtlRow in drProcessingTable.Rows)
			{
				DataRow[] aPRPPODtlRows = drProcessingDOTable.Select("DRPKey = " + aPRPDtlRow["DocKey"].ToString());

				// Pending requires exactly one linked DO row with no DODocKey and not KIV, and the
				// request must allow editing.
				if (aPRPPODtlRows.Length == 1 && Convert.TextToBoolean(aPRPDtlRow["IsAllowOPEdit"]) && aPRPPODtlRows[0]["DODocKey"] == System.DBNull.Value && !Convert.TextToBoolean(aPRPPODtlRows[0]["KIV"]))
				{
					aPRPDtlRow.BeginEdit();
					aPRPDtlRow["Summary"] = Localizer.GetString(BusinessFlowStringId.Pending);
					aPRPDtlRow.EndEdit();
					continue;
				}

				string summary = Localizer.GetString(BusinessFlowStringId.TotalHave) + " ";
				if (aPRPPODtlRows.Length == 1)
				{
					summary += "1 " + Localizer.GetString(BusinessFlowStringId.Row) + " (";
				}
				else
				{
					summary += aPRPPODtlRows.Length + " " + Localizer.GetString(BusinessFlowStringId.Rows) + " (";
				}
				int[] aStatusCountArr = new int[] { 0, 0, 0 };  // 0: Success, 1: KIV, 2: In Process
				foreach (DataRow dr in aPRPPODtlRows)
				{
					// A linked DO row that already has a DODocKey counts as finished, even when it
					// is also marked KIV.
					if (dr["DODocKey"] != System.DBNull.Value)
					{
						aStatusCountArr[0] = aStatusCountArr[0] + 1;
						continue;
					}
					if (Convert.TextToBoolean(dr["KIV"]))
					{
						aStatusCountArr[1] = aStatusCountArr[1] + 1;
						continue;
					}
					aStatusCountArr[2] = aStatusCountArr[2] + 1;
				}
				string aStatusStr = String.Empty;
				if (aStatusCountArr[0] != 0)
				{
					aStatusStr += Localizer.GetString(BusinessFlowStringId.FinishGenerateDO, aStatusCountArr[0]);
				}
				if (aStatusCountArr[1] != 0)
				{
					if (aStatusStr.Length != 0)
					{
						aStatusStr += ", ";
					}
					aStatusStr += aStatusCountArr[1] + " " + Localizer.GetString(BusinessFlowStringId.InKIV);
				}
				if (aStatusCountArr[2] != 0)
				{
					if (aStatusStr.Length != 0)
					{
						aStatusStr += ", ";
					}
					aStatusStr += aStatusCountArr[2] + " " + Localizer.GetString(BusinessFlowStringId.InProcess);
				}
				aPRPDtlRow.BeginEdit();
				aPRPDtlRow["Summary"] = summary + aStatusStr + ").";
				aPRPDtlRow.EndEdit();
			}
			// Commits every pending row state in the delivery request table, the same as in
			// GenerateOPSummary.
			drProcessingTable.AcceptChanges();
		}
		
		/// <summary>
		/// The Summary is Pending when AODocKey is null and finished otherwise. Then all changes on
		/// the table are accepted.
		/// </summary>
		public static void GenerateAORPSummary(DataTable aorProcessingTable)
		{
			foreach (DataRow aPRPDtlRow in aorProcessingTable.Rows)
			{
				aPRPDtlRow.BeginEdit();
				if (aPRPDtlRow["AODocKey"] == DBNull.Value)
				{
					aPRPDtlRow["Summary"] = Localizer.GetString(BusinessFlowStringId.Pending);
				}
				else
				{
					aPRPDtlRow["Summary"] = Localizer.GetString(BusinessFlowStringId.FinishGenerateAssemblyOrder);
				}
				aPRPDtlRow.EndEdit();
			}
			aorProcessingTable.AcceptChanges();
		}
		
		/// <summary>
		/// Returns false in this base class, whatever code is passed.
		/// </summary>
		public virtual bool IsBomItem(string aItemCode)
		{
			return false;
		}
		
		/// <summary>
		/// Empty here. The save methods call it after syncing the linked rows and before building
		/// the audit output.
		/// </summary>
		protected internal virtual void SavePurchaseRequestDb(SODtlEntity aSODtlEntity)
		{
		}
		
		/// <summary>
		/// Passes the entity's purchase request table and its linked PO table to the static
		/// overload.
		/// </summary>
		protected void GenerateOPSummary(SODtlEntity aSODtlEntity)
		{
			GenerateOPSummary(aSODtlEntity.PRProcessingTable, aSODtlEntity.PRProcessingPOTable);
		}
		
		/// <summary>
		/// Empty here. SaveDeliveryRequest calls it after syncing the linked DO rows.
		/// </summary>
		protected internal virtual void SaveDeliveryRequestDb(SODtlEntity aSODtlEntity)
		{
		}
		
		protected void GenerateDRPSummary(SODtlEntity aSODtlEntity)
		{
			GenerateDRPSummary(aSODtlEntity.DRProcessingTable, aSODtlEntity.DRProcessingDOTable);
		}
		
		/// <summary>
		/// Empty here. SaveAssemblyOrderRequest calls it after copying the table for the audit
		/// step.
		/// </summary>
		protected internal virtual void SaveAssemblyOrderRequestDb(SODtlEntity aSODtlEntity)
		{
		}
		
		/// <summary>
		/// Passes the entity's assembly order request table to the static overload.
		/// </summary>
		protected void GenerateAORPSummary(SODtlEntity aSODtlEntity)
		{
			GenerateAORPSummary(aSODtlEntity.AORProcessingTable);
		}
	}
}
