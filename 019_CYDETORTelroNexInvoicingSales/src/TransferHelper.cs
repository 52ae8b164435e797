namespace CYDETOR.TelroNex.Invoicing.Sales {
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using System.Windows.Forms;
  using CYDETOR.Data;
  using CYDETOR.TelroNex;
  using CYDETOR.TelroNex.Common;
  using CYDETOR.TelroNex.Inquiry;
  using CYDETOR.TelroNex.Invoicing;
  using CYDETOR.TelroNex.Report;
  using DevExpress.XtraEditors;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraReports.UI;
  
  public class TransferHelper {
    internal TransferHelper() {
      this.myMasterDataTable = new DataTable();
      this.myDetailDataTable = new DataTable();
    }

    public static TransferHelper Create(DBSetting dbSetting, TransferFrom transferFrom) {
      TransferHelper transferHelper = null;

      // Only SQL Server is handled. For any other server type the call throws, so the null helper
      // is never reached on the next line.
      if(dbSetting.ServerType == DBServerType.SQL) {
        transferHelper = new TransferHelperSQL();
      } else {
        dbSetting.ThrowServerTypeNotSupportedException();
      }
      
      transferHelper.myDBSetting = dbSetting;
      transferHelper.myTransferFrom = transferFrom;
      return transferHelper;      
    }

    public static string TransferFromToDocumentType(TransferFrom transferFrom) {
      if(transferFrom == TransferFrom.Quotation) {
        return "QT";
      } else if(transferFrom == TransferFrom.SalesOrder) {
        return "SO";
      } else if(transferFrom == TransferFrom.DeliveryOrder) {
        return "DO";
      } else
        return "IV";
    }

    /// <summary>
    /// Convert string to <c>TransferFrom</c> enumerator value. <br></br>
    /// </summary>
    /// <param name="docType">
    /// A string value contains the specific database table name from which
    /// transferring from.<br></br>
    /// 
    /// Possible parameter value is ("QT" - Quotation, "SO" - SalesOrder, 
    /// "DO" - DeliveryOrder, "IV" - Invoice).<br></br>
    /// </param>
    /// <returns>
    /// A <c>TransferFrom</c> enumerator value which represent the correct
    /// data type of the parameter.
    /// </returns>
    public static TransferFrom DocumentTypeToTransferFrom(string docType) {
      if(docType == "QT") {
        return TransferFrom.Quotation;
      } else if(docType == "SO") {
        return TransferFrom.SalesOrder;
      } else if(docType == "DO") {
        return TransferFrom.DeliveryOrder;
      } else if(docType == "IV") {
        return TransferFrom.Invoice;
      } else
        throw new ArgumentException(" DocType must be either QT, SO, DO, IV.");
    }

    /// <summary>
    /// Find and Returns a Table which contains master record(s) matching the 
    /// specified document number.
    /// </summary>
    /// <param name="docNo"> 
    /// The document number which user wants to find in the 
    /// database.<br></br>
    /// </param>
    public virtual DataTable GetWantToTransferMasterDataTable(object docNo) {
      // The base returns null. Only TransferHelperSQL, the subclass Create builds, loads data.
      return null;
    }

    /// <summary>
    /// Retrieve a detail from the database.<br></br>
    /// 
    /// Possible reasons that the item is not valid<br></br>
    /// 1) ItemTransferable is false<br></br>
    /// 2) Document Transferable is false. <br></br>
    /// 3) If Quotation have not been approved.<br></br>
    /// 4) Document Qty and SubQty and FocQty = 0<br></br>
    /// </summary>
    /// <param name="fromDocType">The document type to transfer from.</param>
    /// <param name="fromDocDtlKey">
    /// The detail key to transfer from.<br></br>
    /// </param>
    /// <returns>
    /// Retrieve the selected detail from database for transfer if the 
    /// detail is valid for transfer to other document.<br></br>
    /// 
    /// Reject the request if the detail is not valid for transfer. <br></br>
    /// </returns>
    public static DataRow CheckAndGetValidPartialTransferItem
      (string fromDocType, long fromDocDtlKey, DBSetting dbSetting) {
      string sql = " SELECT A.*, B.Cancelled, B.DocNo, D.SalesCode, D.CashSalesCode, SalesReturnCode  FROM {0} A "
         + " INNER JOIN  {1} B ON A.DocKey = B.DocKey "
         + " Left Outer Join  Item C ON A.ItemCode = C.ItemCode "
         + " Left Outer Join  ItemGroup D ON C.ItemGroup = D.ItemGroup "
         + " WHERE (A.Transferable = 'T') AND (B.Transferable= 'T') AND  (A.DtlType = 'N') "
         + " AND (B.ToDocType IS NULL) "
         + " AND A.DtlKey = @DtlKey ";
      SqlConnection cn = new SqlConnection(dbSetting.ConnectionString);
      try {
        cn.Open();
        if(fromDocType == "QT") {
          sql = String.Format(sql, "QTDTL", "QT");
          // A quotation line needs an approved master and a positive Qty. SubQty and FocQty are
          // not checked here, unlike SO and DO.
          sql += " AND (B.ApprovalUserID IS NOT NULL) AND A.Qty > 0";
        } else if(fromDocType == "SO") {
          sql = String.Format(sql, "SODTL", "SO");
          // Sales orders marked CanTransferByValue = 'T' are excluded from item-by-item transfer.
          // A null value counts as 'F'.
          sql += " AND (B.CanTransferByValue = 'F' or B.CanTransferByValue is null ) AND (A.Qty > 0 OR A.SubQty > 0 OR A.FocQty > 0)";
        } else if(fromDocType == "DO") {
          sql = String.Format(sql, "DODTL", "DO");
          // Delivery order lines already transferred by value are excluded. A null value counts as
          // 'F'.
          sql += " AND (A.IsValueTransferedItem = 'F' or A.IsValueTransferedItem is null) AND (A.Qty > 0 OR A.SubQty > 0 OR A.FocQty > 0) ";
        } else if(fromDocType == "IV") {
          // Invoice lines get only the common filters, with no quantity or approval condition.
          sql = String.Format(sql, "IVDTL", "IV");
        } else {
          // An unknown document type yields null, the same result as a line that fails the checks,
          // so callers cannot tell the two apart.
          return null;
        }

        SqlCommand cmd = new SqlCommand(sql, cn);
        cmd.Parameters.AddWithValue("@DtlKey", fromDocDtlKey);

        DataTable dt = new DataTable();
        SqlDataAdapter da = new SqlDataAdapter(cmd);
        da.Fill(dt);

        // DtlKey selects one line, so at most the first row is returned.
        if(dt.Rows.Count > 0) {
          return dt.Rows[0];
        } else {
          return null;
        }
      } catch(SqlException ex) {
        DataError.HandleSqlException(ex);
        throw;
      } finally {
        cn.Close();
        cn.Dispose();
      }
    }

    /// <summary>
    /// Load all the want to to full transfer document Master and Detail data
    /// </summary>
    /// <param name="fromdocNoList">
    /// A <c>String[]</c> contains the DocNo from which document
    /// </param>
    /// <returns>
    /// A <c>DataTable</c> contain Document Master Record
    /// </returns>
    public static DataTable LoadWantToFullTransferData(string[] fromdocNoList, string debtorCode, 
      TransferFrom transferFrom, DBSetting dbSetting) {
      string docNoStrList = "";
      int docNoIndex = 0;
      foreach(string fromDocNo in fromdocNoList) {
        if(docNoStrList.Length != 0) {
          docNoStrList = docNoStrList + ", ";
        }
        // Each DocNo becomes its own parameter (@DocNo0, @DocNo1, ...) so the values never enter
        // the SQL text. With an empty list the clause becomes "IN ( )", which SQL Server rejects,
        // so the list must hold at least one number.
        docNoStrList = docNoStrList + "@DocNo" + docNoIndex;
        docNoIndex++;
      }

      string sql = "";

      if(transferFrom == TransferFrom.Quotation) {
        sql = " SELECT * FROM QT Where DocNo IN ( " + docNoStrList + " ) ORDER BY DocNo";
      } else if(transferFrom == TransferFrom.SalesOrder) {
        sql = " SELECT * FROM  SO WHERE DocNo IN ( " + docNoStrList + " ) ORDER BY DocNo";
      } else if(transferFrom == TransferFrom.DeliveryOrder) {
        sql = " SELECT * FROM  DO WHERE DocNo IN ( " + docNoStrList + " ) ORDER BY DocNo";
      } else if(transferFrom == TransferFrom.Invoice) {
        sql = " SELECT * FROM  IV WHERE DocNo IN ( " + docNoStrList + " ) ORDER BY DocNo";
      }

      SqlConnection cn = new SqlConnection(dbSetting.ConnectionString);
      try {
        DataTable dt = new DataTable();
        cn.Open();
        SqlCommand cmd = new SqlCommand(sql, cn);
        // The query text has no @DebtorCode. The debtor is compared against each loaded row
        // instead, so a document of another debtor is reported by name rather than silently
        // dropped.
        cmd.Parameters.AddWithValue("@DebtorCode", debtorCode);
        for(int i = 0; i < fromdocNoList.Length; i++) {
          // A null DocNo is sent as an empty string, so it finds no row and is reported as not
          // found further down.
          cmd.Parameters.AddWithValue("@DocNo" + i, fromdocNoList[i] ?? "");
        }
        SqlDataAdapter da = new SqlDataAdapter(cmd);
        da.Fill(dt);

        // A lookup only runs when the row count differs from the list length. A duplicate DocNo in
        // the list returns one row, so the counts differ but every number is found and no
        // exception is raised.
        if(fromdocNoList.Length != dt.Rows.Count) {
          foreach(string fromDocNo in fromdocNoList) {
            // Builds the filter with doubled single quotes, because DataTable.Select parses the
            // string as an expression and a DocNo containing a quote would otherwise break it or
            // match the wrong row.
            if(dt.Select("DocNo = '" + (fromDocNo ?? "").Replace("'", "''") + "'", "",
              DataViewRowState.CurrentRows).Length == 0) {
              // fromDocNo not found throw exception
              throw new DocumentNotFoundWhileFullTransfer(fromDocNo);
            }
          }
        }

        // The checks run in a fixed order and the first failing one throws, so a document that
        // fails several rules is reported only for the first: approval, transferable, debtor,
        // cancelled, full transfer, partial transfer.
        foreach(DataRow dataRow in dt.Rows) {
          if(transferFrom == TransferFrom.Quotation && dataRow["ApprovalUserID"] == DBNull.Value) {
            // exception document not yet approve
            throw new DocumentNoYetApproveWhenFullTransferException(dataRow["DocNo"].ToString());
          }

          if(!CYDETOR.Data.Convert.TextToBoolean(dataRow["Transferable"])) {
            // exception transferable turn to false
            throw new TransferableIsFalseWhenFullTransferException(dataRow["DocNo"].ToString());
          }

          if(dataRow["DebtorCode"].ToString() != debtorCode) {
            // exception debtor code not match
            throw new AccCodeNoMatchWhenFullTransferException(dataRow["DocNo"].ToString(), true);
          }

          if(CYDETOR.Data.Convert.TextToBoolean(dataRow["Cancelled"])) {
            // exception cancelled documetn
            throw new DocumentIsCancelledWhenFullTransferException(dataRow["DocNo"].ToString());
          }

          if(dataRow["ToDocType"] != DBNull.Value) {
            // document been full transfer execption
            throw new DocumentBeenFullTransferedWhenFullTransferException(dataRow["DocNo"].ToString());
          }

          string docKey = dataRow["DocKey"].ToString();
          string sqlCheckPartialTransfer = "";
          if(transferFrom == TransferFrom.Quotation) {
            sqlCheckPartialTransfer = "Select Count(*) From QTDTL Where DocKey = @DocKey And TransferedQty > 0";
          } else if(transferFrom == TransferFrom.SalesOrder) {
            sqlCheckPartialTransfer = "Select Count(*) From SODTL Where DocKey = @DocKey And TransferedQty > 0";
          } else if(transferFrom == TransferFrom.DeliveryOrder) {
            sqlCheckPartialTransfer = "Select Count(*) From DODTL Where DocKey = @DocKey And TransferedQty > 0";
          } else if(transferFrom == TransferFrom.Invoice) {
            sqlCheckPartialTransfer = "Select Count(*) From IVDTL Where DocKey = @DocKey And TransferedQty > 0";
          } else {
            // An unknown TransferFrom leaves the partial check out, but the earlier checks have
            // still run for this row.
            continue;
          }

          int transferedCount = 0;
          SqlCommand cmdCheckItemPartialTransfer = new SqlCommand(sqlCheckPartialTransfer, cn);
          cmdCheckItemPartialTransfer.Parameters.AddWithValue("@DocKey", docKey);
          // COUNT(*) always returns an int, so the cast holds. Any line with TransferedQty above
          // zero means part of the document has moved already, and that rules out a full transfer.
          object transferedCountObj = cmdCheckItemPartialTransfer.ExecuteScalar();
          if(transferedCountObj != null) {
            transferedCount = (int)transferedCountObj;
          }

          if(transferedCount > 0) {
            throw new DocumentBeenPartialTransferWhenFullTransferException(dataRow["DocNo"].ToString());
          }
        }

        return dt;
      } catch(SqlException ex) {
        DataError.HandleSqlException(ex);
        throw;
      } finally {
        cn.Close();
        cn.Dispose();
      }
    }

    /// <summary>
    /// Get the Document Full Transfer Detail Table.
    /// </summary>
    /// <param name="docKey">
    /// To indicate which document needed to full transfer
    /// </param>
    /// <returns>
    /// A <c>DataTable</c> contains the detail result.
    /// </returns>
    public DataTable GetFullTransferDetailTable(long docKey) {
      string sql;

      // Non-invoice documents add SalesCode and CashSalesCode to the lines, while invoices add
      // SalesReturnCode instead. Lines with a ParentDtlKey are left out, so only top-level lines
      // come back, in Seq order.
      if(myTransferFrom != TransferFrom.Invoice) {
        string docType = TransferFromToDocumentType(myTransferFrom);
        sql = string.Format("Select B.DocNo, B.DocKey, A.*, D.SalesCode, D.CashSalesCode From {0}DTL A" +
       " Left Outer Join Item C On (A.ItemCode = C.ItemCode) " +
       " Left Outer Join ItemGroup D ON (C.ItemGroup=D.ItemGroup), {0} B" +
       " Where A.DocKey = B.DocKey AND B.DocKey = ? AND ParentDtlKey IS NULL ORDER BY A.Seq", docType);
      } else {
        sql = "Select B.DocNo, B.DocKey, A.*, D.SalesReturnCode From IVDTL A" +
       " Left Outer Join Item C On (A.ItemCode = C.ItemCode) " +
       " Left Outer Join ItemGroup D ON (C.ItemGroup=D.ItemGroup), IV B" +
       " Where A.DocKey = B.DocKey AND B.DocKey = ? AND ParentDtlKey IS NULL ORDER BY A.Seq";
      }


      return myDBSetting.GetDataTable(sql, false, docKey);
    }

    protected CYDETOR.Data.DBSetting myDBSetting;
    protected DataTable myMasterDataTable;
    protected DataTable myDetailDataTable;

    protected TransferFrom myTransferFrom;

    protected const string LoadQTMasterSQL = "Select * From QT where DocNo = @DocNo";
    protected const string LoadSOMasterSQL = "Select * From SO where DocNo = @DocNo";
    protected const string LoadDOMasterSQL = "Select * From DO where DocNo = @DocNo";
    protected const string LoadIVMasterSQL = "Select * From IV where DocNo = @DocNo";
  }

  public class TransferHelperSQL : TransferHelper {

    /// <summary>
    /// Find and Returns a master table. 
    /// </summary>
    /// <param name="paramValue"> 
    /// The parameter specified the document number which user wants to find
    /// </param>
    /// <returns>
    /// Empty/ Bad data table will be return if the Find Value is not found in 
    /// database.<br></br>
    /// </returns>
    public override DataTable GetWantToTransferMasterDataTable(object paramValue) {
      SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
      try {
        cn.Open();
        SqlCommand cmd;
        //lookup the correct datatable to fill
        if(myTransferFrom == TransferFrom.Quotation) {
          cmd = new SqlCommand(LoadQTMasterSQL, cn);
        } else if(myTransferFrom == TransferFrom.SalesOrder) {
          cmd = new SqlCommand(LoadSOMasterSQL, cn);
        } else if(myTransferFrom == TransferFrom.DeliveryOrder) {
          cmd = new SqlCommand(LoadDOMasterSQL, cn);
        } else {
          // Any TransferFrom that is not QT, SO or DO reads from IV.
          cmd = new SqlCommand(LoadIVMasterSQL, cn);
        }

        cmd.Parameters.AddWithValue("@DocNo", paramValue);
        SqlDataAdapter da = new SqlDataAdapter(cmd);

        // The same table is reused across calls, so it is cleared first to keep rows from a
        // previous DocNo out of the result.
        myMasterDataTable.Clear();
        da.Fill(myMasterDataTable);
        // The key is set only on the first fill, which lets callers use Rows.Find by DocNo.
        if(myMasterDataTable.PrimaryKey.Length == 0) {
          myMasterDataTable.PrimaryKey = new DataColumn[] { myMasterDataTable.Columns["DocNo"] };
        }

        return myMasterDataTable;

      } catch(SqlException ex) {
        DataError.HandleSqlException(ex);
        throw;
      } finally {
        cn.Close();
        cn.Dispose();
      }
    }
  }
}
