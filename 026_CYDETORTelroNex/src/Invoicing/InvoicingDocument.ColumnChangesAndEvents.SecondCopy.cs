/*
 * Handles two jobs for invoicing documents: claiming and voiding tax document numbers when a
 * document is saved, and reacting to column changes on the master, detail and package detail
 * tables. SaveTaxDocumentNo binds a number row in TaxDocNoDtl to the document and can move the
 * NextNumber counter in TaxDocNo. On edit it voids or restores numbers as the cancel state
 * changes. The three ColumnChanged handlers compare the changed column name, ignoring case, and
 * cascade recalculations through shared fields and helper methods. Where a handler writes back
 * into the column being handled, DisableColumnChanged and EnableColumnChanged bracket the write,
 * and each handler ends by calling a virtual hook that derived types override.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
	#region InvoicingDocument
	/// <summary>
	/// Base class for handling document processing
	/// </summary>
	public abstract partial class InvoicingDocument : CYDETOR.TelroNex.Document.IImportExport, IDisposable
	{
        #region Save / Edit Before Save Tax Doc No
        /// <summary>
        /// Call during save with the document's DataSet and the DBSetting used for the save. The
        /// tax number is claimed only if some detail row carries a tax type. Edits then void or
        /// restore the tax number rows as the document's Cancelled state changes.
        /// </summary>
        public void SaveTaxDocumentNo(DataSet newDS, Action action, string docType, CYDETOR.Data.DBSetting newDBSetting)
        {
            // have_taxtype records whether any detail row that is not deleted has a TaxType.
            // generateDocNo stays 0 unless a new number is generated, and 0 means the parent
            // counter is left alone.
            bool have_taxtype = false;
            int generateDocNo = 0;
            // The master table must hold at least one row, because only row 0 is read. A table
            // with no rows throws at this index.
            DataRow masterRow = newDS.Tables[MasterTableName].Rows[0];
            foreach (DataRow detailRow in newDS.Tables[DetailTableName].Rows)
            {
                // Deleted rows are skipped before any field is read, because reading the current
                // value of a deleted DataRow throws. The loop stops at the first row found with a
                // tax type.
                if (detailRow.RowState != DataRowState.Deleted && detailRow["TaxType"] != DBNull.Value)
                {
                    have_taxtype = true;
                    break;
                }
            }

            if (have_taxtype)
            {
                // "<<New>>" is the placeholder for a tax number not yet assigned, so a number is
                // generated only while the placeholder is still there. A document that already has
                // a real number keeps it.
                if (masterRow["TaxDocNo"].ToString() == "<<New>>")
                {
                    // GenerateDefaultTaxDocNo gets the master row. A nonzero return is written as
                    // NextNumber on the parent TaxDocNo row further down.
                    generateDocNo = this.GenerateDefaultTaxDocNo(newDBSetting, masterRow);
                }
            }
            else
            {
                // With no taxed detail rows the document needs no tax number, so the field goes
                // back to the placeholder. A number the document held before is not voided here,
                // except through the Edit branch below.
                masterRow.BeginEdit();
                masterRow["TaxDocNo"] = "<<New>>";
                masterRow.EndEdit();
            }

            // The number is claimed only when CheckValidTaxDocNo accepts the master row for this
            // action. Otherwise the database is not touched here.
            if (CheckValidTaxDocNo(masterRow,action))
            {
                // The UPDLOCK and ROWLOCK table hints make SQL Server take a row-level update lock
                // on the matching number row as it is read. Another session asking for the same
                // lock on that row waits rather than reading it for update at the same time.
                SqlDataAdapter uda = new SqlDataAdapter(newDBSetting.CreateCommand(
                    "SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", new object[] { masterRow["TaxDocNo"].ToString() }));
                DataTable utb = new DataTable();
                uda.Fill(utb);
                // Exactly one TaxDocNoDtl row is expected per number. If none matches, Rows[0]
                // throws before anything is written.
                DataRow taxdocno_dtl_row = utb.Rows[0];
                // Any non-null UseInDocKey counts as already used, and Void "T" marks a cancelled
                // number. In both cases ErrorTaxDocumentNumberException is thrown and nothing is
                // updated.
                if (taxdocno_dtl_row["UseInDocKey"] != DBNull.Value || taxdocno_dtl_row["Void"].ToString() == "T")
                    throw new ErrorTaxDocumentNumberException();
                taxdocno_dtl_row.BeginEdit();
                taxdocno_dtl_row["UseInDocType"] = docType;
                // These three fields bind the number to this document. The Edit branch below later
                // reads UseInDocKey back and compares it with DocKey.
                taxdocno_dtl_row["UseInDocKey"] = masterRow["DocKey"];
                taxdocno_dtl_row["UseInDocNo"] = masterRow["DocNo"];
                taxdocno_dtl_row.EndEdit();
                // Creating a SqlCommandBuilder on the adapter registers it to generate the UPDATE
                // command from the SELECT. Without it, Update has no command for the modified row
                // and fails.
                new SqlCommandBuilder(uda);
                uda.Update(utb);

                // The parent TaxDocNo row is found through the TaxDocNoKey of the number just
                // claimed, and it is locked the same way.
                SqlDataAdapter uda2 = new SqlDataAdapter(newDBSetting.CreateCommand("SELECT * FROM TaxDocNo WITH (UPDLOCK, ROWLOCK) WHERE TaxDocNoKey=?",
                    new object[] { taxdocno_dtl_row["TaxDocNoKey"] }));
                DataTable utb2 = new DataTable();
                uda2.Fill(utb2);
                // Only a freshly generated number moves the counter. For example, a return of 1043
                // sets NextNumber to 1043. When generateDocNo is 0 the table is unchanged, and
                // Update sends nothing.
                if (generateDocNo != 0)
                {
                    DataRow taxDocRow = utb2.Rows[0];
                    taxDocRow.BeginEdit();
                    taxDocRow["NextNumber"] = generateDocNo;
                    taxDocRow.EndEdit();
                }
                new SqlCommandBuilder(uda2);
                uda2.Update(utb2);
            }

            // Only edits can change Cancelled or replace an earlier number, so only edits compare
            // the Original and Current versions of the master row. Three cases are checked:
            // neither version cancelled, cancelled to not cancelled, and not cancelled to
            // cancelled.
            if (action == CYDETOR.TelroNex.Invoicing.Action.Edit)
            {
                object oldTaxDocNo = null;
                object switchVoid = null;
                if (masterRow["Cancelled"].ToString() == "F" && masterRow["Cancelled", DataRowVersion.Original].ToString() == "F")
                {
                    // Case of a number being replaced while the document stays uncancelled. For
                    // example, an original 1001 and a current 1002 void 1001. An empty original or
                    // the placeholder means there is nothing to release.
                    if (masterRow["TaxDocNo", DataRowVersion.Original].ToString().Length > 0 && masterRow["TaxDocNo", DataRowVersion.Original].ToString() != "<<New>>"
                        && masterRow["TaxDocNo", DataRowVersion.Original].ToString() != masterRow["TaxDocNo"].ToString())
                    {
                        oldTaxDocNo = masterRow["TaxDocNo", DataRowVersion.Original];
                        switchVoid = "T";
                    }
                }
                else if (masterRow["Cancelled", DataRowVersion.Original].ToString() == "T" && masterRow["Cancelled"].ToString() == "F")
                {
                    // Uncancelling is allowed only when the current number still belongs to this
                    // DocKey and is marked Void "T". A missing row or any other owner throws
                    // UnableUncancelException.
                    if (masterRow["TaxDocNo"].ToString().Length > 0 && masterRow["TaxDocNo"].ToString() != "<<New>>")
                    {
                        DataRow taxDocRow = newDBSetting.GetFirstDataRow(@"SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?", new object[] { masterRow["TaxDocNo"] });
                        if (taxDocRow != null)
                        {
                            if (taxDocRow["UseInDocKey"].ToString() == masterRow["DocKey"].ToString() && taxDocRow["Void"].ToString() == "T")
                            {
                                oldTaxDocNo = masterRow["TaxDocNo"];
                                switchVoid = "F";
                            }
                            else
                                throw new UnableUncancelException();
                        }
                        else
                            throw new UnableUncancelException();
                    }
                }
                else if (masterRow["Cancelled", DataRowVersion.Original].ToString() == "F" && masterRow["Cancelled"].ToString() == "T")
                {
                    // Cancelling is the mirror case. The number must belong to this DocKey and
                    // have Void "F", and it is then voided. A missing row or a mismatch throws
                    // UnableCancelException.
                    if (masterRow["TaxDocNo"].ToString().Length > 0 && masterRow["TaxDocNo"].ToString() != "<<New>>")
                    {
                        DataRow taxDocRow = newDBSetting.GetFirstDataRow(@"SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?", new object[] { masterRow["TaxDocNo"] });
                        if (taxDocRow != null)
                        {
                            if (taxDocRow["UseInDocKey"].ToString() == masterRow["DocKey"].ToString() && taxDocRow["Void"].ToString() == "F")
                            {
                                oldTaxDocNo = masterRow["TaxDocNo"];
                                switchVoid = "T";
                            }
                            else
                                throw new UnableCancelException();
                        }
                        else
                            throw new UnableCancelException();
                    }
                }

                // oldTaxDocNo is set only by one of the three cases above. switchVoid holds "T" or
                // "F", and it is written with the same locked read and command builder pattern as
                // the claim.
                if (oldTaxDocNo != null)
                {
                    SqlDataAdapter uda = new SqlDataAdapter(newDBSetting.CreateCommand(
                        "SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", new object[] { oldTaxDocNo.ToString() }));
                    DataTable utb = new DataTable();
                    uda.Fill(utb);
                    DataRow taxdocno_dtl_row = utb.Rows[0];
                    taxdocno_dtl_row.BeginEdit();
                    taxdocno_dtl_row["Void"] = switchVoid;
                    taxdocno_dtl_row.EndEdit();
                    new SqlCommandBuilder(uda);
                    uda.Update(utb);
                }
            }
        }

        /// <summary>
        /// Voids a number directly, with no check of which document it belongs to. Empty text and
        /// the placeholder are ignored. Passing null throws at the Length check.
        /// </summary>
        public void RemoveTaxDocumentNo(string taxDocNo, CYDETOR.Data.DBSetting newDBSetting)
        {
            if (taxDocNo.Length > 0 && taxDocNo != "<<New>>")
            {
                newDBSetting.ExecuteNonQuery("UPDATE TaxDocNoDtl SET Void = 'T' WHERE Number=?", new object[] { taxDocNo });
            }
        }
        #endregion
        #region MasterColumnChanged
        /// <summary>
        /// Reacts to a changed master column. An else-if chain handles the named columns, then a
        /// separate loop handles the footer columns, and the hook RunMasterColumnChangedEvent
        /// always runs last.
        /// </summary>
        protected virtual void MasterColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            #region Change Account No
            // The account column name comes from GetMasterAccountColumnName, so derived documents
            // decide which column counts as the account.
            if (string.Compare(e.Column.ColumnName, this.GetMasterAccountColumnName(), true) == 0)
            {
                string localAccNo = (string)this.GetMasterAccountNo();
                this.MasterAccountNoChanged(localAccNo);
                // FOC quantities are recomputed for every row that mydvDetail shows, so the view's
                // filter decides which detail rows are included.
                for (int i = 0; i < this.mydvDetail.Count; i++)
                {
                    DataRow row = this.mydvDetail[i].Row;
                    this.myCommonCommand.CalculateFOCQty(localAccNo, row);                    
                }

                ReloadInquiryUserControl();
            }
            #endregion
            #region Change Currency Code/Date
            else if (string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 || string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                // SetCurrencyRate runs for both CurrencyCode and DocDate changes. A new date can
                // call for a different rate, just as a new currency can.
                this.SetCurrencyRate();

                if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
                {
                    if (this.myCommonCommand.UseTaxType)
                    {
                        // When the new date does not allow tax types, TaxType is cleared on every
                        // valid detail row and its package rows. myIsClearTaxType records this so
                        // a later date that allows them again can offer to restore them.
                        if (!IsAllowRunTaxType)
                        {
                            foreach (DataRow row in GetValidDetailRows())
                            {
                                foreach (DataRow packageRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"])))
                                {
                                    packageRow["TaxType"] = DBNull.Value;
                                    packageRow.EndEdit();
                                }

                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }

                            myIsClearTaxType = true;
                        }
                        else if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
                        {
                            // After a clear, tax codes are reapplied only if the user confirms. If
                            // only myIsGSTZeroRateCrossDate is set, they are reapplied without
                            // asking. Both flags are reset whatever the answer, so declining does
                            // not ask again on the next date change.
                            if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || !myIsClearTaxType)
                            {
                                UpdateAllDetailTaxType(myIsClearTaxType);
                            }

                            myIsClearTaxType = false;
                            myIsGSTZeroRateCrossDate = false;
                        }
                    }

                    // A new DocDate resets DocDate2 and TaxDate to null, on tables that have those
                    // columns, so those dates are entered again relative to the new date.
                    if (e.Row.Table.Columns.Contains("DocDate2"))
                    {
                        e.Row["DocDate2"] = DBNull.Value;
                        e.Row.EndEdit();
                    }

                    if (e.Row.Table.Columns.Contains("TaxDate"))
                    {
                        e.Row["TaxDate"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                }

                // When the document currency equals the tax base currency, local tax adjustments
                // are cleared on detail and package rows. Only rows that hold a value are written.
                if (string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 && this.myCommonCommand.UseTaxType && this.myCommonCommand.TaxBaseCurrencyCode == (string)this.CurrencyCode)
                {
                    foreach (DataRow row in GetValidDetailRows())
                    {
                        foreach (DataRow packageRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"])))
                        {
                            if (packageRow["LocalTaxAdjustment"] != DBNull.Value)
                            {
                                packageRow["LocalTaxAdjustment"] = DBNull.Value;
                                packageRow.EndEdit();
                            }
                        }
                        if (row["LocalTaxAdjustment"] != DBNull.Value)
                        {
                            row["LocalTaxAdjustment"] = DBNull.Value;
                            row.EndEdit();
                        }
                    }
                }
            }
            #endregion
            #region Change currency rate
            else if (string.Compare(e.Column.ColumnName, "CurrencyRate", true) == 0)
            {
                bool p = true;
                // When the tax base currency is the local currency, ToTaxCurrencyRate mirrors
                // CurrencyRate. For example, a rate of 4.2 already equal to 4.2 is not written,
                // and p stays true.
                if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode && !e.Row["ToTaxCurrencyRate"].Equals(e.Row[e.Column]))
                {
                    e.Row["ToTaxCurrencyRate"] = e.Row[e.Column];
                    e.Row.EndEdit();
                    // After ToTaxCurrencyRate is written, CalcNetTotal is skipped here. This
                    // leaves the net total to the ToTaxCurrencyRate branch of this handler when
                    // that change is raised.
                    p = false;
                }

                if (p)
                {
                    this.CalcNetTotal();
                }
            }
            #endregion
            #region Change ToTaxCurrencyRate
            else if (string.Compare(e.Column.ColumnName, "ToTaxCurrencyRate", true) == 0)
            {
                this.CalcNetTotal();
            }
            #endregion
            #region Change Branch
            else if (string.Compare(e.Column.ColumnName, "BranchCode", true) == 0)
            {
                this.ApplyBranch(e.Row);
                this.ReloadInquiryUserControl();
            }
            #endregion
            #region Change Master Location
            else if (string.Compare(e.Column.ColumnName, this.GetMasterLocationColumnName(), true) == 0)
            {
                // The question is asked only if there are detail rows. Answering no leaves every
                // detail Location as it was. DetailColumnChanged copies a detail Location on to
                // that row's package rows.
                if (this.DetailCount > 0 && this.GetUserConfirmation("Do you want to update all detail location to new location?", true))
                {
                    string masterlocation = (string)GetMasterLocation();
                    foreach (DataRow row in this.GetValidDetailRows())
                    {
                        row["Location"] = masterlocation;
                        row.EndEdit();
                    }
                }
            }
            #endregion
            #region Change CalcDiscountOnUnitPrice
            else if (string.Compare(e.Column.ColumnName, "CalcDiscountOnUnitPrice", true) == 0)
            {
                // The subtotal is recalculated only when IsModified reports changes.
                if (IsModified())
                {
                    this.RecalculateSubTotal();
                }
            }
            #endregion
            #region Change InclusiveTax/IsRoundAdj/RoundingMethod
            else if (string.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0 || string.Compare(e.Column.ColumnName, "IsRoundAdj", true) == 0 || string.Compare(e.Column.ColumnName, "RoundingMethod", true) == 0)
            {
                this.CalcNetTotal();
            }
            #endregion
            #region Change DocDate2
            else if (string.Compare(e.Column.ColumnName, "DocDate2", true) == 0)
            {
                if (e.Row.Table.Columns.Contains("DocDate2"))
                {
                    // p is true when DocDate falls on or after the date of the fiscal year's
                    // ActualDataStartPeriod. DateTime.CompareTo compares full values, so the time
                    // of day counts.
                    bool p = (Convert.ToDateTime(e.Row["DocDate"])).CompareTo(this.myCommonCommand.FiscalYear.ActualDataStartPeriod.Date) >= 0;

                    //validate DocDate2
                    if (e.Row["DocDate2"] != DBNull.Value)
                    {
                        // DocDate2 is cleared if DocDate is before the data start, or if it equals
                        // DocDate. For example, both set to the same day leaves DocDate2 null.
                        // This write is not followed by EndEdit.
                        if (!p || (Convert.ToDateTime(e.Row["DocDate"])).CompareTo(Convert.ToDateTime(e.Row["DocDate2"])) == 0)
                        {
                            e.Row["DocDate2"] = DBNull.Value;
                        }
                    }
                }
            }
            #endregion
            #region Change TaxDate
            else if (string.Compare(e.Column.ColumnName, "TaxDate", true) == 0 && this.myCommonCommand.UseTaxType)
            {
                if (e.Row.Table.Columns.Contains("TaxDate") && e.Row["TaxDate"] != DBNull.Value)
                {
                    // A TaxDate equal to DocDate adds nothing, so it is cleared. This branch runs
                    // only when UseTaxType is on.
                    if ((Convert.ToDateTime(e.Row["DocDate"])).CompareTo(Convert.ToDateTime(e.Row["TaxDate"])) == 0)
                    {
                        e.Row["TaxDate"] = DBNull.Value;
                    }
                }

                // This is the same clear and restore logic as the DocDate branch, minus the
                // myIsGSTZeroRateCrossDate flag. Here the flag is reset before the question is
                // asked, and UpdateAllDetailTaxType is called with no argument.
                if (!IsAllowRunTaxType)
                {
                    foreach (DataRow row in this.GetValidDetailRows())
                    {
                        foreach (DataRow packageRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"])))
                        {
                            packageRow["TaxType"] = DBNull.Value;
                            packageRow.EndEdit();
                        }

                        row["TaxType"] = DBNull.Value;
                        row.EndEdit();
                    }

                    myIsClearTaxType = true;
                }
                else if (myIsClearTaxType)
                {
                    myIsClearTaxType = false;

                    if (ConfirmApplyDefaultTaxCode())
                    {
                        UpdateAllDetailTaxType();
                    }
                }
            }
            #endregion
            #region Change Footer1-3TaxType, Footer1-3TaxRate, Footer1-3Amt
            // Builds the column names Footer1 to Footer3 for each of the four fields. The first
            // footer whose column matches is handled, then the loop breaks. A column matching no
            // footer passes through all three without effect.
            for (int i = 1; i <= 3; i++)
            {
                string footerParam = string.Format("Footer{0}Param", i);
                string footerTaxType = string.Format("Footer{0}TaxType", i);
                string footerTaxRate = string.Format("Footer{0}TaxRate", i);
                string footerAmt = string.Format("Footer{0}Amt", i);

                if (string.Compare(e.Column.ColumnName, footerTaxType, true) == 0)
                {
                    // A tax type not found by GetTaxTypeRate leaves the rate null instead of
                    // failing the edit. An empty type also gives a null rate.
                    if (e.Row[footerTaxType].ToString().Length > 0)
                    {
                        try
                        {
                            e.Row[footerTaxRate] = this.myTaxType.GetTaxTypeRate(e.Row[footerTaxType].ToString());
                        }
                        catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
                        {
                            e.Row[footerTaxRate] = DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Row[footerTaxRate] = DBNull.Value;
                    }
                    e.Row.EndEdit();
                    break;
                }
                else if (string.Compare(e.Column.ColumnName, footerParam, true) == 0 || string.Compare(e.Column.ColumnName, footerTaxRate, true) == 0 || string.Compare(e.Column.ColumnName, footerAmt, true) == 0)
                {
                    if (string.Compare(e.Column.ColumnName, footerTaxRate, true) == 0)
                    {
                        // This branch writes the same TaxRate column it reacts to.
                        // DisableColumnChanged stops that write from re-entering this handler, and
                        // the finally block turns handling back on even if the database read
                        // throws.
                        this.DisableColumnChanged();
                        try
                        {
                            if (e.Row[footerTaxType] == DBNull.Value)
                            {
                                e.Row[footerTaxRate] = DBNull.Value;
                                e.Row.EndEdit();
                            }
                            else
                            {
                                if (e.Row[footerTaxType].ToString().Length > 0)
                                {
                                    // A tax type flagged IsZeroRate forces the rate to 0, whatever
                                    // was typed. Other types keep the entered rate.
                                    if (Convert.TextToBoolean(this.myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", new object[] { e.Row[footerTaxType].ToString() })))
                                    {
                                        e.Row[footerTaxRate] = 0;
                                        e.Row.EndEdit();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            this.EnableColumnChanged();
                        }
                    }
                    // Changes to the footer parameter, rate or amount all feed the net total, so
                    // it is recomputed after any write above.
                    this.CalcNetTotal();
                    break;
                }
            }
            #endregion

            this.RunMasterColumnChangedEvent(e);
        }
        #endregion
        #region DetailColumnChanged
        /// <summary>
        /// The first group of if-statements runs on its own for each column. The ItemCode to
        /// DtlType chain then picks at most one branch. The package propagation blocks and the hook
        /// RunDetailColumnChangedEvent run after that.
        /// </summary>
        protected virtual void DetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            #region Discount
            if (string.Compare(e.Column.ColumnName, "Discount", true) == 0)
            {
                if (this.myAutoConvertDiscountToPercentage)
                {
                    string discountString = e.Row["Discount"].ToString();
                    // PutPercentage turns the discount text into its percentage form. The row is
                    // rewritten only when that text differs, with handling suppressed so the
                    // rewrite does not re-enter this handler. CalcSubTotal still runs for Discount
                    // further down.
                    string discountPercString = CommonFunction.PutPercentage(discountString);
                    if (discountString != discountPercString)
                    {
                        this.DisableColumnChanged();
                        try
                        {
                            e.Row["Discount"] = discountPercString;
                            e.Row.EndEdit();
                        }
                        finally
                        {
                            this.EnableColumnChanged();
                        }
                    }
                }
            }
            #endregion
            #region Qty
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // mydtPackageDetail is null when there is no package table, so this step is
                // skipped. Each package row's Qty is the detail Qty times its SubQty. For example,
                // a Qty of 3 and a SubQty of 2 give 6.
                if (this.mydtPackageDetail != null)
                {
                    decimal detailQty = Convert.ToDecimal(e.Row["Qty"]);
                    Array.ForEach(this.GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                    {
                        row["Qty"] = detailQty * Convert.ToDecimal(row["SubQty"]);
                    });
                }
            }
            #endregion
            #region Location
            if (string.Compare(e.Column.ColumnName, "Location", true) == 0)
            {
                if (this.mydtPackageDetail != null)
                {
                    // Location, ProjNo and DeptNo are copied unchanged from the detail row to each
                    // of its valid package rows, matched by DtlKey.
                    Array.ForEach(this.GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                    {
                        row["Location"] = e.Row["Location"];
                    });
                }
            }
            #endregion
            #region ProjNo
            if (string.Compare(e.Column.ColumnName, "ProjNo", true) == 0)
            {
                if (this.mydtPackageDetail != null)
                {
                    Array.ForEach(this.GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                    {
                        row["ProjNo"] = e.Row["ProjNo"];
                    });
                }
            }
            #endregion
            #region DeptNo
            if (string.Compare(e.Column.ColumnName, "DeptNo", true) == 0)
            {
                if (this.mydtPackageDetail != null)
                {
                    Array.ForEach(this.GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                    {
                        row["DeptNo"] = e.Row["DeptNo"];
                    });
                }
            }
            #endregion
            #region Change Account No
            if (string.Compare(e.Column.ColumnName, "DtlType", true) == 0 || string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                this.UpdateDetailAccountNo(e.Row);
            }
            #endregion
            #region Change SubTotal
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "Rate", true) == 0)
            {
                // Both Qty and Rate are rounded with RoundQuantity before multiplying, and the
                // product is rounded again. For example, a Qty of 2 and a Rate of 12 give a
                // SmallestQty of 24.
                decimal qty = this.myDecimalSetting.RoundQuantity(e.Row["Qty"]);
                decimal rate = this.myDecimalSetting.RoundQuantity(e.Row["Rate"]);
                e.Row["SmallestQty"] = this.myDecimalSetting.RoundQuantity(qty * rate);
                e.Row.EndEdit();
            }
            if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0 || string.Compare(e.Column.ColumnName, "FOCQty", true) == 0 || string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                this.CalcSmallestUnitPrice(e.Row);
            }

            if (string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0)
            {
                // The base IsSerialNumberSupported returns false, so this path is live only in
                // overrides. A DtlKey whose serial count differs from SmallestQty is queued once.
                // For example, 3 serials against a SmallestQty of 5 queue it.
                if (this.IsSerialNumberSupported())
                {
                    if (InvoicingHelper.HasSerialNo(myDBSetting, e.Row["ItemCode"].ToString()))
                    {
                        if ((decimal)GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != Convert.ToDecimal(e.Row["SmallestQty"]))
                        {
                            long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                            if (!this.myDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                            {
                                this.myDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                            }
                        }
                    }
                }
            }

            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // Rows with a negative quantity get their local total cost from
                // CalcNegativeQtyLocalTotalCost. Zero and positive quantities skip it.
                if (Convert.ToDecimal(e.Row["Qty"]) < decimal.Zero)
                {
                    this.CalcNegativeQtyLocalTotalCost(e.Row);
                }
            }
            #endregion
            #region Change UnitCost
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // byDtlType is true when ItemCode or UOM changed and false for a Qty change. It
                // tells ApplyAutoPrice what triggered the price update.
                bool byDtlType = (string.Compare(e.Column.ColumnName, "Qty", true) != 0);
                this.ApplyAutoPrice(e.Row, byDtlType);
            }
            #endregion
            #region GoodsReturn
            if (string.Compare(e.Column.ColumnName, "GoodsReturn", true) == 0)
            {
                this.GoodsReturnChanged_Detail(e.Row);
            }
            #endregion
            #region Reload Inquiry user control whenever ItemCode or UOM Changed
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                this.ReloadInquiryUserControl();
            }
            #endregion
            #region Change ItemCode
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // e.ProposedValue carries the ItemCode just set on the row.
                this.ItemCodeChanged_Detail(e.ProposedValue.ToString(), e.Row);
            }
            #endregion
            #region Change UOM
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                this.UOMChanged_Detail(e.Row);
            }
            #endregion
            #region Change UnitPrice/Qty/Discount
            else if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "Discount", true) == 0)
            {
                this.CalcSubTotal(e.Row);
            }
            #endregion
            #region Change SubTotal
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                // TaxableAmt always follows SubTotal. The unit price is derived back from SubTotal
                // only when that option is on and myPartialTransferCounter is zero or below.
                e.Row["TaxableAmt"] = e.Row["SubTotal"];
                e.Row.EndEdit();

                if (this.myCalculateUnitPriceFromSubTotal && this.myPartialTransferCounter <= 0)
                {
                    this.CalcUnitPrice(e.Row);
                }
            }
            #endregion
            #region Change SupplyPurchase
            else if (string.Compare(e.Column.ColumnName, "SupplyPurchase", true) == 0)
            {
                this.UpdateChangeItemDetailTaxType(e.Row["ItemCode"].ToString(), e.Row);
            }
            #endregion
            #region Change TaxType
            else if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                // This is the same lookup as for the footer tax types. An unknown or empty tax
                // type leaves TaxRate null.
                if (e.Row["TaxType"].ToString().Length > 0)
                {
                    try
                    {
                        e.Row["TaxRate"] = this.myTaxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                    }
                }
                else
                {
                    e.Row["TaxRate"] = DBNull.Value;
                }
                e.Row.EndEdit();
            }
            #endregion
            #region Change TaxRate/TaxAdjustment/LocalTaxAdjustment/TaxableAmt/AddToSubTotal/CalcByPercent
            else if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 || string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "TaxableAmt", true) == 0 || string.Compare(e.Column.ColumnName, "AddToSubTotal", true) == 0 || string.Compare(e.Column.ColumnName, "CalcByPercent", true) == 0)
            {
                // This is the same guarded rewrite as for the footer rates. A null TaxType forces
                // a null rate, and a zero-rate type forces 0. Every column in this branch then
                // recalculates the net total.
                if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0)
                {
                    this.DisableColumnChanged();
                    try
                    {
                        if (e.Row["TaxType"] == DBNull.Value)
                        {
                            e.Row["TaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else
                        {
                            if (e.Row["TaxType"].ToString().Length > 0)
                            {
                                if (Convert.TextToBoolean(this.myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", new object[] { e.Row["TaxType"].ToString() })))
                                {
                                    e.Row["TaxRate"] = 0;
                                    e.Row.EndEdit();
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.EnableColumnChanged();
                    }
                }
                this.CalcNetTotal();
            }
            #endregion
            #region Change Detail Type
            else if (string.Compare(e.Column.ColumnName, "DtlType", true) == 0)
            {
                string detailType = e.Row["DtlType"].ToString();
                // Only types S, D and V, or type N with a nonzero CalcByPercent, change the net
                // total. For example, N with CalcByPercent 0 skips the recalculation.
                if (detailType == "S" || detailType == "D" || detailType == "V" || (Convert.ToDecimal(e.Row["CalcByPercent"]) != decimal.Zero && detailType == "N"))
                    this.CalcNetTotal();
            }
            #endregion
            #region Update Package Tag Detail DiscountAmt
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "DiscountAmt", true) == 0 || string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                // A non-empty PackageDocKey marks a detail row tied to a package. A DiscountAmt
                // change updates its package rows through several of the blocks below.
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                {
                    this.UpdatePackageDetailDiscountAmt(e.Row);
                }
            }
            #endregion
            #region Change Package Tag Detail TaxableAmt and SubTotal
            if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0 || string.Compare(e.Column.ColumnName, "DiscountAmt", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                {
                    this.UpdatePackageDetailTaxableAmtAndSubTotal(e.Row);
                }
            }
            #endregion
            #region Change Package Tag Detail SubTotalExTax
            if (string.Compare(e.Column.ColumnName, "SubTotalExTax", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                {
                    this.UpdatePackageDetailSubTotalExTax(e.Row);
                }
            }
            #endregion
            #region Change Package Tag Detail LocalSubTotal
            if (string.Compare(e.Column.ColumnName, "LocalSubTotal", true) == 0 || string.Compare(e.Column.ColumnName, "DiscountAmt", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                {
                    this.UpdatePackageDetailLocalSubTotal(e.Row);
                }
            }
            #endregion
            #region Change SerialNoList
            if (string.Compare(e.Column.ColumnName, "SerialNoList", true) == 0)
            {
                // Serial number list changes are passed on only when serial numbers are supported
                // and the item has them.
                if (this.IsSerialNumberSupported())
                {
                    if (InvoicingHelper.HasSerialNo(myDBSetting, e.Row["ItemCode"].ToString()))
                    {
                        this.SerialNoListChanged_Detail(e.Row);
                    }
                }
            }
            #endregion

            this.RunDetailColumnChangedEvent(e);
        }
        #endregion
        #region PackageDetailColumnChanged
        /// <summary>
        /// Reacts to a change on a package detail row. The row's parent detail row is found through
        /// ParentDtlKey first, and without a parent nothing else runs, including the hook.
        /// </summary>
        protected virtual void PackageDetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            long parentDtlKey = Convert.ToInt64(e.Row["ParentDtlKey"]);
            // Rows.Find searches by the detail table's primary key. When Find gives null, a Select
            // on DtlKey is tried, but only if the first key column is not DtlKey or there is no
            // key at all.
            DataRow detailRow = this.mydtDetail.Rows.Find(parentDtlKey);
            bool firstCheckFunction = true;

            if (detailRow == null)
            {
                if (this.mydtDetail.PrimaryKey.Length > 0)
                {
                    if (this.mydtDetail.PrimaryKey[0] != this.mydtDetail.Columns["DtlKey"])
                    {
                        firstCheckFunction = false;
                    }
                }
                else
                {
                    firstCheckFunction = false;
                }

                if (!firstCheckFunction)
                {
                    DataRow[] rows = this.mydtDetail.Select("DtlKey=" + parentDtlKey);
                    if (rows.Length > 0)
                    {
                        detailRow = rows[0];
                    }
                }
            }
            if (detailRow == null)
            {
                return;
            }

            #region Change SubQty
            if (string.Compare(e.Column.ColumnName, "SubQty", true) == 0)
            {
                decimal packageSubQty = Convert.ToDecimal(e.Row["SubQty"]);
                // The package Qty is rebuilt from the parent Qty times the new SubQty. For
                // example, a parent Qty of 4 and a SubQty of 3 give 12.
                e.Row["Qty"] = Convert.ToDecimal(detailRow["Qty"]) * packageSubQty;
                e.Row.EndEdit();
            }
            #endregion Change SubQty
            #region Change SubQty or UnitPrice
            if (string.Compare(e.Column.ColumnName, "SubQty", true) == 0 || string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0)
            {
                // When the parent has a positive DiscountAmt, its discount is spread across the
                // package rows again whenever a SubQty or UnitPrice changes.
                if (Convert.ToDecimal(detailRow["DiscountAmt"]) > decimal.Zero)
                {
                    this.UpdatePackageDetailDiscountAmt(detailRow);
                }
            }
            #endregion Change SubQty or UnitPrice
            #region Change Account No
            if (string.Compare(e.Column.ColumnName, "DtlType", true) == 0 || string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                this.UpdateDetailAccountNo(e.Row);
            }
            #endregion
            #region Change SubTotal
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "Rate", true) == 0)
            {
                decimal qty = this.myDecimalSetting.RoundQuantity(e.Row["Qty"]);
                decimal rate = this.myDecimalSetting.RoundQuantity(e.Row["Rate"]);
                e.Row["SmallestQty"] = this.myDecimalSetting.RoundQuantity(qty * rate);
                e.Row.EndEdit();
            }
            if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0 || string.Compare(e.Column.ColumnName, "FOCQty", true) == 0 || string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                this.CalcSmallestUnitPrice(e.Row);
            }

            if (string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0)
            {
                if (this.IsSerialNumberSupported())
                {
                    if (InvoicingHelper.HasSerialNo(myDBSetting, e.Row["ItemCode"].ToString()))
                    {
                        if ((decimal)GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != Convert.ToDecimal(e.Row["SmallestQty"]))
                        {
                            long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                            // Package rows use their own queue,
                            // myPackageDtlKeyListForShowSerialNumberEntryForm, kept apart from the
                            // detail queue.
                            if (!this.myPackageDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                            {
                                this.myPackageDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                            }
                        }
                    }
                }
            }
            #endregion Change SmallestQty
            #region ParentDtlKey
            if (string.Compare(e.Column.ColumnName, "ParentDtlKey", true) == 0)
            {
                // When a package row moves to a new parent, it takes the Location, ProjNo and
                // DeptNo of that parent. Only Rows.Find is used here, so a parent it cannot find
                // copies nothing.
                DataRow pkgParentDetailRow = this.mydtDetail.Rows.Find(Convert.ToInt64(e.Row["ParentDtlKey"]));
                if (pkgParentDetailRow != null)
                {
                    e.Row["Location"] = pkgParentDetailRow["Location"];
                    e.Row["ProjNo"] = pkgParentDetailRow["ProjNo"];
                    e.Row["DeptNo"] = pkgParentDetailRow["DeptNo"];
                    e.Row.EndEdit();
                }
            }
            #endregion
            #region Change ItemCode/UOM/Qty
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // FOC quantity uses the master account number, which is the same rule
                // MasterColumnChanged applies to detail rows when the account changes.
                this.myCommonCommand.CalculateFOCQty((string)this.GetMasterAccountNo(), e.Row);
                if (Convert.ToDecimal(e.Row["Qty"]) < decimal.Zero)
                {
                    this.CalcNegativeQtyLocalTotalCost(e.Row);
                }
            }
            #endregion
            #region Change ItemCode
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                this.ItemCodeChanged_SubDetail(e.ProposedValue.ToString(), e.Row);
            }
            #endregion
            #region Change UOM
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                this.UOMChanged_SubDetail(e.Row);
            }
            #endregion
            #region Change UnitPrice
            else if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "SubQty", true) == 0)
            {
                // A changed package UnitPrice or SubQty feeds into the parent through
                // CalcItemPackageMasterUnitPrice, called with the parent's DtlKey.
                this.CalcItemPackageMasterUnitPrice(parentDtlKey);
            }
            #endregion
            #region Change SupplyPurchase
            else if (string.Compare(e.Column.ColumnName, "SupplyPurchase", true) == 0)
            {
                this.UpdateChangeItemDetailTaxType(e.Row["ItemCode"].ToString(), e.Row);
            }
            #endregion
            #region Change TaxType
            else if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                if (e.Row["TaxType"].ToString().Length > 0)
                {
                    try
                    {
                        e.Row["TaxRate"] = this.myTaxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                    }
                }
                else
                {
                    e.Row["TaxRate"] = DBNull.Value;
                }
                e.Row.EndEdit();
            }
            #endregion
            #region Change TaxRate/TaxAdjustment/LocalTaxAdjustment
            else if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 || string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "TaxableAmt", true) == 0)
            {
                // Unlike the detail handler, only a null TaxType is enforced here, with no
                // zero-rate lookup. The parent's taxable amount is recalculated before the net
                // total, so the total uses the updated parent.
                if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 && e.Row["TaxType"] == DBNull.Value)
                {
                    this.DisableColumnChanged();
                    try
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                    finally
                    {
                        this.EnableColumnChanged();
                    }
                }
                this.CalcItemPackageMasterTaxableAmt(parentDtlKey);
                this.CalcNetTotal();
            }
            #endregion

            this.RunPackageDetailColumnChangedEvent(e, detailRow);
        }
        #endregion
        #region Private Method for Fixed Content
        /// <summary>
        /// The base version does nothing. Derived documents override it for goods return changes.
        /// </summary>
        public virtual void GoodsReturnChanged_Detail(DataRow row)
        {
        }
        protected virtual void UpdateDetailAccountNo(DataRow row)
        {
        }
        protected virtual void CalcNegativeQtyLocalTotalCost(DataRow row)
        {
        }
        protected virtual void SerialNoListChanged_Detail(DataRow row)
        {
        }

        /// <summary>
        /// Returning false turns off every serial number branch in the handlers above until a
        /// derived type overrides it.
        /// </summary>
        protected virtual bool IsSerialNumberSupported()
        {
            return false;
        }

        protected virtual void ShowSerialNumberEntryForm(long dtlKey)
        { 
        }

        /// <summary>
        /// The base version reports 0 serial numbers for every DtlKey.
        /// </summary>
        public virtual long GetSerialNumberCount(long dtlKey)
        {
            return 0;
        }

        #region Events
        /// <summary>
        /// Runs after the built-in master handling. The base version does nothing.
        /// </summary>
        protected virtual void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {           
        }

        /// <summary>
        /// The base version allows every edit by returning true.
        /// </summary>
        protected internal virtual bool RunBeforeEditEvent()
        {
            return true;
        }

        protected virtual void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
        }

        protected virtual void RunNewDetailEvent(DataRow row)
        {
        }

        /// <summary>
        /// The base version allows every new detail row by returning true.
        /// </summary>
        protected virtual bool RunBeforeNewDetailEvent()
        {
            return true;
        }

        #endregion
        #endregion
	}
	#endregion
}
#pragma warning restore 1591
