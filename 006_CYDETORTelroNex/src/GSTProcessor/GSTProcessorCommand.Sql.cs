/*
 * Runs the SQL behind the GST processor: each method picks table names and SourceType codes from a
 * docType string, builds a query with ? placeholders for values, and either loads a DataTable or
 * runs one statement. CNDNListJoinIV and CNKnockOffListJoinIV share one inner query that totals
 * TaxTrans rows per document and labels each document with the GSTProcessor period that covers its
 * TaxDate. Save, delete and the CIMB update methods turn a DBConcurrencyException into a
 * DataAccessException with a localized message. Some methods use the dbSetting argument and others
 * the inherited myDBSetting field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using System.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class GSTProcessorCommand
    {
        #region Sql Version of GSTProcessorCommand
        public partial class GSTProcessorSQL : GSTProcessorCommand
        {
            /// <summary>
            /// Returns tax totals for the invoices named in docNos that belong to the same party as
            /// document docKey. The party code is read from the header table that matches docType,
            /// and the invoice query is narrowed to that code only when one is found.
            /// </summary>
            protected override DataTable CNDNListJoinIV(long docKey, string docType, string docNos, DBSetting dbSetting)
            {
                DataTable dt = new DataTable();

                string docTypeIV = "";
                string masterTable = "";
                string debtorCreditorCode = "";

                // RC and RD map to SourceType RI, table ARInvoice and column DebtorCode. Any other
                // docType, including an unexpected one, maps to PB, APInvoice and CreditorCode.
                if ((docType == "RC") || (docType == "RD"))
                {
                    docTypeIV = "RI";
                    masterTable = "ARInvoice";
                    debtorCreditorCode = "DebtorCode";
                }
                else
                {
                    docTypeIV = "PB";
                    masterTable = "APInvoice";
                    debtorCreditorCode = "CreditorCode";
                }

				string debtorCreditorCodeValue = String.Empty;
				object debtorCreditorCodeValueObject = null;
				// The header table is chosen apart from the mapping above: RC, RD and PC each have
				// their own table, and any other docType reads APDN.
				if (docType == "RC") {
					debtorCreditorCodeValueObject = dbSetting.ExecuteScalar("Select DebtorCode From ARCN Where DocKey = ?", docKey);
				} else if (docType == "RD") {
					debtorCreditorCodeValueObject = dbSetting.ExecuteScalar("Select DebtorCode From ARDN Where DocKey = ?", docKey);
				} else if (docType == "PC") {
					debtorCreditorCodeValueObject = dbSetting.ExecuteScalar("Select CreditorCode From APCN Where DocKey = ?", docKey);
				} else {
					debtorCreditorCodeValueObject = dbSetting.ExecuteScalar("Select CreditorCode From APDN Where DocKey = ?", docKey);
				}

				// ExecuteScalar gives null when no header row matches. The value then stays empty
				// and no party filter is added below.
				if (debtorCreditorCodeValueObject != null) {
					debtorCreditorCodeValue = debtorCreditorCodeValueObject.ToString();
				}

				// Derived table B groups TaxTrans by DocNo, TaxDate, SourceKey and SourceType,
				// sums the plain and Local amounts, and keeps only tax types with a non-empty
				// IRASTaxCode. IVTaxPeriodPaid takes the first GSTProcessor row whose FromDate to
				// ToDate range covers the TaxDate. It formats each bound with style 106 cut to its
				// last eight characters (month and four-digit year) and joins them with ' - '. It
				// is null when no period covers the date.
				string sql = String.Format(
					  "Select B.* "+
					  "From {0} A INNER JOIN "+
					  "(Select DocNo AS IVDocNo, TaxDate AS IVDocDate, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where TaxDate>=FromDate And TaxDate<=ToDate) AS IVTaxPeriodPaid, SourceKey, SourceType, SUM(TaxableAmt+Tax) AS IVNetTotal, SUM(Tax) AS IVTax, SUM(LocalTaxableAmt + LocalTax) AS IVLocalNetTotal, SUM(LocalTax) AS IVLocalTax "+
					  "From TaxTrans Where DocNo IN (Select * From List(?)) AND SourceType = '{1}' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey, SourceType)B "+
					  "ON A.DocKey = B.SourceKey", masterTable, docTypeIV);
				// The appended Where adds a second ?, so the party code is passed after docNos.
				// Without a code, every matching invoice is returned regardless of party.
				if (debtorCreditorCodeValue.Length > 0) {
					sql += String.Format(
						" Where A.{0} = ?", debtorCreditorCode);
					dbSetting.LoadDataTable(dt, sql, false, docNos, debtorCreditorCodeValue);
				} else {
					dbSetting.LoadDataTable(dt, sql, false, docNos);
				}

                return dt;
            }

            /// <summary>
            /// Lists tax totals for the invoices knocked off against document docKey by joining
            /// KnockOffDocKey to the same TaxTrans totals used above. RC uses RI and ARCNKnockOff;
            /// any other docType uses PB and APCNKnockOff.
            /// </summary>
            protected override DataTable CNKnockOffListJoinIV(long docKey, string docType, DBSetting dbSetting)
            {
                DataTable dt = new DataTable();

                string docTypeIV = "";
                string masterDetailTable = "";

                if (docType == "RC")
                {
                    docTypeIV = "RI";
                    masterDetailTable = (string)"ARCNKnockOff";
                }
                else
                {
                    docTypeIV = "PB";
                    masterDetailTable = (string)"APCNKnockOff";
                }

                String sql = String.Format("Select B.* "
                                           + "From {0} A INNER JOIN "
                                           + "(Select DocNo AS IVDocNo, TaxDate AS IVDocDate, (Select Top 1 Right(convert(varchar, FromDate, 106), 8)+' - '+Right(convert(varchar, ToDate, 106), 8) from GSTProcessor Where TaxDate>=FromDate And TaxDate<=ToDate) AS IVTaxPeriodPaid, SourceKey, SourceType, SUM(TaxableAmt+Tax) AS IVNetTotal, SUM(Tax) AS IVTax, SUM(LocalTaxableAmt + LocalTax) AS IVLocalNetTotal, SUM(LocalTax) AS IVLocalTax "
                                           + "From TaxTrans Where SourceType = '{1}' AND TaxType IN (Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') Group By DocNo, TaxDate, SourceKey, SourceType)B "
                                           + "ON A.KnockOffDocKey = B.SourceKey Where A.DocKey = ?", masterDetailTable, docTypeIV);
                dbSetting.LoadDataTable(dt, sql, false, docKey);

                return dt;
            }

            public override DataTable JEBadDebtRecoveredFromARAPInvoice(long docKey, string docType, 
                                                                     DateTime fromDate, DateTime toDate)
            {
                DataTable dt = new DataTable();

                // Returns JE-sourced TaxTrans rows linked through ARAPBadDebtRecovery to the given
                // document. Rows are limited to TaxDate within fromDate and toDate inclusive and
                // to tax types with an IRASTaxCode. LocalTotal treats a null amount as 0, so 100
                // plus a null LocalTax gives 100 instead of null.
                String sql = "Select B1.*, C1.IRASTaxCode, (COALESCE(B1.LocalTaxableAmt, 0)+ COALESCE(B1.LocalTax, 0)) AS LocalTotal From ARAPBadDebtRecovery A1 Inner Join TaxTrans B1 On A1.JEDocKey=B1.SourceKey Inner Join TaxType C1 On B1.TaxType=C1.TaxType Where A1.DocType=? AND A1.DocKey=? AND B1.SourceType = 'JE' AND ISNULL(C1.IRASTaxCode, '') <> '' AND B1.TaxDate>=? AND B1.TaxDate<=? ";
    

                myDBSetting.LoadDataTable(dt, sql, false, docType, docKey, fromDate, toDate);

                return dt;
            }

            protected override void SaveGSTProcessorData(DataTable dt, DBSetting dbSetting)
            {
                try
                {
                    // Saves dt against GSTProcessor through SimpleSaveDataTable. A concurrency
                    // conflict is rethrown with the SaveConflict text and keeps the original as
                    // its inner exception.
                    dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM GSTProcessor", true);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.SaveConflict), ex);
                }
            }

            protected override void DeleteGSTProcessorData(long gstKey, DBSetting dbSetting)
            {
                try
                {
                    // Deletes the rows with this GSTKey. A concurrency failure becomes a
                    // DataAccessException with the DeleteConflict text and no inner exception.
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTProcessor WHERE GSTKey=?", (object)gstKey);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.DeleteConflict));
                }
            }

            protected override DataRow LoadParentAccNoMSICCode(string accNo)
            {
                // ISNULL turns null ParentAccNo and MSICCode into empty strings, so callers can
                // read both columns as text.
                return myDBSetting.GetFirstDataRow("Select ISNULL(ParentAccNo, '') AS ParentAccNo, ISNULL(MSICCode, '') AS MSICCode From GLMast Where AccNo=?", accNo);
            }

            public override DataTable LoadUnappliedAmountARAPCNTable(DateTime fromDate, DateTime toDate)
            {
				// Two branches are joined with UNION ALL: RC rows from ARCN and PC rows from APCN.
				// A document qualifies when it is not cancelled, its DocDate is in range, some
				// detail line has a tax type with an IRASTaxCode, and NetTotal minus KnockoffAmt
				// minus RefundAmt is above zero. For example, 100 - 30 - 20 = 50 qualifies, but
				// 100 - 60 - 40 = 0 does not. Distinct folds one row per detail line back to one
				// row per document.
				String sql = "" +
					"Select Distinct A.DocKey, A.DocNo, A.DocDate, 'RC' AS DocType,  A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, (A.NetTotal-A.KnockoffAmt-A.RefundAmt) AS UnappliedAmount  " +
					"From ARCN A Left Outer Join ARCNDTL B " +
					"On A.DocKey=B.DocKey " +
                    "Where A.Cancelled='F' AND (A.NetTotal-A.KnockoffAmt-A.RefundAmt)>0 AND B.TaxType IN " +
					"(Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') AND A.DocDate>=? AND A.DocDate<=? " +
					"UNION ALL " +
					"Select Distinct A.DocKey, A.DocNo, A.DocDate, 'PC' AS DocType, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, (A.NetTotal-A.KnockoffAmt-A.RefundAmt) AS UnappliedAmount  " +
					"From APCN A Left Outer Join APCNDTL B " +
					"On A.DocKey=B.DocKey " +
                    "Where A.Cancelled='F' AND (A.NetTotal-A.KnockoffAmt-A.RefundAmt)>0 AND B.TaxType IN " +
                    "(Select TaxType From TaxType Where ISNULL(IRASTaxCode, '') <> '') AND A.DocDate>=? AND A.DocDate<=?";
    

                DataTable dt = new DataTable();
                // The range is passed twice because each branch has its own two ? placeholders.
                dt = myDBSetting.GetDataTable(sql, true, fromDate, toDate, fromDate, toDate);

                return dt;
            }

            public override string GetTaxRegistrationNo()
            {
				// Reads TaxRegisterNo from the first Profile row; when there is no row, an empty
				// string is returned.
				object obj = myDBSetting.ExecuteScalar("Select Top 1 TaxRegisterNo From Profile");
				if (obj != null) {
					return obj.ToString();
				}
				return String.Empty;
            }

			public override void UpdateCIMBRefNo(long gstKey, string refNo, string mediaNo, long cbKey) {
				try {
					// Stores the CIMB reference, media number and CBKey on the GSTProcessor row
					// with this GSTKey.
					myDBSetting.ExecuteNonQuery("UPDATE GSTProcessor SET CIMBRefNo=?, CIMBMediaNo=?, CBKey=? WHERE GSTKey=?", refNo, mediaNo, cbKey, gstKey);
				} catch (DBConcurrencyException) {
					throw new DataAccessException(Localizer.GetString(BaseStringId.DeleteConflict));
				}
			}

			public override void UpdateCIMBStatus(long gstKey, string statusCode, string statusDesc) {
				try {
					// Null codes and descriptions are stored as empty strings rather than passed
					// as null parameters.
					if (statusCode == null) {
						statusCode = "";
					}
					if (statusDesc == null) {
						statusDesc = "";
					}
					myDBSetting.ExecuteNonQuery("Update GSTProcessor Set CIMBStatusCode=?, CIMBStatusDesc=? Where GSTKey=?", statusCode, statusDesc, gstKey);
				} catch (DBConcurrencyException) {
					throw new DataAccessException(Localizer.GetString(BaseStringId.DeleteConflict));
				}
			}
        }
        #endregion Sql Version of GSTProcessorCommand
    }
}
