/*
 * Builds parameterized key queries for an export and keeps the form's selectors in step with their
 * checkboxes. Each of the three query methods builds a condition string with '?' placeholders
 * alongside a list of values. It appends that string to the caller's base SQL, runs it through
 * myDBSetting.GetDataTable, and reads the first column of every row as a key. Those keys are
 * merged into myXmlDocInput per document type, with myXmlDocConverterType recording which types
 * already have an entry, so later calls for a type extend its keys. The remaining handlers enable
 * or disable selectors when a box is ticked, and the "All" boxes copy one state onto a group of
 * boxes.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.Xml;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using CYDETOR.TelroNex.ImportExport.SSP;


namespace CYDETOR.TelroNex.ImportExport.SSP
{
    public partial class XtraFormExportData : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Collects the keys for one document type and files them under that type in myXmlDocInput.
        /// The keys can be narrowed by the date range, the last-modified range, the debtor and
        /// creditor filters and the caller's filter. When filter is null none of these conditions
        /// apply and the base sql runs unchanged. Every element of filterType must be an
        /// ExportFilterType, because the loop below casts each one.
        /// </summary>
        private void QuerySSPXmlDocKeys(string documentType, SearchFilter.Filter filter, string sql, params object[] filterType)
        {

            // Scratch command passed to each BuildSQL call. It only carries the parameters a
            // filter creates; they are copied into sqlParams, and this command itself is never
            // executed here.
            SqlCommand sqlCommand = new SqlCommand();

            // Holds the condition text without the WHERE keyword. An empty string means no
            // condition has been added yet, which decides whether the next piece is assigned or
            // joined with AND.
            String sqlString = "";



            // Values for the '?' placeholders. Each block appends its values in the same order as
            // it appends its condition text, so the list keeps the order of the placeholders in
            // sqlString.
            System.Collections.Generic.List<object> sqlParams =
                new System.Collections.Generic.List<object>();
            // Filled after the query runs; left unassigned until then.
            System.Collections.Generic.List<string> XmlDocKeys;

            if (filter != null)
            {

                // BOMOptional skips both date conditions, so its keys are narrowed only by the
                // debtor and creditor filters and the caller's filter.
                if ((chkedtDocDateRange.Checked) && (documentType != "BOMOptional"))
                {
                    // This is always the first condition, so it assigns rather than appends. Both
                    // bounds are inclusive.
                    sqlString = "(DocDate>=? AND DocDate<=?)";
                    sqlParams.Add(datedtFrom.DateTime);
                    sqlParams.Add(datedtTo.DateTime);                    
                }


                // The last-modified range is ANDed with the date range when both boxes are ticked,
                // so a document must fall inside both ranges.
                if ((chkedtLastModifiedDate.Checked) && (documentType != "BOMOptional"))
                {
                    if (sqlString == "")
                        sqlString = "(LastModified>=? AND LastModified<=?)";
                    else
                        sqlString += " AND (LastModified>=? AND LastModified<=?)";
                    // These bounds come from the time editors through
                    // CYDETOR.Data.Convert.ToDateTime, while the DocDate range above binds the
                    // date editors' DateTime values directly.
                    sqlParams.Add(CYDETOR.Data.Convert.ToDateTime(timeEdtFrom.Time));
                    sqlParams.Add(CYDETOR.Data.Convert.ToDateTime(timeEdtTo.Time));
                }




                // Debtor and creditor conditions need both the caller's permission and the user's
                // checkbox. For example, a call without ExportFilterType.Debtor ignores the debtor
                // filter even when chkedtDebtor is ticked.
                if (filterType.Length > 0)
                {
                    bool debtor = false;
                    bool creditor = false;



                    // Repeated items only set the same flag again. An empty filterType skips this
                    // whole block, leaving sqlCommand untouched for the caller's filter.
                    foreach (ExportFilterType item in filterType)
                    {
                        if (item == ExportFilterType.Debtor)
                        {
                            debtor = true;


                        }
                        if (item == ExportFilterType.Creditor)
                        {
                            creditor = true;


                        }

                    }

                    if ((chkedtDebtor.Checked) && (debtor))
                    {
                        // BuildSQL returns the condition text and puts its parameters on
                        // sqlCommand; an empty string means the debtor filter adds nothing.
                        string debtorSql = sFilterDebtor.BuildSQL(sqlCommand);
                        if (debtorSql != "")
                        {
                            // Copies the SqlParameter objects from the command in index order, so
                            // they follow any date values already in sqlParams.
                            for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                                sqlParams.Add(sqlCommand.Parameters[i]);

                            if (sqlString == "")
                                sqlString = debtorSql;
                            else
                                sqlString = sqlString + " AND " + debtorSql;
                        }
                        // A fresh command keeps the debtor parameters from being copied a second
                        // time when the next filter's parameters are read from index 0. The reset
                        // happens even when debtorSql was empty.
                        sqlCommand = new SqlCommand();
                    }
                    if ((chkedtCreditor.Checked) && (creditor))
                    {
                        // Same steps as the debtor block, on a command that holds no debtor
                        // parameters.
                        string creditorSql = sFilterCreditor.BuildSQL(sqlCommand);
                        if (creditorSql != "")
                        {
                            for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                                sqlParams.Add(sqlCommand.Parameters[i]);

                            if (sqlString == "")
                                sqlString = creditorSql;
                            else
                                sqlString = sqlString + " AND " + creditorSql;
                        }
                        // Reset again, so the caller's filter starts on an empty parameter
                        // collection.
                        sqlCommand = new SqlCommand();
                    }


                }



                // The caller's filter is applied last, so its parameters come after all date,
                // debtor and creditor values.
                string filterSql = filter.BuildSQL(sqlCommand);

                if (filterSql != "")
                {
                    for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                        sqlParams.Add(sqlCommand.Parameters[i]);

                    if (sqlString == "")
                        sqlString = filterSql;
                    else
                        sqlString = sqlString + " AND " + filterSql;

                }


            }



            // Joins the conditions to the base query. Without "WHERE" in sql a new WHERE clause is
            // added; otherwise the conditions are ANDed onto the existing one. For example,
            // "SELECT DocKey FROM T" with only the date range becomes "SELECT DocKey FROM T WHERE
            // (DocDate>=? AND DocDate<=?)". With no conditions, sql is left as given.
            if ((!sql.Contains("WHERE")) && (sqlString != ""))
                sql = sql + " WHERE " + sqlString;
            else if (sqlString != "")
                sql = sql + " AND " + sqlString;

            // Only the first column of each row is read below, so the base sql must select the key
            // as its first column.
            DataTable resultDataTable = myDBSetting.GetDataTable(sql, false, sqlParams.ToArray());
            XmlDocKeys = new System.Collections.Generic.List<string>();
            foreach (DataRow row in resultDataTable.Rows)
            {
                // Each key is stored as the string form of its column value, whatever the column's
                // type.
                XmlDocKeys.Add(row[0].ToString());
            }


            // The first call for a type creates its XmlDocumentInput with XmlAction.AddUpdate and
            // records the type. Later calls for the same type add their keys to that existing
            // input instead of creating a second one.
            if (!this.myXmlDocConverterType.Contains(documentType))
            {
                this.myXmlDocInput.Add(
                new XmlDocumentInput(documentType, XmlAction.AddUpdate, XmlDocKeys.ToArray()));

                this.myXmlDocConverterType.Add(documentType);
            }
            else
            {
                foreach (XmlDocumentInput xmlDocIn in this.myXmlDocInput)
                {
                    // Matching is case-insensitive and stops at the first match. If the type is
                    // recorded but no input matches it, the keys from this call are not stored.
                    if (String.Compare(xmlDocIn.DocumentType, documentType, true) == 0)
                    {
                        xmlDocIn.AddRangeToKeys(XmlDocKeys.ToArray());
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Key query for master data. Only the POS date range and the caller's filter can narrow
        /// it, and here the date condition applies even when filter is null.
        /// </summary>
        private void QueryMasterXmlDocKeys(string documentType, SearchFilter.Filter filter, string sql)
        {
            // Goes straight to filter.BuildSQL below with no resets in between, so every parameter
            // it holds belongs to that filter.
            SqlCommand sqlCommand = new SqlCommand();

            String sqlString = "";



            System.Collections.Generic.List<object> sqlParams =
                new System.Collections.Generic.List<object>();
            System.Collections.Generic.List<string> XmlDocKeys;

            // The POS date box has an effect only for the document types listed below.
            if (chkedtPOSDocDate.Checked)
            {
                // Every other document type ignores chkedtPOSDocDate, so its keys depend only on
                // the caller's filter.
                if ((documentType == "PosCashRecord") || (documentType == "PosCommission")
                        || (documentType == "PosCreditCard") || (documentType == "PosDebitCard")
                        || (documentType == "PosVoucher") || (documentType == "PosPromoter")
                        || (documentType == "Pos") || (documentType == "PosTable")
                        || (documentType == "PosTerminal") || (documentType == "PosTerminalProfile")
                        || (documentType == "PosUser") || (documentType == "PosUserGroup")
                        || (documentType == "PosPricePlan"))
                {
                    // Column choice: PosCashRecord filters on DateTime, PosPricePlan on FromDate,
                    // and every other listed type on CreatedTime. For example, PosPricePlan yields
                    // "(FromDate>=? AND FromDate<=?)".
                    string colName = "CreatedTime";
                    if (documentType == "PosCashRecord") colName = "DateTime";
                    if (documentType == "PosPricePlan") colName = "FromDate";

                    if (sqlString == "")
                        sqlString = String.Format("({0}>=? AND {0}<=?)", colName);
                    else
                        sqlString += String.Format(" AND ({0}>=? AND {0}<=?)", colName);
                    // Both bounds come from the POS time editors and are converted the same way as
                    // the last-modified range in the other methods.
                    sqlParams.Add(CYDETOR.Data.Convert.ToDateTime(timeEdtPOSFrom.Time));
                    sqlParams.Add(CYDETOR.Data.Convert.ToDateTime(timeEdtPOSTo.Time));
                }
            }

            // A null filter leaves only the POS date condition, if any.
            if (filter != null)
            {
                string filterSql = filter.BuildSQL(sqlCommand);

                if (filterSql != "")
                {
                    for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                        sqlParams.Add(sqlCommand.Parameters[i]);

                    if (sqlString == "")
                        sqlString = filterSql;
                    else
                        sqlString = sqlString + " AND " + filterSql;

                }

            }

            // Same join rule as in QuerySSPXmlDocKeys: add a WHERE clause if the text has none,
            // otherwise add AND.
            if ((!sql.Contains("WHERE")) && (sqlString != ""))
                sql = sql + " WHERE " + sqlString;
            else if (sqlString != "")
                sql = sql + " AND " + sqlString;

            // The key must be the first selected column, as in the other query methods.
            DataTable resultDataTable = myDBSetting.GetDataTable(sql, false, sqlParams.ToArray());
            XmlDocKeys = new System.Collections.Generic.List<string>();
            foreach (DataRow row in resultDataTable.Rows)
            {
                XmlDocKeys.Add(row[0].ToString());
            }


            // Merged per document type exactly as in QuerySSPXmlDocKeys, so master keys for a type
            // already queried are appended to its existing input.
            if (!this.myXmlDocConverterType.Contains(documentType))
            {
                this.myXmlDocInput.Add(
                new XmlDocumentInput(documentType, XmlAction.AddUpdate, XmlDocKeys.ToArray()));

                this.myXmlDocConverterType.Add(documentType);
            }
            else
            {
                foreach (XmlDocumentInput xmlDocIn in this.myXmlDocInput)
                {
                    if (String.Compare(xmlDocIn.DocumentType, documentType, true) == 0)
                    {
                        xmlDocIn.AddRangeToKeys(XmlDocKeys.ToArray());
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Works like QuerySSPXmlDocKeys, except that the date and last-modified ranges apply to
        /// every document type and are added without depending on filter. filter must not be null,
        /// since its BuildSQL is called without a check.
        /// </summary>
        private void QueryGPRXmlDocKeys(string documentType, SearchFilter.Filter filter, string sql, params object[] filterType)
        {

            SqlCommand sqlCommand = new SqlCommand();

            String sqlString = "";



            System.Collections.Generic.List<object> sqlParams =
                new System.Collections.Generic.List<object>();


            // No BOMOptional exception here; any type passed in gets the DocDate range when the
            // box is ticked.
            if (chkedtDocDateRange.Checked)
            {
                sqlString = "(DocDate>=? AND DocDate<=?)";
                sqlParams.Add(datedtFrom.DateTime);
                sqlParams.Add(datedtTo.DateTime);
            }


            if (chkedtLastModifiedDate.Checked)
            {
                if (sqlString == "")
                    sqlString = "(LastModified>=? AND LastModified<=?)";
                else
                    sqlString += " AND (LastModified>=? AND LastModified<=?)";
                sqlParams.Add(CYDETOR.Data.Convert.ToDateTime(timeEdtFrom.Time));
                sqlParams.Add(CYDETOR.Data.Convert.ToDateTime(timeEdtTo.Time));
            }




            // Same gating as the SSP version: a condition applies only when the caller passes its
            // ExportFilterType and the matching box is ticked.
            if (filterType.Length > 0)
            {
                bool debtor = false;
                bool creditor = false;



                foreach (ExportFilterType item in filterType)
                {
                    if (item == ExportFilterType.Debtor)
                    {
                        debtor = true;


                    }
                    if (item == ExportFilterType.Creditor)
                    {
                        creditor = true;


                    }

                }

                if ((chkedtDebtor.Checked) && (debtor))
                {
                    string debtorSql = sFilterDebtor.BuildSQL(sqlCommand);
                    if (debtorSql != "")
                    {
                        for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                            sqlParams.Add(sqlCommand.Parameters[i]);

                        if (sqlString == "")
                            sqlString = debtorSql;
                        else
                            sqlString = sqlString + " AND " + debtorSql;
                    }
                    // Clears the debtor parameters so the creditor filter's parameters can be
                    // copied from index 0 without repeats.
                    sqlCommand = new SqlCommand();
                }
                if ((chkedtCreditor.Checked) && (creditor))
                {
                    string creditorSql = sFilterCreditor.BuildSQL(sqlCommand);
                    if (creditorSql != "")
                    {
                        for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                            sqlParams.Add(sqlCommand.Parameters[i]);

                        if (sqlString == "")
                            sqlString = creditorSql;
                        else
                            sqlString = sqlString + " AND " + creditorSql;
                    }
                    // Leaves an empty command for the caller's filter below.
                    sqlCommand = new SqlCommand();
                }


            }



            // Runs on every call, after all other conditions, so its parameters are last in
            // sqlParams.
            string filterSql = filter.BuildSQL(sqlCommand);

            if (filterSql != "")
            {
                for (int i = 0; i < sqlCommand.Parameters.Count; i++)
                    sqlParams.Add(sqlCommand.Parameters[i]);

                if (sqlString == "")
                    sqlString = filterSql;
                else
                    sqlString = sqlString + " AND " + filterSql;

            }





            // The conditions join the base sql the same way as in the other two methods.
            if ((!sql.Contains("WHERE")) && (sqlString != ""))
                sql = sql + " WHERE " + sqlString;
            else if (sqlString != "")
                sql = sql + " AND " + sqlString;

            // The first column of each row becomes a key, which is merged into myXmlDocInput per
            // document type below.
            DataTable resultDataTable = myDBSetting.GetDataTable(sql, false, sqlParams.ToArray());
            System.Collections.Generic.List<string> XmlDocKeys = new System.Collections.Generic.List<string>();
            foreach (DataRow row in resultDataTable.Rows)
            {
                XmlDocKeys.Add(row[0].ToString());
            }


            // The first call for a type creates its AddUpdate input; later calls extend that
            // input's keys.
            if (!this.myXmlDocConverterType.Contains(documentType))
            {
                this.myXmlDocInput.Add(
                new XmlDocumentInput(documentType, XmlAction.AddUpdate, XmlDocKeys.ToArray()));

                this.myXmlDocConverterType.Add(documentType);
            }
            else
            {
                foreach (XmlDocumentInput xmlDocIn in this.myXmlDocInput)
                {
                    if (String.Compare(xmlDocIn.DocumentType, documentType, true) == 0)
                    {
                        xmlDocIn.AddRangeToKeys(XmlDocKeys.ToArray());
                        break;
                    }
                }
            }

        }



        /// <summary>
        /// Each handler like this one sets a selector's Enabled from its checkbox, so the selector
        /// can be edited only while the box is ticked.
        /// </summary>
        private void chkedtStockUOMConversion_CheckedChanged(object sender, EventArgs e)
        {
            ucStockUOMConversionSelector1.Enabled = chkedtStockUOMConversion.Checked;
        }

        private void chkedtSalesQuotation_CheckedChanged(object sender, System.EventArgs e)
        {
            ucQuotationSelector1.Enabled = chkedtSalesQuotation.Checked;

        }

        private void chkedtSalesOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            ucSalesOrderSelector1.Enabled = chkedtSalesOrder.Checked;
        }

        private void chkedtDeliveryOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            ucDeliveryOrderSelector1.Enabled = chkedtDeliveryOrder.Checked;
        }

        private void chkedtInvoice_CheckedChanged(object sender, System.EventArgs e)
        {
            ucInvoiceSelector1.Enabled = chkedtInvoice.Checked;
        }

        private void chkedtCashSale_CheckedChanged(object sender, System.EventArgs e)
        {
            ucCashSaleSelector1.Enabled = chkedtCashSale.Checked;
        }

        private void chkedtCreditNote_CheckedChanged(object sender, System.EventArgs e)
        {
            ucCreditNoteSelector1.Enabled = chkedtCreditNote.Checked;
        }

        private void chkedtCancelSalesOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            ucCancelSOSelector1.Enabled = chkedtCancelSalesOrder.Checked;
        }

        private void chkedtDeliveryReturn_CheckedChanged(object sender, System.EventArgs e)
        {
            ucDeliveryReturnSelector1.Enabled = chkedtDeliveryReturn.Checked;
        }

        private void chkedtDebitNote_CheckedChanged(object sender, System.EventArgs e)
        {
            ucDebitNoteSelector1.Enabled = chkedtDebitNote.Checked;
        }

        private void chkedtDeliveryReturn_CheckedChanged_1(object sender, System.EventArgs e)
        {
            ucDeliveryReturnSelector1.Enabled = chkedtDeliveryReturn.Checked;
        }

        private void chkedtBonusPointRedemption_CheckedChanged(object sender, System.EventArgs e)
        {
            ucBonusPointRedemptionSelector1.Enabled = chkedtBonusPointRedemption.Checked;
        }

        /// <summary>
        /// Copies the sales "All" state onto each sales box, including chkedtCsgn. Unticking it
        /// clears every one of them, including boxes ticked one by one earlier.
        /// </summary>
        private void chkedtSalesAll_CheckedChanged(object sender, System.EventArgs e)
        {
            bool check = chkedtSalesAll.Checked;

            chkedtSalesQuotation.Checked = check;
            chkedtSalesOrder.Checked = check;
            chkedtDeliveryOrder.Checked = check;
            chkedtInvoice.Checked = check;
            chkedtCashSale.Checked = check;
            chkedtCreditNote.Checked = check;
            chkedtDebitNote.Checked = check;
            chkedtCancelSalesOrder.Checked = check;
            chkedtDeliveryReturn.Checked = check;
            chkedtBonusPointRedemption.Checked = check;
            this.chkedtCsgn.Checked = check;
        }

        /// <summary>
        /// Same cascade for the purchase boxes, including chkedtSupplierCsgn.
        /// </summary>
        private void chkedtPurchaseAll_CheckedChanged(object sender, System.EventArgs e)
        {
            bool check = chkedtPurchaseAll.Checked;

            chkedtRequestQuotation.Checked = check;
            chkedtPurchaseOrder.Checked = check;
            chkedtPurchaseGoodReceivedNote.Checked = check;
            chkedtPurchaseInvoice.Checked = check;
            chkedtCashPurchase.Checked = check;
            chkedtPurchaseReturn.Checked = check;
            chkedtCancelPurchaseOrder.Checked = check;
            chkedtGoodReturn.Checked = check;
            chkedtSupplierCsgn.Checked = check;
        }

        private void chkedtRequestQuotation_CheckedChanged(object sender, EventArgs e)
        {
            ucRequestQuotationSelector1.Enabled = chkedtRequestQuotation.Checked;
        }

        private void chkedtPurchaseOrder_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseOrderSelector1.Enabled = chkedtPurchaseOrder.Checked;
        }

        private void chkedtPurchaseGoodReceivedNote_CheckedChanged(object sender, EventArgs e)
        {
            ucGoodsReceiveSelector1.Enabled = chkedtPurchaseGoodReceivedNote.Checked;
        }

        private void chkedtPurchaseInvoice_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseInvoiceSelector1.Enabled = chkedtPurchaseInvoice.Checked;
        }

        private void chkedtCashPurchase_CheckedChanged(object sender, EventArgs e)
        {
            ucCashPurchaseSelector1.Enabled = chkedtCashPurchase.Checked;
        }

        private void chkedtPurchaseReturn_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseReturnSelector1.Enabled = chkedtPurchaseReturn.Checked;
        }

        private void chkedtCancelPurchaseOrder_CheckedChanged(object sender, EventArgs e)
        {
            ucCancelPOSelector1.Enabled = chkedtCancelPurchaseOrder.Checked;
        }

        private void chkedtGoodReturn_CheckedChanged(object sender, EventArgs e)
        {
            ucGoodsReturnSelector1.Enabled = chkedtGoodReturn.Checked;
        }


        /// <summary>
        /// The stock selectors follow their boxes the same way. Separately, QuerySSPXmlDocKeys
        /// never applies date ranges to BOMOptional.
        /// </summary>
        private void chkedtStockBOMOptional_CheckedChanged(object sender, EventArgs e)
        {
            ucbomOptionalSelector1.Enabled = chkedtStockBOMOptional.Checked;
        }

        private void chkedtStockAssemblyOrder_CheckedChanged(object sender, EventArgs e)
        {
            ucStockAssemblyOrderSelector1.Enabled = chkedtStockAssemblyOrder.Checked;
        }


        private void chkedtStockAssembly_CheckedChanged(object sender, EventArgs e)
        {
            ucStockAssemblySelector1.Enabled = chkedtStockAssembly.Checked;
        }


        /// <summary>
        /// Besides driving ucDebtorSelector1, chkedtDebtor is one of the two gates for the debtor
        /// condition in QuerySSPXmlDocKeys and QueryGPRXmlDocKeys. chkedtCreditor plays the same
        /// role for the creditor condition.
        /// </summary>
        private void chkedtDebtor_CheckedChanged(object sender, EventArgs e)
        {
            ucDebtorSelector1.Enabled = chkedtDebtor.Checked;
        }

        private void chkedtCreditor_CheckedChanged(object sender, EventArgs e)
        {
            ucCreditorSelector1.Enabled = chkedtCreditor.Checked;
        }

        /// <summary>
        /// Covers the master boxes from account through item package. The rest of the master boxes
        /// are set in chkedtMasterIIAll_CheckedChanged.
        /// </summary>
        private void chkedtMasterIAll_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkedtMasterIAll.Checked;

            chkedtMasAccount.Checked = check;
            chkedtMasArea.Checked = check;
            chkedtMasCNType.Checked = check;
            chkedtMasCreditor.Checked = check;
            chkedtMasCreditorType.Checked = check;
            chkedtMasCurrency.Checked = check;
            chkedtMasDebtor.Checked = check;
            chkedtMasDebtorType.Checked = check;
            chkedtMasDept.Checked = check;
            chkedtMasDisplayTerm.Checked = check;
            chkedtMasDNType.Checked = check;
            chkedtMasItem.Checked = check;
            chkedtMasItemGroup.Checked = check;
            chkedtMasItemPackage.Checked = check;

        }

        /// <summary>
        /// Covers the second group of master boxes, including the item location and currency price
        /// boxes and the member, member type and race boxes.
        /// </summary>
        private void chkedtMasterIIAll_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkedtMasterIIAll.Checked;

            chkedtMasItemType.Checked = check;
            chkedtMasJournalType.Checked = check;
            chkedtMasLocation.Checked = check;
            chkedtMasPaymentMethod.Checked = check;
            chkedtMasPostingAccGroup.Checked = check;
            chkedtMasPriceCategory.Checked = check;
            chkedtMasProject.Checked = check;
            chkedtMasPurchaseAgent.Checked = check;
            chkedtMasSalesAgent.Checked = check;
            chkedtMasShippingMethod.Checked = check;
            chkedtMasTaxType.Checked = check;
            chkedtMasWithholdingTax.Checked = check;
            chkedtMasUser.Checked = check;
            chkedtItemLocationPrice.Checked = check;
            chkedtItemCurrencyPrice.Checked = check;
            chkedtMasMember.Checked = check;
            chkedtMasMemberType.Checked = check;
            chkedtRace.Checked = check;
        }

        /// <summary>
        /// Sets the POS boxes, plus the auto-prompt, fast-selection-menu and staff-attendance
        /// boxes, to the same state.
        /// </summary>
        private void chkedtPOSAll_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkedtPOSAll.Checked;

            chkedtPOSUser.Checked = check;
            chkedtPosTerminal.Checked = check;
            chkedtPosCreditCard.Checked = check;
            chkedtPosPromoter.Checked = check;
            chkedtPosSalesTrans.Checked = check;
            chkedtPosCashInOut.Checked = check;
            chkedtPromotion.Checked = check;
            chkedtPosDebitCard.Checked = check;
            chkedtPosVoucher.Checked = check;
            chkedtPricePlan.Checked = check;
            chkedtMemberPrice.Checked = check;

            chkedtAutoPrompt.Checked = check;
            chkedtFastSelectionMenu.Checked = check;
            chkedtPosStaffAttendance.Checked = check;
            

        }



        /// <summary>
        /// The master selectors below are distinct controls from the document-filter selectors; for
        /// example, ucDebtorSelectorMaster is separate from ucDebtorSelector1.
        /// </summary>
        private void chkedtMasAccount_CheckedChanged(object sender, EventArgs e)
        {
            ucAllAccountSelector1.Enabled = chkedtMasAccount.Checked;
        }

        private void chkedtMasArea_CheckedChanged(object sender, EventArgs e)
        {
            ucAreaSelector1.Enabled = chkedtMasArea.Checked;
        }

        private void chkedtMasCNType_CheckedChanged(object sender, EventArgs e)
        {
            uccnTypeSelector1.Enabled = chkedtMasCNType.Checked;
        }

        private void chkedtMasCreditor_CheckedChanged(object sender, EventArgs e)
        {
            ucCreditorSelectorMaster.Enabled = chkedtMasCreditor.Checked;
        }

        private void chkedtMasCreditorType_CheckedChanged(object sender, EventArgs e)
        {
            ucCreditorTypeSelector1.Enabled = chkedtMasCreditorType.Checked;
        }

        private void chkedtMasCurrency_CheckedChanged(object sender, EventArgs e)
        {
            ucCurrencySelector1.Enabled = chkedtMasCurrency.Checked;
        }

        private void chkedtMasDebtor_CheckedChanged(object sender, EventArgs e)
        {
            ucDebtorSelectorMaster.Enabled = chkedtMasDebtor.Checked;
        }

        private void chkedtMasDebtorType_CheckedChanged(object sender, EventArgs e)
        {
            ucDebtorTypeSelector1.Enabled = chkedtMasDebtorType.Checked;
        }

        private void chkedtMasDept_CheckedChanged(object sender, EventArgs e)
        {
            ucDepartmentSelector1.Enabled = chkedtMasDept.Checked;
        }

        private void chkedtMasDisplayTerm_CheckedChanged(object sender, EventArgs e)
        {
            ucDisplayTermSelector1.Enabled = chkedtMasDisplayTerm.Checked;
        }

        private void chkedtMasDNType_CheckedChanged(object sender, EventArgs e)
        {
            ucdnTypeSelector1.Enabled = chkedtMasDNType.Checked;
        }

        private void chkedtMasItem_CheckedChanged(object sender, EventArgs e)
        {
            ucItemSelector1.Enabled = chkedtMasItem.Checked;
        }

        private void chkedtMasItemGroup_CheckedChanged(object sender, EventArgs e)
        {
            ucItemGroupSelector1.Enabled = chkedtMasItemGroup.Checked;
        }

        private void chkedtMasItemPackage_CheckedChanged(object sender, EventArgs e)
        {
            ucItemPackageSelector1.Enabled = chkedtMasItemPackage.Checked;
        }

        private void chkedtMasItemType_CheckedChanged(object sender, EventArgs e)
        {
            ucItemTypeSelector1.Enabled = chkedtMasItemType.Checked;
        }

        private void chkedtMasJournalType_CheckedChanged(object sender, EventArgs e)
        {
            ucJournalTypeSelector1.Enabled = chkedtMasJournalType.Checked;
        }

        private void chkedtMasLocation_CheckedChanged(object sender, EventArgs e)
        {
            ucLocationSelector1.Enabled = chkedtMasLocation.Checked;
        }

        private void chkedtMasPaymentMethod_CheckedChanged(object sender, EventArgs e)
        {
            ucPaymentMethodSelector1.Enabled = chkedtMasPaymentMethod.Checked;
        }

        private void chkedtMasPostingAccGroup_CheckedChanged(object sender, EventArgs e)
        {
            ucPostingAccountGroupSelector1.Enabled = chkedtMasPostingAccGroup.Checked;
        }

        private void chkedtMasPriceCategory_CheckedChanged(object sender, EventArgs e)
        {
            ucPriceCategorySelector1.Enabled = chkedtMasPriceCategory.Checked;
        }

        private void chkedtMasProject_CheckedChanged(object sender, EventArgs e)
        {
            ucProjectSelector1.Enabled = chkedtMasProject.Checked;
        }

        private void chkedtMasPurchaseAgent_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseAgentSelector1.Enabled = chkedtMasPurchaseAgent.Checked;
        }

        private void chkedtMasSalesAgent_CheckedChanged(object sender, EventArgs e)
        {
            ucSalesAgentSelector1.Enabled = chkedtMasSalesAgent.Checked;
        }

        private void chkedtMasShippingMethod_CheckedChanged(object sender, EventArgs e)
        {
            ucShippingMethodSelector1.Enabled = chkedtMasShippingMethod.Checked;
        }

        private void chkedtMasTaxType_CheckedChanged(object sender, EventArgs e)
        {
            ucTaxTypeSelector1.Enabled = chkedtMasTaxType.Checked;
        }

        private void chkedtMasWithholdingTax_CheckedChanged(object sender, EventArgs e)
        {
            ucWithholdingTaxSelector1.Enabled = chkedtMasWithholdingTax.Checked;
        }


        private void chkedtMasUser_CheckedChanged(object sender, EventArgs e)
        {
            ucUserSelector1.Enabled = chkedtMasUser.Checked;
        }
        /// <summary>
        /// POS selectors follow their boxes the same way; chkedtPosSalesTrans drives
        /// ucPosDocNoSelector1.
        /// </summary>
        private void chkedtPosTerminal_CheckedChanged(object sender, EventArgs e)
        {
            ucTerminalSelector1.Enabled = chkedtPosTerminal.Checked;
        }

        private void chkedtPosCreditCard_CheckedChanged(object sender, EventArgs e)
        {
            ucPosCreditCardSelector1.Enabled = chkedtPosCreditCard.Checked;
        }

        private void chkedtPosPromoter_CheckedChanged(object sender, EventArgs e)
        {
            ucPosPromoterSelector1.Enabled = chkedtPosPromoter.Checked;
        }

        private void chkedtPosSalesTrans_CheckedChanged(object sender, EventArgs e)
        {
            ucPosDocNoSelector1.Enabled = chkedtPosSalesTrans.Checked;
        }



        /// <summary>
        /// Sets the cash book and journal entry boxes, whose handlers below enable their selectors.
        /// </summary>
        private void chkedtGLAll_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkedtGLAll.Checked;

            chkedtGLCashBook.Checked = check;
            chkedtGLJournalEntry.Checked = check;

        }

        /// <summary>
        /// When ticked, sets each of the four AR radio groups to index 0; when unticked, to index
        /// 2. It then copies the state to the refund, deposit and contra boxes. For example,
        /// unticking leaves rdARCN at index 2 and chkedtARRefund cleared.
        /// </summary>
        private void chkedtARAll_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkedtARAll.Checked;

            if (check)
            {
                rdARInvoice.SelectedIndex = 0;
                rdARPayment.SelectedIndex = 0;
                rdARDN.SelectedIndex = 0;
                rdARCN.SelectedIndex = 0;
            }
            else
            {
                rdARInvoice.SelectedIndex = 2;
                rdARPayment.SelectedIndex = 2;
                rdARDN.SelectedIndex = 2;
                rdARCN.SelectedIndex = 2;
            }

            chkedtARRefund.Checked = check;
            chkedtARDeposit.Checked = check;
            chkedtARAPContra.Checked = check;

        }

        /// <summary>
        /// Same pattern for AP: three radio groups go to index 0 when ticked and index 2 when
        /// unticked, and the debit note, refund and deposit boxes take the same state.
        /// </summary>
        private void chkedtAPAll_CheckedChanged(object sender, EventArgs e)
        {
            bool check=chkedtAPAll.Checked;
            if (check)
            {
                rdAPInvoice.SelectedIndex = 0;
                rdAPPayment.SelectedIndex = 0;
                rdAPCreditNote.SelectedIndex = 0;
            }
            else
            {
                rdAPInvoice.SelectedIndex = 2;
                rdAPPayment.SelectedIndex = 2;
                rdAPCreditNote.SelectedIndex = 2;
            }
            chkedtAPDebitNote.Checked=check;
            chkedtAPRefund.Checked=check;
            chkedtAPDeposit.Checked = check;



        }

        private void chkedtGLCashBook_CheckedChanged(object sender, EventArgs e)
        {
            ucCashBookSelector1.Enabled = chkedtGLCashBook.Checked;
        }

        private void chkedtGLJournalEntry_CheckedChanged(object sender, EventArgs e)
        {
            ucJournalEntrySelector1.Enabled = chkedtGLJournalEntry.Checked;
        }

        /// <summary>
        /// Besides enabling its selector, this shows panARCNSourceCode only while the credit note
        /// box is ticked and hides it otherwise.
        /// </summary>
        private void chkedtARCNCreditNote_CheckedChanged(object sender, EventArgs e)
        {
            ucCreditNoteSelectorARCN.Enabled = chkedtARCNCreditNote.Checked;
            panARCNSourceCode.Visible = chkedtARCNCreditNote.Checked;
        }

        /// <summary>
        /// The AR refund, deposit and contra selectors also follow the states set by
        /// chkedtARAll_CheckedChanged.
        /// </summary>
        private void chkedtARRefund_CheckedChanged(object sender, EventArgs e)
        {
            ucarRefundSelector1.Enabled = chkedtARRefund.Checked;
        }

        private void chkedtARDeposit_CheckedChanged(object sender, EventArgs e)
        {
            ucarDepositSelector1.Enabled = chkedtARDeposit.Checked;
        }

        private void chkedtARAPContra_CheckedChanged(object sender, EventArgs e)
        {
            ucarapContraSelector1.Enabled = chkedtARAPContra.Checked;
        }


        /// <summary>
        /// The AP debit note, refund and deposit selectors follow the states set by
        /// chkedtAPAll_CheckedChanged.
        /// </summary>
        private void chkedtAPDebitNote_CheckedChanged(object sender, EventArgs e)
        {
            ucapdnSelector1.Enabled = chkedtAPDebitNote.Checked;
        }

        private void chkedtAPRefund_CheckedChanged(object sender, EventArgs e)
        {
            ucapRefundSelector1.Enabled = chkedtAPRefund.Checked;
        }

        private void chkedtAPDeposit_CheckedChanged(object sender, EventArgs e)
        {
            ucapDepositSelector1.Enabled = chkedtAPDeposit.Checked;
        }

        /// <summary>
        /// The POS user box is one of those set by chkedtPOSAll_CheckedChanged.
        /// </summary>
        private void chkedtPOSUser_CheckedChanged(object sender, EventArgs e)
        {
            ucPosUserSelector1.Enabled = chkedtPOSUser.Checked;
        }



        /// <summary>
        /// The AR invoice and payment boxes each drive their own selector instance, separate from
        /// the sales-document selectors.
        /// </summary>
        private void chkedtARInvSalesInvoice_CheckedChanged(object sender, EventArgs e)
        {
            ucInvoiceSelectorARInv.Enabled = chkedtARInvSalesInvoice.Checked;
        }

        private void chkedtARInvCashSale_CheckedChanged(object sender, EventArgs e)
        {
            ucCashSaleSelectorARInv.Enabled = chkedtARInvCashSale.Checked;
        }

        private void chkedtARPaySalesInvoice_CheckedChanged(object sender, EventArgs e)
        {
            ucInvoiceSelectorARPay.Enabled = chkedtARPaySalesInvoice.Checked;
        }


    }



}
