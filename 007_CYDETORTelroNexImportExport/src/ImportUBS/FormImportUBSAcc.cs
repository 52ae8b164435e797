/*
 * Supplies the accounting-specific parts of the base import window: four import choices, an
 * optional pair of hand-entered control accounts, and the checks and call behind Import. The base
 * asks HasImportOption first, then ValidateOptions, then RunImport with its progress callbacks,
 * and calls ShowDone only when RunImport returns normally. RunImport copies every choice, together
 * with the base window's encoding and hyphen setting, into ImportUBSAccOptions. It then passes
 * these options and the data folder to ImportUBSAcc.Import.
 */
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// Import UBS Accounting 9.1 data (Management Studio, ShowDialog): the chart of accounts,
    /// debtors, creditors and opening balances of a UBS accounting data folder (arcust, apvend,
    /// gldata) go into the book through ImportUBSAcc, which first clears the book's accounts,
    /// debtors, creditors and their related tables. The debtor and creditor control accounts are
    /// worked out by the import unless given by hand.
    /// </summary>
    public class FormImportUBSAcc : FormImportUBSBase
    {
        /// <summary>
        /// The four import choices all start checked, and HasImportOption reads only these four.
        /// </summary>
        private CheckEdit checkEditCOA;
        private CheckEdit checkEditDebtor;
        private CheckEdit checkEditCreditor;
        private CheckEdit checkEditOpeningBalance;
        /// <summary>
        /// This option starts unchecked and does not count as an import choice, because it only
        /// decides where the control accounts come from.
        /// </summary>
        private CheckEdit checkEditManualControlAccount;
        private TextEdit textEditDebtorControlAccount;
        private TextEdit textEditCreditorControlAccount;

        public FormImportUBSAcc(DBSetting dbSetting)
            : base(dbSetting, "Import UBS Accounting Data")
        {
            this.Name = "FormImportUBSAcc";
            // AddOption places each box by the group's control count: 24 pixels down for the first
            // box, then 48, 72, 96 and 120 for the manual control account box.
            checkEditCOA = AddOption("checkEditCOA", "Chart of Accounts", true);
            checkEditDebtor = AddOption("checkEditDebtor", "Debtors", true);
            checkEditCreditor = AddOption("checkEditCreditor", "Creditors", true);
            checkEditOpeningBalance = AddOption("checkEditOpeningBalance", "Opening Balances", true);
            checkEditManualControlAccount = AddOption("checkEditManualControlAccount", "Control A/C (Debtor, Creditor)", false);
            // The check box is narrowed so that both account boxes fit beside it, at x 232 and
            // 328.
            checkEditManualControlAccount.Width = 215;
            // Both text boxes reuse this top so that they line up with the check box.
            int top = checkEditManualControlAccount.Top;
            textEditDebtorControlAccount = new TextEdit();
            textEditDebtorControlAccount.Name = "textEditDebtorControlAccount";
            textEditDebtorControlAccount.ToolTip = "Debtor Control Account";
            textEditDebtorControlAccount.SetBounds(232, top, 90, 20);
            textEditCreditorControlAccount = new TextEdit();
            textEditCreditorControlAccount.Name = "textEditCreditorControlAccount";
            textEditCreditorControlAccount.ToolTip = "Creditor Control Account";
            textEditCreditorControlAccount.SetBounds(328, top, 90, 20);
            // These two boxes raise the group's control count by two, so any later AddOption call
            // would land two lines further down.
            groupOptions.Controls.Add(textEditDebtorControlAccount);
            groupOptions.Controls.Add(textEditCreditorControlAccount);
        }

        protected override string SpecifyFolderMessage
        {
            get { return Localizer.GetString(ImportExportStringId.ErrorMessage_SpecifyUBSAccounting); }
        }

        protected override bool HasImportOption
        {
            // This is false only when all four import choices are unchecked.
            get { return checkEditCOA.Checked || checkEditDebtor.Checked || checkEditCreditor.Checked || checkEditOpeningBalance.Checked; }
        }

        /// <summary>Control accounts given by hand must both be filled in.</summary>
        protected override bool ValidateOptions()
        {
            if (!checkEditManualControlAccount.Checked)
                return true;
            // Trim makes a value of only spaces count as empty. The debtor account is checked
            // first, so only one message is shown at a time.
            if (textEditDebtorControlAccount.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ProvideDebtorControlAccNo));
                return false;
            }
            if (textEditCreditorControlAccount.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ProvideCreditorControlAccNo));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the window's thread, and any exception goes to the base window's Import handler.
        /// </summary>
        protected override void RunImport(SetRecordCountDelegate setRecordCount, UpdateProgressDelegate updateProgress)
        {
            ImportUBSAccOptions option = new ImportUBSAccOptions();
            option.ImportCOA = checkEditCOA.Checked;
            option.ImportDebtor = checkEditDebtor.Checked;
            option.ImportCreditor = checkEditCreditor.Checked;
            option.ImportOpeningBalance = checkEditOpeningBalance.Checked;
            option.UseHyphen = UseHyphen;
            option.DataEncoding = DataEncoding;
            option.UseManualControlAccount = checkEditManualControlAccount.Checked;
            // Both values are passed trimmed, even when manual control accounts are off.
            option.DebtorControlAccount = textEditDebtorControlAccount.Text.Trim();
            option.CreditorControlAccount = textEditCreditorControlAccount.Text.Trim();

            // A new importer is made on each run, and its callbacks are set before Import so that
            // progress is shown from the first record.
            ImportUBSAcc import = ImportUBSAcc.Create(myDBSetting);
            import.SetRecordCountEventHandler = setRecordCount;
            import.UpdateProgressEventHandler = updateProgress;
            import.Import(DataFolder, option);
        }

        protected override void ShowDone()
        {
            AppMessage.ShowInformationMessage(this, Localizer.GetString(ImportExportStringId.ShowMessage_UBSAccountingDataImportSuccessfully));
        }
    }
}
