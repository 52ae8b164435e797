/*
 * Static helpers for the invoicing document forms: building column lists from grid views,
 * collecting the keys of ticked rows, and checking and applying discount formula strings. They
 * also copy user-defined field values between rows, check transferred quantities and data set
 * structure, spread package discounts over child rows, fill month and year columns, and look up
 * item status and account or branch addresses. The class holds no mutable state, so every call
 * works only on the tables, rows and DBSetting it is given. Two formula paths exist:
 * CheckDiscountFormat only checks a formula, while GetSubTotalFromDiscountFormula runs the same
 * checks before it computes. The docType overload of CheckIsQtyLessThanTransfered reads a registry
 * switch and then delegates to the table-only overload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Has no instance members; besides the static methods it holds only the readonly name arrays
    /// used for structure checks.
    /// </summary>
    public class CommonFunction
    {
        #region Common Functions

        /// <summary>
        /// Joins the FieldName of each visible column (VisibleIndex &gt; -1), except "ToBeUpdate",
        /// with ", " in the order of colView.Columns. For visible A and B and hidden C the result
        /// is "A, B". The first visible field is assigned directly and each later one is prefixed
        /// with the separator.
        /// </summary>
        public static string BuildColumnName(ColumnView colView)
        {
            string result = "";
            foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in colView.Columns)
            {
                if (gridColumn.VisibleIndex > -1 && gridColumn.FieldName != "ToBeUpdate")
                {
                    if (result != "")
                    {
                        if (gridColumn.FieldName != string.Empty || gridColumn.FieldName != null)
                        {
                            result += ", " + gridColumn.FieldName;
                        }
                    }
                    else
                    {
                        result = gridColumn.FieldName;
                    }
                }
            }
            // Trims the joined text and drops a trailing comma, if there is one, before it is
            // returned.
            result = result.Trim();
            if (result.EndsWith(","))
                result = result.Remove(result.Length - 1, 1);
            return result;
        }

        /// <summary>
        /// Delegates to ColumnViewUtils with an empty string, a null argument and an exclusion
        /// list. ToBeUpdate, Tick, Month and Year stay out of the SQL column list; Month and Year
        /// are the columns GenerateMonthYear adds to a table.
        /// </summary>
        public static string BuildSQLColumns(bool allColumns, ColumnView colView)
        {
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(colView, "",  allColumns,
                null,
                new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
        }

        /// <summary>
        /// Returns the DocKey of every row whose columnName value converts to true, in row order.
        /// When no row matches, the result is an empty array, not null.
        /// </summary>
        public static long[] GetDocKeyList(string columnName, DataTable resultDataTable)
        {
			ArrayList list = new ArrayList();
			long[] docKeyList = new long[0];
            foreach (DataRow row in resultDataTable.Rows)
            {
				if (CYDETOR.Data.Convert.ToBoolean(row[columnName]))
				{
					// The ArrayList holds boxed Int64 values, which is why CopyTo into a long[]
					// works below.
					list.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
				}
            }
            if (list.Count > 0)
            {
				docKeyList = new long[list.Count];
				list.CopyTo(docKeyList);
            }
			return docKeyList;
        }

		/// <summary>
		/// Same as GetDocKeyList but collects DtlKey. An empty array comes back when no row is
		/// ticked.
		/// </summary>
		public static long[] GetDtlKeyList(string columnName, DataTable resultDataTable)
        {
            ArrayList list = new ArrayList();
            long[] dtlKeyList = new long[0];
            foreach (DataRow row in resultDataTable.Rows)
            {
                if (CYDETOR.Data.Convert.ToBoolean(row[columnName]))
                {
                    list.Add(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
                }
            }
            if (list.Count > 0)
            {
                dtlKeyList = new long[list.Count];
                list.CopyTo(dtlKeyList);
            }
            return dtlKeyList;
        }

        /// <summary>
        /// Accepts only digits, '.', '/', '+' and '%'. Spaces are removed first, and an empty
        /// formula returns without error. A rejected formula throws InvalidDiscountOnSaveException
        /// carrying itemCode. For example "10%+5" passes, while "+10", "10/%", "10++5", "10%%" and
        /// "10a" are rejected.
        /// </summary>
        public static void CheckDiscountFormat(string strFormula, string itemCode)
        {
            // Remove the spaces inside the discount string
            strFormula = strFormula.Replace(" ", "");
            strFormula = strFormula.Trim();
			if (strFormula == string.Empty || strFormula == null)
				return;
            // Rejects a formula that starts with '+', '/' or '%', ends with '+' or '/', or ends in
            // "/%" or "+%".
            char[] chr = strFormula.ToCharArray(0, strFormula.Length);
            // Screen out discounts like: +10%, %10%, +, +10%10%+, %%10%++,...
            if ((chr[0] == '+' || chr[chr.Length - 1] == '+') ||
                (chr[0] == '/' || chr[chr.Length - 1] == '/') ||
                (chr[0] == '%' ||
                    chr[chr.Length - 1] == '%' && chr[chr.Length - 2] == '/' || chr[chr.Length - 1] == '%' && chr[chr.Length - 2] == '+'   
                )
                )
            {
                // "-1" is used as a marker for a rejected formula; the check just before the throw
                // tests for it.
                strFormula = "-1";
            }
            else
            {
                // Walks the characters. '.' is let through, a second '/' or '+' right after the
                // same character is rejected, and so is a '%' right after a '%'. Any other
                // non-digit character is rejected.
                for (int index = 0; index < chr.Length; index++)
                {
                    if (!char.IsDigit(strFormula, index))
                    {
                        if (chr[index] == '.')
                            continue;
                        else if (chr[index] == '/')
                        {
                            if (chr[index] == '/' && chr[index - 1] == '/')
                            {
                                strFormula = "-1";
                                break;
                            }
                        }
                        else if (chr[index] == '+')
                        {
                            if (chr[index] == '+' && chr[index - 1] == '+')
                            {
                                strFormula = "-1";
                                break;
                            }
                        }
                        else if (chr[index] == '%')
                        {
                            if (chr[index] == '%' && chr[index - 1] == '%' || chr[index] == '/' && chr[index - 1] == '/' || chr[index] == '+' && chr[index - 1] == '+' || chr[index] == '.' && chr[index - 1] == '.')
                            {
                                strFormula = "-1";
                                break;
                            }
                        }
                        else
                        {
                            strFormula = "-1";
                            break;
                        }
                    }
                    else
                    {
                        if (chr[index] == '.' && chr[index - 1] == '.')
                        {
                            strFormula = "-1";
                            break;
                        }
                    }
                }
            }

            // Throws only when one of the checks above set the marker.
            if (strFormula == "-1")
                throw new InvalidDiscountOnSaveException(itemCode);
        }
        
        /// <summary>
        /// Does nothing; the two-argument overload passes it as the InvalidDiscountEventHandler, so
        /// an invalid formula only throws.
        /// </summary>
        private static void InvalidDiscount(string discount)
        {
        }
        /// <summary>
        /// Same as the three-argument overload, using the no-op handler.
        /// </summary>
        [Obsolete("Use the 1 in CYDETOR.Parser")]
        public static decimal GetSubTotalFromDiscountFormula(decimal pSubTotal, string strFormula)
        {
            return GetSubTotalFromDiscountFormula(pSubTotal, strFormula, new InvalidDiscountEventHandler(InvalidDiscount));
        }
        /// <summary>
        /// Applies a discount formula to pSubTotal and returns the new amount. A number followed by
        /// '%' reduces the running total by that percentage, and a plain number is subtracted as a
        /// fixed amount. Tracing "10%+5" on 200: "10%" gives 200*90/100 = 180, the '+' ends the
        /// term, and "5" is subtracted at the end, giving 175.
        /// </summary>
        [Obsolete("Use the 1 in CYDETOR.Parser")]
        public static decimal GetSubTotalFromDiscountFormula(decimal pSubTotal, string strFormula, InvalidDiscountEventHandler invalidDiscountEvent)
        {
            #region If Discount empty or "+" and "/" found at the end
            // Remove the spaces inside the discount string
            strFormula = strFormula.Replace(" ", "");
            strFormula = strFormula.Trim();

            // An empty formula, once spaces are removed, means no discount, so the subtotal comes
            // back unchanged.
            if (strFormula == "")
            {
                return pSubTotal;
            }
            char[] chr = strFormula.ToCharArray(0, strFormula.Length);
			if (strFormula == string.Empty || strFormula == null)
            {
                strFormula = "0";
                chr = new char[] { '0' };
            }
			else if ((chr[0] == '+' || chr[chr.Length - 1] == '+') || (chr[0] == '/' || chr[chr.Length - 1] == '/') || (chr[0] == '%' || chr[chr.Length - 1] == '%' && chr[chr.Length - 2] == '/' || chr[chr.Length - 1] == '%' && chr[chr.Length - 2] == '+'))
			{
				strFormula = "-1";
			}
			else
            {
                for(int index = 0; index < chr.Length; index++)
                {
                    if (!char.IsDigit(strFormula, index))
                    {
						if (chr[index] == '.')
							continue;
                        else if (chr[index] == '/')
                        {
                            if (chr[index] == '/' && chr[index - 1] == '/')
                            {
                                strFormula = "-1";
                                break;
                            }
                        }
                        else if (chr[index] == '+')
                        {
                            if (chr[index] == '+' && chr[index - 1] == '+')
                            {
                                strFormula = "-1";
                                break;
                            }
                        }
                        else if (chr[index] == '%')
                        {
                            if (chr[index] == '%' && chr[index - 1] == '%' || chr[index] == '/' && chr[index - 1] == '/' || chr[index] == '+' && chr[index - 1] == '+' || chr[index] == '.' && chr[index - 1] == '.')
                            {
                                strFormula = "-1";
                                break;
                            }
                        }
                        else  
                        {
                            strFormula = "-1";
							break;
                        }
                    }
                    else
                    {
                        if (chr[index] == '.' && chr[index - 1] == '.')
                        {
                            strFormula = "-1";
                            break;
                        }
                    }    
			    }
            }
            #endregion

            #region Check discount and throw InvalidDiscountException
            // An invalid formula first calls the handler, if one was given, and then throws
            // ContextException.InvalidDiscountException. The handler receives the "-1" marker,
            // because strFormula has been overwritten by then.
            if (strFormula == "-1")
            {
                if (invalidDiscountEvent != null)
                {
                    invalidDiscountEvent(strFormula);
                }
                throw new ContextException.InvalidDiscountException();
            }
            #endregion

            #region If found "+" or "/" or  in strFormula
            // Only the presence of a '/' or '+' is used here, to choose between the two evaluation
            // paths below.
            int position = strFormula.IndexOfAny(new char[] { '/' });
            int position2 = strFormula.IndexOfAny(new char[] { '+' });

            // With no separator, percentages compound in the order they appear, and any trailing
            // number is taken as an amount. "10%5%" on 100 gives 90 and then 85.5, not 85; "10" on
            // 100 gives 90.
            if (position == -1 && position2 == -1)
            {
                string sTmp = "";

                for (int i = 0; i <= chr.Length - 1; i++)
                {
                    if (chr[i] != '%')
                        sTmp += chr[i].ToString();

                    else if (chr[i] == '%')
                    {
                        // Each percentage is taken from the running total, not from the original
                        // subtotal.
                        pSubTotal = pSubTotal *
                            (100 - CYDETOR.Data.Convert.ToDecimal(sTmp)) / 100;
                        sTmp = "";
                    }
                }
                if (sTmp != "")
                {
                    pSubTotal -= CYDETOR.Data.Convert.ToDecimal(sTmp);
                }
            }
            else
            {
                // '/' and '+' are treated alike here: each one only ends the current term.
                string sTmp = "";

                for (int i = 0; i <= chr.Length - 1; i++)
                {
                    if (chr[i].ToString() != "/" && chr[i].ToString() != "+")
                    {
                        sTmp += chr[i].ToString();

                        // A percentage term is applied as soon as its '%' is read, and the buffer
                        // is then cleared.
                        if (sTmp.EndsWith("%"))
                        {
							sTmp = sTmp.Substring(0, sTmp.Length - 1);

							pSubTotal = pSubTotal *
							(100 - CYDETOR.Data.Convert.ToDecimal(sTmp)) / 100;
                            sTmp = "";
                        }
                    }
                    else
                    {
                        if (sTmp.EndsWith("%"))
                        {
                            sTmp = sTmp.Substring(0, sTmp.Length - 1);

                            if (sTmp.Length > 0)
                            {
                                pSubTotal = pSubTotal * (100 - CYDETOR.Data.Convert.ToDecimal(sTmp)) / 100;
                            }
                        }
						else
						{
							// A plain number before a separator is subtracted as a fixed amount.
							if (sTmp.Length > 0)
								pSubTotal -= CYDETOR.Data.Convert.ToDecimal(sTmp);
						}

                        sTmp = "";
                    }
                }

                // Whatever follows the last separator is still in the buffer here, such as the "5"
                // in "10%+5", and is applied as an amount.
                if (sTmp != "")
                {
                    char[] chr1 = sTmp.ToCharArray(0, sTmp.Length);

                    sTmp = "";

                    for (int i = 0; i <= chr1.Length - 1; i++)
                    {
                        if (chr1[i] != '%')
                            sTmp += chr1[i].ToString();

                        else if (chr1[i] == '%')
                        {
                            pSubTotal = pSubTotal *
                             (100 - CYDETOR.Data.Convert.ToDecimal(sTmp)) / 100;
                            sTmp = "";
                        }
                    }
                    if (sTmp != "")
                    {
                        pSubTotal -= CYDETOR.Data.Convert.ToDecimal(sTmp);
                    }
                }
            }
            #endregion

            // Nothing limits the result, so the formula "150" on a subtotal of 100 returns -50.
            return pSubTotal;
        }

        /// <summary>
        /// Puts a '%' after each number in the text and keeps the non-numeric text around it,
        /// without doubling a '%' that is already there. It works by recursion on the rest of the
        /// string. "10+5" becomes "10%+5%", and "10%" stays "10%".
        /// </summary>
        public static string PutPercentage(string sTmp)
        {
            string sOther = "";
			int foundPosition;
            // With no digit left, sOther holds the whole remaining text, which is returned as is;
            // this ends the recursion.
            if (!FindNumber(sTmp, out sOther, out foundPosition))
                return sOther;
			string numStr = GetNumberString(sTmp, foundPosition);
			if (numStr.Length == 0)
				return sOther;
			// endOfNum is the index just past the number; for "10+5" it is 2.
			int endOfNum = foundPosition + numStr.Length;
                        
            // An existing '%' right after the number is skipped, so it is not written twice.
            if (sTmp.Length > endOfNum && sTmp[endOfNum] == '%')
                return sOther + numStr + "%" + PutPercentage(sTmp.Substring(endOfNum + 1, sTmp.Length - endOfNum - 1));
            return sOther + numStr + "%" + PutPercentage(sTmp.Substring(endOfNum, sTmp.Length - endOfNum));
        }

        /// <summary>
        /// Reports the index of the first numeric character. sOther collects the characters before
        /// it, or all characters when none is found. Char.IsNumber also accepts non-ASCII numeric
        /// characters.
        /// </summary>
        private static bool FindNumber(string sTmp,out string sOther, out int foundPosition)
        {
            sOther = "";
			foundPosition = -1;
            for (int i = 0; i < sTmp.Length; i++)
            {
                if (Char.IsNumber(sTmp[i]))
                {
					foundPosition = i;
                    return true;
                }
                else
                    sOther += sTmp[i].ToString();
            }
            return false;
        }

		/// <summary>
		/// Takes the run of numeric characters and dots that starts at foundPosition, so "1.5.2" is
		/// taken as one run.
		/// </summary>
		private static string GetNumberString(string sTmp, int foundPosition)
		{
			string numStr = "";
			for (int i = foundPosition; i < sTmp.Length; i++)
			{
				if (!Char.IsNumber(sTmp[i]) && sTmp[i] != '.')
					break;
				else
					numStr += sTmp[i].ToString();
			}
			return numStr;
		}

		/// <summary>
		/// Shows the confirmation form modally and returns true only when it closes with
		/// DialogResult.Yes. The using block disposes the form afterwards.
		/// </summary>
		public static bool ConfirmOverTransferQtyForm(DBSetting dbSetting, DataView dv, bool askConfirmation)
        {
            using(FormConfirmSaveOverLoadedQtyInPartialTransfer form = new FormConfirmSaveOverLoadedQtyInPartialTransfer(dbSetting, dv, askConfirmation))
            {
                return form.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
            }
        }

        /// <summary>
        /// Copies the value of each user-defined field of fromTableName into toRow, where both
        /// rows' tables have that column. It returns "" when either table has no user-defined
        /// fields. Each field that fails to copy adds one localized line: with ItemCode for detail
        /// rows (isDetail) or DocNo otherwise.
        /// </summary>
        public static string PerformUDFTransfer(string fromTableName, string toTableName, DataRow fromRow, DataRow toRow, DBSetting dbSetting, bool isDetail)
        {
            string result = "";

            UDFUtil udfUtil = new UDFUtil(dbSetting);
            UDFColumn[] udfColArray = udfUtil.GetUDF(fromTableName);
            if (udfColArray == null || udfColArray.Length == 0)
                return "";
            // The target list serves only as an empty check; column presence is then tested on
            // toRow.Table itself.
            UDFColumn[] toUDFColArray = udfUtil.GetUDF(toTableName);
            if (toUDFColArray == null || toUDFColArray.Length == 0)
                return "";
            foreach (UDFColumn udfCol in udfColArray)
            {
                if (toRow.Table.Columns.Contains(udfCol.FieldName) && fromRow.Table.Columns.Contains(udfCol.FieldName))
                {
                    try
                    {
                        toRow[udfCol.FieldName] = fromRow[udfCol.FieldName];
                    }
                    catch (Exception)
                    {
                        if (isDetail)
                        {
                            result += Localization.Localizer.GetString(CommonStringId.ErrorMessage_UnableCopyInItemCode, udfCol.Caption, fromRow["ItemCode"].ToString()) + Environment.NewLine;
                        }
                        else
                        {
                            result += Localization.Localizer.GetString(CommonStringId.ErrorMessage_UnableCopyFromDocNo, udfCol.Caption, fromRow["DocNo"].ToString()) + Environment.NewLine;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Does the same copy as PerformUDFTransfer, but a field that fails to copy is skipped with
        /// no report.
        /// </summary>
        public static void TransferUDF(DBSetting dbSetting, string fromTableName, string toTableName, DataRow fromRow, DataRow toRow)
        {
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            UDFColumn[] udfColArray = udfUtil.GetUDF(fromTableName);
            if (udfColArray == null || udfColArray.Length == 0)
                return;

            UDFColumn[] toUDFColArray = udfUtil.GetUDF(toTableName);
            if (toUDFColArray == null || toUDFColArray.Length == 0)
                return ;

            foreach (UDFColumn udfCol in udfColArray)
            {
                if (toRow.Table.Columns.Contains(udfCol.FieldName) && fromRow.Table.Columns.Contains(udfCol.FieldName))
                {
                    try
                    {
                        toRow[udfCol.FieldName] = fromRow[udfCol.FieldName];
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// For QT, SO, RQ and PO documents, a registry switch allowing over-transfer skips the
        /// check. Every other docType is checked without a registry lookup. Null or empty tables
        /// return before the registry is created.
        /// </summary>
        public static void CheckIsQtyLessThanTransfered(DataTable dtDetail, string docType, DBSetting dbSetting)
        {
            if (dtDetail == null)
                return;
            if (dtDetail.Rows.Count == 0)
                return;
            DBRegistry reg = DBRegistry.Create(dbSetting);
            if (docType == "QT")
            {
                if (reg.GetBoolean(new TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromQT()))
                {
                    return;
                }
            }
            else if (docType == "SO")
            {
                if (reg.GetBoolean(new TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromSO()))
                {
                    return;
                }
            }
            else if (docType == "RQ")
            {
                if (reg.GetBoolean(new TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromRQ()))
                {
                    return;
                }
            }
            else if (docType == "PO")
            {
                if (reg.GetBoolean(new TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromPO()))
                {
                    return;
                }
            }
            CheckIsQtyLessThanTransfered(dtDetail);
        }

        /// <summary>
        /// Throws PartialTransferQtyLessThanTransferedQtyException with the ItemCode of the first
        /// non-deleted row whose transferred quantity is above the row's own quantity. For
        /// SmallestQty 5 and TransferedQty 8 it throws; a TransferedQty of 0 never triggers this
        /// first test.
        /// </summary>
        public static void CheckIsQtyLessThanTransfered(DataTable dtDetail)
        {
            if (dtDetail == null)
                return;
            if (dtDetail.Rows.Count == 0)
                return;
            
            foreach (DataRow row in dtDetail.Rows)
            {
                // Deleted rows are skipped because reading their current values throws
                // DeletedRowInaccessibleException.
                if (row.RowState != DataRowState.Deleted)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(row["TransferedQty"]) > 0 && CYDETOR.Data.Convert.ToDecimal(row["TransferedQty"]) > CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]))
                    {
                        throw new PartialTransferQtyLessThanTransferedQtyException(row["ItemCode"].ToString());
                    }

                    // The free-of-charge check runs only when the table carries FOCTransferedQty.
                    if (dtDetail.Columns.Contains("FOCTransferedQty"))
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(row["FOCTransferedQty"]) > 0 && CYDETOR.Data.Convert.ToDecimal(row["FOCTransferedQty"]) > CYDETOR.Data.Convert.ToDecimal(row["FocQty"]))
                        {
                            throw new PartialTransferQtyLessThanTransferedQtyException(row["ItemCode"].ToString());
                        }
                    }

                    // A table with TransferedPOQty is also read for FOCTransferedPOQty, so it must
                    // have that column too.
                    if (dtDetail.Columns.Contains("TransferedPOQty"))
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(row["TransferedPOQty"]) > 0 && CYDETOR.Data.Convert.ToDecimal(row["TransferedPOQty"]) > CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]))
                        {
                            throw new PartialTransferQtyLessThanTransferedQtyException(row["ItemCode"].ToString());
                        }

                        if (CYDETOR.Data.Convert.ToDecimal(row["FOCTransferedPOQty"]) > CYDETOR.Data.Convert.ToDecimal(row["FocQty"]))
                        {
                            throw new PartialTransferQtyLessThanTransferedQtyException(row["ItemCode"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws InvalidDocStructureException at the first listed table missing from ds. Empty
        /// names are skipped.
        /// </summary>
        public static void CheckDocStructureTable(DataSet ds, string[] tableToCheck)
        {
            foreach (string tableName in tableToCheck)
            {
                if (tableName.Length == 0)
                    continue;
                if (!ds.Tables.Contains(tableName))
                    throw new InvalidDocStructureException();
            }
        }

        /// <summary>
        /// A null table, or any listed non-empty column name missing from dt, throws
        /// InvalidDocStructureException.
        /// </summary>
        public static void CheckDocStructureColumn(DataTable dt, string[] columnToCheck)
        {
            if (dt == null)
                throw new InvalidDocStructureException();

            foreach (string columnName in columnToCheck)
            {
                if (columnName.Length == 0)
                    continue;
                if (!dt.Columns.Contains(columnName))
                    throw new InvalidDocStructureException();
            }
        }

        /// <summary>
        /// Name lists shaped for CheckDocStructureTable and CheckDocStructureColumn. The fields are
        /// readonly, but the array elements can still be changed.
        /// </summary>
        public static readonly string[] CurrentToCheckTableStructureInSales
            = new string[] { "Master", "Detail", "PackageDetail" };
        public static readonly string[] CurrentToCheckColumnStructureInSalesMaster
            = new string[] { "SalesLocation", "Footer1Tax", "InclusiveTax" };
        public static readonly string[] CurrentToCheckColumnStructureInSalesDetail
            = new string[] { "PackageDocKey", "ParentDtlKey", "SubQty", "LocalTax" };
        public static readonly string[] CurrentToCheckColumnStructureInSalesPackageDetail
            = new string[] { "PackageDocKey", "ParentDtlKey", "SubQty" };

        public static readonly string[] CurrentToCheckTableStructureInPurchase
            = new string[] { "Master", "Detail", "PackageDetail" };
        public static readonly string[] CurrentToCheckColumnStructureInPurchaseMaster
            = new string[] { "PurchaseLocation", "Footer1Tax", "InclusiveTax" };
        public static readonly string[] CurrentToCheckColumnStructureInPurchaseDetail
            = new string[] { "PackageDocKey", "ParentDtlKey", "SubQty", "LocalTax" };
        public static readonly string[] CurrentToCheckColumnStructureInPurchasePackageDetail
            = new string[] { "PackageDocKey", "ParentDtlKey", "SubQty" };

        /// <summary>
        /// Returns the row's position counted over non-deleted rows only; with rows [A, deleted, B]
        /// and B holding dtlKey, the result is 2 - 1 = 1. Deleted rows are counted, not read,
        /// because their DtlKey is inaccessible. It returns -1 for a null table or when no row
        /// matches.
        /// </summary>
        public static int GetDataSourceRowIndexByDtlKey(DataTable dt, long dtlKey)
        {
            if (dt == null)
                return -1;
            int deletedCount = 0;
            for (int index = 0; index < dt.Rows.Count; index++)
            {
                if (dt.Rows[index].RowState == DataRowState.Deleted)
                {
                    deletedCount++;
                }
                else if (CYDETOR.Data.Convert.ToInt64(dt.Rows[index]["DtlKey"]) == dtlKey)
                {
                    return index - deletedCount;
                }
            }
            return -1;
        }
        #endregion

        #region Global Function

        public static DataSet GetPackageDataset(DBSetting dbSetting, long packageDocKey)
        {
            return DocumentHelper.LoadMasterDetailData(dbSetting,
                packageDocKey,
                " Select * From Package Where DocKey = @DocKey ",
                " Select A.*, ItemGroup.* From PackageDtl a left outer join item on A.itemCode = item.ItemCode left outer join itemgroup on item.ItemGroup = ItemGroup.ItemGroup Where A.DocKey = @DocKey ");
        }

        /// <summary>
        /// Updates the child rows whose ParentDtlKey is dtlKey: it copies location, project and
        /// department to each one. When a non-zero percentage is given, each child gets a per-unit
        /// discount of SubQty*UnitPrice*percentage/100, capped so that the running total (discount
        /// times qty) stays within totalDiscountAmt. Any remainder goes to the last child.
        /// </summary>
        public static void UpdatePackageRowToPackageDetailRow(long dtlKey, DataTable dtPackage, object location, object projNo, object deptNo, DBDecimal discountInPercentage, DBDecimal totalDiscountAmt, decimal qty)
        {
            if (dtPackage.Rows.Count == 0)
                return;
            DataRow[] items = dtPackage.Select("ParentDtlKey = " + dtlKey);
            if (items.Length == 0)
                return;
            decimal totalDisc = 0;
            decimal discountAmt;
            foreach (DataRow row in items)
            {
                row["Location"] = location;
                row["ProjNo"] = projNo;
                row["DeptNo"] = deptNo;
                if (discountInPercentage != DBNull.Value && (decimal)discountInPercentage != 0)
                {
                    discountAmt = CYDETOR.Data.Convert.ToDecimal(row["SubQty"]) * CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]) * (decimal)discountInPercentage * 0.01M;

                    // Example with qty 2, 10%, children priced 10 and 20 and a total of 5.5: the
                    // first child gets 1 (running 2). The second would give 2, making 6 > 5.5, so
                    // it is capped to (5.5-2)/2 = 1.75.
                    if (totalDisc + (discountAmt * qty) > (decimal)totalDiscountAmt)
                    {
                        discountAmt = (decimal)totalDiscountAmt - totalDisc;
                        discountAmt = discountAmt / qty;
                    }

                    row["Discount"] = Math.Round(discountAmt, 7);
                    totalDisc = totalDisc + (discountAmt * qty);
                }
            }

            // Tops up the last child so that the per-unit discounts times qty add up to
            // totalDiscountAmt. With a total of 7 in the example, the running 6 leaves (7-6)/2 =
            // 0.5, so the last child goes from 2 to 2.5. With no percentage, totalDisc is 0, and
            // the whole total divided by qty is added to the last child.
            if (totalDiscountAmt != DBNull.Value && totalDisc != (decimal)totalDiscountAmt && qty != 0)
            {
                discountAmt = (decimal)totalDiscountAmt - totalDisc;
                discountAmt = discountAmt / qty;
                decimal newDiscount = CYDETOR.Data.Convert.ToDecimal(items[items.Length - 1]["Discount"]) + discountAmt;
                items[items.Length - 1]["Discount"] = Math.Round(newDiscount, 7);
            }
        }

        /// <summary>
        /// Adds string Month and Year columns when they are missing and fills them from columnName.
        /// Month holds "yyyy.MM", so it sorts and groups correctly across years. Rows that are
        /// deleted or have an empty date are left blank.
        /// </summary>
        public static void GenerateMonthYear(DataTable table, string columnName)
        {
            if (table == null)
                return;
            if (table.Rows.Count == 0)
                return;
            if (!table.Columns.Contains(columnName))
                return;
            if (!table.Columns.Contains("Month"))
            {
                DataColumn col = new DataColumn("Month", typeof(string));
                table.Columns.Add(col);
            }

            if (!table.Columns.Contains("Year"))
            {
                DataColumn col = new DataColumn("Year", typeof(string));
                table.Columns.Add(col);
            }

            DateTime docDate = DateTime.Now;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row[columnName].ToString().Length != 0)
                {
                    docDate = CYDETOR.Data.Convert.ToDateTime(row[columnName]);
                    row["Month"] = docDate.ToString("yyyy.MM");
                    row["Year"] = docDate.ToString("yyyy");
                }
            }
            // Marks the table's rows unchanged so the generated values are not seen as edits. This
            // also commits other pending edits and removes rows marked deleted.
            table.AcceptChanges();
        }

        /// <summary>
        /// Uses "ItemCode" as the column name.
        /// </summary>
        public static string CheckInActiveItem(DataTable masterTable, DBSetting dbSetting)
        {
            return CheckInActiveItem(masterTable, "ItemCode", dbSetting);
        }

        /// <summary>
        /// Looks up Item.IsActive for each non-deleted row with a non-empty code, one query per
        /// row. It returns the codes whose flag is "F", in any case, joined by commas, such as
        /// "A01,B02", or "" when there are none. A code with no Item row is not listed, and a
        /// repeated code is listed again.
        /// </summary>
        public static string CheckInActiveItem(DataTable detailTable, string columnName, DBSetting dbSetting)
        {
            if (detailTable == null || detailTable.Rows.Count == 0)
                return "";
            string query = "Select IsActive From Item Where ItemCode = @ItemCode";
            // One parameter object is reused, and only its Value changes from row to row.
            System.Data.SqlClient.SqlParameter pic = new System.Data.SqlClient.SqlParameter();
            pic.ParameterName = "@ItemCode";

            string inActiveItemCode = "";
            string rowItemCode = "";
            foreach (DataRow row in detailTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    rowItemCode = row[columnName].ToString();
                    if (rowItemCode.Length != 0)
                    {
                        pic.Value = rowItemCode;
                        object active = dbSetting.ExecuteScalar(query, pic);
                        if (active != null && active.ToString().ToUpper() == "F")
                        {
                            inActiveItemCode = inActiveItemCode + rowItemCode + ",";
                        }
                    }
                }
            }
            if (inActiveItemCode.EndsWith(","))
            {
                inActiveItemCode = inActiveItemCode.Substring(0, inActiveItemCode.Length - 1);
            }

            return inActiveItemCode;
        }
        
        /// <summary>
        /// Compares the document's invAddr1 to invAddr4 with Address1 to Address4 of the debtor or
        /// creditor account, from the first master row. Strings are compared exactly and
        /// case-sensitively, and a DBNull reads as "". An account that is not found counts as the
        /// same address.
        /// </summary>
        public static bool IsSameMainAddress(DataTable masterTable, DBSetting dbSetting, bool isDebtor)
        {
            DataRow drow = masterTable.Rows[0];
            // {0} takes the table name "Debtor" or "Creditor"; the account code is passed as the
            // positional ? parameter.
            string query = "Select Address1, Address2, Address3, Address4 From {0} WHERE AccNo=?";
            DataTable dt = null;
            if(isDebtor)
            {
                dt = dbSetting.GetDataTable(string.Format(query, "Debtor"), false, drow["DebtorCode"].ToString());
            }
            else
            {
                dt = dbSetting.GetDataTable(string.Format(query, "Creditor"), false, drow["CreditorCode"].ToString());
            }
            
            if(dt == null || dt.Rows.Count == 0)
                return true;
            DataRow adr = dt.Rows[0];
            
            if(!adr["Address1"].ToString().Equals(drow["invAddr1"].ToString()))
                return false;
            if(!adr["Address2"].ToString().Equals(drow["invAddr2"].ToString()))
                return false ;
            if(!adr["Address3"].ToString().Equals(drow["invAddr3"].ToString()))
                return false ;
            if(!adr["Address4"].ToString().Equals(drow["invAddr4"].ToString()))
                return false ;
        
            return true;
        }
        
        /// <summary>
        /// With a BranchCode, the delivery lines are compared with that branch's address. Without
        /// one, they are compared with the account's own delivery address. A lookup that returns
        /// nothing counts as the same address.
        /// </summary>
        public static bool IsSameDeliveryAddress(DataTable masterTable, DBSetting dbSetting, bool isDebtor)
        {
            DataRow drow = masterTable.Rows[0];
            if(drow["BranchCode"].ToString().Length > 0)
            {
                string query = "Select Address1, Address2, Address3, Address4 From Branch WHERE AccNo=? AND BranchCode=?";
                DataTable dt = dbSetting.GetDataTable(query, false, drow[isDebtor ? "DebtorCode" : "CreditorCode"].ToString(), drow["BranchCode"].ToString());
                if(dt == null || dt.Rows.Count == 0)
                    return true;
                DataRow adr = dt.Rows[0];
                
                if(!adr["Address1"].ToString().Equals(drow["DeliverAddr1"].ToString()))
                    return false;
                if(!adr["Address2"].ToString().Equals(drow["DeliverAddr2"].ToString()))
                    return false ;
                if(!adr["Address3"].ToString().Equals(drow["DeliverAddr3"].ToString()))
                    return false ;
                if(!adr["Address4"].ToString().Equals(drow["DeliverAddr4"].ToString()))
                    return false ;
            }
            else
            {
                string query = "Select DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4 From {0} WHERE AccNo = ?";
                DataTable dt =null;
                if(isDebtor)
                {
                    dt = dbSetting.GetDataTable(string.Format(query, "Debtor"), false, drow["DebtorCode"].ToString());
                }
                else
                {
                    dt = dbSetting.GetDataTable(string.Format(query, "Creditor"), false, drow["CreditorCode"].ToString());
                }
                
                if(dt == null || dt.Rows.Count == 0)
                    return true;
                DataRow adr = dt.Rows[0];
                
                if(!adr["DeliverAddr1"].ToString().Equals(drow["DeliverAddr1"].ToString()))
                    return false;
                if(!adr["DeliverAddr2"].ToString().Equals(drow["DeliverAddr2"].ToString()))
                    return false ;
                if(!adr["DeliverAddr3"].ToString().Equals(drow["DeliverAddr3"].ToString()))
                    return false ;
                if(!adr["DeliverAddr4"].ToString().Equals(drow["DeliverAddr4"].ToString()))
                    return false ;
                
            }
            return true;
        }
        
        /// <summary>
        /// Fills DeliverAddr1 to DeliverAddr4 from the same source IsSameDeliveryAddress compares
        /// against. When the lookup returns nothing, the row is left unchanged.
        /// </summary>
        public static void ApplyDeliveryAddress(DataTable masterTable, DBSetting dbSetting, bool isDebtor)
        {
            DataRow drow = masterTable.Rows[0];
            if(drow["BranchCode"].ToString().Length > 0)
            {
                string query = "Select Address1, Address2, Address3, Address4 From Branch WHERE AccNo=? AND BranchCode=?";
                DataTable dt = dbSetting.GetDataTable(query, false,
                    masterTable.Rows[0][isDebtor ? "DebtorCode" : "CreditorCode"].ToString(), masterTable.Rows[0]["BranchCode"].ToString());
                if(dt == null || dt.Rows.Count == 0)
                    return;
                DataRow adr = dt.Rows[0];
                drow["DeliverAddr1"] = adr["Address1"];
                drow["DeliverAddr2"] = adr["Address2"];
                drow["DeliverAddr3"] = adr["Address3"];
                drow["DeliverAddr4"] = adr["Address4"];
            }
            else
            {
                string query = "Select DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4 From {0} WHERE AccNo=?";
                DataTable dt = null;
                
                if(isDebtor)
                {
                    dt = dbSetting.GetDataTable(string.Format(query, "Debtor"), false, drow["DebtorCode"].ToString());
                }
                else
                {
                    dt = dbSetting.GetDataTable(string.Format(query, "Creditor"), false, drow["CreditorCode"].ToString());
                }
                
                if(dt == null || dt.Rows.Count == 0)
                    return;
                DataRow adr = dt.Rows[0];
                drow["DeliverAddr1"] = adr["DeliverAddr1"];
                drow["DeliverAddr2"] = adr["DeliverAddr2"];
                drow["DeliverAddr3"] = adr["DeliverAddr3"];
                drow["DeliverAddr4"] = adr["DeliverAddr4"];
            }
        }

        /// <summary>
        /// Returns one PaymentMethod whose PaymentType is 'Cash'. It throws NoCashAccountException
        /// when none exists or the value is empty.
        /// </summary>
        public static string GetFirstCashAccount(DBSetting dbsetting)
        {
            string query = "Select top 1 PaymentMethod From PaymentMethod WHERE PaymentType = 'Cash'";
            object result = dbsetting.ExecuteScalar(query);
            if(result == null || result.ToString().Length == 0)
                throw new NoCashAccountException();

            return result.ToString();
        }

		/// <summary>
		/// Finds the first discount row (DtlType D or V) after currentRow by Seq, and gives it
		/// currentRow's TaxType when the two differ. This happens only when no normal row (DtlType
		/// N) between them has a different TaxType, or when the discount row has no TaxType.
		/// </summary>
		public static void ApplyTaxTypeOnDiscountRow(DataTable detailTable, DataRow currentRow)
		{
			DataRow[] results = detailTable.Select("(DtlType = 'D' OR DtlType = 'V') And Seq > " + currentRow["Seq"].ToString(),
				"Seq ASC");
			if(results.Length != 0)
			{
				DataRow nextDiscountRow = results[0];
				if(nextDiscountRow["TaxType"].ToString() != currentRow["TaxType"].ToString())
				{
					// Example: current row Seq 3 with TaxType "A", an N row at Seq 4 with "A", and
					// a discount row at Seq 5 with "B". No N row between them differs from "A", so
					// the discount row is set to "A".
					string query = "DtlType = 'N' And Seq > " + currentRow["Seq"].ToString()
						+ " AND Seq < " + nextDiscountRow["Seq"].ToString();
					if(currentRow["TaxType"].ToString().Length > 0)
					{
						query += " AND TaxType <> '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(currentRow["TaxType"].ToString()) + "'";
					}
					else
					{
						// When currentRow has no TaxType, any N row between the two rows with a
						// TaxType set counts as different.
						query += " And TaxType is not null ";
					}
					if(detailTable.Select(query, "Seq ASC").Length == 0
						|| nextDiscountRow["TaxType"].ToString().Length == 0)
					{
						nextDiscountRow["TaxType"] = currentRow["TaxType"];
					}
				}
			}
		}

        /// <summary>
        /// Sets Location on every non-deleted row; deleted rows cannot be written.
        /// </summary>
        public static void ChangeLocation(DataTable table, string newLocation)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    row["Location"] = newLocation;
            }
        }
      
        /// <summary>
        /// Opens a cash drawer, using a default CashOption when option is null. Every exception is
        /// swallowed, so a failure to open gives no error to the caller.
        /// </summary>
        public static void OpenCashDrawer(CashOption option)
        {
            try
            {
                if (option == null)
                    option = new CashOption();
                string printerCommand = option.PrinterCommand;
                // With UseKnownPrinter set, the configured PrinterCommand is replaced by a fixed
                // command chosen from the port type and the KnownPrinter name.
                if (option.UseKnownPrinter)
                {
                    // Only the first three characters of Port are compared, ignoring case, so
                    // "com1" counts as a serial port.
                    if (string.Compare(option.Port, 0, "COM", 0, 3, true) == 0)
                    {
                        printerCommand = "07";
                    }
                    else
                    {
                        if (option.KnownPrinter == "Epson/Samsung Printer")
                        {
                            printerCommand = "1B 70 00 64 FA";
                        }
                        else
                        {
                            printerCommand = "07";
                        }
                    }
                }

                // Serial ports get SerialSettings, LPT ports are opened by port name, and anything
                // else is sent to the named printer.
                POS.Device.CashDrawer drawer;
                if (string.Compare(option.Port, 0, "COM", 0, 3, true) == 0)
                {
                    drawer = new POS.Device.CashDrawer(
                        new POS.Device.SerialSettings(option.Port),
                        printerCommand);
                }
                else if (string.Compare(option.Port, 0, "LPT", 0, 3, true) == 0)
                {
                    drawer = new POS.Device.CashDrawer(option.Port, printerCommand);
                }
                else
                {
                    drawer = new POS.Device.CashDrawer(option.PrinterName, printerCommand);
                }

                drawer.OpenDrawer();
            }
            catch 
            { 
            }
        }
        #endregion
    }    
}
