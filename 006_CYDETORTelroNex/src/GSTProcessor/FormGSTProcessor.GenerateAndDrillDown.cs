/*
 * Builds the GST-03 return preview, writes the GST return text file, totals the return figures
 * from the form's summary tables, opens source documents from the result grids, and creates or
 * shows the return's journal entry. CalcGSTReturnValue fills shared fields (my*TaxableAmount,
 * mySupplyTax, myPurchaseTax and the partial exemption and de minimis flags) from the myDataSet
 * tables and myEntity. The preview handler reads those fields, so it must call CalcGSTReturnValue
 * before it builds the report. Every grid drill-down runs the same checks: left mouse button,
 * click on a row, and the "SYS_BHV_DRILLDOWN" right. Each then passes a source type and key to
 * GoToDocument or opens a drill-down form.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using System.Collections.Generic;
using CYDETOR.Localization;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.ActivityStream;
using System.Diagnostics;
using System.ServiceModel;
using CYDETOR.TelroNex.Const;
using System.Reflection;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GeneralMaint;
using System.IO;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
	{
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			//switch to preview info page, show xtra report with filter data
			if (e.Page.Name == "xtraTabPage4")
			{
                // Called with false before any other step. Whether a preview is built depends only
                // on the TaxSummaryInfo row count checked next.
                ValidateGST03Info(false);

                // With no summary rows nothing is built, and the viewer keeps whatever document it
                // already showed.
                if (myDataSet.Tables["TaxSummaryInfo"].Rows.Count > 0)
			    {
				    // Resets and refills the amount fields and the exemption flags. The report
				    // constructor and the setters below read them, so this call has to come first
				    // or the report gets stale figures.
				    CalcGSTReturnValue();

                    string gstVersionText = txtedtGAFVersion.Text;
                    // The report takes the flags and GST version as constructor arguments, and the
                    // figures through setters. The from and to times give the return period.
                    XtraReportGST03 report = new XtraReportGST03(myDBSetting, myIsPartialExemption, myIsDeminimis, myGSTRate, myGSTVersion, gstVersionText, dateEditFrom.Time, dateEditTo.Time);
				    report.SetGSTNo(txtedtTaxRegisterNo.Text);
				    report.SetCompanyName(txtedtCompanyName.Text);
				    report.SetSupplyTaxableAmount(mySupplyTaxableAmount);
				    report.SetPurchaseTaxableAmount(myPurchaseTaxableAmount);
				    report.SetSupplyAndPurchaseTax(mySupplyTax, myPurchaseTax);
				    report.SetZeroRatedTaxableAmount(myZeroRatedTaxableAmount);
				    report.SetExportTaxableAmount(myExportTaxableAmount);
                    report.SetESTaxableAmount(myESTaxableAmount);
				    report.SetReliefTaxableAmount(myReliefTaxableAmount);
				    report.SetISTaxableAmount(myISTaxableAmount);
				    report.SetOtherSuppliesTaxableAmount(myOtherSuppliesTaxableAmount);
				    report.SetCapitalGoodsTaxableAmount(myCapitalGoodsTaxableAmount);
                    report.SetAJP_ARBDTaxableAmountWithTax(myAJP_ARBDTaxableAmountWithTax);
                    report.SetAJS_ARBDTaxableAmountWithTax(myAJS_ARBDTaxableAmountWithTax);

                    // Rows.Find below looks up by primary key, so this table must have one; an
                    // empty key returns the row for supplies with no MSIC code.
                    DataTable dtsupply = myDataSet.Tables["SummarySupplyGSICCode"];
                    // Non-blank codes are sorted by local tax, largest first, so the first five
                    // rows are the five largest codes.
                    DataRow[] dataRow = dtsupply.Select("MSICCode<>''", "LocalTax Desc");
                    DataRow dblankRow = dtsupply.Rows.Find("");
                    decimal othersCodeValue = 0;
                    int rowsCount = 0;
                    // Every coded row goes to SetCode. From the sixth row on (rowsCount 5 and up),
                    // the row's tax is also added to the others total and its code goes to
                    // SetOthersCode. For example, taxes 500, 400, 300, 200, 100, 50, 20 give an
                    // others total of 50 + 20 = 70.
                    foreach (DataRow dr in dataRow)
                    {
                        report.SetCode(dr["MSICCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(dr["LocalTax"]));
                        if (rowsCount > 4)
                        {
                            // The message appears once, when the sixth code is reached, not once
                            // for every extra code.
                            if (rowsCount == 5)
                            {
                                AppMessage.ShowMessage(Localizer.GetString(FormGSTProcessorStringId.MSICCodeMoreThanFive));  
                            }
                            othersCodeValue += CYDETOR.Data.Convert.ToDecimal(dr["LocalTax"]);
                            report.SetOthersCode(dr["MSICCode"].ToString());
                        }
                        rowsCount++;
                    }
                    
                    // Supplies with a blank code always go into the others bucket, with an empty
                    // code name.
                    if (dblankRow != null)
                    {
                        othersCodeValue += CYDETOR.Data.Convert.ToDecimal(dblankRow["LocalTax"]);
                        report.SetOthersCode("");
                    }
                    // SetOthersCodeTax is only called for a non-zero total, so with five or fewer
                    // codes and no blank row the report keeps its own default.
                    if (othersCodeValue != decimal.Zero)
                    {
                        report.SetOthersCodeTax(othersCodeValue);
                    }
                    // Runs after every code and the others total have been set, so the percentages
                    // and the total cover all of them.
                    report.CalcCodePercentageAndTotal();

                    // Declaration details come straight from the entity, not from the calculated
                    // fields.
                    report.SetCarryForwardRefundForGST(myEntity.CarryForwardRefundGST);
                    report.SetAmendment(myEntity.Amendment);
                    report.SetAuthorizerName(myEntity.AuthorizerName);
                    report.SetNewICNo(myEntity.NewICNo);
                    report.SetOldICNo(myEntity.OldICNo);
                    report.SetPassportNo(myEntity.PassportNo);
                    report.SetNationality(myEntity.Nationality);
                    report.SetDeclarationDate(myEntity.DeclarationDate);

                    // Shows the report in the form's viewer and records "GST-03" as the current
                    // report name.
                    OpenReport(report, "GST-03");
                    
				    
			    }
			}
			
		}

        /// <summary>
        /// Puts a report into documentViewer1 and stores its name in myReportName. Either argument
        /// being null throws ArgumentNullException before anything changes.
        /// </summary>
        public void OpenReport(XtraReport report, string reportName)
        {
			if (report == null)
			{
				throw new System.ArgumentNullException("report");
			}
			if (reportName == null)
			{
				throw new System.ArgumentNullException("reportName");
			}
			try
			{
				// The report's document is only built if it has no pages yet, so a report that
				// already has pages is shown as it is.
				if (report.PrintingSystem.Document.PageCount == 0)
				{
					report.CreateDocument();
				}
                documentViewer1.PrintingSystem = report.PrintingSystem; 
				myReportName = reportName;
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				// Rethrows the inner exception of a TargetInvocationException, so callers see the
				// exception raised inside the report and not the reflection wrapper.
				throw ex.InnerException;
			}
        }

        /// <summary>
        /// Display formatter for the transaction type column. "S" shows the localized supply label,
        /// "P" shows the purchase label, and any other value shows blank.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // A null value is returned without setting Handled, so the editor formats it the
            // default way.
            if (e.Value == null)
            {
                return;
            }
            string strText = e.Value.ToString();

            if (strText == "S")
            {
                e.Value = Localizer.GetString(GeneralMaintStringId.SupplyTaxTransactionType);
            }
            else if (strText == "P")
            {
                e.Value = Localizer.GetString(GeneralMaintStringId.PurchaseTaxTransactionType);
            }
            else
            {
                e.Value = "";
            }
            e.Handled = true;
        }

        private void sbtnGenerateGST_Click(System.Object sender, System.EventArgs e)
        {
            // Only a start strictly after the end is rejected; a one-day range with equal dates is
            // allowed.
            if (dateEditFrom.Time > dateEditTo.Time)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTProcessorString.DateRangeIncorrectly));
                dateEditFrom.Focus();
                return;
            }

			try
			{
				// Displays a SaveFileDialog so the user can save the file
				// assigned to SaveFileDialog1.
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				// The suggested name is the company name plus both period dates as ddMMyyyy
				// digits, with the dialog adding the .txt default extension.
				saveFileDialog1.FileName = txtedtCompanyName.Text + " - GST Return File [" + dateEditFrom.Time.Date.ToString("ddMMyyyy") + "]to[" + dateEditTo.Time.Date.ToString("ddMMyyyy") + "]";
				saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.Filter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
				saveFileDialog1.AddExtension = true;
				saveFileDialog1.RestoreDirectory = true;

				saveFileDialog1.Title = Localizer.GetString(GSTProcessorString.SaveGSTReturnFile);
				
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
                    string savefilename = saveFileDialog1.FileName;

                    // The return text is written only when chkText is checked.
                    if (chkText.Checked)
                    {
                        // The check is case-sensitive, so a name such as "return.TXT" becomes
                        // "return.TXT.txt".
                        if (!savefilename.EndsWith(".txt"))
                        {
                            savefilename += ".txt";
                        }

                        // SaveAsGSTReturnText builds the whole content. WriteAllText creates the
                        // file or overwrites an existing one.
                        File.WriteAllText(savefilename, SaveAsGSTReturnText());
                    }

                    // The success prompt is a confirm dialog; answering yes with chkText checked
                    // opens the saved file in the program associated with .txt.
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(GSTProcessorString.GSTReturnFileSaveSuccessfully)))
                    {
                        if (chkText.Checked)
                        {
                            Process.Start(savefilename);
                        }
                    }
				}

				// The dialog is disposed whether the user pressed OK or cancelled.
				saveFileDialog1.Dispose();
				saveFileDialog1 = null;

                //Activity Log
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormGSTProcessorStringId.GeneratedGSTReturnFile, myUserAuthentication.LoginUserID), "");

			}
			catch (AppException appEx)
			{
                // Only AppException is caught and shown; file or process errors from the steps
                // above propagate to the caller.
                AppMessage.ShowMessage(appEx.Message);
			}
        }

        /// <summary>
        /// Recomputes every GST return total. It resets all accumulators and flags, reads the
        /// exemption status, then picks the IRAS code lists for that status and the GST version.
        /// Next it walks each tax type that has an IRAS code and adds the matching summary row's
        /// amounts to every total whose list contains that code. Last come the ARBD adjustments and
        /// the version 3 tax date corrections. The supply, ES, relief, IS and capital goods lists
        /// are used as they already stand on the form.
        /// </summary>
        private void CalcGSTReturnValue()
        {
            mySupplyTaxableAmount = 0;
            mySupplyTax = 0;
            myPurchaseTaxableAmount = 0;
            myPurchaseTax = 0;
            myZeroRatedTaxableAmount = 0;
            myExportTaxableAmount = 0;
            myESTaxableAmount = 0;
            myReliefTaxableAmount = 0;
            myISTaxableAmount = 0;
            myISSuspendTaxableAmount = 0;
            myOtherSuppliesTaxableAmount = 0;
            myCapitalGoodsTaxableAmount = 0;  //202103-00012/1521
            myAJP_ARBDTaxableAmountWithTax = 0;  ////202102-00242LF
            myAJS_ARBDTaxableAmountWithTax = 0;  ////202102-00242LF

            // Cleared first so that a missing table or an inactive exemption row cannot leave a
            // flag from an earlier run set.
            myCarryForwardRefundGST = false;
            myIsPartialExemption = false;
            myIsDeminimis = false;
            myIsCapitalGoodsAdj = false;
            
            DataTable dtSupplyTax = myDataSet.Tables["SupplyTaxSummary"];
            DataTable dtPurchaseTax = myDataSet.Tables["PurchaseTaxSummary"];
            DataTable dtAddInfoTax = myDataSet.Tables["AddInfoTaxSummary"];

            DataRow dr;
            // Queried fresh on each call; tax types with a null or empty IRASTaxCode never
            // contribute to any total.
            DataTable dtTaxType = myDBSetting.GetDataTable("Select * From TaxType Where ISNULL(IRASTaxCode, '') != ''", false);

			// The entity supplies the partial exemption and capital goods flags. The de minimis
			// flag only comes from the exemption tables below.
			myCarryForwardRefundGST = myEntity.CarryForwardRefundGST;
			myIsPartialExemption = myEntity.IsPartialExemption;
			myIsCapitalGoodsAdj = myEntity.IsCapitalGoodsAdj;
                
            // This loop does not break, so if several rows are Active, the last one decides
            // myIsDeminimis.
            if (myDataSet.Tables.Contains("GSTPartialExemptionPeriod"))
            {
                foreach (DataRow dr1 in myDataSet.Tables["GSTPartialExemptionPeriod"].Rows)
                {
                    if (dr1["Status"].ToString() == PartialExemptionStatus.Active.ToString())
                    {
                        myIsDeminimis = CYDETOR.Data.Convert.TextToBoolean(dr1["IsDeminimis"]);
                    }
                }
            }
            else if (myDataSet.Tables.Contains("GSTPartialExemptionDeminimis"))   //backdated to use GSTPartialExemptionDeminimis, because GST Portal doesn't sync with correct version
            {
                // Unlike the period table, the first Active row here both forces partial exemption
                // on and sets de minimis, then ends the loop.
                foreach (DataRow dr1 in myDataSet.Tables["GSTPartialExemptionDeminimis"].Rows)
                {
                    if (dr1["Status"].ToString() == PartialExemptionStatus.Active.ToString())
                    {
						myIsPartialExemption = true;
                        myIsDeminimis = CYDETOR.Data.Convert.TextToBoolean(dr1["IsDeminimis"]);
						break;
                    }
                }
            }
            // The lists differ only in TX-ES and TX-RE. De minimis adds TX-ES to both lists and
            // drops TX-RE from the tax list. Non de minimis partial exemption keeps TX-RE only in
            // the taxable list. Without partial exemption TX-RE is in both. AJP is only in the tax
            // list, so it adds a claim but no taxable amount.
            if (myIsPartialExemption)
            {
                if (myIsDeminimis)
                {
                    myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "TX-ES", "IM", "IM-CG" });
                    myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-ES", "IM", "IM-CG", "AJP" });
                }
                else
                {
                    myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "IM", "IM-CG" });
                    myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "IM", "IM-CG", "AJP" });
                }
            }
            else
            {
                myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "IM", "IM-CG" });
                myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "IM", "IM-CG", "AJP" });
            }

            // Version 1 and version 2 each set their own zero-rated list. Version 2 leaves the
            // export list as it was, and any other version reassigns none of these three lists.
            if (myGSTVersion == 1)
            {
                myGovtZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "ZDA" });
                myGovtExportTaxableAmtList = new List<string>(new string[] { "ZRE" });
                myGovtOtherSuppliesTaxableAmtList = new List<string>(new string[] { });
            }
            else if (myGSTVersion == 2)
            {
                myGovtZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "NTX" });
                
                myGovtOtherSuppliesTaxableAmtList = new List<string>(new string[] { });
            }

            // stmt is the tax type, used as the primary key of the summary tables; irastax picks
            // the totals. For example, a purchase tax type with IRAS code "TX", LocalTaxableAmt
            // 1000 and LocalTaxClaim 60 adds 1000 to myPurchaseTaxableAmount and 60 to
            // myPurchaseTax. One coded "AJP" adds only its 60 claim.
            foreach (DataRow dr1 in dtTaxType.Rows)
            {
                string stmt = dr1["TaxType"].ToString();
                string irastax = dr1["IRASTaxCode"].ToString();

                if (myGovtSupplyTaxableAmtList.Contains(irastax))
                {
                    // Each list is checked on its own, so one tax type can feed several totals; a
                    // tax type with no summary row is skipped.
                    dr = dtSupplyTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        mySupplyTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtSupplyTaxList.Contains(irastax))
                {
                    dr = dtSupplyTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        mySupplyTax += CYDETOR.Data.Convert.ToDecimal(dr["LocalTax"]);
                    }
                }

                if (myGovtPurchaseTaxableAmtList.Contains(irastax))
                {
                    dr = dtPurchaseTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myPurchaseTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtPurchaseTaxList.Contains(irastax))
                {
                    dr = dtPurchaseTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        // Purchase tax uses the claimable column LocalTaxClaim, while supply tax
                        // uses LocalTax.
                        myPurchaseTax += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxClaim"]);
                    }
                }

                // The zero-rated, export, ES, relief, IS and other supplies figures all come from
                // the additional information summary, not from the supply table.
                if (myGovtZeroRatedTaxableAmtList.Contains(irastax))
                {
                    dr = dtAddInfoTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myZeroRatedTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtExportTaxableAmtList.Contains(irastax))
                {
                    dr = dtAddInfoTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myExportTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtESTaxableAmtList.Contains(irastax))
                {
                    dr = dtAddInfoTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myESTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtReliefTaxableAmtList.Contains(irastax))
                {
                    dr = dtAddInfoTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myReliefTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtISTaxableAmtList.Contains(irastax))
                {
                    dr = dtAddInfoTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        // The same amount also seeds the suspended figure, which the tax date pass
                        // below may reduce before it is applied to other supplies.
                        myISTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                        myISSuspendTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }

                if (myGovtOtherSuppliesTaxableAmtList.Contains(irastax))
                {
                    dr = dtAddInfoTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myOtherSuppliesTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                }
                // Capital goods match either on IRAS code or on the tax type itself, and always
                // read the purchase table.
                if (myGovtCapitalGoodsTaxableAmtList.Contains(irastax) || myCapitalGoodsTaxableAmtList.Contains(stmt))   //202103-00012/1521
                {
                    dr = dtPurchaseTax.Rows.Find(stmt);
                    if (dr != null)
                    {
                        myCapitalGoodsTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    }
                } 
                
            }

            if (myIsPartialExemption )
            {
                if (myIsDeminimis)
                {
                    dr = dtPurchaseTax.Rows.Find("TX-ES-CG");
                    if (dr != null)
                    {
                        myCapitalGoodsTaxableAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);  //Amt because no tax claimable
                    }
                }

            }

            //202102-00242LF 
            dr = dtPurchaseTax.Rows.Find("AJP-ARBD");
            // The ARBD figure is taxable amount plus tax: the first lookup assigns the amount and
            // the second adds the claim, so 1000 and 60 give 1060. With no row it stays at the 0
            // set by the reset.
            if (dr != null)
            {
                myAJP_ARBDTaxableAmountWithTax = CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);  
            }
            dr = dtPurchaseTax.Rows.Find("AJP-ARBD");   //AJP is purchase tax claimed, when sales return.
            if (dr != null)
            {
                myAJP_ARBDTaxableAmountWithTax += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxClaim"]);
            }

            // Same pattern on the supply side: taxable amount assigned, then LocalTax added.
            dr = dtSupplyTax.Rows.Find("AJS-ARBD");
            if (dr != null)
            {
                myAJS_ARBDTaxableAmountWithTax = CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
            }
            dr = dtSupplyTax.Rows.Find("AJS-ARBD");  //AJS is supply tax, when purchase return.
            if (dr != null)
            {
                myAJS_ARBDTaxableAmountWithTax += CYDETOR.Data.Convert.ToDecimal(dr["LocalTax"]);
            }


            // The rows change totals only under version 3. A row whose tax date
            // GSTProcessorInfo.IsCompatibleGSTVersion accepts takes its amount off the suspended
            // figure when its code is in the version 3 IS list.
            if (myDataSet.Tables.Contains("TaxDateSummary"))
            {
                foreach (DataRow dr1 in myDataSet.Tables["TaxDateSummary"].Rows)
                {
                    string irastax = dr1["IRASTaxCode"].ToString();
                    DateTime taxdate = CYDETOR.Data.Convert.ToDateTime( dr1["TaxDate"]);
                    decimal localtaxableamt = CYDETOR.Data.Convert.ToDecimal(dr1["LocalTotalTaxableAmt"]); 

                    if (myGSTVersion == 3)  //pre-implementation
                    {
                        if (GSTProcessorInfo.IsCompatibleGSTVersion(myGSTVersion, taxdate))
                        {
                            if (myGovtISTaxableAmtGSTVersion3List.Contains(irastax))
                            {
                                myISSuspendTaxableAmount -= localtaxableamt;
                            }
                        }
                        else
                        {
                            //reset back to zero rate
                            if (myGovtZeroRatedTaxableAmtGSTVersion3List.Contains(irastax))
                            {
                                // For an incompatible tax date the amount moves back into
                                // zero-rated and out of other supplies, depending on which version
                                // 3 lists hold the code.
                                myZeroRatedTaxableAmount += localtaxableamt;
                            }
                            if (myGovtOtherSuppliesTaxableAmtGSTVersion3List.Contains(irastax))
                            {
                                myOtherSuppliesTaxableAmount -= localtaxableamt;
                            }
                        }
                    }
                }
            }
            else if (myGSTVersion == 3)  //backdated 
            {
                //displayed as standard rate and zero rated when IRAS create backward
                myISSuspendTaxableAmount = 0;
            }

            // Only the GST on the suspended amount is added to other supplies: a suspended 10000
            // at myGSTRate 6 adds 600.
            myOtherSuppliesTaxableAmount += myISSuspendTaxableAmount * myGSTRate / 100;
        }

        /// <summary>
        /// All drill-downs open their document through this one call, passing the source type code
        /// and key unchanged.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Opens a non-modal tax transaction list for the clicked tax type over the entity's
        /// period. It needs the left button, a click inside a row and the drill-down access right.
        /// </summary>
        private void gvTaxSummary_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // A negative handle is not a data row, so the handler stops before GetDataRow.
                    if (gvTaxSummary.FocusedRowHandle < 0)
                    {
                        return;
                    }
                    DataRow dr = gvTaxSummary.GetDataRow(gvTaxSummary.FocusedRowHandle);
                    if (dr != null)
                    {
                        FormTaxTransactionDrillDown frm = new FormTaxTransactionDrillDown(myDBSetting, new string[] { dr["TaxType"].ToString() }, myEntity.FromDate, myEntity.ToDate);
                        frm.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the purchase document behind the focused GAF row; a null row, such as on a
        /// non-data handle, does nothing.
        /// </summary>
        private void gvGAFPurchase_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvGAFPurchases.GetDataRow(gvGAFPurchases.FocusedRowHandle);
                    if (dr != null)
                    {
                        GoToDocument(dr["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the purchase grid, opening the focused row's supply document.
        /// </summary>
        private void gvGAFSupplies_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvGAFSupplies.GetDataRow(gvGAFSupplies.FocusedRowHandle);
                    if (dr != null)
                    {
                        GoToDocument(dr["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// The ledger stores more specific type codes than the dispatcher opens. RU and RT map to
        /// RS, PU and PT map to PS, and any other type is passed through unchanged.
        /// </summary>
        private void gvGAFLedger_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvGAFLedger.GetDataRow(gvGAFLedger.FocusedRowHandle);
                    if (dr != null)
                    {
                        String sourceType = dr["SourceType"].ToString();
                        long sourceKey = CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]);

                        if (sourceType == "RU" || sourceType == "RT")
                        {
                            sourceType = "RS";
                        }
                        else if (sourceType == "PU" || sourceType == "PT")
                        {
                            sourceType = "PS";
                        }

                        GoToDocument(sourceType, sourceKey);
                    }
                }
            }
        }

        /// <summary>
        /// The focused column chooses the target. The invoice columns and the tax period paid
        /// column open the linked invoice by IVDocType and IVDocKey; any other column opens the
        /// note itself.
        /// </summary>
        private void gvCNDNList_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvCNDNList.GetDataRow(gvCNDNList.FocusedRowHandle);
                    if (dr != null)
                    {
                        if (gvCNDNList.FocusedColumn == colIVDocNo || gvCNDNList.FocusedColumn == colIVDocDate || gvCNDNList.FocusedColumn == colIVNetTotal || gvCNDNList.FocusedColumn == colIVLocalNetTotal
                            || gvCNDNList.FocusedColumn == colIVTax || gvCNDNList.FocusedColumn == colIVLocalTax || gvCNDNList.FocusedColumn == colTaxPeriodPaid)  
                        {
                            GoToDocument(dr["IVDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["IVDocKey"]));
                        }
                        else
                        {
                            GoToDocument(dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        }

                    }
                }
            }
        }
        /// <summary>
        /// The tax claim columns open the relief journal entry by JEDocKey; any other column opens
        /// the source document.
        /// </summary>
        private void gvBadDebtRelief_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvBadDebtRelief.GetDataRow(gvBadDebtRelief.FocusedRowHandle);
                    if (dr != null)
                    {
                        if (gvBadDebtRelief.FocusedColumn == colTaxClaim || gvBadDebtRelief.FocusedColumn == colLocalTaxClaim || gvBadDebtRelief.FocusedColumn== colTaxPeriodClaim)  //colTaxClaim in BadDebtRelief and colTaxClaim2 in BadDebtRecoverd
                        {
                            GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["JEDocKey"]));
                        }
                        else
                        {
                            GoToDocument(dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three targets: claim columns open the journal entry, the recovered payment, tax and
        /// period columns open a recovery drill-down form for the document and period, and every
        /// other column opens the source document.
        /// </summary>
        private void gvBadDebtRecovery_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                //FocusedRowHandle, not started from top
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvBadDebtRecovery.GetDataRow(gvBadDebtRecovery.FocusedRowHandle);
                    if (dr != null)
                    {
                        if (gvBadDebtRecovery.FocusedColumn == colTaxClaim2 || gvBadDebtRecovery.FocusedColumn == colLocalTaxClaim2 || gvBadDebtRecovery.FocusedColumn == colTaxPeriodClaim2)  //colTaxClaim in BadDebtRelief and colTaxClaim2 in BadDebtRecoverd
                        {
                            GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["JEDocKey"]));
                        }
                        else if (gvBadDebtRecovery.FocusedColumn == colTaxPeriodRecovered || gvBadDebtRecovery.FocusedColumn == colPaymentRecovered || gvBadDebtRecovery.FocusedColumn == colLocalPaymentRecovered || gvBadDebtRecovery.FocusedColumn == colTaxRecovered || gvBadDebtRecovery.FocusedColumn == colLocalTaxRecovered)  
                        {
                            FormJEBadDebtRecoveredTransactionDrillDown frm = new FormJEBadDebtRecoveredTransactionDrillDown(myDBSetting, CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString(), dr["DocNo"].ToString(), myEntity.FromDate, myEntity.ToDate);
                            frm.Show();
                        }
                        else
                        {
                            GoToDocument(dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// An existing journal entry is opened only when the return is submitted or amended.
        /// Otherwise an amendment generates an amendment entry, and every other case, including a
        /// submitted return with no entry yet, runs GenerateGSTProcessorJE.
        /// </summary>
        private void sbtnViewAndGenerateJE_Click(object sender, EventArgs e)
        {
            if ((myEntity.Submitted || myEntity.Amendment) && myEntity.IsJEDocExist)
            {
                GoToDocument("JE", myEntity.JEDocKey);
            }
            else if (myEntity.Amendment)
            {
                GenerateGSTProcessorAmendmentJE();
            }
            else
            {
                GenerateGSTProcessorJE();
            }
        }

        /// <summary>
        /// Lets the user review the entity's amendment journal entry in a modal editor; a null
        /// entry does nothing. After the editor closes, the key is re-read from the entity. If an
        /// entry now exists, the button switches to its view label and the next click opens that
        /// entry.
        /// </summary>
        private void GenerateGSTProcessorAmendmentJE()
        {
            //201804-00072
            try
            {
                JournalEntry je = myEntity.GenerateAmendmentJE();
                if (je != null)
                {
                    using (FormJournalEntry frm = new FormJournalEntry(je))
                    {
                        frm.ShowDialog(this);
                        myEntity.RefreshGSTProcessorJEDocKey();
                        if (myEntity.IsJEDocExist)
                        {
                            sbtnViewAndGenerateJE.Text = Localizer.GetString(FormGSTProcessorStringId.ViewJournalEntry);
                        }
                    }
                }
            }
            catch (AppException ex)
            {
                // Only AppException is caught and shown as an error; the button text then stays as
                // it was.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
