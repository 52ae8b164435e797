/*
 * Mirrors a saved AP payment into three other stores: the cash book, the bank transaction list and
 * the creditor deposit balances. Each posting method reads the header row at index 0 of the
 * payment table and the payment detail rows of the same DataSet. Row states (Added, Modified,
 * Deleted) and Original row versions decide whether the linked records are deleted, cancelled,
 * uncancelled or rebuilt. PostCashBook writes the cash book key into the header row, and
 * PostBankTrans may write a bank charge key into a detail row, so posting also changes the
 * DataSet. UpdateDeposit turns detail changes into signed amount deltas per deposit document and
 * hands them to UpdateAPDeposit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.GL.CashBook;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// AP Payment Data Access
    /// </summary>
    public abstract partial class APPaymentDataAccess
    { 





        /// <summary>将AP Payment的数据保存至现金簿</summary>
        /// <param name="ds">包含AP Payment及明细的DataSet</param>
        /// <param name="userID">用户名</param>
        /// <param name="dbSetting">数据库设置</param>
        protected void PostCashBook(DataSet ds, string userID, DBSetting dbSetting)
        {

            // Only the first row is read, so the payment table is expected to hold a single header
            // row for the document being saved.
            DataRow drHeader = ds.Tables[APPAYMENT_TABLE].Rows[0];
            CashBookCommand command = CashBookCommand.Create(dbSetting);

            //被删像则删除相对的现金簿交易
            if (drHeader.RowState == DataRowState.Deleted)
            {
                // A deleted row's current values cannot be read, so the cash book key comes from
                // the Original version. If no cash book was ever created for this payment, nothing
                // is deleted.
                if (drHeader[CBKEY_COL, DataRowVersion.Original] != DBNull.Value)
                {
                    command.Delete(Convert.ToInt64(drHeader[CBKEY_COL, DataRowVersion.Original]));
                }
                return;
            }

            //被更新的作废不作费，相对处理现金簿交易的状态
            if (drHeader.RowState == DataRowState.Modified)
            {
                // Only a change of the cancel flag takes this path, and the cash book content is
                // then left unchanged by the return below. A modified header whose flag did not
                // change falls through and is rebuilt like any other edit.
                bool cancelled = Convert.TextToBoolean(drHeader[CANCELLED_COL]);
                bool cancelledOriginal = Convert.TextToBoolean(drHeader[CANCELLED_COL, DataRowVersion.Original]);
                if (cancelled != cancelledOriginal)
                {
                    if (cancelled)
                    {
                        command.CancelDocument(Convert.ToInt64(drHeader[CBKEY_COL]), userID);
                    }
                    else
                    {
                        command.UncancelDocument(Convert.ToInt64(drHeader[CBKEY_COL]), userID);
                    }
                    return;
                }
            }

            //添加或修改相对的现金簿交易
            DateTime docDate = Convert.ToDateTime(drHeader["DocDate"]);
            // Documents dated before the actual data start period get no cash book entry. An
            // existing one is deleted and its key is cleared on the header.
            if(docDate.CompareTo(this.ActualDataStartPeriod.Date)<0)
            {
                if (drHeader[CBKEY_COL] != DBNull.Value)
                {
                    command.Delete(Convert.ToInt64(drHeader[CBKEY_COL]));
                    drHeader[CBKEY_COL] = DBNull.Value; // For Save() after transaction

                }
                return;
            }

            //获取现金簿交易商业文件及明细
            CashBook cb = null;
            CashBookDetail detLeg1 = null;

            // Without a key, a new CashPayment document is created and its key is stored on the
            // header straight away. Otherwise the existing document is edited: detail 0 is reused
            // as the creditor leg, and all payment details are cleared so they can be re-added
            // from the current rows below.
            if (drHeader[CBKEY_COL] == DBNull.Value)
            {
                cb = command.AddNew(CashBookType.CashPayment);
                drHeader[CBKEY_COL] = cb.DocKey;
                detLeg1 = cb.AddDetail();
            }
            else
            {
                cb = command.Edit(Convert.ToInt64(drHeader[CBKEY_COL]));
                detLeg1 = cb.EditDetail(0);
                cb.ClearPaymentDetails();
            }
            // Automatic updating of the first payment amount is turned off; the leg amount is
            // instead set explicitly from cashFlow further down.
            cb.EnableAutoUpdateFirstPaymentAmount = false;

            // cashFlow sums every payment amount, and rChequeAmount sums the returned-cheque
            // subset; both end up on the creditor leg.
            decimal cashFlow = 0;
            decimal rChequeAmount = 0;

            // Maps each AP detail DtlKey to the DtlKey of the cash book payment detail created for
            // it, so that withholding tax rows can be attached to the right parent.
            Hashtable map = new Hashtable();

            //更新现金簿凭证付款方式明细
            foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    CashBookPaymentDetail cdDet = cb.AddPaymentDetail();

                    cdDet.PaymentMethod = dr[PAYMENTMETHOD_COL].ToString();
                    cdDet.PaymentBy = dr[PAYMENTBY_COL].ToString();
                    cdDet.ToBankRate = Convert.ToDecimal(dr[TOBANKRATE_COL]);
                    cdDet.ChequeNo = dr[CHEQUENO_COL].ToString();
                    cdDet.FloatDay = Convert.ToInt16(dr[FLOATDAY_COL]);
                    // The cash book amount is gross of withholding tax. For example, PaymentAmt
                    // 950 with WithholdingTax 50 gives 1000.
                    cdDet.PaymentAmount = Convert.ToDecimal(dr["PaymentAmt"]) + Convert.ToDecimal(dr["WithholdingTax"]);
                    cdDet.BankCharge = Convert.ToDecimal(dr[BANKCHARGE_COL]);
                    cdDet.IsReturnedCheque = Convert.TextToBoolean(dr[ISRCHQ_COL]);
                    cdDet.ReturnedChequeDate = Convert.ToDBDateTime(dr[RCHQDATE_COL]);

                    cdDet.BankChargeProjNo = Convert.ToDBString(dr[BANKCHARGEPROJNO_COL]);
                    cdDet.BankChargeDeptNo = Convert.ToDBString(dr[BANKCHARGEDEPTNO_COL]);
                    cdDet.BankChargeTaxType = Convert.ToDBString(dr[BANKCHARGETAXTYPE_COL]);
                    cdDet.BankChargeTaxRate = Convert.ToDecimal(dr[BANKCHARGETAXRATE_COL]);
                    cdDet.BankChargeTax = Convert.ToDecimal(dr[BANKCHARGETAX_COL]);
                    cdDet.BankChargeTaxRefNo = Convert.ToDBString(dr[BANKCHARGETAXREFNO_COL]);
                 
                    // If two detail rows share a DtlKey, only the first mapping is kept.
                    if (!map.Contains(dr["DtlKey"]))
                    {
                        map.Add(dr["DtlKey"], cdDet.DtlKey);
                    }

                    if (cdDet.IsReturnedCheque)
                    { 
                        rChequeAmount += cdDet.PaymentAmount;
                    }
                    cashFlow += cdDet.PaymentAmount;
                }
            }

            
            // Withholding tax rows whose DtlKey has no entry in the map are skipped, so each added
            // row hangs under a payment detail created above.
            foreach (DataRow dr in ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].Rows)
            {
                if (dr.RowState != DataRowState.Deleted && map.Contains(dr["DtlKey"]))
                {
                    long parentDtlKey = (long)map[dr["DtlKey"]];
                    var PPDDtl = cb.AddWithholdingTaxDocDtl(parentDtlKey );
                    PPDDtl.PaymentAmt = Convert.ToDecimal(dr["PaymentAmt"]);
                    PPDDtl.WithholdingTaxCode = Convert.ToDBString(dr[WTCODE_COL]);
                    PPDDtl.WithholdingTaxRate = Convert.ToDecimal(dr[WTRATE_COL]);
                    PPDDtl.WithholdingTax = Convert.ToDecimal(dr["WithholdingTax"]);
                }
            }

            // The creditor leg posts to the creditor code as its account number.
            detLeg1.AccNo = drHeader["CreditorCode"].ToString();
            detLeg1.Description = drHeader[DESCRIPTION_COL].ToString();
            detLeg1.ProjNo = Convert.ToDBString(drHeader["ProjNo"]);
            detLeg1.DeptNo = Convert.ToDBString(drHeader["DeptNo"]);
            detLeg1.ToAccountRate = Convert.ToDecimal(drHeader[TOCREDITORRATE_COL]);
            // For example, details of 1000 and 500, where the 500 is a returned cheque, give
            // Amount 1500 and RCHQAmount 500.
            detLeg1.Amount = cashFlow;
            detLeg1.RCHQAmount = rChequeAmount;
            detLeg1.TaxType = DBNull.Value;

            cb.GLTrxID = Convert.ToDBInt64(drHeader[GLTRXID_COL]);
            cb.DocNo = drHeader["DocNo"].ToString();
            cb.DocDate = System.Convert.ToDateTime(drHeader["DocDate"]);
            cb.CurrencyCode = drHeader[CURRENCYCODE_COL].ToString();
            cb.CurrencyRate = Convert.ToDecimal(drHeader[TOHOMERATE_COL]);
            cb.DealWith = GetCreditorCompanyName(drHeader["CreditorCode"].ToString());

            string drDescription = drHeader[DESCRIPTION_COL].ToString();
            // An empty description is stored as DBNull rather than as an empty string.
            if (drDescription.Length > 0)
            {
                cb.Description = drDescription;
            }
            else
            {
                cb.Description = DBNull.Value;
            }

            // Source type "PP" together with the payment DocKey links the cash book document back
            // to this payment; PostBankTrans uses the same pair.
            cb.SourceType = "PP";
            cb.SourceKey = Convert.ToInt64(drHeader["DocKey"]);
            cb.Note = drHeader[NOTE_COL].ToString();
            cb.DocNo2 = drHeader[DOCNO2_COL].ToString();

            //保存对应现金簿交易凭证
            cb.Save(userID);
        }

        /// <summary>
        /// 依AP Payment付款方式明细的预支款凭证代号及金额更新预支款
        /// </summary>
        /// <param name="ds">包含AP Payment及明细的DataSet</param>
        /// <param name="dbSetting">数据库设置</param>
        /// <param name="cancel">是否作废</param>
        /// <param name="uncancel">是否取消作废</param>
        protected void UpdateDeposit(DataSet ds, DBSetting dbSetting, bool cancel, bool uncancel)
        {
            // creditor stays null when the header is deleted, because a deleted row's current
            // values cannot be read.
            string creditor = null;
            DataRow hrD = ds.Tables[APPAYMENT_TABLE].Rows[0];
            if (hrD.RowState != DataRowState.Deleted)
            {
                creditor = hrD["CreditorCode"].ToString();
            }

            //建立需调拨的预支款凭证及金额列表
            DataTable data = new DataTable();
            // Each row is a deposit DocKey with a signed amount to transfer. Rows with the same
            // key are not merged here; UpdateAPDeposit receives them as they are.
            data.Columns.Add("DocKey", typeof(long));
            data.Columns.Add("TransferedAmt", typeof(decimal));

            //加入已付款作废的预支款和金额
            if (cancel)
            {
                // Cancelling reverses every deposit use. For example, a detail paying 300 from
                // deposit 12 adds (12, -300).
                foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        object key = dr[DEPOSITDOCKEY_COL];
                        if (key != DBNull.Value)
                        {
                            decimal nTransferedAmt = -Convert.ToDecimal(dr["PaymentAmt"]);
                            DataRow nRow = data.NewRow();
                            nRow[0] = key;
                            nRow[1] = nTransferedAmt;
                            data.Rows.Add(nRow);
                        }
                    }
                }
            }

            //加入已付款取消作废的预支款及金额
            if (uncancel)
            {
                // Uncancelling re-applies every deposit use with a positive amount.
                foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        object key = dr[DEPOSITDOCKEY_COL];
                        if (key != DBNull.Value)
                        {
                            decimal nTransferedAmt = Convert.ToDecimal(dr["PaymentAmt"]);
                            DataRow nRow = data.NewRow();
                            nRow[0] = key;
                            nRow[1] = nTransferedAmt;
                            data.Rows.Add(nRow);
                        }
                    }
                }
            }

            //加入付款明细记录的预支款或金额变动情况(包含被删付款明细记录)、统计出预支款代号对应金额
            foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
            {
                // A deleted detail gives back its original amount to its original deposit.
                if (dr.RowState == DataRowState.Deleted)
                {
                    object key = dr[DEPOSITDOCKEY_COL, DataRowVersion.Original];
                    if (key != DBNull.Value)
                    {
                        DataRow row = data.NewRow();
                        row[0] = key;
                        row[1] = -Convert.ToDecimal(dr["PaymentAmt", DataRowVersion.Original]);
                        data.Rows.Add(row);
                    }
                }
                else if (dr.RowState == DataRowState.Added)
                {
                    // A new detail takes its full amount from its deposit.
                    object key = dr[DEPOSITDOCKEY_COL];
                    if (key != DBNull.Value)
                    {
                        DataRow row = data.NewRow();
                        row[0] = key;
                        row[1] = Convert.ToDecimal(dr["PaymentAmt"]);
                        data.Rows.Add(row);
                    }
                }
                else if (dr.RowState == DataRowState.Modified)
                {
                    // When the deposit key is unchanged, one net row is written. For example, 100
                    // changed to 120 on deposit 5 gives (5, +20). When the key changes from 5 to
                    // 7, the code writes (5, -100) and (7, +120).
                    object oKey = dr[DEPOSITDOCKEY_COL, DataRowVersion.Original];
                    object nKey = dr[DEPOSITDOCKEY_COL];
                    if (oKey != DBNull.Value)
                    {
                        decimal transferedAmt = -Convert.ToDecimal(dr["PaymentAmt", DataRowVersion.Original]);
                        if (oKey.Equals(nKey))
                        {
                            transferedAmt += Convert.ToDecimal(dr["PaymentAmt"]);
                            // Clearing nKey stops the same deposit from also receiving the full
                            // new amount below.
                            nKey = DBNull.Value;
                        }
                        // A zero net change, for example when only other columns were edited, adds
                        // no row.
                        if (transferedAmt != 0)
                        {
                            DataRow row = data.NewRow();
                            row[0] = oKey;
                            row[1] = transferedAmt;
                            data.Rows.Add(row);
                        }
                    }
                    if (nKey != DBNull.Value)
                    {
                        DataRow row = data.NewRow();
                        row[0] = nKey;
                        row[1] = Convert.ToDecimal(dr["PaymentAmt"]);
                        data.Rows.Add(row);
                    }
                }
            }

            //更新以调拨的预支款金额
            if (data.Rows.Count > 0)
            {
                // UpdateAPDeposit is called only when at least one delta was collected.
                UpdateAPDeposit(data, creditor, dbSetting);
            }
        }

        /// <summary>依AP Payment付款方式明细建立银行交易</summary>
        /// <param name="ds">包含AP Payment及明细的DataSet</param>
        /// <param name="dbSetting">数据库设置</param>
        protected void PostBankTrans(DataSet ds, DBSetting dbSetting)
        {
            // Source type "PP" together with the payment DocKey identifies every bank transaction
            // belonging to this payment.
            string sourceType = "PP";

            DataRow drMaster = ds.Tables[APPAYMENT_TABLE].Rows[0];
            BankTransCommand com = BankTransCommand.Create(dbSetting);

            //不符年度关账需求不做交易修改
            if (this.YearEndClosing)
            {
                // During year end closing, if any existing bank transaction for this payment has
                // no statement date, or a statement date after the year end date, the method
                // returns and leaves the bank transactions as they are. The DocKey of a deleted
                // header is read through its Original version so that it can be looked up.
                DataTable table = dbSetting.GetDataTable("SELECT BankStatementDate FROM BankTrans WHERE SourceType=? AND SourceKey=?", false
                                                    , sourceType, drMaster["DocKey", drMaster.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                // If the payment has no bank transactions yet, the loop does nothing and posting
                // continues.
                foreach (DataRow r in table.Rows)
                {
                    if (r[0] == DBNull.Value)
                    {
                        return;
                    }
                    if ((DateTime)r[0] > this.YearEndDate)
                    {
                        return;
                    }
                }
            }
            //删除交易
            if (drMaster.RowState == DataRowState.Deleted)
            {
                // Removes all of this payment's bank transactions, using the DocKey from the
                // Original version of the deleted header.
                com.Remove(sourceType, Convert.ToInt64(drMaster["DocKey", DataRowVersion.Original]));
                return;
            }
            //作废
            if (drMaster.RowState == DataRowState.Modified)
            {
                bool nCancelled = Convert.TextToBoolean(drMaster[CANCELLED_COL]);
                bool oCancelled = Convert.TextToBoolean(drMaster[CANCELLED_COL, DataRowVersion.Original]);
                // Only a change into the cancelled state removes the transactions here. An
                // uncancel falls through and the transactions are rebuilt.
                if ((nCancelled != oCancelled) && nCancelled)
                {
                    com.Remove(sourceType, Convert.ToInt64(drMaster["DocKey"]));
                    return;
                }
            }
            //作废
            if (Convert.TextToBoolean(drMaster[CANCELLED_COL]))
            {
                // A header that stays cancelled through an edit also has its transactions removed,
                // so a cancelled payment keeps none.
                com.Remove(sourceType, Convert.ToInt64(drMaster["DocKey"]));
                return;
            }

            //已结账资料不可变
            DateTime docDate = Convert.ToDateTime(drMaster["DocDate"]);
            // When the document date is before the actual data start period, payment and bank
            // charge transactions are not posted; returned cheque transactions are checked
            // separately below.
            bool postDetails = docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;
            // Collects all transactions for this payment; they are handed to the command in one
            // call at the end.
            BankTrans bankTransResult = new BankTrans(dbSetting, sourceType, Convert.ToInt64(drMaster["DocKey"]));

            DateTime docDateTime = System.Convert.ToDateTime(drMaster["DocDate"]);
            DataTable paymentMethodsTable = GetPaymentMethodData();
            bool allLocal = true;
            DataRow lastDetail = null;
            // Scans backward, so the first qualifying row met is the last non-deleted,
            // non-returned-cheque detail in table order. The scan stops at the first such row
            // whose payment method currency is not the local currency, and allLocal is then false.
            for (int i = ds.Tables[APPAYMENTDTL_TABLE].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = ds.Tables[APPAYMENTDTL_TABLE].Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (!Convert.TextToBoolean(dr[ISRCHQ_COL]))
                    {   
                        if (lastDetail == null)
                        {
                            lastDetail = dr;
                        }
                        DataRow methodRow = paymentMethodsTable.Rows.Find(dr[PAYMENTMETHOD_COL]);
                        if (methodRow[CURRENCYCODE_COL].ToString() != myGeneralSetting.LocalCurrencyCode)
                        {
                            allLocal = false;
                            break;
                        }
                    }
                }
            }
            decimal totalAmtFrom = 0;
            foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (!Convert.TextToBoolean(dr[ISRCHQ_COL]))
                    {
                        totalAmtFrom += Convert.ToDecimal(dr["PaymentAmt"]);
                    }
                }
            }
            // The remainder starts at the header's local payment amount. When every method is
            // local, each non-returned-cheque row is capped by what remains, and the last such row
            // takes the whole remainder, so rounding differences end up on that row.
            decimal remainding = Convert.ToDecimal(drMaster["LocalPaymentAmt"]);
            foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    DataRow methodRow = paymentMethodsTable.Rows.Find(dr[PAYMENTMETHOD_COL].ToString());
                    // Converts to bank currency and rounds. For example, 100 at rate 1.5 gives
                    // 150.
                    decimal amount = myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr["PaymentAmt"]) * Convert.ToDecimal(dr[TOBANKRATE_COL]));
                    if ((allLocal && !Convert.TextToBoolean(dr[ISRCHQ_COL])))
                    {
                        // The row's withholding tax, at the same rate, is taken from the remainder
                        // first. For example, with LocalPaymentAmt 1000, row one 600 and the last
                        // row 350 plus tax 50: row one posts 600, 400 remains, the tax leaves 350,
                        // and the last row posts 350.
                        remainding -= Convert.ToDecimal(dr["WithholdingTax"]) * Convert.ToDecimal(dr[TOBANKRATE_COL]);

                        if (amount > remainding || (object)dr == (object)lastDetail)
                        {
                            // For example, if the last row rounds to 40.01 while 40.00 remains, it
                            // posts 40.00.
                            amount = remainding;
                        }
                        remainding -= amount;
                    }

                    // Keeps the amount before any merged bank charge, so that a returned cheque
                    // reverses only the payment itself.
                    decimal bankAmount = amount;

                    //已结账资料不可变
                    if (postDetails)
                    {
                        decimal bankCharge = Convert.ToDecimal(dr[BANKCHARGE_COL]);
                        string bankChargeTaxType = dr[BANKCHARGETAXTYPE_COL].ToString();
                        decimal bankChargeTax = Convert.ToDecimal(dr[BANKCHARGETAX_COL]);
                        // The bank charge tax is added only when a tax type is set and the tax is
                        // positive.
                        if (bankChargeTaxType.Length > 0 && bankChargeTax > 0)
                        {
                            bankCharge += bankChargeTax;
                        }
                        // With merging on, the charge is folded into the payment transaction;
                        // otherwise it gets a transaction of its own below.
                        if (Convert.TextToBoolean(methodRow["MergeBankChargeTrans"]))
                        {
                            if (bankCharge > 0)
                            {
                                amount += bankCharge;
                            }
                        }

                        // Negative because the money leaves the bank account; the transaction is
                        // keyed by the detail DtlKey.
                        bankTransResult.Add(Convert.ToInt64(dr["DtlKey"]), drMaster["DocNo"].ToString(), docDateTime, methodRow["BankAccount"].ToString(), dr[CHEQUENO_COL].ToString(),
                            Convert.ToInt16(dr[FLOATDAY_COL]), GetCreditorCompanyName(drMaster["CreditorCode"].ToString()), -amount);

                      

                        if (!Convert.TextToBoolean(methodRow["MergeBankChargeTrans"]))
                        {
                            if (bankCharge > 0)
                            {
                                // The separate bank charge transaction needs its own key. It is
                                // drawn once from the global unique key registry and stored on the
                                // detail row, so later postings reuse it.
                                if (dr["BankChargeDtlKey"] == DBNull.Value)
                                {
                                    dr["BankChargeDtlKey"] = CYDETOR.Data.DBRegistry.Create(dbSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                }
                      
                                bankTransResult.Add(Convert.ToInt64(dr["BankChargeDtlKey"]), drMaster["DocNo"].ToString(), docDateTime, methodRow["BankAccount"].ToString(), dr[CHEQUENO_COL].ToString(),
                                    Convert.ToInt16(dr[FLOATDAY_COL]), Localizer.GetString(APPaymentString.BankCharges), -bankCharge);
                            }
                        }
                    }
                    // A returned cheque adds a positive transaction (money coming back) dated on
                    // the returned cheque date, with float days 0. Its key is the negated DtlKey,
                    // which keeps it apart from the payment transaction of the same detail. It is
                    // skipped if that date is before the actual data start period, whatever
                    // postDetails is.
                    if (Convert.TextToBoolean(dr[ISRCHQ_COL]))
                    {
                        DateTime rChqDate = Convert.ToDateTime(dr[RCHQDATE_COL]);
                        if (rChqDate >= this.ActualDataStartPeriod.Date)
                        {
                            bankTransResult.Add(-Convert.ToInt64(dr["DtlKey"]), drMaster["DocNo"].ToString(), rChqDate, methodRow["BankAccount"].ToString(), dr[CHEQUENO_COL].ToString(),
                                 (short)0, GetCreditorCompanyName(drMaster["CreditorCode"].ToString()), bankAmount);
                        }
                    }
                }
            }
            // Hands every collected transaction to the bank transaction command in one call.
            com.Add(bankTransResult);
        }

        /// <summary>
        /// Maps a UDF field type to an audit trail column type by fixed comparisons: Currency,
        /// Date, Float and Int each have a case, and every other UDF type falls back to String.
        /// </summary>
        private CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType GetType(CYDETOR.TelroNex.UDF.UDFType type)
        {
            if (type == UDF.UDFType.Currency)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency;
            }
            else if (type == UDF.UDFType.Date)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.DateTime;
            }
            else if (type == UDF.UDFType.Float)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Integer;
            }
            else if (type == UDF.UDFType.Int)
            {
                return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean;
            }
            return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String;
        }
    }
}
