/*
 * Renames master codes in a SQL Server database and supplies the checks and lists a caller needs
 * before a rename. The Query methods report whether a code exists. The Is methods compare an old
 * and a new record for compatibility, and the Get methods load the rows a code carries. Each
 * Change method opens a transaction on the inherited myDBSetting, runs one bsp_Change stored
 * procedure, reads back its @ID output, writes an audit-trail entry and commits, in that order.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using System.Data.SqlClient;


namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Every member overrides ChangeCode and reaches the database through the inherited
    /// myDBSetting. The class keeps no state of its own, so calls are independent, and each Change
    /// method opens its own transaction.
    /// </summary>
    public class ChangeCodeSql : ChangeCode
    {
        /// <summary>
        /// Returns true only when the Registry row with RegID 65000 exists and its RegValue
        /// converts to true through TextToBoolean. A missing row gives a null scalar, which skips
        /// the conversion and returns false.
        /// </summary>
        public override bool IsPosSyncEnable()
        {
            object obj;
            obj = myDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65000");
            if (obj != null)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(obj))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns one row per pairing of a Sync entry with a SyncDtl row flagged ISHQ = 'T'.
        /// Because of the inner join, a Sync with no flagged detail row drops out, and one with
        /// several flagged rows appears several times.
        /// </summary>
        public override DataTable GetSyncTable()
        {
            // The correlated subquery takes MIN of LastFinishSyncTime over every SyncDTL row of
            // the sync key, not only the flagged one, so the column holds the oldest finish time
            // across all detail rows. MIN ignores NULLs and gives NULL only when no detail row has
            // a time.
            string sql = "SELECT A.SyncKey, A.Name, A.Description, B.Terminal, B.ServerName, B.LoginUser, B.UseDefaultPwd, B.LoginEncryptPassword, B.DBName, (SELECT MIN(C.LastFinishSyncTime) FROM SyncDTL C WHERE C.SyncKey = A.SyncKey) AS LastAllOutletSuccessedSync " +
                "FROM Sync A INNER JOIN SyncDtl B ON A.SyncKey = B.SyncKey AND B.ISHQ = 'T' ";
           
            return myDBSetting.GetDataTable(sql, false);
        }

        /// <summary>
        /// Checks that every UOM of the old item exists on the new item at the same rate; extra
        /// UOMs on the new item do not matter. Example: old PCS 1 and BOX 12 against new PCS 1, BOX
        /// 12 and CTN 144 gives true, while against new PCS 1 and BOX 10 it returns false at BOX.
        /// </summary>
        public override bool IsOldItemUOMInNewItem(string oldItemCode, string newItemCode)
        {
            DataTable dtOld = myDBSetting.GetDataTable("SELECT UOM, Rate FROM ItemUOM WHERE ItemCode=@ItemCode ORDER BY UOM", false, new SqlParameter("@ItemCode", oldItemCode));
            DataTable dtNew = myDBSetting.GetDataTable("SELECT UOM, Rate FROM ItemUOM WHERE ItemCode=@ItemCode ORDER BY UOM", false, new SqlParameter("@ItemCode", newItemCode));
            // A null table from either load gives false without comparing anything. An old item
            // with no UOM rows skips the loop and gives true.
            if (dtOld == null || dtNew == null)
            {
                return false;
            }
            foreach (DataRow rowOld in dtOld.Rows)
            {
                // The UOM text goes through StringHelper.ToSingleQuoteString before it is placed
                // inside the quoted DataTable.Select filter. The filter runs in memory over the
                // rows already loaded for the new item.
                DataRow[] rows = dtNew.Select(string.Format("UOM = '{0}'",
                    StringHelper.ToSingleQuoteString(rowOld["UOM"].ToString())));
                if (rows.Length == 0)
                {
                    return false;
                }
                // Only the first matching row is compared. Both rates are converted to decimal, so
                // equal values compare equal whatever numeric type the column returns.
                if (CYDETOR.Data.Convert.ToDecimal(rowOld["Rate"]) != CYDETOR.Data.Convert.ToDecimal(rows[0]["Rate"]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Two accounts count as the same section only when AccType, SpecialAccType and
        /// CurrencyCode all match. If either account number is missing from GLMast,
        /// GetFirstDataRow's null result gives false.
        /// </summary>
        public override bool IsSameAccountSection(string oldAccNo, string newAccNo)
        {
            DataRow rowOld = myDBSetting.GetFirstDataRow("SELECT AccType, SpecialAccType, CurrencyCode FROM GLMast WHERE AccNo=@AccNo",
                new SqlParameter("@AccNo", oldAccNo));
            DataRow rowNew = myDBSetting.GetFirstDataRow("SELECT AccType, SpecialAccType, CurrencyCode FROM GLMast WHERE AccNo=@AccNo",
                new SqlParameter("@AccNo", newAccNo));
            if (rowOld == null || rowNew == null)
            {
                return false;
            }
            // The values are compared as strings. ToString on a DBNull gives an empty string, so
            // NULL in both rows matches, and NULL against an empty string also matches.
            return (rowOld["AccType"].ToString() == rowNew["AccType"].ToString()
                && rowOld["SpecialAccType"].ToString() == rowNew["SpecialAccType"].ToString()
                && rowOld["CurrencyCode"].ToString() == rowNew["CurrencyCode"].ToString());
        }

        /// <summary>
        /// These loaders use a ? placeholder paired with a plain argument to GetDataTable, not a
        /// SqlParameter, and the ORDER BY gives a stable listing by UOM.
        /// </summary>
        public override DataTable GetItemUOM(string itemCode)
        {
            return myDBSetting.GetDataTable (
                "SELECT UOM, Rate FROM ItemUOM WHERE ItemCode = ? ORDER BY UOM", false, itemCode);
        }

        /// <summary>
        /// Selects every ItemBatch column, so callers receive whatever columns the table holds,
        /// sorted by BatchNo.
        /// </summary>
        public override DataTable GetItemBatch(string itemCode)
        {
            return myDBSetting.GetDataTable(
                "SELECT * FROM ItemBatch WHERE ItemCode = ? ORDER BY BatchNo", false, itemCode);
        }

        /// <summary>
        /// Only the branches stored under accNo are returned, sorted by BranchCode.
        /// </summary>
        public override DataTable GetBranch(string accNo)
        {
            return myDBSetting.GetDataTable(
                "SELECT BranchCode, BranchName FROM Branch WHERE AccNo = ? ORDER BY BranchCode", false, accNo);
        }

        #region Query .. methods

        /// <summary>
        /// Each existence check unboxes the COUNT(*) scalar as int, which is the type SQL Server
        /// returns for COUNT, and gives true for any count above zero. The code travels as a
        /// parameter rather than inside the SQL text.
        /// </summary>
        public override bool QueryItemCodeExist(string itemCode)
        {
            return ((int) myDBSetting.ExecuteScalar("SELECT COUNT(*) From Item WHERE ItemCode = @ItemCode",
                new SqlParameter("@ItemCode", itemCode)) > 0);
        }

        /// <summary>
        /// Both the item code and the UOM must match, so a UOM held by another item does not count.
        /// </summary>
        public override bool QueryItemUOMExist(string itemCode, string uom)
        {
            return ((int) myDBSetting.ExecuteScalar("SELECT COUNT(*) From ItemUOM WHERE ItemCode = @ItemCode AND UOM = @UOM",
                new SqlParameter("@ItemCode", itemCode),
                new SqlParameter("@UOM", uom)) > 0);
        }

        /// <summary>
        /// Batch numbers are checked per item, so the same BatchNo under another item gives false
        /// here.
        /// </summary>
        public override bool QueryItemBatchExist(string itemCode, string batchNo)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From ItemBatch WHERE ItemCode = @ItemCode AND BatchNo = @BatchNo",
                new SqlParameter("@ItemCode", itemCode),
                new SqlParameter("@BatchNo", batchNo)) > 0);
        }

        /// <summary>
        /// A single parameter match on MemberNo; any count above zero means the member number is
        /// taken.
        /// </summary>
        public override bool QueryMemberNoExist(string memberNo)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Member WHERE MemberNo = @MemberNo",
                new SqlParameter("@MemberNo", memberNo)) > 0);
        }

        /// <summary>
        /// Branch codes are scoped to an account, so the same BranchCode under a different AccNo
        /// does not count.
        /// </summary>
        public override bool QueryBranchExist(string accNo, string branchCode)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Branch WHERE AccNo = @AccNo AND BranchCode = @BranchCode",
                new SqlParameter("@AccNo", accNo),
                new SqlParameter("@BranchCode", branchCode)) > 0);
        }

        /// <summary>
        /// Looks for accNo as the account's own number in GLMAST.
        /// </summary>
        public override bool QueryAccNoExist(string accNo)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GLMAST WHERE AccNo=@AccNo",
                new SqlParameter("@AccNo", accNo)) > 0);
        }

        /// <summary>
        /// Matches ParentAccNo, not AccNo. The result is true when at least one account names accNo
        /// as its parent, that is when accNo has child accounts, and false for an existing account
        /// that has none.
        /// </summary>
        public override bool QueryParentAccNoExist(string accNo)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GLMAST WHERE ParentAccNo=@AccNo",
                new SqlParameter("@AccNo", accNo)) > 0);
        }

        /// <summary>
        /// The TaxType table is keyed by a column of the same name.
        /// </summary>
        public override bool QueryTaxTypeExist(string taxType)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = @TaxType",
                new SqlParameter("@TaxType", taxType)) > 0);
        }

        /// <summary>
        /// Checks the Tariff table's TariffCode column.
        /// </summary>
        public override bool QueryTariffCodeExist(string tariffCode)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Tariff WHERE TariffCode = @TariffCode",
                new SqlParameter("@TariffCode", tariffCode)) > 0);
        }

        /// <summary>
        /// Checks the WithholdingTax table's WithholdingTaxCode column.
        /// </summary>
        public override bool QueryWithholdingTaxCodeExist(string withholdingTaxCode)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From WithholdingTax WHERE WithholdingTaxCode = @WithholdingTaxCode",
                new SqlParameter("@WithholdingTaxCode", withholdingTaxCode)) > 0);
        }

        /// <summary>
        /// The currency argument is matched against the CurrencyCode column.
        /// </summary>
        public override bool QueryCurrencyExist(string currency)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Currency WHERE CurrencyCode = @CurrencyCode",
                new SqlParameter("@CurrencyCode", currency)) > 0);
        }

        /// <summary>
        /// Checks the Project table's ProjNo column.
        /// </summary>
        public override bool QueryProjNoExist(string projNo)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Project WHERE ProjNo = @ProjNo",
                new SqlParameter("@ProjNo", projNo)) > 0);
        }

        /// <summary>
        /// Checks the Dept table's DeptNo column.
        /// </summary>
        public override bool QueryDeptNoExist(string deptNo)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Dept WHERE DeptNo = @DeptNo",
                new SqlParameter("@DeptNo", deptNo)) > 0);
        }

        /// <summary>
        /// Checks the Users table's UserID column.
        /// </summary>
        public override bool QueryUserIDExist(string userID)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Users WHERE UserID = @UserID",
                new SqlParameter("@UserID", userID)) > 0);
        }

        /// <summary>
        /// The Location table's key column is also named Location, and locationID is matched
        /// against it.
        /// </summary>
        public override bool QueryLocationExist(string locationID)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From Location WHERE Location = @Location",
                new SqlParameter("@Location", locationID)) > 0);
        }

        public override bool QuerySalesAgentExist(string agent)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From SalesAgent WHERE SalesAgent = @Agent",
                new SqlParameter("@Agent", agent)) > 0);
        }

        public override bool QueryPurchaseAgentExist(string agent)
        {
            // Purchase agents are checked only against the PurchaseAgent table, independent of the
            // sales agent check above.
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From PurchaseAgent WHERE PurchaseAgent = @Agent",
                new SqlParameter("@Agent", agent)) > 0);
        }

        /// <summary>
        /// Checks the PaymentMethod table's column of the same name.
        /// </summary>
        public override bool QueryPaymentMethodExist(string paymentMethod)
        {
            return ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From PaymentMethod WHERE PaymentMethod = @PaymentMethod",
                new SqlParameter("@PaymentMethod", paymentMethod)) > 0);
        }

        /// <summary>
        /// Three fixed codes return true at once without reading TaxType. Any other code is true
        /// only when its TaxType row has a non-empty IRASTaxCode. Example: a row whose IRASTaxCode
        /// is "AB" gives length 2 and true, while a missing row or a NULL column gives false.
        /// </summary>
        public override bool QueryGSTTaxCodeExist(string taxCode)
        {
            if (taxCode == "IM-GDS" || taxCode == "IM-SVC" || taxCode == "IS-ATMS")
            {
                return true;
            }

            // Starts empty, so a null scalar leaves the length at 0.
            string iRaseTaxCode = String.Empty;

            object obj = myDBSetting.ExecuteScalar("SELECT IRASTaxCode From TaxType WHERE TaxType = @TaxType",
                new SqlParameter("@TaxType", taxCode));
            // A NULL column comes back as DBNull rather than null, and its ToString is empty, so
            // it also ends as false.
            if (obj != null)
            {
                iRaseTaxCode = obj.ToString();
            }

            return iRaseTaxCode.Length > 0;
        }

        #endregion

        #region ChangeCode .. methods

        /// <summary>
        /// Posts an audit-trail entry keyed by the item's DocKey, found by ItemCode on the
        /// DBSetting the caller passes; in the Change methods that is the open transaction. If no
        /// Item row matches, docKey stays -1 and the entry is still posted.
        /// </summary>
        static void ItemPostToAuditTrail(string itemCode, DBSetting dbSetting, string description, string message)
        {
            long docKey = -1;
            object obj = dbSetting.ExecuteScalar("SELECT DocKey FROM Item WHERE ItemCode = ?", itemCode);
            if (obj != null)
            {
                // The unboxing cast needs the scalar to be a boxed long, which means a bigint
                // DocKey column. A boxed int or decimal would throw InvalidCastException here.
                docKey = (long)obj;
            }
            PostToAuditTrail(dbSetting, "", docKey, description, message);
        }

        /// <summary>
        /// Returns true only after the commit. A failing procedure, lookup or post surfaces as an
        /// exception, never as false, so callers must catch exceptions rather than test the result.
        /// </summary>
        public override bool ChangeItemCode(string oldItemCode, string newItemCode, ref long id)
        {
            // StartTransaction returns a separate DBSetting bound to the transaction. Every step
            // below uses that instance, not myDBSetting, so all of them belong to the same unit of
            // work.
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeItemCode");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldItemCode", oldItemCode);
                sqlCmd.Parameters.AddWithValue("@NewItemCode", newItemCode);
                // @ID is declared as a bigint Output parameter so the procedure can hand back a
                // value that can be read once ExecuteNonQuery returns.
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                // id is assigned before the audit post, so it already holds the procedure's value
                // if a later step throws.
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeItemCode, oldItemCode, newItemCode);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeItemCodeAuditTrailMsg, oldItemCode, newItemCode);
                // The DocKey lookup uses newItemCode and runs after the procedure on the same
                // transaction. If no Item row carries that code at this point, the entry gets key
                // -1.
                ItemPostToAuditTrail(newItemCode, DBSetting, description, message);

                // Commit is the last statement in the using block, so the procedure's changes and
                // the audit entry are committed together. If anything before it throws, Commit is
                // not reached and the block disposes the uncommitted transaction.
                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// A UOM belongs to one item, so itemCode goes to the procedure alongside both UOM codes.
        /// The audit lookup keys on itemCode, which this change does not alter.
        /// </summary>
        public override bool ChangeItemUOM(string itemCode, string oldUOM, string newUOM, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeItemUOM");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                sqlCmd.Parameters.AddWithValue("@OldItemUOM", oldUOM);
                sqlCmd.Parameters.AddWithValue("@NewItemUOM", newUOM);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                // The two resource strings take their arguments in different orders: the
                // description gets old, new and item, while the message gets item, old and new.
                // Each order must match the placeholders of its own string.
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeUOMCode, oldUOM, newUOM, itemCode);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeUOMCodeAuditTrailMsg, itemCode, oldUOM, newUOM);
                ItemPostToAuditTrail(itemCode, DBSetting, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Follows the same path as the UOM change, with batch numbers scoped to itemCode.
        /// </summary>
        public override bool ChangeItemBatch(string itemCode, string oldBatchNo, string newBatchNo, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeItemBatch");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                sqlCmd.Parameters.AddWithValue("@OldItemBatch", oldBatchNo);
                sqlCmd.Parameters.AddWithValue("@NewItemBatch", newBatchNo);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                // As with UOMs, the description puts the item code last and the message puts it
                // first.
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeBatchCode, oldBatchNo, newBatchNo, itemCode);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeBatchCodeAuditTrailMsg, itemCode, oldBatchNo, newBatchNo);
                ItemPostToAuditTrail(itemCode, DBSetting, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// From here on the codes are not item records, so no DocKey is looked up and the audit
        /// entry is posted with key 0 instead of -1.
        /// </summary>
        public override bool ChangeMemberNo(string oldMemberNo, string newMemberNo, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeMemberNo");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldMemberNo", oldMemberNo);
                sqlCmd.Parameters.AddWithValue("@NewMemberNo", newMemberNo);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeMemberNo, oldMemberNo, newMemberNo);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeMemberNoAuditTrailMsg, oldMemberNo, newMemberNo);
                // The empty string and the 0 key are passed the same way by every non-item change
                // below.
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Branch codes are scoped to accNo, which is passed to the procedure and placed in both
        /// audit strings.
        /// </summary>
        public override bool ChangeBranch(string accNo, string oldBranchCode, string newBranchCode, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeBranch");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@AccNo", accNo);
                sqlCmd.Parameters.AddWithValue("@OldBranchCode", oldBranchCode);
                sqlCmd.Parameters.AddWithValue("@NewBranchCode", newBranchCode);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                // The description ends with the account number, and the message starts with it.
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeBranchCode, oldBranchCode, newBranchCode, accNo);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeBranchCodeAuditTrailMsg, accNo, oldBranchCode, newBranchCode);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames an account number through bsp_ChangeAccNo; IsSameAccountSection and
        /// QueryParentAccNoExist above are the checks offered for accounts.
        /// </summary>
        public override bool ChangeAccNo(string oldAccNo, string newAccNo, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeAccNo");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldAccNo", oldAccNo);
                sqlCmd.Parameters.AddWithValue("@NewAccNo", newAccNo);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                // The description and message use differently named resource ids
                // (ChangeAccountCode and ChangeAccCodeAuditTrailMsg), so both must exist in
                // ChangeCodeStringId.
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeAccountCode, oldAccNo, newAccNo);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeAccCodeAuditTrailMsg, oldAccNo, newAccNo);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a tax type through bsp_ChangeTaxType, passing the old and new values as its two
        /// input parameters.
        /// </summary>
        public override bool ChangeTaxType(string oldTaxType, string newTaxType, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeTaxType");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldTaxType", oldTaxType);
                sqlCmd.Parameters.AddWithValue("@NewTaxType", newTaxType);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeTaxTypeCode, oldTaxType, newTaxType);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeTaxTypeCodeAuditTrailMsg, oldTaxType, newTaxType);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a withholding tax code; the parameter names match the WithholdingTaxCode column
        /// used by QueryWithholdingTaxCodeExist.
        /// </summary>
        public override bool ChangeWithholdingTaxCode(string oldWithholdingTaxCode, string newWithholdingTaxCode, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeWithholdingTaxCode");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldWithholdingTaxCode", oldWithholdingTaxCode);
                sqlCmd.Parameters.AddWithValue("@NewWithholdingTaxCode", newWithholdingTaxCode);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeWithholdingTaxCode, oldWithholdingTaxCode, newWithholdingTaxCode);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeWithholdingTaxCodeAuditTrailMsg, oldWithholdingTaxCode, newWithholdingTaxCode);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a tariff code everywhere through the database's bsp_ChangeTariffCode procedure,
        /// as the other codes go through their bsp_Change procedures.
        /// </summary>
        public override bool ChangeTariffCode(string oldTariffCode, string newTariffCode, ref long id)
        {
            // The transaction is opened per call, so two tariff renames run as separate units of
            // work.
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeTariffCode");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldTariffCode", oldTariffCode);
                sqlCmd.Parameters.AddWithValue("@NewTariffCode", newTariffCode);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                // Read here, the output value is also the one returned through id when the method
                // completes.
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeTariffCode, oldTariffCode, newTariffCode);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeTariffCodeAuditTrailMsg, oldTariffCode, newTariffCode);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        public override bool ChangeCurrency(string oldCurrency, string newCurrency, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeCurrency");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldCurrencyCode", oldCurrency);
                sqlCmd.Parameters.AddWithValue("@NewCurrencyCode", newCurrency);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeCurrencyCode, oldCurrency, newCurrency);
                // The audit message id uses the short form ChangeCurrCodeAuditTrailMsg, unlike the
                // description id ChangeCurrencyCode.
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeCurrCodeAuditTrailMsg, oldCurrency, newCurrency);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a project number; the audit ids use the longer ChangeProjectCode for the
        /// description and ChangeProjCodeAuditTrailMsg for the message.
        /// </summary>
        public override bool ChangeProjNo(string oldProjNo, string newProjNo, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeProjNo");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldProjNo", oldProjNo);
                sqlCmd.Parameters.AddWithValue("@NewProjNo", newProjNo);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeProjectCode, oldProjNo, newProjNo);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeProjCodeAuditTrailMsg, oldProjNo, newProjNo);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a department number; as with projects, the description id spells out
        /// ChangeDepartmentCode while the message id abbreviates it.
        /// </summary>
        public override bool ChangeDeptNo(string oldDeptNo, string newDeptNo, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeDeptNo");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldDeptNo", oldDeptNo);
                sqlCmd.Parameters.AddWithValue("@NewDeptNo", newDeptNo);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeDepartmentCode, oldDeptNo, newDeptNo);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeDeptCodeAuditTrailMsg, oldDeptNo, newDeptNo);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a user ID through bsp_ChangeUserID, with the same transaction, output, audit and
        /// commit order as the other changes.
        /// </summary>
        public override bool ChangeUserID(string oldUserID, string newUserID, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeUserID");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldUserID", oldUserID);
                sqlCmd.Parameters.AddWithValue("@NewUserID", newUserID);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeUserIDCode, oldUserID, newUserID);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeUserIDCodeAuditTrailMsg, oldUserID, newUserID);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        public override bool ChangeLocation(string oldLocationID, string newLocationID, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeLocation");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldLocation", oldLocationID);
                sqlCmd.Parameters.AddWithValue("@NewLocation", newLocationID);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeLocationCode, oldLocationID, newLocationID);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeLocationCodeAuditTrailMsg, oldLocationID, newLocationID);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        public override bool ChangeSalesAgent(string oldAgent, string newAgent, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangeSalesAgent");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldAgent", oldAgent);
                sqlCmd.Parameters.AddWithValue("@NewAgent", newAgent);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangeSalesAgentCode, oldAgent, newAgent);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangeSalesAgentCodeAuditTrailMsg, oldAgent, newAgent);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Uses bsp_ChangePurchaseAgent, so only purchase agent references are handled by this
        /// call.
        /// </summary>
        public override bool ChangePurchaseAgent(string oldAgent, string newAgent, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangePurchaseAgent");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldAgent", oldAgent);
                sqlCmd.Parameters.AddWithValue("@NewAgent", newAgent);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangePurchaseAgentCode, oldAgent, newAgent);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangePurchaseAgentCodeAuditTrailMsg, oldAgent, newAgent);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        /// <summary>
        /// Renames a payment method; like every Change method here, it returns true only when no
        /// step threw before the commit.
        /// </summary>
        public override bool ChangePaymentMethod(string oldPaymentMethod, string newPaymentMethod, ref long id)
        {
            using (DBSetting DBSetting = myDBSetting.StartTransaction(1800))
            {
                SqlCommand sqlCmd = DBSetting.CreateCommand("bsp_ChangePaymentMethod");
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.AddWithValue("@OldPaymentMethod", oldPaymentMethod);
                sqlCmd.Parameters.AddWithValue("@NewPaymentMethod", newPaymentMethod);
                sqlCmd.Parameters.Add("@ID", SqlDbType.BigInt).Direction = ParameterDirection.Output;

                sqlCmd.ExecuteNonQuery();
                id = CYDETOR.Data.Convert.ToInt64(sqlCmd.Parameters["@ID"].Value);
                string description = Localizer.GetString((Enum)ChangeCodeStringId.ChangePaymentMethodCode, oldPaymentMethod, newPaymentMethod);
                string message = Localizer.GetString((Enum)ChangeCodeStringId.ChangePaymentMethodCodeAuditTrailMsg, oldPaymentMethod, newPaymentMethod);
                PostToAuditTrail(DBSetting, "", 0, description, message);

                DBSetting.Commit();
            }
            return true;
        }

        #endregion
    }
}
