/*
 * Imports XML documents that were loaded earlier into the database when the import button is
 * clicked, and holds the form's option dialogs and close handling. The import handler checks its
 * preconditions first: a chosen file, a matching actual data start date, and, for TelroNex-created
 * files, footer settings that match the database. Each mismatch asks the user to confirm. It then
 * sizes the progress bar from the row counts of every loaded table, gives the converter its
 * progress callback and criteria, and runs the save. ValidateFooter returns both the footer
 * comparison and the footer row count that is left out of the progress maximum. Static approval
 * flags on the converter helper are reset after each import, and the criteria set through the
 * option dialogs are saved to a user setting file when the form is disposed.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.Common;

using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;

#endregion Using Directives


namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
        #region Contructors and Destructors

        #endregion Contructors and Destructors

        #region Methods

        private void sBtnImportData_Click(object sender, EventArgs e)
        {
            // An empty filename box means no file has been loaded yet, so the user is told to do
            // that step first and nothing is imported.
            if ( this.txtedtFilename.Text.Length == 0 )
            {
                AppMessage.ShowMessage(Localizer.GetString(ImportExportStringId.ShowMessage_PerformStep));
                return;
            }
            // DateTime.MinValue means the file carried no actual data start date, so the date
            // check is skipped.
            if (!myXmlConverter.ActualDataStartDate.Equals(DateTime.MinValue))
            {
                // A different start date does not block the import; it only stops if the user
                // declines the confirmation.
                if (!myFiscalYear.ActualDataStartDate.Equals(myXmlConverter.ActualDataStartDate))
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.Code_ActualDataStartDate), Localizer.GetString(ImportExportStringId.ConfirmMessage_ActualStartDateNotSame)))
                        return;
            }
            // footerCount stays 0 unless the file was created by TelroNex and ValidateFooter fills
            // it.
            int footerCount = 0;
            if (this.myXmlCreator == XmlCreator.TelroNex)
            {
                // ValidateFooter sets the count before comparing anything, so footerCount is
                // filled even when the settings differ and the user chooses to continue.
                if (!this.ValidateFooter(out footerCount))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.Code_FooterSetting), Localizer.GetString(ImportExportStringId.ConfirmMessage_FooterSettingNotSame)))
                        return;
                }
            }
            // The current cursor is kept here so the finally block can restore it whether the save
            // succeeds or throws.
            Cursor oldCursor = Cursor.Current;
            if (myXmlConverter != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    myIsImporting = true;
                    // Both buttons stay disabled while the save runs and are enabled again in
                    // finally.
                    this.sBtnLoad.Enabled = false;
                    this.sBtnImportData.Enabled = false;
                    
                    myMaxRc = 0;
                    this.progressBarCtlTable.Position = 0;

                    // Sums the rows of every table in every loaded document. For example, one
                    // document with tables of 10 and 5 rows plus another with 3 rows gives 18.
                    this.myXmlDocumentOutput.ForEach(delegate(XmlDocumentOutput docOup)
                    {
                        foreach (DataTable dt in docOup.DsResult.Tables)
                        {
                            this.myMaxRc = this.myMaxRc + dt.Rows.Count;
                        }
                    }); //计算行数总和

                    // Footer rows are taken out of the progress maximum. For example, 18 rows with
                    // 3 footer rows gives a maximum of 15.
                    this.myMaxRc = this.myMaxRc - footerCount;

                    
                    ((DevExpress.XtraEditors.Repository.RepositoryItemProgressBar)
                    this.progressBarCtlTable.Properties).Maximum = myMaxRc;

                    // The callback and criteria must be assigned before XmlImportSaveData, which
                    // uses them while it saves.
                    this.myXmlConverter.SaveTableProgressBar = new ProgressSaveTableUpdateDelegate(UpdateSaveTableProgressBar);
                    this.myXmlConverter.ImportCriteria = this.myImportCriteria;
                    //进行XML导入，并保存数据。
                    this.myXmlConverter.XmlImportSaveData();

                    //进行更新表头栏	
                    this.XmlDocumentRefresh(this.myXmlDocumentOutput);

                    // A non-empty log file name means the converter wrote an import log, and the
                    // user may open it in Notepad.
                    if ( this.myXmlConverter.LogFileName.Length != 0 )
                    {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ImportExportStringId.ConfirmMessage_OpenImportLogFile, this.myXmlConverter.LogFileName)))
                        {
                            System.Diagnostics.Process.Start("Notepad.exe", this.myXmlConverter.LogFileName);
                        }
                    }

                    // The same offer is made for the separate log of changed document numbers.
                    if (this.myXmlConverter.ChangeDocNoLogFileName.Length != 0)
                    {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ImportExportStringId.ConfirmMessage_OpenChangeDocNoLogFile, this.myXmlConverter.ChangeDocNoLogFileName)))
                        {
                            System.Diagnostics.Process.Start("Notepad.exe", this.myXmlConverter.ChangeDocNoLogFileName);
                        }
                    }
                    
                    // The completion message is shown whether or not any log was written.
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowInfoMessage_OpenImportLogFileCompleted));

                    // The activity log entry differs by creator, and a creator other than these
                    // two gets no entry.
                    if (this.myXmlCreator == XmlCreator.TelroNex)
                    {
                        ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.ImportedACAccountingData, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), "");
                    }
                    else if (this.myXmlCreator == XmlCreator.ThirdParty)
                    {
                        ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.ImportedACAccountingDataByThirdParty, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), "");
                    }
                }
                catch (AppException ex)
                {
                    // Only AppException is caught and shown here; any other exception passes on
                    // after the finally block has run.
                    AppMessage.ShowErrorMessage(ex.Message);
                }
                finally
                {
                    this.sBtnLoad.Enabled = true;
                    this.sBtnImportData.Enabled = true;
                    myIsImporting = false;

                    // These static helper flags are cleared so that approvals given during this
                    // import do not carry over to the next one.
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsApprovedSalesCreditLimit = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsApprovedSalesOverdueLimit = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsKeepSalesCreditLimitControlActionForSub = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsKeepSalesOverdueLimitControlActionForSub = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsApprovedPurchaseCreditLimit = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsApprovedPurchaseOverdueLimit = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsKeepPurchaseCreditLimitControlActionForSub = false;
                    CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.XmlDocConverterHelper.IsKeepPurchaseOverdueLimitControlActionForSub = false;

                    
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// 判断是否有差异
        /// </summary>
        /// <returns>true: 没有差异  false: 有差异</returns>
        private Boolean ValidateFooter( out int count )
        {
            // Starts at zero so a file with no Footer document reports no footer rows.
            count = 0;

            //寻找Footer
            XmlDocumentOutput xmlDocOup = this.myXmlDocumentOutput.Find(delegate(XmlDocumentOutput docOup)
            {
                // Matches the document type "Footer" ignoring case, and takes the first match
                // only.
                return String.Compare(docOup.DocumentType, "Footer", true) == 0;
            });

            // With no footer document there is nothing to compare, so the settings count as
            // matching.
            if (xmlDocOup == null)
                return true;

            // Counts rows across all tables of the footer document, not only the master table that
            // is compared below.
            foreach (DataTable dt in xmlDocOup.DsResult.Tables)
            {
                count = count + dt.Rows.Count;
            }


            DataTable dtFooter = this.myDBSetting.GetDataTable("SELECT * FROM Footer Order by FooterName", false);
            // A copy is used so that setting a primary key does not change the loaded result set.
            DataTable dtnew = xmlDocOup.DsResult.Tables["master"].Copy();

            // Both tables are keyed on FooterName so Rows.Find can look rows up by name. A
            // duplicate name in either table makes setting the key throw.
            dtFooter.PrimaryKey = new DataColumn[] {dtFooter.Columns["FooterName"]};
            dtnew.PrimaryKey = new DataColumn[] { dtnew.Columns["FooterName"] };
            
            
                
            foreach (DataRow dr in dtnew.Rows)
	        {
                // Imported footers with no row of the same name in the database are skipped; only
                // footers that already exist are compared.
                DataRow islkRow = dtFooter.Rows.Find(dr["FooterName"]);

                if (islkRow != null)
                {
                    foreach (DataColumn dc in dtnew.Columns)
                    {
                        // Name and caption columns are never compared, and columns missing from
                        // the database table are skipped.
                        if (dc.ColumnName != "Caption" && dc.ColumnName != "ParamCaption" && dc.ColumnName != "FooterName")
                        {
                            if ( dtFooter.Columns.Contains(dc.ColumnName) )
                            {
                                if (dc.ColumnName == "ParamDecimal")
                                {
                                    // Compared as integers, so a text "2" and a numeric 2 count as
                                    // equal.
                                    if (CYDETOR.Data.Convert.ToInt32(islkRow["ParamDecimal"]) != CYDETOR.Data.Convert.ToInt32(dr["ParamDecimal"]))
                                        return false;
                                }
                                else if (dc.ColumnName == "ParamDefaultValue")
                                {
                                    // Compared as decimals, so 1.50 and 1.5 count as equal.
                                    if (CYDETOR.Data.Convert.ToDecimal(islkRow["ParamDefaultValue"]) != CYDETOR.Data.Convert.ToDecimal(dr["ParamDefaultValue"]))
                                        return false;
                                }
                                else if (dc.ColumnName == "AddToNetTotal" || dc.ColumnName == "AddToAnalysisNetTotal" ||
                                    dc.ColumnName == "PostToGL" || dc.ColumnName == "Enable" || dc.ColumnName == "ParamVisible" ||
                                    dc.ColumnName == "ParamFromPercent" || dc.ColumnName == "IsCalcBonusPoint" )
                                {
                                    // For these flag columns, two nulls are equal, a null on only
                                    // one side is a difference, and otherwise the database value
                                    // is read with TextToBoolean and the file value with
                                    // ToBoolean.
                                    if (islkRow[dc.ColumnName] == DBNull.Value)
                                    {
                                        if (dr[dc.ColumnName] != DBNull.Value)
                                            return false;
                                    }
                                    else
                                    {
                                        if (dr[dc.ColumnName] == DBNull.Value)
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            if (CYDETOR.Data.Convert.TextToBoolean(islkRow[dc.ColumnName]) != CYDETOR.Data.Convert.ToBoolean(dr[dc.ColumnName]))
                                            {
                                                return false;
                                            }
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    // Other columns are compared by their string form, and the
                                    // first difference ends the check with false.
                                    if (islkRow[dc.ColumnName].ToString() != dr[dc.ColumnName].ToString())
                                        return false;
                                }
                            }
                        }
                    }
                }

	        }
            return true;
        }

        #endregion Methods

        private void XtraFormImportGRP_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the form, and the key is marked handled.
            if ( e.KeyCode == Keys.Escape )
            {
                this.Close();
                e.Handled = true;
            }
        }

        private void SaveSetting()
        {
            // The current criteria are written to this user setting file name.
            PersistenceUtil.SaveUserSetting(this.myImportCriteria, "ImportACAccountingOption.setting");
        }



        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The access-right dialog starts from the current criteria. On OK, only these six
            // access-right fields are copied back, and all other criteria are kept.
            using (XtraFormAccessRightOption frm = new XtraFormAccessRightOption(this.myImportCriteria))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.myImportCriteria.UserAccessRightUpdateMode = frm.Criteria.UserAccessRightUpdateMode;
                    this.myImportCriteria.UserGroupAccessRightUpdateMode = frm.Criteria.UserGroupAccessRightUpdateMode;
                    this.myImportCriteria.IncludeAdmin2 = frm.Criteria.IncludeAdmin2;
                    this.myImportCriteria.IncludeAdmin3 = frm.Criteria.IncludeAdmin3;

                    this.myImportCriteria.IncludeAdmins2 = frm.Criteria.IncludeAdmins2;
                    this.myImportCriteria.IncludeAdmins3 = frm.Criteria.IncludeAdmins3;
                }
            }
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // On OK, the whole criteria object is replaced by the one from the import options
            // dialog.
            using (XtraFormImportOptions frm = new XtraFormImportOptions(this.myDBSetting, this.myImportCriteria))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.myImportCriteria = frm.Criteria;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The criteria are saved on each call, before the components are released, so the
            // options chosen are stored when the form closes.
            this.SaveSetting();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
