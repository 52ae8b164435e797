/*
 * Exports fourteen database tables and one row of company settings to an XML file, which is then
 * passed to a zip helper. Clicking the button asks for a target name, then WriteXML builds a
 * DataSet, calls LoadData once per table and appends a single-row StartPeriod table before writing
 * everything out. LoadData and the progress updates share the myDs and myXmlWriter fields with
 * WriteXML, so LoadData works only after WriteXML has created myDs. Empty tables are left out, and
 * if every table is empty nothing is written and the user sees a failure message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Convert = System.Convert;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;
using System.Xml;

namespace CYDETOR.TelroNex.ImportExport.ExportConsolidateData
{
    /// <summary>
    /// Export Consolidated Data.
    /// </summary>
    public partial class XtraFormExportConsolidateData : XtraForm
    {
        /// <summary>
        /// Database settings from the constructor, used for every table query and every settings
        /// lookup in the export.
        /// </summary>
        readonly DBSetting myDBSetting;
        private XmlWriter myXmlWriter;
        /// <summary>
        /// Replaced by a new DataSet on each WriteXML call; LoadData adds tables to whichever
        /// instance is current.
        /// </summary>
        private DataSet myDs;

        public XtraFormExportConsolidateData(DBSetting dbSetting)
        {
            Icon = Application.Icon;
            myDBSetting = dbSetting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        private void sBtnLoadDb_Click(object sender, EventArgs e)
        {
            // Kept so the finally block can restore the cursor on success, cancel, or error.
            Cursor cur = Cursor.Current;
            SaveFileDialog objSFD = new SaveFileDialog();

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                objSFD.Filter = "TelroNex Consolidated Data Files (*.acd)|*.acd|All Files (*.*)|*.*";
                objSFD.DefaultExt = ".acd";
                objSFD.OverwritePrompt = true;

                // The same timestamp goes into the suggested file name and into the
                // LastUpdatedData column, so the name and the contents carry matching values.
                var createdDate = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                objSFD.FileName = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename((string)GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName,(string)GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.Remark) + " " + createdDate;

                if (objSFD.ShowDialog() != DialogResult.OK) { return; }
                // The chosen .acd name is turned into a .xml path; the XML is written there and
                // the same path is then handed to the zip helper.
                if (WriteXML(objSFD.FileName.Replace(".acd", ".xml"), createdDate))
                {
                    ConsolidateHelper.ZipXmlFile(objSFD.FileName.Replace(".acd", ".xml"));
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ExportDataSuccessful));
                }
                else
                {
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_FailToExportData));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                objSFD.Dispose();
                Cursor.Current = cur;
            }

        }

        private bool WriteXML(string saveFile, string createdDate)
        {
            myDs = new DataSet("TelroNexConsolidation");

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.CheckCharacters = true;
            settings.NewLineChars = "\n";

            myXmlWriter = XmlWriter.Create(saveFile.Replace(".acd", ".xml"), settings);

            progressBarCtlTable.Position = 0;
            // Fourteen matches the fourteen LoadData calls below, each moving the bar by one, so
            // it reaches 100 % after the last table.
            progressBarCtlTable.Properties.Maximum = 14;

            LoadData("AccGroup");
            LoadData("AccType");
            LoadData("AssetLink");
            LoadData("Budget");
            LoadData("BudgetPBalance"); 
            LoadData("Dept");
            LoadData("FiscalYear"); 
            LoadData("GLDTL"); 
            LoadData("GLMast"); 
            LoadData("OBalance");
            LoadData("PBalance");            
            LoadData("Project");              
            LoadData("StockPBalance");            
            LoadData("StockSet");
            
            
            // Builds a one-row table of fiscal and rounding settings that is written alongside the
            // exported data.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            DataTable dtStartPeriod = new DataTable("StartPeriod");
            dtStartPeriod.Columns.Add("ActualDataStartPeriod", System.Type.GetType("System.Int32"));
            dtStartPeriod.Columns.Add("LastUpdatedData", System.Type.GetType("System.String"));
            dtStartPeriod.Columns.Add("FiscalYearStartPeriod", System.Type.GetType("System.Int32"));
            dtStartPeriod.Columns.Add("CurrencyDecimal", System.Type.GetType("System.Int32"));
            dtStartPeriod.Columns.Add("UseLiveStockBalance", System.Type.GetType("System.String"));
            dtStartPeriod.Columns.Add("UseBankerRounding", System.Type.GetType("System.String"));
            dtStartPeriod.Columns.Add("OpeningBalanceInYTD", System.Type.GetType("System.String"));
            dtStartPeriod.Columns.Add("BalanceStockAccountNo", System.Type.GetType("System.String"));
            

            dtStartPeriod.Columns.Add("IsFinancialReport", System.Type.GetType("System.String"));
            dtStartPeriod.Columns.Add("CurrencyCode", System.Type.GetType("System.String"));

            DataRow dr = dtStartPeriod.NewRow();
            dr["ActualDataStartPeriod"] = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.PeriodNo;
            dr["LastUpdatedData"] = createdDate;
            dr["FiscalYearStartPeriod"] = registry.GetInt32(new RegistryID.FiscalYearStartPeriod());
            dr["CurrencyDecimal"] = registry.GetInt16(new RegistryID.DecimalID.CurrencyDecimal());
            dr["UseLiveStockBalance"] = 'F';
            dr["UseBankerRounding"] = CYDETOR.Data.Convert.BooleanToText(registry.GetBoolean(new RegistryID.BankerRounding()));
            dr["OpeningBalanceInYTD"] = CYDETOR.Data.Convert.BooleanToText(registry.GetBoolean(new RegistryID.Misc.OpeningBalanceInYTD()));
            dr["BalanceStockAccountNo"] = registry.GetString(new RegistryID.DefaultAccount.BalanceStockAccountID());
            
            
            // Stores the result of ConsolidateHelper.Encrypt on the company name and the
            // consolidated-financial-report enable flag, not a plain flag.
            dr["IsFinancialReport"] = ConsolidateHelper.Encrypt((string)GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName, ModuleControl.GetOrCreate(myDBSetting).ModuleController.ConsolidatedFinancialReport.Enable);
            dr["CurrencyCode"] = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

            dtStartPeriod.Rows.Add(dr);
            
            // The count is above zero only if at least one LoadData call added a table, because
            // dtStartPeriod has not been added yet. If every table was empty, the writer is closed
            // without writing and false is returned.
            if (myDs.Tables.Count > 0)
            {
                myDs.Tables.Add(dtStartPeriod);
                myDs.WriteXml(myXmlWriter);
                myXmlWriter.Close();
                return true;
            }
            myXmlWriter.Close();
            return false;
        }

         


        private void LoadData(string tableName)
        {
            UpdateSaveTableProgressBar(String.Format("Load {0}.", tableName), 1);
            
            // Each row gets an extra leading AccountBookKey column set to -1, ahead of all the
            // table's own columns.
            DataTable dt = myDBSetting.GetDataTable(String.Format("SELECT -1 AS AccountBookKey, * FROM {0}",tableName), true);
            // The prefix sets the XML element name, so GLDTL is written as TableGLDTL.
            dt.TableName = "Table" + tableName;
            if (dt != null && dt.Rows.Count > 0)
            {
                myDs.Tables.Add(dt);
            }
        }

        void UpdateSaveTableProgressBar(string action, int count)
        {
            lblTableStatus.Text = action;
            progressBarCtlTable.Position = progressBarCtlTable.Position + count;
            // Both operands are integers, so the division truncates before the cast. For example,
            // with position 3 and maximum 14, 300 / 14 gives 21, shown as "21 %".
            decimal num = System.Math.Abs((decimal)((progressBarCtlTable.Position * 100) / progressBarCtlTable.Properties.Maximum));
            lblTablePercentage.Text = (num.ToString() + " %");
            // Lets the labels and progress bar repaint, because the export runs synchronously on
            // the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
