/*
 * Saves assembly request, purchase request and assembly order request processing rows, then writes
 * audit trail entries and notifications that describe what changed. Create picks the SQL subclass
 * and attaches the database setting and a user authentication object, which every later audit,
 * access-right and notification call uses. Each Save method copies its processing table before
 * calling the matching Db hook, so the copy still holds the pre-save Added, Deleted and Modified
 * row states. That copy drives one audit entry per changed row, and added rows also produce one
 * HTML notification for the users holding a given access right. Static summary helpers fill each
 * row's Summary column with localized status text and then accept changes. In the base class the
 * load and save hooks return null or false or do nothing, so the database work lives in overriding
 * subclasses.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
	/// <summary>
	/// Base class for the data access; its constructor is protected, so instances come from Create
	/// with both fields set.
	/// </summary>
	public class AOProcessingDataAccess
	{
        /// <summary>
        /// Database setting passed to every audit, access-right and notification call; assigned
        /// only in Create.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Source of LoginUserID, which builds the AccessRight used to pick notification
        /// recipients; assigned only in Create.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		protected AOProcessingDataAccess()
		{}

        /// <summary>
        /// Only DBServerType.SQL yields an instance; any other server type is handed to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static AOProcessingDataAccess Create(DBSetting dbSetting)
		{
			AOProcessingDataAccess aAOProcessingDataAccess = null;

            if (dbSetting.ServerType == DBServerType.SQL)
			{
                aAOProcessingDataAccess = new AOProcessingDataAccessSql();
			}
			else
			{
                dbSetting.ThrowServerTypeNotSupportedException();				
			}

            // The fields are set after construction because the constructor takes no arguments.
            aAOProcessingDataAccess.myDBSetting = dbSetting;
            aAOProcessingDataAccess.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

			return aAOProcessingDataAccess;
		}

        /// <summary>
        /// Saves the assembly request table through SaveAssemblyRequestDb, then logs and notifies
        /// from the pre-save copy; AsmOrderTable must have at least one row, because its first row
        /// supplies DocNo.
        /// </summary>
        public void SaveAssemblyRequest(AOProcessingEntities aAOEntities)
        {
            // DataTable.Copy keeps each row's state and original values, so the selects below
            // still see the changes whatever the hook does to the live table.
            System.Data.DataTable dt = aAOEntities.ARProcessingTable.Copy();

            this.SaveAssemblyRequestDb(aAOEntities);

            // An empty filter and sort with a DataViewRowState argument selects rows by state
            // alone; ModifiedCurrent returns modified rows whose Original version stays readable.
            DataRow[] addedRows = dt.Select("", "", DataViewRowState.Added);
            DataRow[] deletedRows = dt.Select("", "", DataViewRowState.Deleted);
            DataRow[] modifiedRows = dt.Select("", "", DataViewRowState.ModifiedCurrent);

            // Only additions produce a notification, and one notification covers all added rows.
            if (addedRows.Length > 0)
            {
                string aTitle = Localizer.GetString(BusinessFlowStringId.NewAssemblyRequestFrom, aAOEntities.AsmOrderTable.Rows[0]["DocNo"]);
                string link = Notification.NotifHelper.BuildHyperlink(Localizer.GetString(BusinessFlowStringId.AssemblyRequestProcessing), typeof(CYDETOR.TelroNex.BusinessFlow.ARProcessing.FormARProcessingCmd), "StartARProcessingCmd");
                string itemCode = "";

                // Joins item codes with ", " and skips the separator after the last one, e.g. A,
                // B, C gives "A, B, C"; each added row also gets its own audit entry.
                for (int i = 0; i < addedRows.Length; i++)
                {
                    itemCode += addedRows[i]["ItemCode"].ToString();

                    if (i != (addedRows.Length - 1))
                        itemCode += ", ";

                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.NewAssemblyRequestFrom, aAOEntities.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.Requested, addedRows[i]["ItemCode"].ToString());

                    // Each entry is logged under "BA" and keyed by the row's own DocKey.
                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(addedRows[i]["DocKey"]), AuditTrail.EventType.Insert, AuditTrail_Action, AuditTrail_Remark);
                }

                string message = "<html>" +
                                    "<body>" +
                                        Localizer.GetString(BusinessFlowStringId.AssemblyRequestFromItem, aAOEntities.AsmOrderTable.Rows[0]["DocNo"], itemCode, link) +
                                    "</body>" +
                                "</html>";

                // Recipients are every user ID that GetAllUserID returns for the
                // "BFLOW_AORP_NOTIF" right.
                Authentication.AccessRight aAccessRight = Authentication.AccessRight.Create(myDBSetting, myUserAuthentication.LoginUserID);

                Notification.NotifHelper.AddNewNotif(myDBSetting, aTitle, message, aAccessRight.GetAllUserID("BFLOW_AORP_NOTIF"));
            }

            if (deletedRows.Length > 0)
            {
                foreach (DataRow aRow in deletedRows)
                {
                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.DeleteAssemblyRequestAt, aAOEntities.AsmOrderTable.Rows[0]["DocNo"]);
                    // A deleted row exposes only its Original version; reading its current values
                    // throws, so ItemCode and DocKey are read as Original.
                    string AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.Delete, aRow["ItemCode", DataRowVersion.Original]);

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(aRow["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, AuditTrail_Action, AuditTrail_Remark);
                }
            }

            if (modifiedRows.Length > 0)
            {
                foreach (DataRow aRow in modifiedRows)
                {
                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.EditAssemblyRequestAt, aAOEntities.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = "";

                    // The remark stays empty unless RequestQty changed; e.g. original 5 and
                    // current 8 give a remark with the item code, 5 and 8, both compared as Int32.
                    if (Convert.ToInt32(aRow["RequestQty", DataRowVersion.Original]) != Convert.ToInt32(aRow["RequestQty"]))
                        AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.RequestQtyFor_ChangeFrom_To, aRow["ItemCode"], Convert.ToInt32(aRow["RequestQty", DataRowVersion.Original]), Convert.ToInt32(aRow["RequestQty"]));

                    // A modified row is logged even when its remark is empty, for example when
                    // only a column other than RequestQty changed.
                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(aRow["DocKey"]), AuditTrail.EventType.Modify, AuditTrail_Action, AuditTrail_Remark);
                }
            }
        }

        /// <summary>
        /// Same save, audit and notify flow as SaveAssemblyRequest, for purchase requests. Before
        /// saving, it first pushes RequestQty into the earliest linked purchase order row.
        /// </summary>
        public void SavePurchaseRequest(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            // The copy is taken from PRProcessingTable only, so the OrderQty edits below do not
            // change the row states it records.
            System.Data.DataTable dt = aAsmOrderDtlEntity.PRProcessingTable.Copy();

            // For each added or modified request row, only the first PO row with a matching
            // PRPKey, sorted by CreatedTimeStamp, gets OrderQty set to RequestQty. E.g. request
            // DocKey 12 with RequestQty 10 and two PO rows: only the older one becomes 10.
            foreach (System.Data.DataRow aRow in aAsmOrderDtlEntity.PRProcessingTable.Rows)
            {
                if (aRow.RowState == DataRowState.Added || aRow.RowState == DataRowState.Modified)
                {
                    // The filter is built by concatenating DocKey's text into "PRPKey = ...".
                    System.Data.DataRow[] aPO = aAsmOrderDtlEntity.PRProcessingPOTable.Select("PRPKey = " + aRow["DocKey"], "CreatedTimeStamp");

                    if (aPO != null && aPO.Length > 0)
                    {
                        aPO[0].BeginEdit();
                        aPO[0]["OrderQty"] = aRow["RequestQty"];
                        aPO[0].EndEdit();
                    }
                }
            }

            SavePurchaseRequestDb(aAsmOrderDtlEntity);

            DataRow[] addedRows = dt.Select("", "", DataViewRowState.Added);
            DataRow[] deletedRows = dt.Select("", "", DataViewRowState.Deleted);
            DataRow[] modifiedRows = dt.Select("", "", DataViewRowState.ModifiedCurrent);

            if (addedRows.Length > 0)
            {
                string aTitle = Localizer.GetString(BusinessFlowStringId.NewPurchaseRequestFrom, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                string link = Notification.NotifHelper.BuildHyperlink(Localizer.GetString(BusinessFlowStringId.PurchaseRequestProcessing), typeof(CYDETOR.TelroNex.BusinessFlow.PRProcessing.FormPRProcessingCmd), "StartPRProcessingCmd");
                string itemCode = "";

                for (int i = 0; i < addedRows.Length; i++)
                {
                    // An empty CreditorCode yields the not-assigned text for the item; otherwise
                    // the text names both the item and the creditor.
                    itemCode += addedRows[i]["CreditorCode"].ToString().Length == 0
                        ? Localizer.GetString(BusinessFlowStringId.ItemNotAssignedToCreditor, addedRows[i]["ItemCode"].ToString())
                        : Localizer.GetString(BusinessFlowStringId.AssignedItemToCreditor, addedRows[i]["ItemCode"].ToString(), addedRows[i]["CreditorCode"].ToString());

                    if (i != (addedRows.Length - 1))
                        itemCode += ", ";

                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.NewPurchaseRequestFrom, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.Requested, addedRows[i]["ItemCode"].ToString());

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(addedRows[i]["DocKey"]), AuditTrail.EventType.Insert, AuditTrail_Action, AuditTrail_Remark);
                }

                string message = "<html>" +
                                    "<body>" +
                                        Localizer.GetString(BusinessFlowStringId.PurchaseRequestFromItem, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"], itemCode, link) +
                                    "</body>" +
                                "</html>";

                Authentication.AccessRight aAccessRight = Authentication.AccessRight.Create(myDBSetting, myUserAuthentication.LoginUserID);

                // Purchase request notifications go to holders of "BFLOW_PRP_NOTIF".
                Notification.NotifHelper.AddNewNotif(myDBSetting, aTitle, message, aAccessRight.GetAllUserID("BFLOW_PRP_NOTIF"));
            }

            if (deletedRows.Length > 0)
            {
                foreach (DataRow aRow in deletedRows)
                {
                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.DeletePurchaseRequestAt, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.Delete, aRow["ItemCode", DataRowVersion.Original]);

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(aRow["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, AuditTrail_Action, AuditTrail_Remark);
                }
            }

            if (modifiedRows.Length > 0)
            {
                foreach (DataRow aRow in modifiedRows)
                {
                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.EditPurchaseRequestAt, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = "";

                    if (Convert.ToInt32(aRow["RequestQty", DataRowVersion.Original]) != Convert.ToInt32(aRow["RequestQty"]))
                        AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.RequestQtyFor_ChangeFrom_To, aRow["ItemCode"], Convert.ToInt32(aRow["RequestQty", DataRowVersion.Original]), Convert.ToInt32(aRow["RequestQty"]));

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(aRow["DocKey"]), AuditTrail.EventType.Modify, AuditTrail_Action, AuditTrail_Remark);
                }
            }
        }

        /// <summary>
        /// Same flow for the assembly order request table through SaveAssemblyOrderRequestDb. The
        /// message text id and the "BFLOW_AORP_NOTIF" recipients are the ones SaveAssemblyRequest
        /// uses, while title, link and audit texts are assembly-order-request ones.
        /// </summary>
        public void SaveAssemblyOrderRequest(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            System.Data.DataTable dt = aAsmOrderDtlEntity.AORProcessingTable.Copy();

            this.SaveAssemblyOrderRequestDb(aAsmOrderDtlEntity);

            DataRow[] addedRows = dt.Select("", "", DataViewRowState.Added);
            DataRow[] deletedRows = dt.Select("", "", DataViewRowState.Deleted);
            DataRow[] modifiedRows = dt.Select("", "", DataViewRowState.ModifiedCurrent);

            if (addedRows.Length > 0)
            {
                string aTitle = Localizer.GetString(BusinessFlowStringId.NewAssemblyOrderRequestFrom, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                string link = Notification.NotifHelper.BuildHyperlink(Localizer.GetString(BusinessFlowStringId.AssemblyOrderRequestProcessing), typeof(CYDETOR.TelroNex.BusinessFlow.AORProcessing.FormAORProcessingCmd), "StartAORProcessingCmd");
                string itemCode = "";

                for (int i = 0; i < addedRows.Length; i++)
                {
                    itemCode += addedRows[i]["ItemCode"].ToString();

                    if (i != (addedRows.Length - 1))
                        itemCode += ", ";

                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.NewAssemblyOrderRequestFrom, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.Requested, addedRows[i]["ItemCode"].ToString());

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(addedRows[i]["DocKey"]), AuditTrail.EventType.Insert, AuditTrail_Action, AuditTrail_Remark);
                }

                string message = "<html>" +
                                    "<body>" +
                                        Localizer.GetString(BusinessFlowStringId.AssemblyRequestFromItem, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"], itemCode, link) +
                                    "</body>" +
                                "</html>";

                Authentication.AccessRight aAccessRight = Authentication.AccessRight.Create(myDBSetting, myUserAuthentication.LoginUserID);

                Notification.NotifHelper.AddNewNotif(myDBSetting, aTitle, message, aAccessRight.GetAllUserID("BFLOW_AORP_NOTIF"));
            }

            if (deletedRows.Length > 0)
            {
                foreach (DataRow aRow in deletedRows)
                {
                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.DeleteAssemblyOrderRequestAt, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.Delete, aRow["ItemCode", DataRowVersion.Original]);

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(aRow["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, AuditTrail_Action, AuditTrail_Remark);
                }
            }

            if (modifiedRows.Length > 0)
            {
                foreach (DataRow aRow in modifiedRows)
                {
                    string AuditTrail_Action = Localizer.GetString(BusinessFlowStringId.EditAssemblyOrderRequestAt, aAsmOrderDtlEntity.AsmOrderTable.Rows[0]["DocNo"]);
                    string AuditTrail_Remark = "";

                    if (Convert.ToInt32(aRow["RequestQty", DataRowVersion.Original]) != Convert.ToInt32(aRow["RequestQty"]))
                        AuditTrail_Remark = Localizer.GetString(BusinessFlowStringId.RequestQtyFor_ChangeFrom_To, aRow["ItemCode"], Convert.ToInt32(aRow["RequestQty", DataRowVersion.Original]), Convert.ToInt32(aRow["RequestQty"]));

                    AuditTrail.Log(myDBSetting, "BA", Convert.ToInt64(aRow["DocKey"]), AuditTrail.EventType.Modify, AuditTrail_Action, AuditTrail_Remark);
                }
            }
        }

		/// <summary>
		/// Sets each purchase request row's Summary from its linked PO rows, found by PRPKey equal
		/// to the row's DocKey.
		/// </summary>
		public static void GeneratePRPSummary(System.Data.DataTable prProcessingTable, System.Data.DataTable prProcessingPOTable)
		{
			foreach (System.Data.DataRow aRow in prProcessingTable.Rows)
			{
				System.Data.DataRow [] aPORows = prProcessingPOTable.Select("PRPKey = " + aRow["DocKey"].ToString());

				// Pending requires all three: at most one PO row, IsAllowOPEdit true, and no
				// RefDocKey on that row if it exists. E.g. zero PO rows with IsAllowOPEdit false
				// fall to the else branch and read TotalHave 0 Row ().
				if (aPORows.Length <= 1 && Convert.TextToBoolean(aRow["IsAllowOPEdit"]) && (aPORows.Length == 0 || aPORows[0]["RefDocKey"] == System.DBNull.Value))
				{
					aRow.BeginEdit();
					aRow["Summary"] = Localizer.GetString(BusinessFlowStringId.Pending);
					aRow.EndEdit();
				}
				else
				{
					string aSummary = Localizer.GetString(BusinessFlowStringId.TotalHave) + " ";

					// Both branches emit the count followed by the Row text and an opening
					// parenthesis.
					if (aPORows.Length == 1)
					{
                        aSummary += "1 " + Localizer.GetString(BusinessFlowStringId.Row) + " (";
					}
					else
					{
                        aSummary += aPORows.Length + " " + Localizer.GetString(BusinessFlowStringId.Row) + " (";
					}

					int PCount = 0;
					int IKIVCount = 0;
					int BlankCount = 0;

					// Each PO row lands in exactly one bucket, checked in order: RefDocKey set,
					// then KIV true, then neither.
					foreach(System.Data.DataRow aPORow in aPORows)
					{
						if (aPORow["RefDocKey"] != System.DBNull.Value)
							PCount++;
						else if (Convert.TextToBoolean(aPORow["KIV"]))
							IKIVCount++;
						else
							BlankCount ++;
					}

					// Only non-zero buckets are listed, comma-separated. E.g. three rows, one with
					// RefDocKey, one KIV and one plain, give the FinishGeneratePO text for 1, then
					// 1 InKIV, then 1 InProcess.
					string bSummary = string.Empty;

					if (PCount != 0)
					{
						bSummary += Localizer.GetString(BusinessFlowStringId.FinishGeneratePO, PCount);
					}

					if (IKIVCount != 0)
					{
						if (bSummary.Length != 0)
							bSummary += ", ";

						bSummary += IKIVCount + " " + Localizer.GetString(BusinessFlowStringId.InKIV);
					}

					if (BlankCount != 0)
					{
						if (bSummary.Length != 0)
							bSummary += ", ";

						bSummary += BlankCount + " " + Localizer.GetString(BusinessFlowStringId.InProcess);
					}

					aRow.BeginEdit();
					aRow["Summary"] = aSummary + bSummary + ").";
					aRow.EndEdit();
				}
			}

			// AcceptChanges makes every row Unchanged, so the Summary edits, and any other pending
			// edits in the table, stop counting as changes for a later Save's state selects.
			prProcessingTable.AcceptChanges();			
		}

		/// <summary>
		/// Instance shortcut over the entity's purchase request and PO tables.
		/// </summary>
		protected void GeneratePRPSummary(AsmOrderDtlEntity aAsmOrderDtlEntity)
		{
			GeneratePRPSummary(aAsmOrderDtlEntity.PRProcessingTable, aAsmOrderDtlEntity.PRProcessingPOTable);
        }

        /// <summary>
        /// Summary is Pending while AODocKey is DBNull, and the finished stock-assembly-order text
        /// once it holds a value.
        /// </summary>
        public static void GenerateAORPSummary(System.Data.DataTable aorProcessingTable)
        {
            foreach (System.Data.DataRow aRow in aorProcessingTable.Rows)
            {
                aRow.BeginEdit();

                if (aRow["AODocKey"] == DBNull.Value)
                    aRow["Summary"] = Localizer.GetString(BusinessFlowStringId.Pending);
                else
                    aRow["Summary"] = Localizer.GetString(BusinessFlowStringId.FinishGenerateStockAssemblyOrder);

                aRow.EndEdit();
            }

            // As in GeneratePRPSummary, this commits every pending change in the table, not only
            // the Summary edits.
            aorProcessingTable.AcceptChanges();
        }

        protected void GenerateAORPSummary(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            GenerateAORPSummary(aAsmOrderDtlEntity.AORProcessingTable);
        }

        /// <summary>
        /// Summary is Pending while AsmDocKey is DBNull, and the finished stock-assembly text once
        /// it holds a value. Afterwards all rows are accepted.
        /// </summary>
        public static void GenerateARPSummary(System.Data.DataTable aRProcessingTable)
        {
            foreach (System.Data.DataRow aRow in aRProcessingTable.Rows)
            {
                aRow.BeginEdit();

                if (aRow["AsmDocKey"] == DBNull.Value)
                    aRow["Summary"] = Localizer.GetString(BusinessFlowStringId.Pending);
                else
                    aRow["Summary"] = Localizer.GetString(BusinessFlowStringId.FinishGenerateStockAssembly);

                aRow.EndEdit();
            }

            aRProcessingTable.AcceptChanges();
        }

        protected void GenerateARPSummary(AOProcessingEntities aAOProcessingEntities)
        {
            GenerateARPSummary(aAOProcessingEntities.ARProcessingTable);
        }

        /// <summary>
        /// The base returns null; a subclass override supplies the loaded entities.
        /// </summary>
        public virtual AOProcessingEntities LoadAssemblyOrderProcessing(long aAsmDocKey)
        {
            return null;
        }

        /// <summary>
        /// The base returns null and ignores its argument.
        /// </summary>
        public virtual AsmOrderDtlEntity LoadDetail(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            return null;
        }

        /// <summary>
        /// The base reports every item code as not a BOM item.
        /// </summary>
        public virtual bool IsBomItem(string aItemCode)
        {
            return false;
        }

        /// <summary>
        /// The three Db hooks are empty here; the public Save methods call them between copying the
        /// table and logging, so overrides must write the live tables.
        /// </summary>
        protected internal virtual void SavePurchaseRequestDb(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
        }

        protected internal virtual void SaveAssemblyRequestDb(AOProcessingEntities aAOProcessingEntities)
        {
        }

        protected internal virtual void SaveAssemblyOrderRequestDb(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
        }
    }
}
