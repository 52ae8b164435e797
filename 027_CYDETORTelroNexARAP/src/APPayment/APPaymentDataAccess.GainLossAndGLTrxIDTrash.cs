/*
 * Keeps an AP payment's knock-offs, gain/loss dates, opening-balance postings and GL transaction
 * ID in step while the payment is saved. ProcessKnockOff spreads one knock-off row's amount over
 * the referenced document's detail rows in Seq order, updating paid and outstanding totals and
 * each knock-off detail's local invoice amount. SetGainLossDate fills or checks knock-off
 * gain/loss dates and collects knock-offs with exchange differences for an event that may edit
 * project/department or cancel. PostOBTrans gathers exchange differences and payment amounts into
 * one OBTrans. GenerateGLTrxID assigns the ID once; PostGLTrxIDTrash stores a zipped XML copy of
 * the dataset under it, and the serialize/deserialize pairs turn datasets into bytes and back.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.Exceptions;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.GLLogic;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;

using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public abstract partial class APPaymentDataAccess
	{
		/// <summary>
		/// Applies one knock-off row (key) against document docKey in DocMaster; koRow's RowState
		/// picks the path: Deleted reverses its effect, Added or Modified reallocates its amount,
		/// any other state changes nothing. knockOffDetails holds knock-off details already saved
		/// in this transaction, and a table with no columns is treated as having none.
		/// </summary>
		void ProcessKnockOff(long key, long docKey, DataTable DocMaster, DataTable DocDetail, DataRow koRow,
			DataTable KODetail, DataTable knockOffDetails, string userID, DateTime currentTime, bool bUseLastModified)
		{
			DataRow MasterRow = DocMaster.Rows.Find(docKey);
			decimal PaymentAmt = Convert.ToDecimal(MasterRow["PaymentAmt"]);
			decimal NetTotal = Convert.ToDecimal(MasterRow[XNETTOTAL_COL]);
			decimal CurrencyRate = Convert.ToDecimal(MasterRow[XCURRENCYRATE_COL]);
			// A non-null RevalueRate marks the document as revalued, so local amounts below are
			// computed with RevalueRate instead of CurrencyRate.
			bool bClearRevalue = !(MasterRow["RevalueRate"] == DBNull.Value);
			decimal RevalueRate = Convert.ToDecimal(MasterRow["RevalueRate"]);

			if (koRow.RowState == DataRowState.Deleted)
			{
				// A deleted row only exposes its Original version. Example: PaymentAmt 300 and a
				// deleted 100 gives PaymentAmt 200 and outstanding NetTotal - 200; each detail's
				// knocked-off amount then drops by its share before the detail row is deleted.
				PaymentAmt -= Convert.ToDecimal(koRow["Amount", DataRowVersion.Original]);
				MasterRow["PaymentAmt"] = PaymentAmt;
				MasterRow[XOUTSTANDING_COL] = NetTotal - PaymentAmt;
				DataRow[] kodList = KODetail.Select("KnockOffKey=" + key);
				for (int i = 0; i < kodList.Length; i++)
				{
					DataRow RefDocDtlRow = DocDetail.Rows.Find(Convert.ToInt64(kodList[i][KNOCKOFFDTLKEY_COL]));
					decimal KdAmount = Convert.ToDecimal(kodList[i]["Amount"]);
					decimal PaidAmount = Convert.ToDecimal(RefDocDtlRow[XDTLKNOCKOFFAMOUNT_COL]);
					RefDocDtlRow[XDTLKNOCKOFFAMOUNT_COL] = PaidAmount - KdAmount;
					kodList[i].Delete();
				}
			}
			else if (koRow.RowState == DataRowState.Modified || koRow.RowState == DataRowState.Added)
			{
				decimal KnockOffAmount = Convert.ToDecimal(koRow["Amount"]);
				decimal KnockOffAmountOrg = ((koRow.RowState == DataRowState.Modified) ?
					Convert.ToDecimal(koRow["Amount", DataRowVersion.Original]) : decimal.Zero);
				// PaymentAmt already includes this row's original amount, so it is added back
				// before checking the room left. Example: NetTotal 1000, PaymentAmt 700 of which
				// 200 is this row: 500 passes, 501 throws.
				if (KnockOffAmount > (NetTotal - PaymentAmt + KnockOffAmountOrg))
				{
					throw new PaymentOverflowException(MasterRow["DocNo"].ToString());
				}

				// KnockOff amount process
				DataRow[] kodList = KODetail.Select("KnockOffKey=" + key);

				// For deleting unnecessary knock off details
				System.Collections.ArrayList unnecessaryKOList = new System.Collections.ArrayList();
				// Every existing detail starts as unneeded; details reused in the loop below are
				// removed from the list, and whatever remains is deleted and backed out at the
				// end.
				for (int i = 0; i < kodList.Length; i++) unnecessaryKOList.Add(kodList[i]);

				decimal knockoffAmountLeft = KnockOffAmount;
				DataRow[] dtlList = DocDetail.Select("DocKey=" + docKey);
				// Repeated adjacent swaps, one full pass per row, leave dtlList in ascending Seq
				// order, so lower-Seq details are filled first.
				for (int i = 0; i < dtlList.Length; i++)
				{
					// Sort by Seq, manual bubble sorting
					for (int j = 0; j < dtlList.Length - 1; j++)
					{
						if (Convert.ToInt32(dtlList[j][SEQ_COL]) > Convert.ToInt32(dtlList[j + 1][SEQ_COL]))
						{
							DataRow temp = dtlList[j];
							dtlList[j] = dtlList[j + 1];
							dtlList[j + 1] = temp;
						}
					}
				}
				for (int i = 0; i < dtlList.Length; i++)
				{
					long ivDtlKey = Convert.ToInt64(dtlList[i]["DtlKey"]);
					decimal NetAmount = Convert.ToDecimal(dtlList[i][XDTLNETAMOUNT_COL]);
					decimal PaidAmount = Convert.ToDecimal(dtlList[i][XDTLKNOCKOFFAMOUNT_COL]);
					decimal knockoffAmount = 0;
					DataRow[] koList = KODetail.Select("KnockOffDtlKey=" + ivDtlKey);
					DataRow koRecord = null;
					bool bNeedProcessLocalKOAmt = false;
					if (koList.Length == 0)
					{
						// This doc detail record hasn't knock off, new knockoff record
						knockoffAmount = (knockoffAmountLeft > (NetAmount - PaidAmount) ?
							(NetAmount - PaidAmount) : knockoffAmountLeft);
						// The amount is the smaller of what is left and the detail's unpaid
						// balance. Example: 300 left, NetAmount 250, PaidAmount 100 gives 150.
						// Zero means the detail is full or nothing is left, and then no row is
						// created.
						if (knockoffAmount == decimal.Zero) continue;	// No need to knock off

						koRecord = KODetail.NewRow();
						koRecord["KnockOffKey"] = key;
						koRecord[KNOCKOFFDTLKEY_COL] = ivDtlKey;
						koRecord["Amount"] = knockoffAmount;
						if (bClearRevalue)
						{
							koRecord[LOCALINVOICEAMT_COL] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(knockoffAmount * RevalueRate);
						}
						else
						{
							koRecord[LOCALINVOICEAMT_COL] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(knockoffAmount * CurrencyRate);
						}
						KODetail.Rows.Add(koRecord);
						dtlList[i][XDTLKNOCKOFFAMOUNT_COL] = PaidAmount + knockoffAmount;
						// Reaching exactly NetAmount flags the detail so its local amount is
						// replaced below by a balancing figure instead of the rate-based one.
						if ((PaidAmount + knockoffAmount) == NetAmount) bNeedProcessLocalKOAmt = true;
					}
					else
					{
						// This doc detail record has knocked off before, modify the existing knockoff record
						koRecord = koList[0];
						decimal KOAmountOrg = Convert.ToDecimal(koRecord["Amount"]);

						// The existing row's own amount counts as available room. Example:
						// NetAmount 250, PaidAmount 250 of which 150 is this row gives a cap of
						// 150. On zero the continue leaves the row in unnecessaryKOList, so it is
						// deleted and backed out afterwards.
						knockoffAmount = (knockoffAmountLeft > (NetAmount - PaidAmount + KOAmountOrg) ?
							(NetAmount - PaidAmount + KOAmountOrg) : knockoffAmountLeft);
						if (knockoffAmount == decimal.Zero) continue;	// No need to knock off

						koRecord["Amount"] = knockoffAmount;
						// The stored local amount is kept when the amount is unchanged and
						// recomputed only when it differs.
						if (KOAmountOrg != knockoffAmount)
						{
							if (bClearRevalue)
							{
								koRecord[LOCALINVOICEAMT_COL] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(knockoffAmount * RevalueRate);
							}
							else
							{
								koRecord[LOCALINVOICEAMT_COL] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(knockoffAmount * CurrencyRate);
							}
						}
						dtlList[i][XDTLKNOCKOFFAMOUNT_COL] = (PaidAmount - KOAmountOrg + knockoffAmount);
						// Balancing is only needed when the amount changed and the detail became
						// fully paid.
						if ((PaidAmount - KOAmountOrg + knockoffAmount) == NetAmount && KOAmountOrg != knockoffAmount) bNeedProcessLocalKOAmt = true;
						unnecessaryKOList.Remove(koRecord);
					}

					// Calculate local invoice amount
					knockoffAmountLeft -= knockoffAmount;
					// With revaluation, only the last detail with a positive net amount, on a
					// knock-off that settles the whole document, gets a balancing local amount.
					// Without revaluation, the detail's local net amount less what this
					// transaction already knocked off is used.
					if (bNeedProcessLocalKOAmt)
					{
						// Fully knocked off
						if (bClearRevalue)
						{
							// Handle rounding for clear revalue
							int lastNondataRowIndex = 0;
							// Scans backwards for the highest-index detail with a positive net
							// amount; it stays 0 if none is found.
							for (int j = (dtlList.Length - 1); j >= 0; j--)
							{
								if (Convert.ToDecimal(dtlList[j][XDTLNETAMOUNT_COL]) > 0)
								{
									lastNondataRowIndex = j;
									break;
								}
							}
							if (i == lastNondataRowIndex && (NetTotal == PaymentAmt - KnockOffAmountOrg + KnockOffAmount))
							{
								// Starts from LocalNetTotal less TotalRevalueGainLoss, subtracts
								// local amounts already knocked off in this transaction and, for
								// every other detail, its remaining net amount at RevalueRate.
								// Example: 1000.00, nothing saved yet, one other detail with 100
								// left at rate 3.333 gives 1000.00 - 333.30 = 666.70 for this row,
								// so local totals match exactly.
								decimal unaccountedLocalInvAmt = Convert.ToDecimal(MasterRow["LocalNetTotal"]) - Convert.ToDecimal(MasterRow["TotalRevalueGainLoss"]);
								for (int j = 0; j < (dtlList.Length); j++)
								{
									decimal propDtlNetAmount = Convert.ToDecimal(dtlList[j][XDTLNETAMOUNT_COL]);
									// Select on a missing KnockOffDtlKey column would throw, so a
									// column-less table is skipped.
									if (knockOffDetails.Columns.Count > 0)
									{
										DataRow[] koDtlRows = knockOffDetails.Select("KnockOffDtlKey=" + Convert.ToInt64(dtlList[j]["DtlKey"]));
										for (int k = 0; k < koDtlRows.Length; k++)
										{
											unaccountedLocalInvAmt -= Convert.ToDecimal(koDtlRows[k][LOCALINVOICEAMT_COL]);
											propDtlNetAmount -= Convert.ToDecimal(koDtlRows[k]["Amount"]);
										}
									}
									if (i != j)
									{
										unaccountedLocalInvAmt -= ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(propDtlNetAmount * RevalueRate);
									}
								}
								koRecord[LOCALINVOICEAMT_COL] = unaccountedLocalInvAmt;
							}
						}
						else
						{
							// LocalInvoice in DocDetail is correct amount in normal case
							decimal correctlocalInvoiceAmt = Convert.ToDecimal(dtlList[i][XDTLLOCALNETAMOUNT_COL]);
							if (knockOffDetails.Columns.Count > 0)
							{
								// Exclude knockoff record of {LocalInvoiceAmt} that is saved in this transaction
								DataRow[] koDtlRows = knockOffDetails.Select("KnockOffDtlKey=" + ivDtlKey);
								for (int k = 0; k < koDtlRows.Length; k++)
								{
									correctlocalInvoiceAmt -= Convert.ToDecimal(koDtlRows[k][LOCALINVOICEAMT_COL]);
								}
							}
							// Example: local net amount 500.00 with 300.00 already knocked off in
							// this transaction leaves 200.00 for this row.
							koRecord[LOCALINVOICEAMT_COL] = correctlocalInvoiceAmt;
						}
					}
				}

				// Strip out useless knock off detail record
				for (int i = 0; i < unnecessaryKOList.Count; i++)
				{
					// Each leftover knock-off detail gives its amount back to the referenced
					// detail's knocked-off total before it is deleted.
					DataRow row = (DataRow)unnecessaryKOList[i];
					long RefDocDtlKey = Convert.ToInt64(row[KNOCKOFFDTLKEY_COL]);
					DataRow refDocDtlRow = DocDetail.Rows.Find(RefDocDtlKey);
					decimal PaidAmount = Convert.ToDecimal(refDocDtlRow[XDTLKNOCKOFFAMOUNT_COL]);
					refDocDtlRow[XDTLKNOCKOFFAMOUNT_COL] = PaidAmount - Convert.ToDecimal(row["Amount"]);
					row.Delete();
				}
				// Raised when the detail rows could not absorb the whole knock-off amount.
				if (knockoffAmountLeft != decimal.Zero)
				{
					throw new AppException(Localizer.GetString(APPaymentString.NotEnoughDocDtlToKO, DocDetail));
				}

				// Swaps this row's old amount for the new one. Example: 700 - 200 + 500 = 1000
				// makes the outstanding amount 0.
				PaymentAmt = PaymentAmt - KnockOffAmountOrg + KnockOffAmount;
				MasterRow["PaymentAmt"] = PaymentAmt;
				MasterRow[XOUTSTANDING_COL] = NetTotal - PaymentAmt;
			}
		}

		/// <summary>
		/// Returns false only when a gain/loss event handler cancels. Knock-offs with a nonzero
		/// local exchange difference, or all knock-offs when the always-ask setting is on, are
		/// listed in gainLossTable for the handler, and its edits to ProjNo, DeptNo and UseProjDept
		/// are copied back.
		/// </summary>
		protected bool SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting)
		{
			DataTable gainLossTable = new DataTable();
			gainLossTable.Columns.Add("Type", typeof(string));
			gainLossTable.Columns.Add("DocKey", typeof(long));
			gainLossTable.Columns.Add("DocDate", typeof(DateTime));
			gainLossTable.Columns.Add("DocNo", typeof(string));
			gainLossTable.Columns.Add("OrgAmt", typeof(decimal));
			gainLossTable.Columns.Add(APPaymentDataAccess.XOUTSTANDING_COL, typeof(decimal));
			gainLossTable.Columns.Add("PaidAmt", typeof(decimal));
			gainLossTable.Columns.Add("GainLossAmt", typeof(decimal));
			gainLossTable.Columns.Add("ProjNo", typeof(string));
			gainLossTable.Columns.Add("DeptNo", typeof(string));
			gainLossTable.Columns.Add("UseProjDept", typeof(string));	// T-True, F-False

			// The payment date is read from the first row of the payment table.
			DateTime docDate = System.Convert.ToDateTime(ds.Tables[APPaymentDataAccess.APPAYMENT_TABLE].Rows[0]["DocDate"]);

			string apInvDocType = "PB";
			string dnDocType = "PD";

			bool mustGreaterThanDocDate = CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate());
			foreach (DataRow row in ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFF_TABLE].Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{

					DataRow[] koDtls = ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
					string knockOffDocType = row[APPaymentDataAccess.KNOCKOFFDOCTYPE_COL].ToString();
					long knockOffDocKey = Convert.ToInt64(row[APPaymentDataAccess.KNOCKOFFDOCKEY_COL]);
					DataTable knockOffDt = null;
					// Only "PB" (invoice) and "PD" (debit note) knock-offs pick a document table
					// here.
					if (knockOffDocType == apInvDocType)
					{
						knockOffDt = documents.Tables[APPaymentDataAccess.APINVOICE_TABLE];
					}
					else if (knockOffDocType == dnDocType)
					{
						knockOffDt = documents.Tables[APPaymentDataAccess.APDN_TABLE];
					}
					DataRow knockOffRow = knockOffDt.Rows.Find(knockOffDocKey);
					DateTime refDate = System.Convert.ToDateTime(knockOffRow["DocDate"]);
					// The default date is the later of the referenced document date and the
					// payment date; if it falls before the actual data start but on or after the
					// fiscal year start, it moves to the actual data start.
					DateTime maxDate = (refDate.CompareTo(docDate) > 0 ? refDate : docDate);
					if ((maxDate.CompareTo(this.ActualDataStartPeriod.Date) < 0) && (maxDate.CompareTo(this.FiscalYearStartPeriod.Date) >= 0))
					{
						maxDate = this.ActualDataStartPeriod.Date;
					}
					// Only an empty gain/loss date gets the default; an entered one must not
					// precede either date when the registry setting requires it.
					if (row[APPaymentDataAccess.GAINLOSSDATE_COL] == DBNull.Value)
					{
						row[APPaymentDataAccess.GAINLOSSDATE_COL] = maxDate;
					}
					else if (mustGreaterThanDocDate)
					{
						DateTime kodate = System.Convert.ToDateTime(row[APPaymentDataAccess.GAINLOSSDATE_COL]);
						if (kodate.CompareTo(docDate) < 0 || kodate.CompareTo(refDate) < 0)
						{
							throw new AppException(Localizer.GetString(ARAPStringId.ShowMsg_KnockOffDateMustAfterPaymentAndDocDate));
						}
					}
					// Every non-deleted knock-off's date, defaulted or entered, is checked against
					// the fiscal year.
					this.myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(row[APPaymentDataAccess.GAINLOSSDATE_COL]), APPaymentDataAccess.APPAYMENT_TABLE, dbSetting, false);

					// Find Total Difference
					bool useby = false;
					bool alwaysask = CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new AlwaysAskForProjectDeptWhenKnockOff());

					decimal totaldifference = 0;

					// Sums LocalInvoiceAmt - LocalPaymentAmt over the knock-off's details.
					// Example: 666.70 - 650.00 adds 16.70.
					for (int i = 0; i < koDtls.Length; i++)
					{
						decimal localPaymentAmt = Convert.ToDecimal(koDtls[i]["LocalPaymentAmt"]);
						decimal difference = (Convert.ToDecimal(koDtls[i][APPaymentDataAccess.LOCALINVOICEAMT_COL]) - localPaymentAmt);

						if (difference != decimal.Zero)
						{
							totaldifference += difference;
							useby = true;
						}
					}

					// Without a difference or the always-ask setting, project/department are
					// cleared and UseProjDept set to "F" so no choice carries over.
					if (useby || alwaysask)
					{
						if (row["UseProjDept"] == DBNull.Value)
						{
							row["UseProjDept"] = "F";
						}

						DataRow gainLossRow = gainLossTable.NewRow();
						gainLossRow["Type"] = knockOffDocType;
						gainLossRow["DocKey"] = knockOffDocKey;
						gainLossRow["DocDate"] = refDate;
						gainLossRow["DocNo"] = knockOffRow["DocNo"].ToString();
						gainLossRow["OrgAmt"] = Convert.ToDecimal(knockOffRow[APPaymentDataAccess.XNETTOTAL_COL]);
						gainLossRow[APPaymentDataAccess.XOUTSTANDING_COL] = Convert.ToDecimal(knockOffRow[APPaymentDataAccess.XOUTSTANDING_COL]);
						gainLossRow["PaidAmt"] = Convert.ToDecimal(row["Amount"]);
						gainLossRow["GainLossAmt"] = totaldifference;
						gainLossRow["ProjNo"] = row["ProjNo"];
						gainLossRow["DeptNo"] = row["DeptNo"];
						gainLossRow["UseProjDept"] = row["UseProjDept"];
						gainLossTable.Rows.Add(gainLossRow);
					}
					else
					{
						row["ProjNo"] = row["DeptNo"] = DBNull.Value;
						row["UseProjDept"] = "F";
					}
				}
			}

			if (gainLossTable.Rows.Count > 0)
			{
				// AcceptChanges marks every row Unchanged, so after the event only rows the
				// handler edited are Modified and their Original version holds the pre-event
				// values.
				gainLossTable.AcceptChanges();

				APPaymentGetGainLossEventArgs e = new APPaymentGetGainLossEventArgs(gainLossTable);
				OnGetGainLossDate(e);
				if (e.Cancel)
				{
					return false;
				}

				foreach (DataRow row in gainLossTable.Rows)
				{
					if (row.RowState == DataRowState.Modified)
					{
						if (!row["ProjNo"].Equals(row["ProjNo", DataRowVersion.Original]))
						{
							// Changed values go to the first knock-off row whose KnockOffDocKey
							// matches the gain/loss row.
							ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFF_TABLE].Select("KnockOffDocKey=" + row["DocKey"])[0]["ProjNo"] = row["ProjNo"];
						}
						if (!row["DeptNo"].Equals(row["DeptNo", DataRowVersion.Original]))
						{
							ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFF_TABLE].Select("KnockOffDocKey=" + row["DocKey"])[0]["DeptNo"] = row["DeptNo"];
						}
						if (!row["UseProjDept"].Equals(row["UseProjDept", DataRowVersion.Original]))
						{
							ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFF_TABLE].Select("KnockOffDocKey=" + row["DocKey"])[0]["UseProjDept"] = row["UseProjDept"];
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Builds one OBTrans for this payment ("PP" plus DocKey) from exchange differences and
		/// payment detail amounts up to endDate, then passes it to cmd.AddReplace. A cancelled
		/// payment returns before any entry is added.
		/// </summary>
		protected void PostOBTrans(DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate)
		{
			string apdType = "PP";

			DataRow MasterRow = ds.Tables[APPAYMENT_TABLE].Rows[0];
			OBTransCommand cmd = OBTransCommand.Create(dbSetting,
				new Period(endDate).PeriodNo);
			if (Convert.TextToBoolean(MasterRow[CANCELLED_COL]))
			{
				return;
			}

			OBTrans transItem = new OBTrans(apdType, Convert.ToInt64(MasterRow["DocKey"]));

			bool ByOwner = CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new PostByOwnerProjectDepartment());

			string creditor = MasterRow["CreditorCode"].ToString();

			string APType = "PB";
			string DNType = "PD";

			foreach (DataRow row in ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFF_TABLE].Rows)
			{
                if (row.RowState != DataRowState.Deleted)
                {
                    DataRow[] koDtls = ds.Tables[APPaymentDataAccess.APPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
                    string knockOffDocType = row[APPaymentDataAccess.KNOCKOFFDOCTYPE_COL].ToString();
                    DataTable knockOffDt = null;

                    if (knockOffDocType == APType)
                    {
                        knockOffDt = documents.Tables[APPaymentDataAccess.APINVOICEDTL_TABLE];
                    }
                    else if (knockOffDocType == DNType)
                    {
                        knockOffDt = documents.Tables[APPaymentDataAccess.APDNDTL_TABLE];
                    }

                    object koDate = row[APPaymentDataAccess.GAINLOSSDATE_COL];

                    if (koDate != DBNull.Value)
                    {
                        DateTime transKODate = System.Convert.ToDateTime(koDate);
                        // Only knock-offs with a gain/loss date on or before endDate contribute;
                        // each difference is added with a zero creditor-currency amount.
                        if (transKODate.CompareTo(endDate) <= 0)
                        {
                            for (int i = 0; i < koDtls.Length; i++)
                            {
                                decimal localPaymentAmt = Convert.ToDecimal(koDtls[i]["LocalPaymentAmt"]);
                                decimal difference = Convert.ToDecimal(koDtls[i][APPaymentDataAccess.LOCALINVOICEAMT_COL]) - localPaymentAmt;

                                if (difference != decimal.Zero)
                                {
                                    // Add exchange gain loss
                                    object dtlkey = koDtls[i][APPaymentDataAccess.KNOCKOFFDTLKEY_COL];
                                    object projNo = knockOffDt.Rows.Find(dtlkey)["ProjNo"];
                                    object deptNo = knockOffDt.Rows.Find(dtlkey)["DeptNo"];
                                    // UseProjDept "T" takes the knock-off's own
                                    // project/department; otherwise the post-by-owner setting
                                    // takes the payment's; otherwise the referenced document
                                    // detail's values stay.
                                    if (row["UseProjDept"].ToString() == "T")
                                    {
                                        projNo = row["ProjNo"];
                                        deptNo = row["DeptNo"];
                                    }
                                    else if (ByOwner)
                                    {
                                        projNo = MasterRow["ProjNo"];
                                        deptNo = MasterRow["DeptNo"];
                                    }

                                    transItem.Add(creditor, projNo, deptNo, 0, difference);
                                }
                            }
                        }
                    }
                }
			}

			object _projNo = MasterRow["ProjNo"];
			object _deptNo = MasterRow["DeptNo"];

			decimal toCreditorRate = Convert.ToDecimal(MasterRow[APPaymentDataAccess.TOCREDITORRATE_COL]);
			decimal toHomeRate = Convert.ToDecimal(MasterRow[APPaymentDataAccess.TOHOMERATE_COL]);

			DataTable dt = GetPostingData(ds, documents, dbSetting);

            DataView dv = new DataView(ds.Tables[APPaymentDataAccess.APPAYMENTDTL_TABLE]);
            dv.Sort = SEQ_COL;

            // Payment details are visited in Seq order so the shared posting rows are consumed in
            // a stable sequence.
            foreach (DataRowView row in dv)
            {
                decimal paymentAmount = Convert.ToDecimal(row["PaymentAmt"]);
                decimal wTax = Convert.ToDecimal(row["WithholdingTax"]);

                // A cheque dated after endDate posts its payment amount and withholding tax at
                // toCreditorRate and toHomeRate under the payment's project/department; one dated
                // on or before endDate adds nothing.
                if (Convert.TextToBoolean(row[APPaymentDataAccess.ISRCHQ_COL]))
                {
                    if (System.Convert.ToDateTime(row[APPaymentDataAccess.RCHQDATE_COL]).CompareTo(endDate) > 0)
                    {
                        // Post A/P to RC/H account
                        decimal currAmt = Convert.ToDecimal(row["PaymentAmt"]);
                        transItem.Add(creditor, _projNo, _deptNo
                            , ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(currAmt * toCreditorRate)
                            , ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(currAmt * toHomeRate));

                        // Post withholding to RC/H account
                        if (Convert.ToDecimal(row["WithholdingTax"]) != decimal.Zero)
                        {
                            currAmt = Convert.ToDecimal(row["WithholdingTax"]);
                            transItem.Add(creditor, _projNo, _deptNo
                                , ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(currAmt * toCreditorRate)
                                , ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(currAmt * toHomeRate));
                        }
                    }
                }
                else
                {
                    // Each posting row with a nonzero UnroundedOrgAmount is added once and zeroed,
                    // so later detail lines and the withholding loop skip it. Example: payment 300
                    // with rows of 100 and 200 posts both, then stops at 0.
                    foreach (DataRow itemRow in dt.Rows)
                    {
                        if (paymentAmount == decimal.Zero)
                        {
                            break;
                        }

                        decimal orgAmount = Convert.ToDecimal(itemRow["OrgAmount"]);
                        decimal unroundedOrgAmount = Convert.ToDecimal(itemRow["UnroundedOrgAmount"]);
                        decimal localAmount = Convert.ToDecimal(itemRow["LocalAmount"]);

                        if (unroundedOrgAmount != decimal.Zero)
                        {
                            transItem.Add(creditor, itemRow["ProjNo"], itemRow["DeptNo"]
                                , ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(unroundedOrgAmount * toCreditorRate),
                                localAmount);
                            itemRow["UnroundedOrgAmount"] = 0;
                            paymentAmount -= orgAmount;
                        }
                    }

                    // Withholding tax consumes the posting rows left over by the payment loop in
                    // the same way.
                    foreach (DataRow itemRow in dt.Rows)
                    {
                        if (wTax == decimal.Zero)
                        {
                            break;
                        }

                        decimal orgAmount = Convert.ToDecimal(itemRow["OrgAmount"]);
                        decimal unroundedOrgAmount = Convert.ToDecimal(itemRow["UnroundedOrgAmount"]);
                        decimal localAmount = Convert.ToDecimal(itemRow["LocalAmount"]);

                        if (unroundedOrgAmount != decimal.Zero)
                        {
                            transItem.Add(creditor, itemRow["ProjNo"], itemRow["DeptNo"]
                                , ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(unroundedOrgAmount * toCreditorRate),
                                localAmount);
                            itemRow["UnroundedOrgAmount"] = 0;
                            wTax -= orgAmount;
                        }
                    }
                }
            }

			cmd.AddReplace(transItem);
		}

		/// <summary>
		/// Returns 0 for a deleted payment. Otherwise an ID is taken from the registry counter only
		/// when none is stored, so repeated calls return the same value.
		/// </summary>
		protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
		{
			DataRow _masterRow = ds.Tables[APPaymentDataAccess.APPAYMENT_TABLE].Rows[0];
			if (_masterRow.RowState == DataRowState.Deleted)
			{
				return 0;
			}
			if (_masterRow[APPaymentDataAccess.GLTRXID_COL] == DBNull.Value)
			{
				_masterRow[APPaymentDataAccess.GLTRXID_COL] = CYDETOR.Data.DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
			}
			return Convert.ToInt64(_masterRow[APPaymentDataAccess.GLTRXID_COL]);
		}

		/// <summary>
		/// Skipped during year-end closing and when no GL transaction ID is set. The row stores the
		/// zipped XML dataset with Compressed "T"; any failure is written to ErrorLog and not
		/// rethrown.
		/// </summary>
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
		{
			if (this.YearEndClosing)
			{
				// do not need
				return;
			}
			DataRow MasterRow = ds.Tables[APPAYMENT_TABLE].Rows[0];
			try
			{
				if (MasterRow[GLTRXID_COL] != DBNull.Value)
				{
					dbSetting.ExecuteNonQuery(
						"INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed)" +
						" VALUES (?, ?, ?, ?, ?, ?)",
						Convert.ToInt64(MasterRow[GLTRXID_COL]), this.myUserAuthentication.LoginUserID, "PP",
						Convert.ToInt64(MasterRow["DocKey"]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
				}
			}
			catch (Exception ex)
			{
				ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
					DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), MasterRow[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
			}
		}

		/// <summary>
		/// Binary-formatted counterpart of DeserializeGLTrxIDTrashData, separate from the zipped
		/// XML format stored by PostGLTrxIDTrash.
		/// </summary>
		protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
		{
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			bf.Serialize(stream, ds);
			return stream.GetBuffer();
		}

		// Compression and Serialization via memory (not via temp file: Can be use for remote server)
		protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
		{
			// Compress
			const int bufferSize = 10240;
			// The dataset is written as XML with its schema so column types survive the round trip
			// through DeserializeGLTrxIDTrashSourceDataViaMemory.
			byte[] dsBuf;
			using (MemoryStream dsStream = new MemoryStream())
			{
				ds.WriteXml(dsStream, XmlWriteMode.WriteSchema);
				dsBuf = dsStream.ToArray();
				dsStream.Close();
			}

			using (MemoryStream bStream = new MemoryStream(dsBuf), btStream = new MemoryStream())
			{
				using (ZipOutputStream zos = new ZipOutputStream(btStream))
				{
					ZipEntry ze = new ZipEntry("data");
					ze.Size = bStream.Length;
					zos.PutNextEntry(ze);
					byte[] data = new byte[bufferSize];
					int readBytes = bStream.Read(data, 0, data.Length);
					zos.Write(data, 0, readBytes);
					// Copies in 10240-byte chunks until the byte count reaches the XML length.
					// Example: 25000 bytes are written as 10240, 10240 and 4520.
					while (readBytes < bStream.Length)
					{
						int currentReadedBytes = bStream.Read(data, 0, data.Length);
						zos.Write(data, 0, currentReadedBytes);
						readBytes += currentReadedBytes;
					}
					zos.Close();
				}
				bStream.Close();
				return btStream.GetBuffer();
			}
		}

		protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
		{
			DataSet ds = new DataSet();
			byte[] buf = data;
			// An empty array yields an empty DataSet.
			if (buf.Length != 0)
			{
				MemoryStream mStream = new MemoryStream(buf);
				BinaryFormatter bf = new BinaryFormatter();
				ds = (DataSet)bf.Deserialize(mStream);
			}
			return ds;
		}

		// Unzip and Deserialization via memory (not via temp file: Can be use for remote server)
		protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
		{
			DataSet ds = new DataSet();
			byte[] buf = data;
			if (buf.Length != 0)
			{
				MemoryStream zipStream = new MemoryStream(buf);
				byte[] dsBuf;
				int bufferSize = 10240;
				using (ZipInputStream zipf = new ZipInputStream(zipStream))
				{
					// Only the first zip entry is read, matching the single "data" entry written
					// by the compressor.
					zipf.GetNextEntry();
					using (MemoryStream outStream = new MemoryStream())
					{
						byte[] outData = new byte[bufferSize];
						// bufferSize is reused as the count of bytes read; the loop ends when Read
						// returns 0.
						while ((bufferSize = zipf.Read(outData, 0, outData.Length)) > 0)
						{
							outStream.Write(outData, 0, bufferSize);
						}
						dsBuf = outStream.ToArray();
						outStream.Close();
					}
					using (MemoryStream dstream = new MemoryStream(dsBuf))
					{
						ds.ReadXml(dstream);
						dstream.Close();
					}
					zipf.Close();
				}
			}
			return ds;
		}
	}
}
