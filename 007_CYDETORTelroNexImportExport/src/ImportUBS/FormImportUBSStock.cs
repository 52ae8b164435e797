/*
 * Four check boxes (items, debtors, creditors, past year price history) and an optional item
 * column mapping are collected here and passed as one ImportUBSStockOptions to a new
 * ImportUBSStock. The mapping comes from FormItemFieldsMatching, opened over an OLE DB connection
 * to the chosen folder. It is kept in mySpecialMatchedItemCols until the dialog is confirmed
 * again. RunImport keeps the importer in myImport, and ShowDone reads its error count and log path
 * afterwards, so ShowDone reports on the last import run.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// Import UBS Stock 9.1 data (Management Studio, ShowDialog): items, debtors, creditors and the
    /// past year price history (transactions before the book's actual data start date) of a UBS
    /// stock data folder (arcust, apvend, icitem, ictran) go into the book through ImportUBSStock.
    /// Further item columns can be mapped to ICITEM columns first (FormItemFieldsMatching). Rows
    /// the import cannot take are written to its error log, which the user may open afterwards.
    /// </summary>
    public class FormImportUBSStock : FormImportUBSBase
    {
        private CheckEdit checkEditItem;
        private CheckEdit checkEditDebtor;
        private CheckEdit checkEditCreditor;
        private CheckEdit checkEditPastYearPriceHistory;
        private SimpleButton sbtnFieldsMatching;
        /// <summary>
        /// Null until the matching dialog is first closed with OK. A cancelled dialog keeps the
        /// earlier mapping.
        /// </summary>
        private DataRow[] mySpecialMatchedItemCols;
        /// <summary>
        /// Null before any import, and then ShowDone shows the success message.
        /// </summary>
        private ImportUBSStock myImport;

        public FormImportUBSStock(DBSetting dbSetting)
            : base(dbSetting, "Import UBS Stock Data")
        {
            this.Name = "FormImportUBSStock";
            checkEditItem = AddOption("checkEditItem", "Items", true);
            checkEditDebtor = AddOption("checkEditDebtor", "Debtors", true);
            checkEditCreditor = AddOption("checkEditCreditor", "Creditors", true);
            checkEditPastYearPriceHistory = AddOption("checkEditPastYearPriceHistory", "Past Year Price History", true);
            LabelControl labelPriceHistory = new LabelControl();
            labelPriceHistory.Name = "labelPriceHistory";
            labelPriceHistory.AutoSize = true;
            // The label goes one 24-pixel row below the option lines after a 24-pixel top margin.
            // For example, if CountOptionLines returns 4, y = 24 + 24 * 4 = 120.
            labelPriceHistory.Location = new System.Drawing.Point(30, 24 + 24 * CountOptionLines());
            try
            {
                // If the fiscal year cannot be read because of a data access or database error,
                // the label is left empty so the form still opens.
                DateTime start = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                labelPriceHistory.Text = Localizer.GetString(ImportExportStringId.ShowMessage_ImportPriceHistory, start.ToShortDateString());
            }
            catch (DataAccessException)
            {
                labelPriceHistory.Text = "";
            }
            catch (System.Data.Common.DbException)
            {
                labelPriceHistory.Text = "";
            }
            groupOptions.Controls.Add(labelPriceHistory);
            sbtnFieldsMatching = new SimpleButton();
            sbtnFieldsMatching.Name = "sbtnFieldsMatching";
            sbtnFieldsMatching.Text = Localizer.GetString(ImportExportStringId.Header_AdvancedFieldsMappingSetting);
            // Same row formula as the label, worked out again after the label is in groupOptions,
            // at x 12 and 220 pixels wide.
            sbtnFieldsMatching.SetBounds(12, 24 + 24 * CountOptionLines(), 220, 24);
            sbtnFieldsMatching.Click += new EventHandler(sbtnFieldsMatching_Click);
            groupOptions.Controls.Add(sbtnFieldsMatching);
        }

        protected override string SpecifyFolderMessage
        {
            get { return Localizer.GetString(ImportExportStringId.ErrorMessage_SpecifyUBSStock); }
        }

        protected override bool HasImportOption
        {
            // True when at least one of the four parts is checked.
            get { return checkEditItem.Checked || checkEditDebtor.Checked || checkEditCreditor.Checked || checkEditPastYearPriceHistory.Checked; }
        }

        /// <summary>Maps further Item and ItemUOM columns to ICITEM columns of the chosen folder.</summary>
        private void sbtnFieldsMatching_Click(object sender, EventArgs e)
        {
            // With no folder there are no ICITEM columns to read, so only SpecifySFolderMessage is
            // shown.
            if (DataFolder.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, SpecifyFolderMessage);
                return;
            }
            try
            {
                // The connection stays open while the matching dialog is shown and is disposed
                // once it closes.
                using (OleDbConnection connection = new OleDbConnection(VisualFoxProHelper.CreateVisualFoxProOleDbConnectionString(DataFolder)))
                {
                    connection.Open();
                    using (FormItemFieldsMatching form = new FormItemFieldsMatching(connection, myDBSetting, DataFolder, DataEncoding))
                    {
                        // Only OK replaces the stored mapping. Any other result leaves the
                        // previous one in place.
                        if (form.ShowDialog(this) == DialogResult.OK)
                            mySpecialMatchedItemCols = form.SpecialMatchedItemCols;
                    }
                }
            }
            catch (OleDbException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                // Raised by OleDb where no OLE DB provider can be had (no Visual FoxPro provider).
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        protected override void RunImport(SetRecordCountDelegate setRecordCount, UpdateProgressDelegate updateProgress)
        {
            ImportUBSStockOptions option = new ImportUBSStockOptions();
            option.ImportItem = checkEditItem.Checked;
            option.ImportDebtor = checkEditDebtor.Checked;
            option.ImportCreditor = checkEditCreditor.Checked;
            option.ImportPastYearPriceHistory = checkEditPastYearPriceHistory.Checked;
            option.UseHyphen = UseHyphen;
            option.DataEncoding = DataEncoding;
            // A mapping that was never confirmed goes as an empty array, so the importer never
            // receives null.
            option.SpecialMatchedItemCols = mySpecialMatchedItemCols ?? new DataRow[0];

            // A new importer is made for each run. Its progress delegates are set before Import so
            // the record count and progress reach the caller.
            myImport = ImportUBSStock.Create(myDBSetting);
            myImport.SetRecordCountEventHandler = setRecordCount;
            myImport.UpdateProgressEventHandler = updateProgress;
            myImport.Import(DataFolder, option);
        }

        /// <summary>With rows in the error log, the user may open it.</summary>
        protected override void ShowDone()
        {
            // The log is offered only when the import counted errors and has a log path.
            // Otherwise, including when no import has run, the success message is shown.
            if (myImport != null && myImport.ErrorCount > 0 && myImport.ErrorFilePath != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.ConfirmMessage_OpenImportLogFile, myImport.ErrorFilePath)))
                    System.Diagnostics.Process.Start(myImport.ErrorFilePath);
                return;
            }
            AppMessage.ShowInformationMessage(this, Localizer.GetString(ImportExportStringId.ShowMessage_UBSStockDataImportSuccessfully));
        }
    }
}
