/*
 * Event handlers for the IRAS audit-file form. An inquiry checks the criteria and has myFormHelper
 * load its tables. It then adds each realized exchange gain or loss row to the supply or purchase
 * lines, maps tax types to IRAS tax codes and binds four grids. Generation copies those helper
 * tables into a DataSet named Company, adds one-row total tables read from the grid footer
 * summaries, and writes the result as XML through SaveAsXML, as text through SaveAsText, or both.
 * Generation depends on an earlier inquiry having filled the helper tables and grids, and
 * sbtnInquiry_Click is what enables the Generate button and the extra tab pages. The two date
 * handlers snap the period to whole months, and the key handler maps F9 and F6 to the inquiry and
 * options buttons.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.IO;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;


using String = System.String;
using Color = System.Drawing.Color;
using CYDETOR.TelroNex.Common;
#endregion

namespace CYDETOR.TelroNex.Iras
{
    public partial class FormIRAS : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs the inquiry. It checks the dates, the IRAS tax code setup and both registration
        /// numbers, then asks myFormHelper to fill its tables for the chosen period and options.
        /// Each failed check shows a message and returns before anything is loaded.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // Unbinding first means a failed check or an abort further down leaves the four grids
            // empty, rather than still showing the previous inquiry's data.
            this.gctrPurchaseInfo.DataSource = null;
            this.gctrSupplierInfo.DataSource = null;
            this.gctrGLInfo.DataSource = null;
            this.gctrGainLoss.DataSource = null;
            
            // The current cursor is saved so it can be put back once the grids are bound.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // A From date later than the To date is rejected; equal dates pass.
            if (this.dateEditFrom.Time > this.dateEditTo.Time)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(IrasString.DateRangeIncorrectly));
                this.dateEditFrom.Focus();
                return;
            }
            // When DetectIrasTaxCode returns false, the message is shown, the tax code maintenance
            // dialog opens and the inquiry stops. The user has to press Inquiry again after
            // closing the dialog.
            if (!DetectIrasTaxCode())
            {
                AppMessage.ShowMessage(this, Localizer.GetString(IrasString.DetectedUnassignIrasTaxCode));
                using (FormMaintainIRASTaxCode form = new FormMaintainIRASTaxCode(myDBSetting))
                {
                    form.ShowDialog();
                }
                return;
            }
            // Both the company registration number and the GST registration number must be
            // non-empty before any data is loaded.
            if (this.txtedtRegisterNo.Text.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(IrasString.MaintainRegistrationNo));
                return;
            }
            if (this.txtedtTaxRegisterNo.Text.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(IrasString.MaintainGSTRegistrationNo));
                return;
            }

            DateTime startDate = this.dateEditFrom.Time;
            DateTime endDate = this.dateEditTo.Time;

            // The two check box states are passed straight through. The helper fills dsIRASReport
            // and the dtPurchaseInfo and dtSupplierInfo tables used below.
            myFormHelper.Inquire(startDate, endDate, ckEdtShowZeroBalance.Checked, ckEdtShowDebtorCreditorControlOnly.Checked);

            // Stops without binding anything when CheckNullTaxType returns false.
            if (!myFormHelper.CheckNullTaxType())
            {
                return;
            }
            
            int purchaseLine = 1;
            int supplierLine = 1;
            // Each GainLoss row becomes exactly one extra line. Rows whose SupplyPurchase is the
            // text Supply go to the supply table; every other value, empty included, goes to the
            // purchase table.
            foreach (DataRow row in myFormHelper.dsIRASReport.Tables["GainLoss"].Rows)
            {
                if (row["SupplyPurchase"].ToString() == "Supply")
                {
                    DataRow newRow = myFormHelper.dtSupplierInfo.NewRow();
                    newRow["CustomerName"] = row["CompanyName"];
                    newRow["CustomerUEN"] = row["RegisterNo"];
                    newRow["InvoiceDate"] = row["InvoiceDate"];
                    newRow["InvoiceNo"] = row["DocNo"];
                    // Both SGD columns get the same gain or loss amount, which may be negative,
                    // and GST is zero.
                    newRow["SupplyValueSGD"] = row["GainLoss"];
                    newRow["SupplyValueSGD2"] = row["GainLoss"];
                    newRow["GSTValueSGD"] = 0;
                    newRow["TaxCode"] = row["TaxCode"];
                    newRow["Line"] = supplierLine;
                    // Gain/loss lines carry the currency code XXX with zero foreign amounts.
                    newRow["FCYCode"] = "XXX";
                    newRow["SupplyFCY"] = 0;
                    newRow["GSTFCY"] = 0;
                    // Zero counts as a gain, so only a negative amount is described as a loss.
                    if (CYDETOR.Data.Convert.ToDecimal(row["GainLoss"]) >= 0)
                    {
                        newRow["ProductDescription"] = "Realized exchange gain";
                    }
                    else
                    {
                        newRow["ProductDescription"] = "Realized exchange loss";
                    }

                    myFormHelper.dtSupplierInfo.Rows.Add(newRow);
                    supplierLine++;
                    continue;
                }
                else
                {
                    // Same mapping as the supply branch, using the purchase column names and the
                    // purchase line counter.
                    DataRow newRow = myFormHelper.dtPurchaseInfo.NewRow();
                    newRow["SupplierName"] = row["CompanyName"];
                    newRow["SupplierUEN"] = row["RegisterNo"];
                    newRow["InvoiceDate"] = row["InvoiceDate"];
                    newRow["InvoiceNo"] = row["DocNo"];
                    newRow["PurchaseValueSGD"] = row["GainLoss"];
                    newRow["PurchaseValueSGD2"] = row["GainLoss"];
                    newRow["GSTValueSGD"] = 0;
                    newRow["TaxCode"] = row["TaxCode"];
                    newRow["Line"] = purchaseLine;
                    newRow["FCYCode"] = "XXX";
                    newRow["PurchaseFCY"] = 0;
                    newRow["GSTFCY"] = 0;    
                    if (CYDETOR.Data.Convert.ToDecimal(row["GainLoss"]) >= 0)
                    {
                        newRow["ProductDescription"] = "Realized exchange gain";
                    }
                    else
                    {
                        newRow["ProductDescription"] = "Realized exchange loss";
                    }

                    myFormHelper.dtPurchaseInfo.Rows.Add(newRow);
                    purchaseLine++;
                }
            }

            // dr is reused for the tax type lookups in both loops below.
            DataRow dr = null;

            // Names of counterparties lacking a UEN are collected one per line, so all of them can
            // be shown in a single message.
            StringBuilder purchaseMissingUENSupplierName = new StringBuilder();
            StringBuilder supplyMissingUENCustomerName = new StringBuilder();

            // Walks every purchase line, including the gain/loss lines just added. It collects
            // missing supplier UENs, maps tax types to IRAS tax codes and renumbers lines whose
            // SourceType is JE.
            foreach (DataRow row in this.myFormHelper.dtPurchaseInfo.Rows)
            {
                // A missing UEN is flagged only for lines with a non-empty SourceType other than
                // JE or PV. The gain/loss rows built above set no SourceType, so while it stays
                // empty they are not flagged here.
                if (row["SupplierUEN"] == DBNull.Value || row["SupplierUEN"].ToString().Length == 0)
                {
                    if (row["SourceType"].ToString().Length > 0 && (row["SourceType"].ToString() != "JE" && row["SourceType"].ToString() != "PV"))
                    {
                        purchaseMissingUENSupplierName.Append(row["SupplierName"].ToString() + "\n");
                    }
                }
                // Rows.Find looks up the row's TaxType by the primary key of dtPurchaseTaxType.
                // When no row matches, the line keeps the TaxCode it already has.
                dr = this.myFormHelper.dtPurchaseTaxType.Rows.Find(row["TaxType"]);

                if (dr != null)
                {
                    row["TaxCode"] = dr["IrasTaxCode"];
                }

                // JE lines get a new Line value. TXCA lines become 1, and all others are
                // integer-divided by 16, so a Line of 48 becomes 3 and a Line of 20 becomes 1.
                if (row["SourceType"].ToString() == "JE")
                {
                    if (row["TaxType"].ToString() == "TXCA")
                    {
                        row["Line"] = 1;
                    }
                    else
                    {
                        row["Line"] = CYDETOR.Data.Convert.ToInt32(row["Line"]) / 16;
                    }
                }
            }

            // Same pass over the supply lines, except that OR rather than PV is exempt from the
            // UEN check, and SRCA-C is the tax type that resets Line to 1.
            foreach (DataRow row in this.myFormHelper.dtSupplierInfo.Rows)
            {
                if (row["CustomerUEN"] == DBNull.Value || row["CustomerUEN"].ToString().Length == 0)
                {
                    if (row["SourceType"].ToString().Length > 0 && (row["SourceType"].ToString() != "JE" && row["SourceType"].ToString() != "OR"))
                    {
                        supplyMissingUENCustomerName.Append(row["CustomerName"].ToString() + "\n");
                    }
                }
                dr = this.myFormHelper.dtSupplyTaxType.Rows.Find(row["TaxType"]);

                if (dr != null)
                {
                    row["TaxCode"] = dr["IrasTaxCode"];
                }

                if (row["SourceType"].ToString() == "JE")
                {
                    if (row["TaxType"].ToString() == "SRCA-C")
                    {
                        row["Line"] = 1;
                    }
                    else
                    {
                        row["Line"] = CYDETOR.Data.Convert.ToInt32(row["Line"]) / 16;
                    }
                }
            }

            // Missing supplier UENs are fatal: the message lists the names and the inquiry ends
            // with nothing bound. By this point the tax code and Line changes above have already
            // been written into the helper tables.
            string missingUENNameList = purchaseMissingUENSupplierName.ToString();
            if (missingUENNameList.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(IrasString.MaintainSupplierRegistrationNo, missingUENNameList));
                return;
            }

            // Missing customer UENs only ask for confirmation. Answering no ends the inquiry; yes
            // carries on to binding.
            missingUENNameList = supplyMissingUENCustomerName.ToString();
            if (missingUENNameList.Length > 0)
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(IrasString.MaintainCustomerRegistrationNo, missingUENNameList)))
                {
                    return;
                }
            }

            // Binding happens only after every check has passed. ForceInitialize makes each grid
            // set itself up now, so its groups can be expanded straight afterwards.
            this.gctrPurchaseInfo.DataSource = this.myFormHelper.dtPurchaseInfo;
            this.gctrPurchaseInfo.ForceInitialize();
            this.gctrSupplierInfo.DataSource = this.myFormHelper.dtSupplierInfo;
            this.gctrSupplierInfo.ForceInitialize();
            this.gctrGLInfo.DataSource = myFormHelper.dsIRASReport.Tables["GL"];
            this.gctrGLInfo.ForceInitialize();
            this.gctrGainLoss.DataSource = myFormHelper.dsIRASReport.Tables["GainLoss"];
            this.gctrGainLoss.ForceInitialize();

            this.gridView2.ExpandAllGroups();
            this.gridView3.ExpandAllGroups();
            this.gridView4.ExpandAllGroups();
            this.gridView1.ExpandAllGroups();

            // A completed inquiry unlocks the options toggle, which also activates its F6 shortcut
            // in the key handler.
            this.sbtnToggleOptions.Enabled = true;
            // Writes an activity entry naming the logged-in user.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(IRASFormStringId.InquiredIRASAuditFileGenerator, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");

            Cursor.Current = cursor;

            // Generating and the extra tab pages are enabled only when a company name is shown.
            // Otherwise the grids are filled but no file can be generated from this inquiry.
            if (this.txtedtCompanyName.Text != "")
            {
                this.sbtnGenerate.Enabled = true;
                xtraTabPage4.PageEnabled = true;
                xtraTabPage5.PageEnabled = true;
                xtraTabPage7.PageEnabled = true;
            }
        }

        /// <summary>
        /// Flips the criteria panel's visibility and sets the button caption to the action the next
        /// click will take.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelCriteria.Visible = !this.panelCriteria.Visible;

            if (this.panelCriteria.Visible)
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(IrasString.HideOptions);
            }
            else
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(IrasString.ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// F9 runs the inquiry and F6 toggles the options, each only while its button is enabled,
        /// so the shortcuts obey the same rules as the buttons. Other keys are ignored.
        /// </summary>
        private void FormDailySalesReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Opens the IRAS tax code maintenance dialog. A DataAccessException from it is shown as an
        /// error message instead of leaving the handler.
        /// </summary>
        private void sbtnMaintainIras_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormMaintainIRASTaxCode form = new FormMaintainIRASTaxCode(myDBSetting))
                {
                    form.ShowDialog();
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Builds the audit file from the last inquiry. The dates are checked again because they
        /// can be changed after inquiring, and at least one of XML or text must be ticked.
        /// </summary>
        private void sbtnGenerate_Click(object sender, EventArgs e)
        {
            if (this.dateEditFrom.Time > this.dateEditTo.Time)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(IrasString.DateRangeIncorrectly));
                this.dateEditFrom.Focus();
                return;
            }

            if (!chkXML.Checked && !chkText.Checked)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(IrasString.SelectFileTypeToGenerate));
                return;
            }

            // SaveAsXML looks tables up by the names set below, so those names must stay in step
            // with it.
            DataSet dataSet = new DataSet("Company");

            try
            {
                // Copy gives a separate table, so the columns added, renamed and removed below
                // never touch the helper tables the grids still show.
                DataTable one = myFormHelper.dtCompanyInfo.Copy();
                one.TableName = "CompanyInfo";
                // Each column is added only if it is absent, so this works whether or not the
                // helper already supplies it. A column added without a type holds strings.
                if (!one.Columns.Contains("PeriodStart"))
                {
                    one.Columns.Add("PeriodStart");
                }
                if (!one.Columns.Contains("PeriodEnd"))
                {
                    one.Columns.Add("PeriodEnd");
                }
                if (!one.Columns.Contains("IAFCreationDate"))
                {
                    one.Columns.Add("IAFCreationDate");
                }
                if (!one.Columns.Contains("ProductVersion"))
                {
                    one.Columns.Add("ProductVersion", typeof(string));
                }
                if (!one.Columns.Contains("IAFVersion"))
                {
                    one.Columns.Add("IAFVersion", typeof(string));
                }

                // Only the first company row is filled. SaveAsXML reads just Rows[0], which throws
                // if the table is empty.
                if (one.Rows.Count > 0)
                {
                    DataRow row = one.Rows[0];
                    row["ProductVersion"] = this.txtedtProductVersion.Text;
                    row["IAFVersion"] = this.txtedtIAFVersion.Text;
                    row["PeriodStart"] = this.dateEditFrom.Time;
                    row["PeriodEnd"] = this.dateEditTo.Time;
                    // The creation date is taken when the file is generated, not when the inquiry
                    // ran.
                    row["IAFCreationDate"] = DateTime.Now;
                }

                DataTable two = myFormHelper.dtPurchaseInfo.Copy();
                two.TableName = "PurchaseLines";
                // The Line column is renamed LineNo for output. If LineNo already exists, the
                // rename is skipped and SaveAsXML reads that existing column.
                if (!two.Columns.Contains("LineNo"))
                {
                    two.Columns["Line"].ColumnName = "LineNo";
                }

                DataTable three = myFormHelper.dtSupplierInfo.Copy();
                three.TableName = "SupplyLines";
                if (!three.Columns.Contains("LineNo"))
                {
                    three.Columns["Line"].ColumnName = "LineNo";
                }

                // GL lines are ordered by account, then date, then source document, all ascending.
                // In a DataView sort, rows with no TransDate come before dated rows of the same
                // account. Setting Sort changes the GL table's own default view, and that sort
                // stays in place afterwards. ToTable returns a new table, so the edits SaveAsXML
                // makes to opening-balance rows stay out of dsIRASReport.
                DataView view4 = myFormHelper.dsIRASReport.Tables["GL"].DefaultView;
                view4.Sort = "AccNo, TransDate, SourceDocumentID ASC";
                DataTable four = view4.ToTable();
                four.TableName = "GLDataLines";

                // SourceKey and TaxType are removed only from the output copies; SaveAsXML does
                // not write them.
                if (two.Columns.Contains("SourceKey"))
                {
                    two.Columns.Remove("SourceKey");
                }
                if (two.Columns.Contains("TaxType"))
                {
                    two.Columns.Remove("TaxType");
                }
                if (three.Columns.Contains("SourceKey"))
                {
                    three.Columns.Remove("SourceKey");
                }
                if (three.Columns.Contains("TaxType"))
                {
                    three.Columns.Remove("TaxType");
                }

                // Totals come from the footer summaries of gridView2, gridView3 and gridView4
                // rather than being summed here, so they reflect what those grids last computed.
                // The transaction counts are the row counts of the copied tables.
                decimal five = CYDETOR.Data.Convert.ToDecimal(this.gridView2.Columns["PurchaseValueSGD"].SummaryItem.SummaryValue);
                decimal six = CYDETOR.Data.Convert.ToDecimal(this.gridView2.Columns["GSTValueSGD"].SummaryItem.SummaryValue);
                int purchaseCount = two.Rows.Count;
                // Each total table has one row of untyped, and therefore string, columns.
                // SaveAsXML converts the values back to decimal and int.
                DataTable seven = new DataTable("Purchase");
                seven.Columns.Add("PurchaseTotalSGD");
                seven.Columns.Add("GSTTotalSGD");
                seven.Columns.Add("TransactionCountTotal");
                seven.Rows.Add(five, six, purchaseCount);

                decimal eight = CYDETOR.Data.Convert.ToDecimal(this.gridView3.Columns["SupplyValueSGD"].SummaryItem.SummaryValue);
                decimal nine = CYDETOR.Data.Convert.ToDecimal(this.gridView3.Columns["GSTValueSGD"].SummaryItem.SummaryValue);
                int supplyCount = three.Rows.Count;
                DataTable ten = new DataTable("Supply");
                ten.Columns.Add("SupplyTotalSGD");
                ten.Columns.Add("GSTTotalSGD");
                ten.Columns.Add("TransactionCountTotal");
                ten.Rows.Add(eight, nine, supplyCount);

                decimal eleven = CYDETOR.Data.Convert.ToDecimal(this.gridView4.Columns["HomeDR"].SummaryItem.SummaryValue);
                decimal twelve = CYDETOR.Data.Convert.ToDecimal(this.gridView4.Columns["HomeCR"].SummaryItem.SummaryValue);
                int glCount = four.Rows.Count;
                DataTable thirteen = new DataTable("GLData");
                thirteen.Columns.Add("TotalDebit");
                thirteen.Columns.Add("TotalCredit");
                thirteen.Columns.Add("TransactionCountTotal");
                thirteen.Columns.Add("GLTCurrency");
                // The GL currency is always written as SGD.
                thirteen.Rows.Add(eleven, twelve, glCount, "SGD");

                // Seven tables go into the DataSet; the one-row total tables are named Purchase,
                // Supply and GLData.
                dataSet.Tables.Add(one);
                dataSet.Tables.Add(two);
                dataSet.Tables.Add(three);
                dataSet.Tables.Add(four);
                dataSet.Tables.Add(seven);
                dataSet.Tables.Add(ten);
                dataSet.Tables.Add(thirteen);

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // The suggested file name is the company name followed by both dates in ddMMyyyy
                // form, as in Name[ddMMyyyy]to[ddMMyyyy].
                saveFileDialog.FileName = txtedtCompanyName.Text + "[" + dateEditFrom.Time.Date.ToString("ddMMyyyy") + "]to[" + dateEditTo.Time.Date.ToString("ddMMyyyy") + "]";

                // The filter and default extension follow the ticked file types. With both ticked,
                // only All files is offered and no default extension is set.
                if (chkXML.Checked && !chkText.Checked)
                {
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "XML file (*.xml)|*.xml|Text file (*.txt)|*.txt|All files (*.*)|*.*";
                }
                else if (!chkXML.Checked && chkText.Checked)
                {
                    saveFileDialog.DefaultExt = "txt";
                    saveFileDialog.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
                }
                else if (chkXML.Checked && chkText.Checked)
                {
                    saveFileDialog.Filter = "All files (*.*)|*.*";
                }

                saveFileDialog.AddExtension = true;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = Localizer.GetString(IRASFormStringId.SaveIRASFile);

                // Cancelling the dialog writes nothing, but the activity entry below is still
                // logged.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Both paths start from the chosen name, and an extension is appended when the
                    // name does not already end in .xml or .txt. With both types ticked and
                    // report.xml typed, the files become report.xml and report.xml.txt.
                    string xmlFilePath = saveFileDialog.FileName;
                    string textFilePath = saveFileDialog.FileName;

                    if (chkXML.Checked)
                    {
                        if (!xmlFilePath.EndsWith(".xml"))
                        {
                            xmlFilePath += ".xml";
                        }
                        SaveAsXML(dataSet, xmlFilePath);
                    }

                    if (chkText.Checked)
                    {
                        if (!textFilePath.EndsWith(".txt"))
                        {
                            textFilePath += ".txt";
                        }
                        // SaveAsText returns the entire text file as one string, which
                        // WriteAllText writes in a single call.
                        File.WriteAllText(textFilePath, SaveAsText(dataSet));
                    }

                    // Confirming the success message opens each written file through the shell
                    // with its associated program.
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(IrasString.IrasFileSaveSuccessfully)))
                    {
                        if (chkXML.Checked)
                        {
                            System.Diagnostics.Process.Start(xmlFilePath);
                        }

                        if (chkText.Checked)
                        {
                            System.Diagnostics.Process.Start(textFilePath);
                        }
                    }
                }

                saveFileDialog.Dispose();
                saveFileDialog = null;

                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(IRASFormStringId.GeneratedIRASAuditFile, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
            catch (AppException ex)
            {
                // Only AppException is caught here, and it is shown as a plain message.
                AppMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Snaps the From date to the first day of its month at midnight; a date already on the 1st
        /// maps to itself.
        /// </summary>
        private void timeEdit1_EditValueChanged(object sender, EventArgs e)
        {
            this.dateEditFrom.Time = new DateTime(this.dateEditFrom.Time.Year, this.dateEditFrom.Time.Month, 1);
        }

        /// <summary>
        /// Snaps the To date to the last day of its month at midnight by taking the 1st plus
        /// DaysInMonth minus one days. For February of a leap year, DaysInMonth is 29, so the 1st
        /// plus 28 days gives the 29th.
        /// </summary>
        private void timeEdit2_EditValueChanged(object sender, EventArgs e)
        {
            DateTime tempTime = new DateTime(this.dateEditTo.Time.Year, this.dateEditTo.Time.Month, 1);
            int tmpLastDate = System.DateTime.DaysInMonth(this.dateEditTo.Time.Year, this.dateEditTo.Time.Month);
            this.dateEditTo.Time = tempTime.AddDays(tmpLastDate - 1);
        }

        /// <summary>
        /// Writes the DataSet prepared by sbtnGenerate_Click as indented UTF-8 XML. Inside Company
        /// come CompanyInfo, then Purchase with its lines, then Supply with its lines, then GLData
        /// with its lines. Tables are looked up by the names set in sbtnGenerate_Click, and each of
        /// the three total tables must hold a row.
        /// </summary>
        private void SaveAsXML(DataSet ds, string pathXML)
        {
            XmlTextWriter writer = new XmlTextWriter(pathXML, Encoding.UTF8);
            // The XML declaration written next carries standalone="yes" because WriteStartDocument
            // is passed true.
            writer.Formatting = Formatting.Indented;

            //<xml version="1.0">
            writer.WriteStartDocument(true);
            //<Company>
            writer.WriteStartElement("Company");

            //<CompanyInfo>
            writer.WriteStartElement("CompanyInfo");
            DataRow drTable1 = ds.Tables["CompanyInfo"].Rows[0];
            // Dates are written as yyyy-MM-dd in the invariant culture, so the output does not
            // depend on the machine's regional settings.
            DateTime iRASPeriodStart = CYDETOR.Data.Convert.ToDateTime(drTable1["PeriodStart"]);
            DateTime iRASPeriodEnd = CYDETOR.Data.Convert.ToDateTime(drTable1["PeriodEnd"]);
            DateTime iRASFileCreationDate = CYDETOR.Data.Convert.ToDateTime(drTable1["IAFCreationDate"]);

            writer.WriteElementString("CompanyName", drTable1["CompanyName"].ToString());
            writer.WriteElementString("CompanyUEN", drTable1["CompanyUEN"].ToString());
            writer.WriteElementString("GSTNo", drTable1["GSTNo"].ToString());
            writer.WriteElementString("PeriodStart", iRASPeriodStart.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("PeriodEnd", iRASPeriodEnd.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("IAFCreationDate", iRASFileCreationDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("ProductVersion", drTable1["ProductVersion"].ToString());
            writer.WriteElementString("IAFVersion", drTable1["IAFVersion"].ToString());
            //</CompanyInfo>
            writer.WriteEndElement();

            //<Purchase>
            DataRow drTable7 = ds.Tables["Purchase"].Rows[0];
            // Totals are parsed back from the string columns of the Purchase table.
            decimal iRASTotalPurchaseSGD = CYDETOR.Data.Convert.ToDecimal(drTable7["PurchaseTotalSGD"]);
            decimal iRASGSTTotalPurchaseSGD = CYDETOR.Data.Convert.ToDecimal(drTable7["GSTTotalSGD"]);
            int iRASTotalPurchaseTran = CYDETOR.Data.Convert.ToInt32(drTable7["TransactionCountTotal"]);
            writer.WriteStartElement("Purchase");
            // Attributes must be written straight after WriteStartElement and before any child
            // element, so the totals go out before the line loop. Totals use 0.00, which always
            // gives two decimals: 10 becomes 10.00.
            writer.WriteAttributeString("PurchaseTotalSGD", iRASTotalPurchaseSGD.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("GSTTotalSGD", iRASGSTTotalPurchaseSGD.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TransactionCountTotal", iRASTotalPurchaseTran.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //<PurchaseLines>
            foreach (DataRow drTable2 in ds.Tables["PurchaseLines"].Rows)
            {
                DateTime iRASInvoiceDate = CYDETOR.Data.Convert.ToDateTime(drTable2["InvoiceDate"]);
                int iRASPurchaseline = CYDETOR.Data.Convert.ToInt32(drTable2["LineNo"]);
                decimal iRASPurchaseValueInSGD = CYDETOR.Data.Convert.ToDecimal(drTable2["PurchaseValueSGD"]);
                decimal iRASGSTValueInSGD = CYDETOR.Data.Convert.ToDecimal(drTable2["GSTValueSGD"]);
                decimal iRASPurchaseValueInFCY = CYDETOR.Data.Convert.ToDecimal(drTable2["PurchaseFCY"]);
                decimal iRASGSTValueInFCY = CYDETOR.Data.Convert.ToDecimal(drTable2["GSTFCY"]);

                writer.WriteStartElement("PurchaseLines");
                writer.WriteElementString("SupplierName", drTable2["SupplierName"].ToString());
                writer.WriteElementString("SupplierUEN", drTable2["SupplierUEN"].ToString());
                writer.WriteElementString("InvoiceDate", iRASInvoiceDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("InvoiceNo", drTable2["InvoiceNo"].ToString());
                // PermitNo is written only when it is non-empty, so lines without a permit have no
                // PermitNo element.
                if (drTable2["PermitNo"].ToString().Length > 0)
                {
                    writer.WriteElementString("PermitNo", drTable2["PermitNo"].ToString());
                }
                writer.WriteElementString("LineNo", iRASPurchaseline.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("ProductDescription", drTable2["ProductDescription"].ToString());
                // Line amounts use 0.##, which drops trailing zeros: 10 becomes 10 and 12.50
                // becomes 12.5. Negative gain/loss values keep their sign.
                writer.WriteElementString("PurchaseValueSGD", iRASPurchaseValueInSGD.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTValueSGD", iRASGSTValueInSGD.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("TaxCode", drTable2["TaxCode"].ToString());
                writer.WriteElementString("FCYCode", drTable2["FCYCode"].ToString());
                writer.WriteElementString("PurchaseFCY", iRASPurchaseValueInFCY.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTFCY", iRASGSTValueInFCY.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                // Closes one PurchaseLines element; each purchase line is its own PurchaseLines
                // element directly under Purchase.
                writer.WriteEndElement();
            }
            //</PurchaseLines>

            writer.WriteEndElement();
            //</Purchase>

            //<Supply>
            DataRow drTable8 = ds.Tables["Supply"].Rows[0];
            // Same structure as Purchase: the totals as attributes, then one SupplyLines element
            // per row.
            decimal iRASTotalTaxableSupplySGD = CYDETOR.Data.Convert.ToDecimal(drTable8["SupplyTotalSGD"]);
            decimal iRASGSTTotalTaxableSupplySGD = CYDETOR.Data.Convert.ToDecimal(drTable8["GSTTotalSGD"]);
            int iRASTotalTaxableSupplyTran = CYDETOR.Data.Convert.ToInt32(drTable8["TransactionCountTotal"]);
            writer.WriteStartElement("Supply");
            writer.WriteAttributeString("SupplyTotalSGD", iRASTotalTaxableSupplySGD.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("GSTTotalSGD", iRASGSTTotalTaxableSupplySGD.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TransactionCountTotal", iRASTotalTaxableSupplyTran.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //<SupplyLines>
            foreach (DataRow drTable3 in ds.Tables["SupplyLines"].Rows)
            {
                DateTime iRASInvoiceDate = CYDETOR.Data.Convert.ToDateTime(drTable3["InvoiceDate"]);
                int iRASSupplyline = CYDETOR.Data.Convert.ToInt32(drTable3["LineNo"]);
                decimal iRASSupplyValueInSGD = CYDETOR.Data.Convert.ToDecimal(drTable3["SupplyValueSGD"]);
                decimal iRASGSTValueInSGD = CYDETOR.Data.Convert.ToDecimal(drTable3["GSTValueSGD"]);
                decimal iRASSupplyValueInFCY = CYDETOR.Data.Convert.ToDecimal(drTable3["SupplyFCY"]);
                decimal iRASGSTValueInFCY = CYDETOR.Data.Convert.ToDecimal(drTable3["GSTFCY"]);

                writer.WriteStartElement("SupplyLines");
                writer.WriteElementString("CustomerName", drTable3["CustomerName"].ToString());
                writer.WriteElementString("CustomerUEN", drTable3["CustomerUEN"].ToString());
                writer.WriteElementString("InvoiceDate", iRASInvoiceDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("InvoiceNo", drTable3["InvoiceNo"].ToString());
                writer.WriteElementString("LineNo", iRASSupplyline.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("ProductDescription", drTable3["ProductDescription"].ToString());
                writer.WriteElementString("SupplyValueSGD", iRASSupplyValueInSGD.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTValueSGD", iRASGSTValueInSGD.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("TaxCode", drTable3["TaxCode"].ToString());
                // Country, like PermitNo on purchases, is written only when it is non-empty.
                if (drTable3["Country"].ToString().Length > 0)
                {
                    writer.WriteElementString("Country", drTable3["Country"].ToString());
                }
                writer.WriteElementString("FCYCode", drTable3["FCYCode"].ToString());
                writer.WriteElementString("SupplyFCY", iRASSupplyValueInFCY.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTFCY", iRASGSTValueInFCY.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            //</SupplyLines>
            writer.WriteEndElement();
            //</Supply>

            //<GLData>
            DataRow drTable9 = ds.Tables["GLData"].Rows[0];
            decimal iRASTotalHomeDR = CYDETOR.Data.Convert.ToDecimal(drTable9["TotalDebit"]);
            decimal iRASTotalHomeCR = CYDETOR.Data.Convert.ToDecimal(drTable9["TotalCredit"]);
            int iRASTotalGLTransaction = CYDETOR.Data.Convert.ToInt32(drTable9["TransactionCountTotal"]);
            writer.WriteStartElement("GLData");
            writer.WriteAttributeString("TotalDebit", iRASTotalHomeDR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TotalCredit", iRASTotalHomeCR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TransactionCountTotal", iRASTotalGLTransaction.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // GLTCurrency is copied as text; sbtnGenerate_Click always sets it to SGD.
            writer.WriteAttributeString("GLTCurrency", drTable9["GLTCurrency"].ToString());

            //<GLDataLines>
            foreach (DataRow drTable4 in ds.Tables["GLDataLines"].Rows)
            {
                // The date is converted before the null check below, which replaces it for rows
                // that have none.
                DateTime iRASTransactionDate = CYDETOR.Data.Convert.ToDateTime(drTable4["TransDate"]);
                decimal iRASHomeDR = CYDETOR.Data.Convert.ToDecimal(drTable4["HomeDR"]);
                decimal iRASHomeCR = CYDETOR.Data.Convert.ToDecimal(drTable4["HomeCR"]);
                decimal iRASHomeBalance = CYDETOR.Data.Convert.ToDecimal(drTable4["HomeBalance"]);

                // A row with no TransDate is written as an opening balance. Its date becomes the
                // From date, its description is replaced and its SourceDocumentID is cleared, so
                // that element is left out below. These edits change the row inside the DataSet
                // that was passed in.
                if (drTable4["TransDate"] == DBNull.Value)
                {
                    iRASTransactionDate = this.dateEditFrom.Time.Date;
                    drTable4["Description"] = "OPENING BALANCE";
                    drTable4["SourceDocumentID"] = "";
                }

                writer.WriteStartElement("GLDataLines");
                writer.WriteElementString("TransactionDate", iRASTransactionDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("AccountID", drTable4["AccNo"].ToString());
                writer.WriteElementString("AccountName", drTable4["AccDescription"].ToString());
                writer.WriteElementString("TransactionDescription", drTable4["Description"].ToString());
                // Name, TransactionID, SourceDocumentID and SourceType are optional and are left
                // out whenever empty. AccountID, AccountName and TransactionDescription are always
                // written.
                if (drTable4["SubAccDescription"].ToString().Length > 0)
                {
                    writer.WriteElementString("Name", drTable4["SubAccDescription"].ToString());
                }
                if (drTable4["GLTrxID"].ToString().Length > 0)
                {
                    writer.WriteElementString("TransactionID", drTable4["GLTrxID"].ToString());
                }
                if (drTable4["SourceDocumentID"].ToString().Length > 0)
                {
                    writer.WriteElementString("SourceDocumentID", drTable4["SourceDocumentID"].ToString());
                }
                if (drTable4["SourceType"].ToString().Length > 0)
                {
                    writer.WriteElementString("SourceType", drTable4["SourceType"].ToString());
                }
                // Debit, credit and balance come from the home-currency columns and use the same
                // 0.## format as the other line amounts.
                writer.WriteElementString("Debit", iRASHomeDR.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("Credit", iRASHomeCR.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteElementString("Balance", iRASHomeBalance.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            //</GLDataLines>
            writer.WriteEndElement();
            //</GLData>

            //</Company>
            writer.WriteEndElement();

            // WriteEndDocument closes any element still open, then Flush and Close finish the file
            // on disk.
            writer.WriteEndDocument();

            writer.Flush();
            writer.Close();
        }
    }
}
