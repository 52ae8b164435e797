/*
 * Spreads line-level discounts and charges, and negative footer amounts, across the detail rows'
 * ExtraDiscountAmt, and then passes each package parent's share on to its child rows in
 * mydtPackageDetail, which are linked by ParentDtlKey. It also rolls package children up into
 * their parent detail row (unit price, charges, duty, taxable amounts and tax) and pushes the
 * parent's discount, subtotal, tax-exclusive and local subtotal back down to the children. Most
 * splits use a running total: each piece is the rounded running sum minus the previously rounded
 * running sum, or the last child takes whatever is left, so the rounded pieces add up exactly to
 * the rounded whole. The push-down methods read each other's output.
 * UpdatePackageDetailTaxableAmtAndSubTotal reads the DiscountAmt set by
 * UpdatePackageDetailDiscountAmt, and UpdatePackageDetailSubTotalExTax reads the child SubTotal
 * set by the former, so they must run in that order.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	//Abstract Class
	//Interface Implementation
	public abstract partial class InvoicingDocument : CYDETOR.TelroNex.Document.IImportExport, IDisposable 
	{
		//Methods
		public void AssignExtraDiscountAmount()
		{
			// With no visible detail rows the method returns before the footer and package passes,
			// so any existing ExtraDiscountAmt values stay as they are.
			if (mydvDetail.Count == 0)
				return;

			// Rows without an ItemCode are the non-item lines (discounts, charges, sections,
			// normal rows). If there are none, the else branch below just clears ExtraDiscountAmt
			// on every row.
			DataRow[] drNonActives = mydtDetail.Select("ItemCode IS NULL", "Seq");

			// Maps DtlKey to the amount already given to that row by discount or charge lines in
			// this call. Later lines and the footer pass subtract it, so each further discount
			// applies to the already reduced amount.
			Hashtable htDtlKeyAndExtraDiscountAmount = new Hashtable();

			if (drNonActives.Length > 0)
			{
				// The view is put in Seq order so that the backward scans from index i visit the
				// rows above a discount line in document order. The sort stays on the view after
				// this method returns.
				mydvDetail.Sort = "Seq";

				// Per-section state: the sum of tax-exclusive amounts since the last split, the
				// view index where the section starts, and the charge currently being spread.
				decimal mySplitSectionItemLocationSumAfterTax = 0;
				int mySplitSectionStartedAtIndex = 0;
				decimal myExtraDiscountAmount = 0;

				for (int i = 0; i < mydvDetail.Count; ++ i)
				{
					DataRow dr = mydvDetail[i].Row;

					string dtlType = dr["DtlType"].ToString();

					int indent = CYDETOR.Data.Convert.ToInt32(dr["Indent"]);
					decimal subTotalExTax = CYDETOR.Data.Convert.ToDecimal(dr["SubTotalExTax"]);

                    // Clears the stale value before this row can receive a share from a discount
                    // or charge line further down.
                    if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(dr["DtlKey"]))
                        dr["ExtraDiscountAmt"] = System.DBNull.Value;

					// Item rows and "N" rows add to the section sum. A row that already holds an
					// allocation adds only its amount net of that allocation.
					if ((dr["ItemCode"] != System.DBNull.Value) || (dr["DtlType"].ToString() == "N"))
					{
						//	item
						//or 
						//	normal row

						//Add to splitSectionItemLocationSum

						if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(dr["DtlKey"]))
						{
							mySplitSectionItemLocationSumAfterTax += subTotalExTax;
						}
						else
						{
							mySplitSectionItemLocationSumAfterTax += (subTotalExTax - CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[dr["DtlKey"]]));
						}
					}
					else if (dtlType == "S" || ((subTotalExTax > decimal.Zero) && CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) > decimal.Zero))
					{
						//	Split Section
						mySplitSectionStartedAtIndex = i + 1;
						// A section row, or a non-item row with positive subtotal and quantity,
						// starts a new section. Later "V" lines only spread over rows after index
						// i.
						mySplitSectionItemLocationSumAfterTax = 0;
						myExtraDiscountAmount = 0;
					}
					else
					{
						// These running totals start fresh for each discount or charge line, so
						// rounding carries only across the rows that this one line touches.
						decimal runningExtraDiscountAmt = 0;
						decimal lastRunningExtraDiscountAmt = 0;
						decimal extraDiscountAmt = 0;

						// The "V" line's subtotal is negated, so a positive charge becomes a
						// negative extra discount, shared out by weight over the current section.
						if (dtlType == "V")
						{
							//	Calculate Extra Charges

							myExtraDiscountAmount = -1 * subTotalExTax;

							// The scan walks back only to the section start and also stops early
							// at an "S" row. It skips non-item rows whose subtotal is not positive
							// and item rows with negative quantity.
							for (int k = i - 1; k >= mySplitSectionStartedAtIndex; -- k)
							{
								DataRow drActive = mydvDetail[k].Row;

								if (drActive["ItemCode"] == System.DBNull.Value)
								{
									if (drActive["DtlType"].ToString() == "S")
										break;

									if (CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) <= decimal.Zero)
										continue;
								}
								else if (CYDETOR.Data.Convert.ToDecimal(drActive["Qty"]) < decimal.Zero)
									continue;

								decimal activeSubTotalExTax = CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]);

								// Each row's share is its weight in the section sum. For example,
								// rows of 100 and 200 with a "V" subtotal of 30 get -10 and -20.
								// If the section sum is not positive, every qualifying row gets
								// the full amount.
								if (mySplitSectionItemLocationSumAfterTax > decimal.Zero)
									extraDiscountAmt = activeSubTotalExTax / mySplitSectionItemLocationSumAfterTax * myExtraDiscountAmount;
								else
									extraDiscountAmt = myExtraDiscountAmount;

								// Running rounding: three equal shares of 10 come to 3.333 each,
								// giving 3.33, then round(6.667) - 3.33 = 3.34, then 10.00 - 6.67
								// = 3.33. The rounded pieces total exactly 10.00.
								runningExtraDiscountAmt += extraDiscountAmt;
								extraDiscountAmt = myDecimalSetting.RoundCurrency(runningExtraDiscountAmt - lastRunningExtraDiscountAmt);
								lastRunningExtraDiscountAmt = myDecimalSetting.RoundCurrency(runningExtraDiscountAmt);

                                // The hashtable and the ExtraDiscountAmt column are kept in step.
                                // A row already hit by an earlier line has the new share added to
                                // what it holds.
                                if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                {
                                    htDtlKeyAndExtraDiscountAmount.Add(drActive["DtlKey"], extraDiscountAmt);
                                    drActive["ExtraDiscountAmt"] = extraDiscountAmt;
                                }
                                else
                                {
                                    decimal prevExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]]);
                                    htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]] = prevExtraDiscountAmt + extraDiscountAmt;
                                    drActive["ExtraDiscountAmt"] = prevExtraDiscountAmt + extraDiscountAmt;
                                }
                            }
						}
						else if (dtlType == "D")
						{
							//	Calculate Discount

							decimal calcByPercent = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]) / 100;

							// A "D" line takes CalcByPercent percent off the rows above it. Unlike
							// "V", it scans back toward index 0 and ignores the section start,
							// stopping only at an "S" row.
							for (int k = i - 1; k >= 0; -- k)
							{
								DataRow drActive = mydvDetail[k].Row;

								if (drActive["ItemCode"] == System.DBNull.Value)
								{
									if (drActive["DtlType"].ToString() == "S")
										break;

									if (CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) <= decimal.Zero)
										continue;
								}
								else if (CYDETOR.Data.Convert.ToDecimal(drActive["Qty"]) < decimal.Zero || CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) < decimal.Zero)
									continue;

								// Only rows indented at least as deep as the discount line are
								// discounted. Shallower rows are passed over but do not stop the
								// scan.
								if (CYDETOR.Data.Convert.ToInt32(drActive["Indent"]) >= indent)
                                {
                                    // The percentage applies to the amount net of earlier
                                    // allocations. With CalcByPercent 10, a row of 200 already
                                    // holding 20 gets (200 - 20) * 0.1 = 18.
                                    decimal tempExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]);
                                    if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                    {
                                        extraDiscountAmt = tempExtraDiscountAmt * calcByPercent;
                                    }
                                    else
                                    {
                                        extraDiscountAmt = (tempExtraDiscountAmt - CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]])) * calcByPercent;
                                    }

                                    // A zero share leaves the running totals alone and is stored
                                    // as 0.
                                    if (extraDiscountAmt != decimal.Zero)
                                    {
                                        runningExtraDiscountAmt += extraDiscountAmt;
                                        extraDiscountAmt = myDecimalSetting.RoundCurrency(runningExtraDiscountAmt - lastRunningExtraDiscountAmt);
                                        lastRunningExtraDiscountAmt = myDecimalSetting.RoundCurrency(runningExtraDiscountAmt);
                                    }

                                    if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                    {
                                        htDtlKeyAndExtraDiscountAmount.Add(drActive["DtlKey"], extraDiscountAmt);
                                        drActive["ExtraDiscountAmt"] = extraDiscountAmt;
                                    }
                                    else
                                    {
                                        decimal prevExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]]);
                                        htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]] = prevExtraDiscountAmt + extraDiscountAmt;
                                        drActive["ExtraDiscountAmt"] = prevExtraDiscountAmt + extraDiscountAmt;
                                    }
                                }
							}
						}

						// A following "N" row also closes the section, resetting the start index
						// and both sums. The index check keeps the look-ahead inside the view.
						if (i != mydvDetail.Count - 1 && mydvDetail[i + 1].Row["DtlType"].ToString() == "N")
                        {
                            //	end of a section/split
							mySplitSectionStartedAtIndex = i + 1;
							mySplitSectionItemLocationSumAfterTax = decimal.Zero;
							myExtraDiscountAmount = decimal.Zero;
						}
					}
				}
			}
			else
			{
				// No non-item rows at all means there is no line-level allocation, so every row's
				// value is cleared.
				for (int i = 0; i < mydvDetail.Count; ++i)
				{
					mydvDetail[i]["ExtraDiscountAmt"] = DBNull.Value;
				}
			}

            // The footer pass runs only when the master table has all three footer amount columns.
            if (MasterRow.Table.Columns.Contains("Footer1Amt")
                && MasterRow.Table.Columns.Contains("Footer2Amt")
                && MasterRow.Table.Columns.Contains("Footer3Amt"))
            {
                // Holds per-row footer shares, summed across footers 1 to 3. The line-level
                // hashtable is left unchanged by this pass.
                Hashtable htDtlKeyAndFooterExtraDiscountAmount = new Hashtable();
                decimal footerAdditionalPrevExtraDiscountAmount = 0;

                for (int footerIndex = 1; footerIndex <= 3; footerIndex++)
                {
                    FooterRecord footerRecord = myCommonCommand.GetFooterRecord(footerIndex);
                    // A footer counts only when it is enabled, marked to add to the extra
                    // discount, and posted to GL. Only a negative footer amount is spread.
                    if (footerRecord.Enable && footerRecord.AddToCalculateExtraDiscountAmount && footerRecord.PostToGL)
                    {
                        // Invariant culture keeps the column name free of culture-specific digits.
                        string fSerial = footerIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        string footerAmtColumn = string.Format("Footer{0}Amt", fSerial);
                        string footerParamColumn = string.Format("Footer{0}Param", footerIndex);
                        decimal footerAmt = CYDETOR.Data.Convert.ToDecimal(MasterRow[footerAmtColumn]);
                        if (footerAmt < 0)
                        {
                            // The footer's magnitude is kept as a positive discount. The running
                            // totals below restart for each footer.
                            footerAdditionalPrevExtraDiscountAmount = -footerAmt;
                            decimal footerPrevRunningExtraDiscountAmt = 0;
                            decimal footerPrevLastRunningExtraDiscountAmt = 0;
                            decimal footerExtraDiscountAmt = 0;

                            // In the percent branch, each row gets its net amount times the
                            // footer's parameter percentage, and the footer amount itself is not
                            // used. With a parameter of 5, a row of 200 holding 20 gets 9.
                            if (footerRecord.ParamFromPercent) //split by percentage
                            {
                                decimal subTotalPercent = CYDETOR.Data.Convert.ToDecimal(MasterRow[footerParamColumn]) / 100;
                                for (int k = 0; k < mydvDetail.Count; k++)
                                {
                                    DataRow drActive = mydvDetail[k].Row;

                                    // Non-item rows with a negative subtotal (discount lines) and
                                    // section rows receive no footer share.
                                    if ((drActive["ItemCode"] == System.DBNull.Value) && (CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) < decimal.Zero))
                                        continue;
                                    if (drActive["DtlType"].ToString() == "S")
                                        continue;

									if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
									{
										footerExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) * subTotalPercent;
									}
									else
									{
										footerExtraDiscountAmt = (CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) - CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]])) * subTotalPercent;
									}

                                    footerPrevRunningExtraDiscountAmt += footerExtraDiscountAmt;
                                    footerExtraDiscountAmt = myDecimalSetting.RoundCurrency(footerPrevRunningExtraDiscountAmt - footerPrevLastRunningExtraDiscountAmt);
                                    footerPrevLastRunningExtraDiscountAmt = myDecimalSetting.RoundCurrency(footerPrevRunningExtraDiscountAmt);

                                    // ExtraDiscountAmt is rewritten as this row's footer shares so
                                    // far plus its line-level allocation. For example, 20 from a
                                    // "D" line and 9 from a footer give 29.
                                    if (!htDtlKeyAndFooterExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                    {
                                        htDtlKeyAndFooterExtraDiscountAmount.Add(drActive["DtlKey"], footerExtraDiscountAmt);

                                        if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                        {
                                            drActive["ExtraDiscountAmt"] = footerExtraDiscountAmt;
                                        }
                                        else
                                        {
                                            drActive["ExtraDiscountAmt"] = footerExtraDiscountAmt + CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]]);
                                        }
                                    }
                                    else
                                    {
                                        decimal prevExtraFooterDiscountAmt = CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndFooterExtraDiscountAmount[drActive["DtlKey"]]);
                                        htDtlKeyAndFooterExtraDiscountAmount[drActive["DtlKey"]] = prevExtraFooterDiscountAmt + footerExtraDiscountAmt;

                                        if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                        {
                                            drActive["ExtraDiscountAmt"] = prevExtraFooterDiscountAmt + footerExtraDiscountAmt;
                                        }
                                        else
                                        {
                                            drActive["ExtraDiscountAmt"] = prevExtraFooterDiscountAmt + footerExtraDiscountAmt + CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]]);
                                        }
                                    }
                                }
                            }
                            else //split by total amount
                            {
                                // In the total-amount branch, each row gets (net amount / master
                                // Total) times the footer magnitude. A row netting 200 of a Total
                                // of 500 under a footer of -50 gets 20. A zero Total gives every
                                // row 0.
                                for (int k = 0; k < mydvDetail.Count; k++)
                                {
                                    DataRow drActive = mydvDetail[k].Row;

                                    if ((drActive["ItemCode"] == System.DBNull.Value) && (CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) < decimal.Zero))
                                        continue;
                                    if (drActive["DtlType"].ToString() == "S")
                                        continue;

									if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
									{
										footerExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) == 0 ? 0 : CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) / CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) * footerAdditionalPrevExtraDiscountAmount;
									}
									else
									{
										footerExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) == 0 ? 0 : (CYDETOR.Data.Convert.ToDecimal(drActive["SubTotalExTax"]) - CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]])) / CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) * footerAdditionalPrevExtraDiscountAmount;
									}

                                    footerPrevRunningExtraDiscountAmt += footerExtraDiscountAmt;
                                    footerExtraDiscountAmt = myDecimalSetting.RoundCurrency(footerPrevRunningExtraDiscountAmt - footerPrevLastRunningExtraDiscountAmt);
                                    footerPrevLastRunningExtraDiscountAmt = myDecimalSetting.RoundCurrency(footerPrevRunningExtraDiscountAmt);

                                    if (!htDtlKeyAndFooterExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                    {
                                        htDtlKeyAndFooterExtraDiscountAmount.Add(drActive["DtlKey"], footerExtraDiscountAmt);

                                        if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
                                        {
                                            drActive["ExtraDiscountAmt"] = footerExtraDiscountAmt;
                                        }
                                        else
                                        {
                                            drActive["ExtraDiscountAmt"] = footerExtraDiscountAmt + CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]]);
                                        }
                                    }
                                    else
                                    {
                                        decimal prevExtraFooterDiscountAmt = CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndFooterExtraDiscountAmount[drActive["DtlKey"]]);
                                        htDtlKeyAndFooterExtraDiscountAmount[drActive["DtlKey"]] = prevExtraFooterDiscountAmt + footerExtraDiscountAmt;

										if (!htDtlKeyAndExtraDiscountAmount.ContainsKey(drActive["DtlKey"]))
										{
											drActive["ExtraDiscountAmt"] = prevExtraFooterDiscountAmt + footerExtraDiscountAmt;
										}
										else
										{
											drActive["ExtraDiscountAmt"] = prevExtraFooterDiscountAmt + footerExtraDiscountAmt + CYDETOR.Data.Convert.ToDecimal(htDtlKeyAndExtraDiscountAmount[drActive["DtlKey"]]);
										}                                       
									}
                                }
                            }
                        }
                    }
                }
            }
            
            //Update package detail ExtraDiscountAmt
            foreach (DataRow parentRow in mydtDetail.Select("PackageDocKey IS NOT NULL", "Seq"))
            {
                // Children are the package detail rows whose ParentDtlKey equals this parent's
                // DtlKey, taken in Seq order.
                DataRow[] childRows = mydtPackageDetail.Select(string.Format("ParentDtlKey = {0}", parentRow["DtlKey"]), "Seq");

                // Only a positive parent allocation is passed down. Otherwise every child's
                // ExtraDiscountAmt is cleared.
                if (CYDETOR.Data.Convert.ToDecimal(parentRow["ExtraDiscountAmt"]) > decimal.Zero)
                {
                    // A new map and new running totals are used for each parent, so rounding never
                    // carries from one package to another.
                    Hashtable htPackageDtlKeyAndExtraDiscountAmount = new Hashtable();
                    decimal runningExtraDiscountAmt = 0;
                    decimal lastRunningExtraDiscountAmt = 0;
                    decimal actualExtraDiscountAmt = 0;

                    decimal totalPackageExtraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(parentRow["ExtraDiscountAmt"]);
                    decimal totalPackageSubTotalExTax = CYDETOR.Data.Convert.ToDecimal(parentRow["SubTotalExTax"]);

                    foreach (DataRow row in childRows)
                    {
                        decimal channelSubTotalExTax = CYDETOR.Data.Convert.ToDecimal(row["SubTotalExTax"]);

                        if (!htPackageDtlKeyAndExtraDiscountAmount.ContainsKey(row["DtlKey"]))
                        {
                            // A child's share is its SubTotalExTax over the parent's
                            // SubTotalExTax, times the parent's amount, rounded through the
                            // running total so the children add up to the parent.
                            actualExtraDiscountAmt = channelSubTotalExTax / totalPackageSubTotalExTax * totalPackageExtraDiscountAmt;
                        }
                        else
                        {
                            actualExtraDiscountAmt = (channelSubTotalExTax - CYDETOR.Data.Convert.ToDecimal(htPackageDtlKeyAndExtraDiscountAmount[row["DtlKey"]])) / totalPackageSubTotalExTax * totalPackageExtraDiscountAmt;
                        }

                        runningExtraDiscountAmt += actualExtraDiscountAmt;
                        actualExtraDiscountAmt = myDecimalSetting.RoundCurrency(runningExtraDiscountAmt - lastRunningExtraDiscountAmt);
                        lastRunningExtraDiscountAmt = myDecimalSetting.RoundCurrency(runningExtraDiscountAmt);

                        if (!htPackageDtlKeyAndExtraDiscountAmount.ContainsKey(row["DtlKey"]))
                        {
                            htPackageDtlKeyAndExtraDiscountAmount.Add(row["DtlKey"], actualExtraDiscountAmt);
                            row["ExtraDiscountAmt"] = actualExtraDiscountAmt;
                        }
                        else
                        {
                            decimal temp = CYDETOR.Data.Convert.ToDecimal(htPackageDtlKeyAndExtraDiscountAmount[row["DtlKey"]]);
                            htPackageDtlKeyAndExtraDiscountAmount[row["DtlKey"]] = temp + actualExtraDiscountAmt;
                            row["ExtraDiscountAmt"] = temp + actualExtraDiscountAmt;
                        }
                    }
                }
                else
                {
                    foreach (DataRow row in childRows)
                    {
                        row["ExtraDiscountAmt"] = DBNull.Value;
                    }
                }
            }

		}

		/// <summary>
		/// Recomputes the subtotal of each row except discount, charge and section rows, and "N"
		/// rows that carry a non-zero CalcByPercent. Here DtlType is upper-cased before comparing.
		/// </summary>
		private void RecalculateSubTotal()
		{
			for (int i = 0; i < mydvDetail.Count; ++ i)
			{
				DataRow dr = mydvDetail[i].Row;
				string dtlType = dr["DtlType"].ToString().ToUpper();

				if ((dtlType == "D") || (dtlType == "V") || (dtlType == "S") || (CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]) != decimal.Zero && dtlType == "N"))
					continue;

				CalcSubTotal(dr);
			}
		}

		/// <summary>
		/// Empty here; derived documents can override it to write a bonus point total to the master
		/// row.
		/// </summary>
		protected virtual void SetTotalBonusPointToMasterRow()
		{

		}

		/// <summary>
		/// Sets the parent row's UnitPrice to the rounded sum of SubQty * UnitPrice over its valid
		/// package rows. For example, 2 x 5.00 plus 1 x 3.50 gives 13.50.
		/// </summary>
		private void CalcItemPackageMasterUnitPrice(long dtlKey)
		{
			if (IsCalcItemPackageMasterUnitPriceDisabled())
				return;

			// If Find misses, a Select by DtlKey is tried, but only when DtlKey is not the table's
			// first primary key column. When it is, a miss means the row is absent.
			DataRow dr = mydtDetail.Rows.Find(dtlKey);
			bool isPkCol = true;

			if (dr == null)
			{
				if (mydtDetail.PrimaryKey.Length > 0)
				{
					if (mydtDetail.PrimaryKey[0] != mydtDetail.Columns["DtlKey"])
						isPkCol = false;
				}
				else
					isPkCol = false;

				if (isPkCol == false)
				{
					DataRow[] drs = mydtDetail.Select("DtlKey=" + dtlKey);

					if (drs.Length > 0)
						dr = drs[0];
				}
			}

			if (dr == null)
				return;

			// The counter stays raised while the parent row is written. The finally block lowers
			// it even if the write throws, and never takes it below zero.
			myDisableCalcItemPackageMasterUnitPriceCounter++;

			try
			{
				decimal sum = 0;

				DataRow[] validPackageRows = GetValidPackageDetailRows(dtlKey);

				foreach (DataRow row in validPackageRows)
				{
					decimal subQty = CYDETOR.Data.Convert.ToDecimal(row["SubQty"]);
					decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
					sum += subQty * unitPrice;
				}

				dr["UnitPrice"] = RoundPrice(sum);
			}
			finally
			{
				if (myDisableCalcItemPackageMasterUnitPriceCounter > 0)
					myDisableCalcItemPackageMasterUnitPriceCounter--;
			}
		}

		/// <summary>
		/// Sums one named column over the parent's valid package rows and writes the sum to the
		/// parent. Nothing happens if the parent row or its column is missing. Children without the
		/// column add nothing.
		/// </summary>
		private void CalcItemPackageMasterColumn(long dtlKey, string columnName)
		{
			DataRow dr = mydtDetail.Rows.Find(dtlKey);

			if (dr == null)
				return;

			if (!dr.Table.Columns.Contains(columnName))
				return;

			decimal sum = 0;

			DataRow[] validPackageRows = GetValidPackageDetailRows(dtlKey);

			foreach (DataRow row in validPackageRows)
			{
				if (row.Table.Columns.Contains(columnName))
					sum += CYDETOR.Data.Convert.ToDecimal(row[columnName]);
			}

			dr[columnName] = sum;
		}

		/// <summary>
		/// These wrappers each roll one package column up into the parent through
		/// CalcItemPackageMasterColumn.
		/// </summary>
		private void CalcItemPackageMasterLocalCharges(long dtlKey)
		{
			CalcItemPackageMasterColumn(dtlKey, "LocalCharges");
		}

		private void CalcItemPackageMasterForeignCharges(long dtlKey)
		{
			CalcItemPackageMasterColumn(dtlKey, "ForeignCharges");
		}

		private void CalcItemPackageMasterDuty(long dtlKey)
		{
			CalcItemPackageMasterColumn(dtlKey, "Duty");
		}

		private void CalcItemPackageMasterTaxAdjustment(long dtlKey)
		{
			CalcItemPackageMasterColumn(dtlKey, "TaxAdjustment");
		}

		private void CalcItemPackageMasterLocalTaxAdjustment(long dtlKey)
		{
			CalcItemPackageMasterColumn(dtlKey, "LocalTaxAdjustment");
		}

		/// <summary>
		/// For a parent with an empty TaxType, each child's tax is recomputed from its TaxRate and
		/// TaxableAmt. Tax, LocalTax and TaxCurrencyTax are written to the child, and their totals
		/// to the parent. For any other TaxType, the children's stored taxable amounts are only
		/// summed. Both cases write the adjustment and taxable totals to the parent.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
		private void CalcItemPackageMasterTaxableAmt(long dtlKey)
		{
			if (IsCalcItemPackageMasterTaxableAmtDisabled())
				return;

			DataRow dr = mydtDetail.Rows.Find(dtlKey);
			bool isPkCol = true;

			if (dr == null)
			{
				if (mydtDetail.PrimaryKey.Length > 0)
				{
					if (mydtDetail.PrimaryKey[0] != mydtDetail.Columns["DtlKey"])
						isPkCol = false;
				}
				else
					isPkCol = false;

				if (isPkCol == false)
				{
					DataRow[] drs = mydtDetail.Select("DtlKey=" + dtlKey);

					if (drs.Length > 0)
						dr = drs[0];
				}
			}

			if (dr == null)
				return;

			myDisableCalcItemPackageMasterTaxableAmtCounter++;

			try
			{
				decimal channelTaxableAmount = 0;
				decimal channelLocalTaxableAmount = 0;
				decimal channelTaxCurrencyTaxableAmount = 0;

				decimal channelTaxAdjustment = 0;
				decimal channelLocalTaxAdjustment = 0;

				decimal runningTax = 0;
				decimal taxCurrencyRunningTax = 0;
				decimal runningChannelTaxableAmount = 0;
				decimal taxCurrencyRunningChannelTaxableAmount = 0;
				decimal lastRunningTax = 0;
				decimal taxCurrencyLastRunningTax = 0;
				decimal runningChannelTax = 0;

				decimal runningLocalTax = 0;
				decimal lastRunningLocalTax = 0;
				decimal runningChannelLocalTax = 0;

				decimal runningChannelTaxCurrencyTax = 0;

				decimal runningTaxableAmount = 0;
				decimal runningTaxCurrencyTaxableAmount = 0;

				// taxableExchangeRate always converts to the tax currency. exchangeRate converts
				// to the tax base: ToTaxCurrencyRate when the tax base currency is the local
				// currency, and CurrencyRate otherwise.
				decimal taxableExchangeRate = (decimal) ToTaxCurrencyRate;
				decimal exchangeRate;

				bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(MasterRow["InclusiveTax"]);
				var taxType = dr["TaxType"].ToString();

				if (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
				{
					exchangeRate = (decimal) ToTaxCurrencyRate;
				}
				else
				{
					exchangeRate = (decimal) CurrencyRate;
				}

				DataRow[] validPackageRows = GetValidPackageDetailRows(dtlKey);

				foreach (DataRow row in validPackageRows)
				{
					decimal taxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
					decimal localTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);

					channelTaxAdjustment += taxAdjustment;
					channelLocalTaxAdjustment += localTaxAdjustment;

					if (taxType == string.Empty)
					{
						var taxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
						var rowTaxableAmount = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);

						var taxRecord = myTaxType.CalcTaxAmount(taxRate, rowTaxableAmount, inclusiveTax);

						// A child's taxable amount counts toward the parent only when it produced
						// non-zero unrounded tax.
						if (taxRecord.UnroundedTaxAmount != decimal.Zero)
							channelTaxableAmount += taxRecord.UnroundedTaxableAmount;

						var taxBeforeRounding = taxRecord.UnroundedTaxAmount + taxAdjustment;
						// The ref pair of running and last-rounded values carries across children,
						// so each child's rounded tax takes the rounding left over from the
						// children before it.
						var tax = CalcRoundedValue(ref runningTax, ref lastRunningTax, taxBeforeRounding);
						runningChannelTax += tax;

						// The local tax adjustment is added only when the tax base currency is
						// local and differs from the document currency.
						decimal totalLocalTaxAmount = tax * exchangeRate + (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myCommonCommand.TaxBaseCurrencyCode != (string)CurrencyCode? localTaxAdjustment : 0);
						var localTax = CalcRoundedValue(ref runningLocalTax, ref lastRunningLocalTax, totalLocalTaxAmount);
						runningChannelLocalTax += localTax;

						decimal channelTaxCurrencyTax;

						// When the tax base is local, the tax-currency tax is the local tax
						// itself, with no second conversion.
						if (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
						{
							channelTaxCurrencyTax = localTax;
						}
						else
						{
							decimal totalFtaxTaxAmount = tax * taxableExchangeRate + (myCommonCommand.TaxBaseCurrencyCode != (string)CurrencyCode? localTaxAdjustment: 0);
							channelTaxCurrencyTax = CalcRoundedValue(ref taxCurrencyRunningTax, ref taxCurrencyLastRunningTax, totalFtaxTaxAmount);
						}

						runningChannelTaxCurrencyTax += channelTaxCurrencyTax;

						row["Tax"] = tax;
						row["LocalTax"] = localTax;
						row["TaxCurrencyTax"] = channelTaxCurrencyTax;

						// The taxable amount is converted with exchangeRate through its own
						// running pair, separate from the tax pairs.
						var taxableAmount = CalcRoundedValue(ref runningChannelTaxableAmount, ref runningTaxableAmount, rowTaxableAmount * exchangeRate);
						decimal taxCurrencyTaxableAmount;

						if (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
							taxCurrencyTaxableAmount = taxableAmount;
						else
							taxCurrencyTaxableAmount = CalcRoundedValue(ref taxCurrencyRunningChannelTaxableAmount, ref runningTaxCurrencyTaxableAmount, rowTaxableAmount * taxableExchangeRate);

						decimal localTaxableAmount, taxCurrencyTaxableAmountFinal;

						// Under inclusive tax, the local and tax-currency taxable amounts exclude
						// the tax that was just rounded.
						if (inclusiveTax)
						{
							localTaxableAmount = taxableAmount - localTax;
							taxCurrencyTaxableAmountFinal = taxCurrencyTaxableAmount - channelTaxCurrencyTax;
						}
						else
						{
							localTaxableAmount = taxableAmount;
							taxCurrencyTaxableAmountFinal = taxCurrencyTaxableAmount;
						}

						channelLocalTaxableAmount += localTaxableAmount;
						channelTaxCurrencyTaxableAmount += taxCurrencyTaxableAmountFinal;
					}
					else
					{
						// Each column is checked before it is read, since the package table may
						// lack some of them.
						if (row.Table.Columns.Contains("TaxableAmt"))
							channelTaxableAmount += CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
						if (row.Table.Columns.Contains("LocalTaxableAmt"))
							channelLocalTaxableAmount += CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt"]);
						if (row.Table.Columns.Contains("TaxCurrencyTaxableAmt"))
                            channelTaxCurrencyTaxableAmount += CYDETOR.Data.Convert.ToDecimal(row["TaxCurrencyTaxableAmt"]);
					}
				}

				dr["TaxAdjustment"] = channelTaxAdjustment;
				dr["LocalTaxAdjustment"] = channelLocalTaxAdjustment;
				dr["TaxableAmt"] = channelTaxableAmount;
				dr["LocalTaxableAmt"] = channelLocalTaxableAmount;
				dr["TaxCurrencyTaxableAmt"] = channelTaxCurrencyTaxableAmount;

				// Parent tax columns are written only in the recompute case. Otherwise they keep
				// their existing values.
				if (taxType == string.Empty)
				{
					dr["Tax"] = runningChannelTax;
					dr["LocalTax"] = runningChannelLocalTax;
					dr["TaxCurrencyTax"] = runningChannelTaxCurrencyTax;
				}
			}
			finally
			{
				if (myDisableCalcItemPackageMasterTaxableAmtCounter > 0)
					myDisableCalcItemPackageMasterTaxableAmtCounter--;
			}
		}

		/// <summary>
		/// Unit price comes first. CalcItemPackageMasterTaxableAmt also writes TaxAdjustment and
		/// LocalTaxAdjustment, and the last two calls then write the same plain sums over the same
		/// valid rows again.
		/// </summary>
		private void CalcAllRelatedItemPackageMasterColumns(long dtlKey)
		{
			CalcItemPackageMasterUnitPrice(dtlKey);
			CalcItemPackageMasterForeignCharges(dtlKey);
			CalcItemPackageMasterLocalCharges(dtlKey);
			CalcItemPackageMasterDuty(dtlKey);
			CalcItemPackageMasterTaxableAmt(dtlKey);
			CalcItemPackageMasterTaxAdjustment(dtlKey);
			CalcItemPackageMasterLocalTaxAdjustment(dtlKey);
		}

		/// <summary>
		/// The parent discount becomes a percentage of the gross amount (subtotal plus discount),
		/// scaled by Qty, and is applied to each child's SubQty * UnitPrice. The last child takes
		/// the parent DiscountAmt minus the others, so the children total exactly.
		/// </summary>
		private void UpdatePackageDetailDiscountAmt(DataRow parentRow)
		{
			if (mydtPackageDetail.Rows.Count == 0)
				return;

			long parentDtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
			DataRow[] childRows = mydtPackageDetail.Select("ParentDtlKey = " + parentDtlKey, "Seq");

			if (childRows.Length == 0)
				return;

			decimal parentSubTotal = CYDETOR.Data.Convert.ToDecimal(parentRow["Subtotal"]);
			decimal parentDiscountAmt = CYDETOR.Data.Convert.ToDecimal(parentRow["DiscountAmt"]);
			decimal parentQty = CYDETOR.Data.Convert.ToDecimal(parentRow["Qty"]);

			decimal parentDiscount = 0;

			// For example, Subtotal 90, DiscountAmt 10 and Qty 2 give 10 / 100 * 100 * 2 = 20. A
			// child at 1 x 30 then gets 6, and the last child gets 10 - 6 = 4. A zero gross leaves
			// every child at 0.
			if ((parentSubTotal + parentDiscountAmt) != System.Decimal.Zero)
                parentDiscount = parentDiscountAmt / (parentSubTotal + parentDiscountAmt) * 100 * parentQty;

			decimal discountSum = 0;

			for (int i = 0; i < childRows.Length; ++i)
			{
				if (parentDiscount != decimal.Zero)
				{
					var rowSubQty = CYDETOR.Data.Convert.ToDecimal(childRows[i]["SubQty"]);
					var rowUnitPrice = CYDETOR.Data.Convert.ToDecimal(childRows[i]["UnitPrice"]);
					decimal discountAmt = rowSubQty * rowUnitPrice * parentDiscount / 100;

					if (i < childRows.Length - 1)
					{
						var discountAmtRounded = myDecimalSetting.RoundCurrency(discountAmt);
						childRows[i]["DiscountAmt"] = discountAmtRounded;
						discountSum += discountAmtRounded;
					}
					else
					{
						decimal lastDiscountAmt = parentDiscountAmt - discountSum;
						childRows[i]["DiscountAmt"] = myDecimalSetting.RoundCurrency(lastDiscountAmt);
					}
				}
				else
				{
					childRows[i]["DiscountAmt"] = decimal.Zero;
				}
			}
		}

        /// <summary>
        /// A child's SubTotal, copied to TaxableAmt, is round(package Qty * SubQty * UnitPrice)
        /// minus its DiscountAmt. The last child takes the parent Subtotal minus what the earlier
        /// children took.
        /// </summary>
        private void UpdatePackageDetailTaxableAmtAndSubTotal(DataRow parentRow)
		{
			if (mydtPackageDetail.Rows.Count == 0)
				return;

			long parentDtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
			var childRows = mydtPackageDetail.Select($"ParentDtlKey = {parentDtlKey}", "Seq");

			if (childRows.Length == 0)
				return;

			decimal subtotal = CYDETOR.Data.Convert.ToDecimal(parentRow["Subtotal"]);
	        decimal packageQty = CYDETOR.Data.Convert.ToDecimal(parentRow["Qty"]);
			
            for (int i = 0; i < childRows.Length; ++i)
	        {
                var row = childRows[i];

                decimal subQty = CYDETOR.Data.Convert.ToDecimal(row["SubQty"]);
                decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                decimal sum = subQty * unitPrice;
                
                decimal discount = CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
                var subTotal = myDecimalSetting.RoundCurrency(packageQty * sum) - discount;

                if (i == childRows.Length - 1)
                {
                    row["SubTotal"] = subtotal;
                    row["TaxableAmt"] = subtotal;
                }
                else
                {
                    row["SubTotal"] = subTotal;
                    row["TaxableAmt"] = subTotal;
                }

                // subtotal shrinks by each computed child amount, so at the last child it holds
                // the exact remainder.
                subtotal -= subTotal;
	        }
		}

		/// <summary>
		/// Splits the parent's SubTotalExTax and LocalSubTotalExTax across children in proportion
		/// to their SubTotal, with the last child taking the remainder. For example, parent
		/// Subtotal 110 and ExTax 100 with children of 66 and 44 give 60 and then 100 - 60 = 40.
		/// </summary>
		private void UpdatePackageDetailSubTotalExTax(DataRow parentRow)
		{
			if (mydtPackageDetail.Rows.Count == 0)
				return;

			long parentDtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
			DataRow[] childRows = mydtPackageDetail.Select($"ParentDtlKey = {parentDtlKey}", "Seq");

			if (childRows.Length == 0)
				return;

			decimal subtotal = CYDETOR.Data.Convert.ToDecimal(parentRow["Subtotal"]);
			decimal subtotalExTax = CYDETOR.Data.Convert.ToDecimal(parentRow["SubtotalExTax"]);
			// The fixed totals act as the proportional base, while subtotalExTax and
			// localSubTotalExTax shrink to become the remainders.
			decimal sumSubtotalExTax = subtotalExTax;

			decimal localSubTotalExTax = CYDETOR.Data.Convert.ToDecimal(parentRow["LocalSubtotalExTax"]);
			decimal sumLocalSubTotalExTax = localSubTotalExTax;

			for (int i = 0; i < childRows.Length; ++i)
			{
				var row = childRows[i];

				decimal rowSubTotal = CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
				// A zero parent Subtotal gives every earlier child 0, so the last child takes the
				// whole tax-exclusive amount.
				decimal rowSubTotalExTax = subtotal == decimal.Zero ? 0M : myDecimalSetting.RoundCurrency(rowSubTotal / subtotal * sumSubtotalExTax);

				if (i == childRows.Length - 1)
					row["SubTotalExTax"] = subtotalExTax;
				else
					row["SubTotalExTax"] = rowSubTotalExTax;

				subtotalExTax -= rowSubTotalExTax;

				decimal rowLocalSubTotalExTax = subtotal == decimal.Zero ? 0M : myDecimalSetting.RoundCurrency(rowSubTotal / subtotal * sumLocalSubTotalExTax);
                
                if (i == childRows.Length - 1)
					row["LocalSubTotalExTax"] = localSubTotalExTax;
				else
					row["LocalSubTotalExTax"] = rowLocalSubTotalExTax;

				localSubTotalExTax -= rowLocalSubTotalExTax;
			}
		}

		///'* Update LocalSubTotal of all children rows of given parent row */
		private void UpdatePackageDetailLocalSubTotal(DataRow parentRow)
		{
			if (mydtPackageDetail.Rows.Count == 0)
				return;

			long parentDtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
			// Unlike the other push-down methods, only children with non-zero SubQty and UnitPrice
			// are included here. The last of those takes the remainder.
			var childRows = mydtPackageDetail.Select($"ParentDtlKey = {parentDtlKey} AND (SubQty <> 0 AND UnitPrice <> 0)", "Seq");

			if (childRows.Length == 0)
				return;

			decimal localSubtotal = CYDETOR.Data.Convert.ToDecimal(parentRow["LocalSubtotal"]);
			decimal qty = CYDETOR.Data.Convert.ToDecimal(parentRow["Qty"]);
	        // A zero CurrencyRate is treated as 1, so local amounts equal document amounts.
	        decimal exchangeRate = (decimal)CurrencyRate;

			if (exchangeRate == 0)
				exchangeRate = 1;

			for (int i = 0; i < childRows.Length; ++i)
			{
				var row = childRows[i];

				decimal subqty = CYDETOR.Data.Convert.ToDecimal(row["SubQty"]);
				decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
				decimal sum = subqty * unitPrice;
				sum = sum * exchangeRate;

				decimal discount = CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
				// The price total and the discount are converted and rounded separately before the
				// subtraction.
				decimal localSubTotal = myDecimalSetting.RoundCurrency(qty * sum) - myDecimalSetting.RoundCurrency(discount * exchangeRate);
                
                if (i == childRows.Length - 1)
					row["LocalSubTotal"] = localSubtotal;
				else
					row["LocalSubTotal"] = localSubTotal;

				localSubtotal -= localSubTotal;
			}
		}

		/// <summary>
		/// Returns null when the before-new-detail event declines. Grid updates and undo are
		/// suspended while the row is built and are resumed in finally. The new row gets defaults
		/// (delivery date, project, department, tax type) and values copied from the last row, and
		/// is only then added to the table.
		/// </summary>
		private InvoicingCommonDetailRecord InternalAddNormalDetailAt(int seq)
		{
			if (!RunBeforeNewDetailEvent()) return null;
			SuspendGridUpdateAndUndo(true);

			try
			{
				var drNew = mydtDetail.NewRow();
				drNew["Seq"] = seq;
				if (mydtDetail.Columns.Contains("DeliveryDate"))
					drNew["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(DocDate);
				drNew["ProjNo"] = myUserAuthentication.DefaultProject;
				drNew["DeptNo"] = myUserAuthentication.DefaultDepartment;

				if (mydtDetail.Columns.Contains("SupplyPurchase"))
				{
					// SupplyPurchase is "S" when the master table has a DebtorCode column, and "P"
					// otherwise.
					if (mydtMaster.Columns.Contains("DebtorCode"))
						drNew["SupplyPurchase"] = "S";	// Sales
					else
						drNew["SupplyPurchase"] = "P";	// Purchase
				}
				UpdateNewDetailTaxType(drNew);

				if (mydtDetail.Columns.Contains("IsCalcBonusPoint"))
					drNew["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(false);

				CopyLastDetailRow(drNew);

				mydtDetail.Rows.Add(drNew);

				return new InvoicingCommonDetailRecord(myDBSetting, drNew);
			}
			finally { ResumeGridUpdateAndUndo(true); }
		}

		/// <summary>
		/// Refuses to run in View mode. The new Seq is chosen from the valid detail rows so that
		/// the row falls before the one at the given index.
		/// </summary>
		protected InvoicingCommonDetailRecord InternalInsertNormalDetailBefore(int index)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot insert detail in the document which is in View mode.");

			int seq = CYDETOR.Data.SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
			InvoicingCommonDetailRecord newDetail = InternalAddNormalDetailAt(seq);
			
			return newDetail;
		}
	}
}
