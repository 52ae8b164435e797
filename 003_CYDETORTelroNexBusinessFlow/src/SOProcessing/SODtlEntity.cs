/*
 * Wraps one sales-order detail row and creates, finds and deletes the processing rows that hang
 * off it: purchase requests, delivery requests and assembly-order requests. The row, the DataSet
 * holding the processing tables and the database setting are passed in together; the processing
 * tables are looked up by name in that DataSet, which can be swapped through Data. New purchase
 * and delivery requests each get one child row at once through the new entity's NewDetail, and the
 * matching delete methods rely on those children to decide whether a request may still be removed.
 * Status and Original* properties expose the detail's processing columns alongside their original
 * values.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing 
{
	#region SODtlEntity
	public class SODtlEntity
	{
		/// <summary>
		/// The sales-order detail row being wrapped; every new request row copies its source values
		/// from it.
		/// </summary>
		private DataRow myRow;
        /// <summary>
        /// Kept apart from myRow.Table.DataSet. The Ref Datatable properties read from this
        /// DataSet, so a replacement set through Data must hold tables with the same names.
        /// </summary>
        private DataSet myData;
		private DBSetting myDBSetting;

		internal SODtlEntity(DataRow row, DataSet data, DBSetting dbSetting) 
		{
            myRow = row;
            myData = data;
			myDBSetting = dbSetting;
		}

		public DataTable SODtlTable
		{
			get { return myRow.Table; }
		}

		public DataSet Data
		{
			get { return myData; }
            set { myData = value; }
		}

        #region Ref Datatable
        public DataTable SOTable
        {
            // DataSet.Tables by name gives null for an absent table, so a DataSet lacking one of
            // these tables fails only when a method uses that table.
            get { return this.Data.Tables["SO"]; }
        }
        
        public DataTable PRProcessingTable
        {
            get { return this.Data.Tables["PurchaseRequestProcessing"]; }
        }
        
        public DataTable PRProcessingPOTable
        {
            get { return this.Data.Tables["PurchaseRequestProcessingPO"]; }
        }
        
        public DataTable DRProcessingTable
        {
            get { return this.Data.Tables["DeliveryRequestProcessing"]; }
        }
        
        public DataTable DRProcessingDOTable
        {
            get { return this.Data.Tables["DeliveryRequestProcessingDO"]; }
        }

        public DataTable AORProcessingTable
        {
            get { return this.Data.Tables["AssemblyOrderRequestProcessing"]; }
        }
        #endregion

		#region Database fields related properties
		public long DtlKey
		{
			get { return Convert.ToInt64(myRow["DtlKey"]); }
		}

        public decimal TotalPurchaseRequestQty
        {
            get { return Convert.ToDecimal(myRow["TotalPurchaseRequestQty"]); }
            set { myRow["TotalPurchaseRequestQty"] = value; }
        }

        /// <summary>
        /// Original* properties return the raw stored value, possibly DBNull, from before the
        /// current edits. A row with no original version, such as one just added, makes this read
        /// throw.
        /// </summary>
        public object OriginalTotalPurchaseRequestQty
        {
            get { return myRow["TotalPurchaseRequestQty", DataRowVersion.Original]; }
        }

        public decimal TotalDeliveryRequestQty
        {
            get { return Convert.ToDecimal(myRow["TotalDeliveryRequestQty"]); }
            set { myRow["TotalDeliveryRequestQty"] = value; }
        }

        public object OriginalTotalDeliveryRequestQty
        {
            get { return myRow["TotalDeliveryRequestQty", DataRowVersion.Original]; }
        }

		public decimal TotalAssemblyOrderRequestQty
		{
			get { return Convert.ToDecimal(myRow["TotalAssemblyOrderRequestQty"]); }
			set { myRow["TotalAssemblyOrderRequestQty"] = value; }
		}

		public object OriginalTotalAssemblyOrderRequestQty
		{
			get { return myRow["TotalAssemblyOrderRequestQty", DataRowVersion.Original]; }
		}

        public OPStatus PurchaseStatus
        {
            get 
            {
                // Stored as a small integer: 0 maps to NotYetProcess, 1 to
                // OrderProcessingRequested, and any other value, for example 2 or -1, to
                // FinishOrderProcessing.
                if (Convert.ToInt16(myRow["PurchaseStatus"]) == 0)
                    return OPStatus.NotYetProcess;
                else if (Convert.ToInt16(myRow["PurchaseStatus"]) == 1)
                    return OPStatus.OrderProcessingRequested;
                else
                    return OPStatus.FinishOrderProcessing;
            }
            set { myRow["PurchaseStatus"] = Convert.ToInt16(value); }
        }

        public object OriginalPurchaseStatus
        {
            get { return myRow["PurchaseStatus", DataRowVersion.Original]; }
        }

        public DPStatus DeliveryStatus
        {
            get 
            {
                // Same mapping as PurchaseStatus: 0, then 1, then any other number reads as
                // finished.
                if (Convert.ToInt16(myRow["DeliveryStatus"]) == 0)
                    return DPStatus.NotYetProcess;
                else if (Convert.ToInt16(myRow["DeliveryStatus"]) == 1)
                    return DPStatus.DeliveryOrderProcessingRequested;
                else
                    return DPStatus.FinishDeliveryOrderProcessing;
            }
            set { myRow["DeliveryStatus"] = Convert.ToInt16(value); }
        }

        public object OriginalDeliveryStatus
        {
            get { return myRow["DeliveryStatus", DataRowVersion.Original]; }
        }

		public AORPStatus AssemblyOrderStatus
		{
			get 
			{
				// 0 and 1 map to the first two states; any other stored number reads as
				// FinishAssemblyOrderProcessing.
				if (Convert.ToInt16(myRow["AssemblyOrderStatus"]) == 0)
					return AORPStatus.NotYetProcess;
				else if (Convert.ToInt16(myRow["AssemblyOrderStatus"]) == 1)
					return AORPStatus.AssemblyOrderProcessingRequested;
				else
					return AORPStatus.FinishAssemblyOrderProcessing;
			}
			set { myRow["AssemblyOrderStatus"] = Convert.ToInt16(value); }
		}

		public object OriginalAssemblyOrderStatus
		{
			get { return myRow["AssemblyOrderStatus", DataRowVersion.Original]; }
		}

        public DateTime LastOPModified
        {
            get { return Convert.ToDateTime(myRow["LastOPModified"]); }
            // Only the date part is stored: 14:30 on some day is saved as midnight of that day, so
            // the getter never returns a time of day. The DRP and AORP dates below do the same.
            set { myRow["LastOPModified"] = value.Date; }
        }

        public object OriginalLastOPModified
        {
            get { return myRow["LastOPModified", DataRowVersion.Original]; }
        }

        public string LastOPModifiedUserID
        {
            get { return myRow["LastOPModifiedUserID"].ToString(); }
            set { myRow["LastOPModifiedUserID"] = value; }
        }

        public object OriginalLastOPModifiedUserID
        {
            get { return myRow["LastOPModifiedUserID", DataRowVersion.Original]; }
        }

        public DateTime LastDRPModified
        {
            get { return Convert.ToDateTime(myRow["LastDRPModified"]); }
            set { myRow["LastDRPModified"] = value.Date; }
        }

        public object OriginalLastDRPModified
        {
            get { return myRow["LastDRPModified", DataRowVersion.Original]; }
        }

        public string LastDRPModifiedUserID
        {
            get { return myRow["LastDRPModifiedUserID"].ToString(); }
            set { myRow["LastDRPModifiedUserID"] = value; }
        }

        public object OriginalLastDRPModifiedUserID
        {
            get { return myRow["LastDRPModifiedUserID", DataRowVersion.Original]; }
        }

		public DateTime LastAORPModified
		{
			get { return Convert.ToDateTime(myRow["LastAORPModified"]); }
			set { myRow["LastAORPModified"] = value.Date; }
		}

		public object OriginalLastAORPModified
		{
			get { return myRow["LastAORPModified", DataRowVersion.Original]; }
		}

		public string LastAORPModifiedUserID
		{
			get { return myRow["LastAORPModifiedUserID"].ToString(); }
			set { myRow["LastAORPModifiedUserID"] = value; }
		}

		public object OriginalLastAORPModifiedUserID
		{
			get { return myRow["LastAORPModifiedUserID", DataRowVersion.Original]; }
		}
		#endregion

		/// <summary>
		/// Creates a purchase-request processing row for the line's whole outstanding quantity in
		/// the smallest UOM, plus its first PO child. The creditor is picked first: the first row
		/// of the item's last-three-purchase history if there is one, otherwise a supplier from the
		/// item price list.
		/// </summary>
		public PRProcessingEntity NewPRDetail()
		{
            string tCreditorcode = "";

           CYDETOR.TelroNex.Invoicing.PriceHistory.LastThreePurchase LastThreePurchase =
                CYDETOR.TelroNex.Invoicing.PriceHistory.LastThreePurchase.Create(myDBSetting);
            LastThreePurchase.Load(myRow["ItemCode"].ToString());
            if (LastThreePurchase.LastThreePurchaseTable.Rows.Count > 0)
            {
                tCreditorcode = LastThreePurchase.LastThreePurchaseTable.Rows[0]["AccNo"].ToString();
            }
            else
            {
                tCreditorcode = QueryItemPriceSupplier(myRow["ItemCode"].ToString());
            }

			
                 DataRow row = PRProcessingTable.NewRow();

			row.BeginEdit();
			row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			row["FromDocType"] = "SO";
			row["FromDtlKey"] = myRow["DtlKey"];
			row["FromDocKey"] = myRow["DocKey"];
            row["ItemCode"] = myRow["ItemCode"];
            // An empty creditor code from both lookups is stored as DBNull rather than as an empty
            // string.
            row["CreditorCode"] = tCreditorcode.Length > 0 ? tCreditorcode : DBNull.Value;
			row["Description"] = myRow["Description"];
			row["FurtherDescription"] = myRow["FurtherDescription"];
			row["DeliveryDate"] = myRow["DeliveryDate"];
			row["Location"] = myRow["Location"];
			row["ProjNo"] = myRow["ProjNo"];
			row["DeptNo"] = myRow["DeptNo"];
            // RequestQty is OutstandingQty and RequestUOM is SmallestUOM, so the request is in
            // smallest units; the PO child copies both into OrderQty and OrderUOM with rate 1.
            row["RequestQty"] = myRow["OutstandingQty"];
			row["RequestUOM"] = myRow["SmallestUOM"];
			row["IsAllowOPEdit"] = CYDETOR.Data.Convert.BooleanToText(true);
			row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["CreatedTimeStamp"] = DateTime.Now;
			row["LastModified"] = DateTime.Now;
			row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID; ;
			row["LastUpdate"] = 1;
			row.EndEdit();

			PRProcessingTable.Rows.Add(row);

			PRProcessingEntity entity = new PRProcessingEntity(row, myDBSetting);
			// Called after the row is added, so the child copies the finished header values,
			// including the chosen creditor and this row's DocKey as its PRPKey.
			entity.NewDetail();
			return entity;
		}

        /// <summary>
        /// Copies every column of the given row by position, including its DocKey, so the source
        /// must have the same column layout as PurchaseRequestProcessing; no new key is drawn. A PO
        /// child is then created as in NewPRDetail.
        /// </summary>
        internal PRProcessingEntity NewPRDetailFromAutoGenerate(DataRow row)
        {
            DataRow newRow = PRProcessingTable.NewRow();
            newRow.BeginEdit();
            newRow.ItemArray = row.ItemArray;
            newRow.EndEdit();

            PRProcessingTable.Rows.Add(newRow);

            PRProcessingEntity entity = new PRProcessingEntity(newRow, myDBSetting);
            entity.NewDetail();
            return entity;
        }

		public PRProcessingEntity GetPRDetail(long docKey)
		{
			DataRow row = PRProcessingTable.Rows.Find(docKey);
			if (row == null)
				return null;
			else
				return new PRProcessingEntity(row, myDBSetting);
		}

		/// <summary>
		/// Removes a purchase request together with its PO children. A request still in Added state
		/// goes with its children without checks; a stored request is deleted only if none of its
		/// PO rows has a RefDocKey, otherwise a BusinessFlowException is thrown. In both branches,
		/// finding no PO children raises an Exception.
		/// </summary>
		public void DeletePRDetail(long docKey)
		{
			DataRow row = PRProcessingTable.Rows.Find(docKey);
			if (row != null)
			{
				if (row.RowState == DataRowState.Added)
				{
					row.Delete();
                    // Children are matched by PRPKey, which NewDetail set to the request's DocKey.
                    DataRow[] rows = PRProcessingPOTable.Select("PRPKey = " + docKey);
					if (rows != null && rows.Length > 0)
					{
						foreach (DataRow item in rows)
						{
							item.Delete();
						}
					}
					else
						throw new Exception(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingPurchaseRequestProcessingPO));
				}
				else
				{
					DataRow[] rowsPO = PRProcessingPOTable.Select("PRPKey = " + docKey);
					bool alreadyProcess = false;
					// A single PO row with a RefDocKey is enough to block deletion, and nothing is
					// deleted in that case.
					foreach (DataRow item in rowsPO)
					{
						if (item["RefDocKey"] != DBNull.Value)
						{
							alreadyProcess = true;
							break;
						}
					}
					if (!alreadyProcess)
					{
						row.Delete();
						if (rowsPO != null && rowsPO.Length > 0)
						{
							foreach (DataRow item in rowsPO)
							{
								item.Delete();
							}
						}
						else
							throw new Exception(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingPurchaseRequestProcessingPO));
					}
					else
						throw new BusinessFlowException(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseUnderProcessing));
				}
			}
		}

        /// <summary>
        /// Returns the AccNo of one ItemPrice row for the item whose account also exists in
        /// Creditor, or an empty string when no row matches. The query is parameterised and opens
        /// its own connection, which the finally block closes on every path.
        /// </summary>
        private string QueryItemPriceSupplier(string aItemCode)
        {
            const string cSQL =
				"SELECT TOP 1 A.AccNo " +
				"FROM ItemPrice A INNER JOIN Creditor B ON A.AccNo = B.AccNo " +
				"WHERE ItemCode = @ItemCode ";

            System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
			System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(cSQL, sqlCon);
			sqlCmd.Parameters.AddWithValue("@ItemCode", aItemCode);
			try
			{
                sqlCon.Open();
				object obj = sqlCmd.ExecuteScalar();
                if (obj != null)
                    return obj.ToString();
                else
                    return string.Empty;
			}
			catch (System.Data.SqlClient.SqlException sqlExp)
			{
				// SQL errors go through the shared handler and are then rethrown unchanged to the
				// caller.
				CYDETOR.Data.DataError.HandleSqlException(sqlExp);
				throw;
			}
			finally
			{
				if (sqlCon != null)
				{
					sqlCon.Close();
					sqlCon.Dispose();
				}
			}			
        }

		/// <summary>
		/// Creates a delivery-request processing row and its first DO child. Free-of-charge lines
		/// and lines already in the smallest UOM take their delivery UOM and quantity from
		/// SmallestRequestQty; for other lines, stock at the line's location decides.
		/// </summary>
		public DRProcessingEntity NewDRDetail()
		{
			DataRow row = DRProcessingTable.NewRow();

			row.BeginEdit();
			row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			row["SODtlKey"] = myRow["DtlKey"];
			row["SODocKey"] = myRow["DocKey"];
			row["ItemCode"] = myRow["ItemCode"];
			// DebtorCode comes from the first row of the SO table, so that table must hold at
			// least one row.
			row["DebtorCode"] = SOTable.Rows[0]["DebtorCode"];
			row["Description"] = myRow["Description"];
			row["FurtherDescription"] = myRow["FurtherDescription"];
            row["DeliveryDate"] = myRow["DeliveryDate"];
			row["Location"] = myRow["Location"];
			row["ProjNo"] = myRow["ProjNo"];
			row["DeptNo"] = myRow["DeptNo"];
			row["UnitPrice"] = myRow["UnitPrice"];
			row["Discount"] = myRow["Discount"];
			row["TaxType"] = myRow["TaxType"];

			if (Convert.ToDecimal(myRow["FOCQty"]) > 0 || myRow["SmallestUOM"].ToString() == myRow["UOM"].ToString())
				SmallestRequestQty(row, myRow);
			else
			{
				// Reads stock for the item in the line's own UOM and keeps only rows for the
				// line's location.
				CYDETOR.TelroNex.Stock.StockLevel.StockLevel stockLevel = CYDETOR.TelroNex.Stock.StockLevel.StockLevel.Create(myDBSetting);
				stockLevel.GetStockLevel(myRow["ItemCode"].ToString(), myRow["UOM"].ToString());
				DataRow[] drStockLevelByLocation = stockLevel.dtblItem.Select("Location = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myRow["Location"].ToString()) + "'");

				// With positive on-hand stock the line's UOM and rate are kept and the quantity is
				// capped by stock: Qty 10 with OnHandQty 4 gives DeliveryQty 4, and Qty 3 with
				// OnHandQty 4 gives 3. With no row for the location or no stock, the smallest-UOM
				// rule applies.
				if (drStockLevelByLocation != null && drStockLevelByLocation.Length > 0 && Convert.ToDecimal(drStockLevelByLocation[0]["OnHandQty"]) > 0)
				{
					row["DeliveryUOM"] = myRow["UOM"];
					row["DeliveryRate"] = myRow["Rate"];

					if (Convert.ToDecimal(myRow["Qty"]) <=Convert.ToDecimal(drStockLevelByLocation[0]["OnHandQty"]))
						row["DeliveryQty"] = myRow["Qty"];
					else
						row["DeliveryQty"] = drStockLevelByLocation[0]["OnHandQty"];
				}
				else
					SmallestRequestQty(row, myRow);
			}

			row["IsAllowOPEdit"] = CYDETOR.Data.Convert.BooleanToText(true);
			row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["CreatedTimeStamp"] = DateTime.Now;
			row["LastModified"] = DateTime.Now;
			row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["LastUpdate"] = 1;
			row.EndEdit();

			DRProcessingTable.Rows.Add(row);

			DRProcessingEntity entity = new DRProcessingEntity(row, myDBSetting);
			entity.NewDetail();
			return entity;
		}

		/// <summary>
		/// Like NewPRDetailFromAutoGenerate: copies the source row's columns by position, including
		/// its DocKey, then creates a DO child.
		/// </summary>
		internal DRProcessingEntity NewDRDetailFromAutoGenerate(DataRow row)
		{
			DataRow newRow = DRProcessingTable.NewRow();
            newRow.BeginEdit();
            newRow.ItemArray = row.ItemArray;
            newRow.EndEdit();

            DRProcessingTable.Rows.Add(newRow);

			DRProcessingEntity entity = new DRProcessingEntity(newRow, myDBSetting);
			entity.NewDetail();
			return entity;
		}

		/// <summary>
		/// Fills delivery UOM, rate and quantity in smallest units from the SO detail row. The
		/// quantity is OnHandQty only when stock is positive but short: OutstandingQty 12 with
		/// OnHandQty 5 gives 5, while OnHandQty 0 or 20 gives 12.
		/// </summary>
		private void SmallestRequestQty(DataRow rNew, DataRow aRow)
		{
			rNew["DeliveryUOM"] = aRow["SmallestUOM"];
			rNew["DeliveryRate"] = 1;
			if (Convert.ToDecimal(aRow["OutstandingQty"]) > Convert.ToDecimal(aRow["OnHandQty"]) && Convert.ToDecimal(aRow["OnHandQty"]) > 0)
				rNew["DeliveryQty"] = aRow["OnHandQty"];
			else
				rNew["DeliveryQty"] = aRow["OutstandingQty"];
		}

		public DRProcessingEntity GetDRDetail(long docKey)
		{
			DataRow row = DRProcessingTable.Rows.Find(docKey);
			if (row == null)
				return null;
			else
				return new DRProcessingEntity(row, myDBSetting);
		}

		/// <summary>
		/// Mirrors DeletePRDetail for delivery requests: DO children are matched by DRPKey, and a
		/// stored request cannot be deleted once any child has a DODocKey.
		/// </summary>
		public void DeleteDRDetail(long docKey)
		{
			DataRow row = DRProcessingTable.Rows.Find(docKey);
			if (row != null)
			{
				if (row.RowState == DataRowState.Added)
				{
					row.Delete();
					DataRow[] rows = DRProcessingDOTable.Select("DRPKey = " + docKey);
					if (rows != null && rows.Length > 0)
					{
						foreach (DataRow item in rows)
						{
							item.Delete();
						}
					}
					else
						throw new Exception(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingDeliveryRequestProcessingDO));
				}
				else
				{
					DataRow[] rowsPO = DRProcessingDOTable.Select("DRPKey = " + docKey);
					bool alreadyProcess = false;
					foreach (DataRow item in rowsPO)
					{
						if (item["DODocKey"] != DBNull.Value)
						{
							alreadyProcess = true;
							break;
						}
					}
					if (!alreadyProcess)
					{
						row.Delete();
						if (rowsPO != null && rowsPO.Length > 0)
						{
							foreach (DataRow item in rowsPO)
							{
								item.Delete();
							}
						}
						else
							throw new Exception(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingDeliveryRequestProcessingDO));
					}
					else
						throw new BusinessFlowException(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseUnderProcessing));
				}
			}
		}

		/// <summary>
		/// Sums DeliveryQty times DeliveryRate over every current row of the delivery-request
		/// table, not only rows linked to this detail, and subtracts this line's TotalQty. Example:
		/// rows of 2 at rate 12 and 5 at rate 1 give 29; with TotalQty 24 the result is 5. Select
		/// with no arguments returns current rows only, so rows marked Deleted are left out.
		/// </summary>
		public decimal ExtraTotalDeliveryQty()
		{
			decimal ExtraTotalDeliveryQty = 0;
			foreach (DataRow row in DRProcessingTable.Select())
			{
				ExtraTotalDeliveryQty += Convert.ToDecimal(row["DeliveryQty"]) * Convert.ToDecimal(row["DeliveryRate"]);
			}
			return ExtraTotalDeliveryQty - (Convert.ToDecimal(myRow["TotalQty"]));
		}

		#region Assembly Order Request Processing Detail
		/// <summary>
		/// Creates an assembly-order request for the outstanding quantity. Unlike purchase and
		/// delivery requests, it gets no child row and no UOM or creditor.
		/// </summary>
		public AORProcessingEntity NewAORDetail()
		{
			DataRow row = AORProcessingTable.NewRow();

			row.BeginEdit();
			row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			row["FromDtlKey"] = myRow["DtlKey"];
			row["FromDocKey"] = myRow["DocKey"];
			row["FromDocType"] = "SO";
			row["ItemCode"] = myRow["ItemCode"];
			row["Description"] = myRow["Description"];
			row["FurtherDescription"] = myRow["FurtherDescription"];
			row["DeliveryDate"] = myRow["DeliveryDate"];
			row["Location"] = myRow["Location"];
			row["ProjNo"] = myRow["ProjNo"];
			row["DeptNo"] = myRow["DeptNo"];
            row["RequestQty"] = myRow["OutstandingQty"];
			row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["CreatedTimeStamp"] = DateTime.Now;
			row["LastModified"] = DateTime.Now;
			row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["LastUpdate"] = 1;
			row.EndEdit();

			AORProcessingTable.Rows.Add(row);

			return new AORProcessingEntity(row, myDBSetting);
		}

		public AORProcessingEntity GetAORDetail(long docKey)
		{
			DataRow row = AORProcessingTable.Rows.Find(docKey);
			if (row == null)
				return null;
			else
				return new AORProcessingEntity(row, myDBSetting);
		}

		/// <summary>
		/// Refuses with a BusinessFlowException once AODocKey is set; otherwise deletes the row,
		/// which removes it outright if it is still in Added state.
		/// </summary>
		public void DeleteAORDetail(long docKey)
		{
			DataRow row = AORProcessingTable.Rows.Find(docKey);
			if (row != null)
			{
				if (row["AODocKey"] != DBNull.Value)
					throw new BusinessFlowException(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseUnderProcessing));
				else
					row.Delete();
			}
		}
		#endregion
	}
    #endregion
}
