/*
 * Runs a dialog that configures GST tax codes. It fills a purchase grid and a supply grid from
 * built-in templates and from tax types already saved. The user ticks codes and picks tax
 * accounts, and Save merges the ticks into the TaxType table. When the tax base currency is "MYR",
 * the dialog also offers a proposed-accounts tab, a wizard that ticks codes and assigns accounts,
 * and user-defined government tax codes; any other currency uses the IRAS templates and hides
 * those controls. The three DataTables are linked by ColumnChanged/ColumnChanging handlers that
 * pass account numbers between rows, and any bulk write detaches those handlers first and
 * reattaches them after. Save checks every ticked row, then writes GLMast, GSTSetting and TaxType
 * in one transaction and exposes the TaxType rows through TableResult and OrgTableResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Tax;
using System.Linq;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
	public class FormConfigureGST : XtraForm
	{
        private DBSetting myDBSetting;
        /// <summary>
        /// Source of the template tables, the browse table of saved tax types, the proposed-account
        /// table and the account code sizes used throughout the form.
        /// </summary>
        private TaxTypeCommand myTaxTypeCommand;
        /// <summary>
        /// Editable supply-side rows bound to gridSupply. The columns read here are Tick, TaxType,
        /// TaxRate, Description, TaxAccNo, IRASTaxCode, IsZeroRate, IsSystemType and
        /// UseTrxTaxAccNo.
        /// </summary>
        private DataTable mySupplyTaxTable;
        /// <summary>
        /// Purchase-side counterpart of mySupplyTaxTable with the same columns, bound to
        /// gridPurchase.
        /// </summary>
        private DataTable myPurchaseTaxTable;
        /// <summary>
        /// Proposed GL accounts, built only when the tax base currency is "MYR"; in the other
        /// layout this field stays null.
        /// </summary>
        private DataTable myProposedAccTable;
        /// <summary>
        /// Rate read from the registry in the constructor; it stays 0 if that read throws.
        /// </summary>
        private decimal gstRate;
        /// <summary>
        /// Set from the wizard's ProposedAccount answer. While true, the proposed tab is shown,
        /// ticking a tax row can fill its account from the proposed accounts, and Save writes the
        /// ticked proposed accounts to GLMast and GSTSetting.
        /// </summary>
        private bool myIsProposedAccountMode;
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Read from the module controller only in the "MYR" layout, so it stays false otherwise.
        /// It is passed to the wizard, and while false Save warns about ticked TX-RE or TX-ES
        /// purchase codes.
        /// </summary>
        private bool myEnableGSTPartialExemption;
        /// <summary>
        /// True only when the partial exemption and capital goods adjustment modules are both
        /// enabled.
        /// </summary>
        private bool myEnableGSTCapitalGoodsAdj;
        /// <summary>
        /// Upper-cased tax base currency; an empty registry value falls back to the local currency.
        /// Comparing it with "MYR" picks between the two layouts everywhere in the form.
        /// </summary>
        private string myTaxBaseCurrencyCode = "";
        /// <summary>
        /// Rate formatted with at most two decimals, for example 7 gives "7" and 7.5 gives "7.5";
        /// it is handed to the template builders together with the numeric rate.
        /// </summary>
        private string gstRateDisplay = "";
        /// <summary>
        /// Used only outside the "MYR" layout: it fills the purchase account lookup, and Save
        /// checks purchase accounts against its table.
        /// </summary>
        private InputTaxAccountLookupEditBuilder myInputTaxAccNoLookUpEdit = new InputTaxAccountLookupEditBuilder();
        /// <summary>
        /// Used only outside the "MYR" layout: it fills the supply account lookup, and Save checks
        /// supply accounts against its table.
        /// </summary>
        private OutputTaxAccountLookupEditBuilder myOutputTaxAccNoLookUpEdit = new OutputTaxAccountLookupEditBuilder();
        /// <summary>
        /// In the "MYR" layout it fills both account lookups. UpdateTaxAccNoInLookupEdit replaces
        /// it with a fresh builder each time, and Save checks both grids' accounts against its
        /// table.
        /// </summary>
        private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
        /// <summary>
        /// Fills the account type lookup of the proposed-account grid.
        /// </summary>
        private AccTypeLookupEditBuilder myAccTypeLookupEditBuilder = new AccTypeLookupEditBuilder();
        /// <summary>
        /// Saved TaxType rows. Each Save reloads this table from the browse table and merges the
        /// grids into it; after a successful save it holds what was written.
        /// </summary>
        private DataTable myTableResult = new DataTable();
        /// <summary>
        /// Copy of myTableResult taken just before the TaxType table is written, so it keeps the
        /// added, modified and deleted row states as they were handed to the save.
        /// </summary>
        private DataTable myOrgTableResult = new DataTable();

        #region Properties
        /// <summary>
        /// TaxType rows after the last Save; before any save it is an empty table.
        /// </summary>
        public DataTable TableResult
        {
            get { return myTableResult; }
        }

        /// <summary>
        /// Copy of the TaxType rows as they were just before they were written, row states
        /// included.
        /// </summary>
        public DataTable OrgTableResult
        {
            get { return myOrgTableResult; }
        }
        #endregion

		#region Constructor
        /// <summary>
        /// Builds the form in a fixed order. It reads the currency and rate, creates the templates,
        /// and in the "MYR" layout merges the saved tax types and proposed accounts. It then binds
        /// the grids and lookups and ticks the codes that are already saved. The ColumnChanged
        /// handlers are attached only after all that, so loading ticks and accounts raises no
        /// prompt and fills no account.
        /// </summary>
        public FormConfigureGST(DBSetting dbSetting, TaxTypeCommand taxTypeCommand)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myTaxTypeCommand = taxTypeCommand;

            // Registry errors are swallowed. The rate then stays 0 and its display stays empty,
            // and the currency stays empty, so the local currency is used below.
            try
            {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                myTaxBaseCurrencyCode = reg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode()).ToUpperInvariant();
                gstRate = reg.GetDecimal(new GSTRate());
                gstRateDisplay = gstRate.ToString("0.##");
            }
            catch
            { }

            // For example, an empty registry value with local currency "myr" gives "MYR" and the
            // GST layout.
            if (myTaxBaseCurrencyCode.Length == 0)
            {
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode.ToUpperInvariant();
            }

            // GST layout: MYR templates, saved tax types that the templates lack, and the
            // proposed-account table. It also shows the columns and buttons for system types,
            // transaction accounts, new government codes and the wizard.
            if (myTaxBaseCurrencyCode.Equals("MYR"))
            {
                mySupplyTaxTable = myTaxTypeCommand.CreateGSTSupplyTaxCodeTable(gstRate, gstRateDisplay);
                myPurchaseTaxTable = myTaxTypeCommand.CreateGSTPurchaseTaxCodeTable(gstRate, gstRateDisplay);
                // Must run before InitTaxValueInTable so that the rows it adds can be ticked
                // there.
                InitGovtTaxCodeInTable();
                InitProposedAccountTable();

                colIsSystemType.Visible = true;
                colIsSystemType.OptionsColumn.ShowInCustomizationForm = true;
                colUseTrxTaxAccNo.Visible = true;
                colUseTrxTaxAccNo.OptionsColumn.ShowInCustomizationForm = true;
                gridColumn7.Visible = true;
                gridColumn7.OptionsColumn.ShowInCustomizationForm = true;
                gridColumn8.Visible = true;
                gridColumn8.OptionsColumn.ShowInCustomizationForm = true;
                sbtnNewPGovtTaxCode.Visible = true;
                sbtnNewSGovtTaxCode.Visible = true;
                hylinkEditViewTaxCodeExplanation.Visible = true;
                sbtnWizard.Visible = true;
            }
            else
            {
                // IRAS layout: only the template rows appear, and the GST-only columns and buttons
                // are hidden, including from the column customization form.
                mySupplyTaxTable = myTaxTypeCommand.CreateIRASSupplyTaxCodeTable(gstRate, gstRateDisplay);
                myPurchaseTaxTable = myTaxTypeCommand.CreateIRASPurchaseTaxCodeTable(gstRate, gstRateDisplay);

                this.Text = Localizer.GetString(FormConfigureGSTStringId.ConfigureIRASGST);
                panelTax.Header = Localizer.GetString(FormConfigureGSTStringId.ConfigureIRASGST);
                colIsSystemType.Visible = false;
                colIsSystemType.OptionsColumn.ShowInCustomizationForm = false;
                colUseTrxTaxAccNo.Visible = false;
                colUseTrxTaxAccNo.OptionsColumn.ShowInCustomizationForm = false;
                gridColumn7.Visible = false;
                gridColumn7.OptionsColumn.ShowInCustomizationForm = false;
                gridColumn8.Visible = false;
                gridColumn8.OptionsColumn.ShowInCustomizationForm = false;
                sbtnNewPGovtTaxCode.Visible = false;
                sbtnNewSGovtTaxCode.Visible = false;
                hylinkEditViewTaxCodeExplanation.Visible = false;
                sbtnWizard.Visible = false;
            }

            // The grids bind straight to the tables, so rows changed by the handlers show at once.
            gridSupply.DataSource = mySupplyTaxTable;
            gridPurchase.DataSource = myPurchaseTaxTable;

            // In the "MYR" layout both account columns use the general account list, which
            // UpdateTaxAccNoInLookupEdit can extend with proposed accounts. Otherwise purchase
            // uses input-tax accounts and supply uses output-tax accounts.
            if (myTaxBaseCurrencyCode.Equals("MYR"))
            {
                gridProposedAccount.DataSource = myProposedAccTable;
                myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);
                myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit3, myDBSetting);
            }
            else
            {
                myInputTaxAccNoLookUpEdit.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);
                myOutputTaxAccNoLookUpEdit.BuildLookupEdit(repositoryItemLookUpEdit3, myDBSetting);
            }

            if (myTaxBaseCurrencyCode.Equals("MYR"))
            {
                // Limits proposed account numbers and descriptions to the database code sizes and
                // applies the account code mask to the number editor.
                int accNoSize, accDescSize;
                myTaxTypeCommand.GetCodeSize(out accNoSize, out accDescSize);
                repItemTxtEdtAccNo.MaxLength = accNoSize;
                repItemTxtEdtAccDesc.MaxLength = accDescSize;
                AccountCodeHelper accountCodeHelper = AccountCodeHelper.Create(myDBSetting);
                repItemTxtEdtAccNo.Mask.Assign(accountCodeHelper.GetAccountCodeMaskData());
                    
                // The account type can only be picked from the list because typing is disabled;
                // the list shows the description and stores AccType.
                myAccTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit2, myDBSetting, false);
                repositoryItemLookUpEdit2.TextEditStyle = TextEditStyles.DisableTextEditor;
                repositoryItemLookUpEdit2.DisplayMember = "Description";
                repositoryItemLookUpEdit2.ValueMember = "AccType";
            }

            // Ticks the template rows that match saved tax types and accepts all changes, so the
            // form opens with nothing pending for the close check.
            InitTaxValueInTable();
            // Has to follow InitTaxValueInTable, because only capital-goods rows left unticked are
            // removed.
            if (myTaxBaseCurrencyCode.Equals("MYR")) { EnablePartialExemptionAndCapitalGoodsAdj(); }

            // Attached last; every write above this point ran without these handlers.
            mySupplyTaxTable.ColumnChanged += new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
            myPurchaseTaxTable.ColumnChanged += new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);

            InitFormControls();
		}

        /// <summary>
        /// Reads the partial exemption and capital goods module flags. When partial exemption is
        /// off, it deletes the unticked supply rows for the seven capital-goods codes listed below,
        /// compared without regard to case; ticked rows with those codes stay. Select returns a
        /// separate array, so rows can be deleted while it is looped over. AcceptChanges then
        /// removes the deleted rows for good, so the close check does not count them as edits.
        /// </summary>
        private void EnablePartialExemptionAndCapitalGoodsAdj()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            myEnableGSTPartialExemption = controller.GSTPartialExemption.Enable;
            // Capital goods adjustment counts as enabled only when partial exemption is enabled
            // too.
            myEnableGSTCapitalGoodsAdj = controller.GSTPartialExemption.Enable && controller.GSTCapitalGoodsAdjustment.Enable;

            if (!myEnableGSTPartialExemption)
            {
                DataRow[] rows = mySupplyTaxTable.Select("", "", DataViewRowState.CurrentRows);
                foreach (DataRow row in rows)
                {
                    string taxType = row["TaxType"].ToString();

                    if (!Convert.ToBoolean(row["Tick"]))
                    {
                        if (
                            String.Compare(taxType, "ZRE-CG", true) == 0 ||
                            String.Compare(taxType, "OS-TXM-CG", true) == 0 ||
                            String.Compare(taxType, "ES-CG", true) == 0 ||
                            String.Compare(taxType, "ZDA-CG", true) == 0 ||
                            String.Compare(taxType, "RS-CG", true) == 0 ||
                            String.Compare(taxType, "GS-CG", true) == 0 ||
                            String.Compare(taxType, "NTX-CG", true) == 0
                        ) { row.Delete(); }
                    }
                }
                mySupplyTaxTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Registers TaxRate as a "Percent" field with FormControlUtil, then lets it apply its
        /// settings to this form's controls.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Keeps tax accounts in step inside the purchase table. Setting a non-empty TaxAccNo
        /// offers, with one prompt, to copy it to every other ticked row that has a non-zero rate
        /// and no account. For example, setting an account on TX-S while IM and BL are ticked with
        /// empty accounts fills both after a single yes. In proposed mode, ticking a row fills its
        /// empty account from the proposed accounts.
        /// </summary>
        private void myPurchaseTaxTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "TaxAccNo", true) == 0)
            {
                if (e.Row["TaxAccNo"].ToString() != "")
                {
                    // The edited row is left out by its TaxType, and ISNULL treats null and empty
                    // accounts the same.
                    DataRow[] rows = myPurchaseTaxTable.Select("Tick=true AND TaxRate<>0 AND ISNULL(TaxAccNo, '')='' AND TaxType<>'" + e.Row["TaxType"].ToString() + "'");
                    if (rows.Length > 0)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormConfigureGSTStringId.ConfirmMessage_AutomaticallyApplyTaxAccount, e.Row["TaxAccNo"].ToString())))
                        {
                            // Detached so that each copied value does not come back into this
                            // branch and prompt again. A new delegate for the same method and
                            // target removes the one that is attached.
                            myPurchaseTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);

                            foreach (DataRow row in rows)
                            {
                                row["TaxAccNo"] = e.Row["TaxAccNo"];
                            }

                            myPurchaseTaxTable.ColumnChanged += new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);
                        }
                    }
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Tick", true) == 0)
            {
                // Acts only when a tick is set on, on a row with no account that is not
                // zero-rated.
                if (myIsProposedAccountMode && Convert.ToBoolean(e.Row["Tick"]) && e.Row["TaxAccNo"].ToString().Length == 0 && !Convert.ToBoolean(e.Row["IsZeroRate"]))
                {
                    // Takes the first ticked proposed tax account with a number whose ApplyValue
                    // lists this row's tax type.
                    foreach (DataRow proposedAccRow in myProposedAccTable.Rows)
                    {
                        if (Convert.ToBoolean(proposedAccRow["Tick"]) && Convert.ToBoolean(proposedAccRow["IsTaxAccNo"]) && proposedAccRow["AccNo"].ToString().Length > 0)
                        {
                            // ApplyValue is a comma list; for example "TX-S, BL" gives "TX-S" and
                            // "BL" after trimming, and the match ignores case.
                            string[] taxTypeValue = proposedAccRow["ApplyValue"].ToString().Split(',');

                            foreach (string tt in taxTypeValue)
                            {
                                string taxType = tt.Trim();

                                if (String.Compare(e.Row["TaxType"].ToString(), taxType, true) == 0)
                                {
                                    // Detached so that filling the account does not start the
                                    // copy-to-other-rows prompt above; the return stops at the
                                    // first match.
                                    myPurchaseTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);
                                    e.Row["TaxAccNo"] = proposedAccRow["AccNo"];
                                    myPurchaseTaxTable.ColumnChanged += new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supply-side twin of myPurchaseTaxTable_ColumnChanged, with the same rules applied to
        /// mySupplyTaxTable.
        /// </summary>
        private void mySupplyTaxTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "TaxAccNo", true) == 0)
            {
                if (e.Row["TaxAccNo"].ToString() != "")
                {
                    // Same filter as on the purchase side: other ticked, non-zero-rate supply rows
                    // with no account.
                    DataRow[] rows = mySupplyTaxTable.Select("Tick=true AND TaxRate<>0 AND ISNULL(TaxAccNo, '')='' AND TaxType<>'" + e.Row["TaxType"].ToString() + "'");
                    if (rows.Length > 0)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormConfigureGSTStringId.ConfirmMessage_AutomaticallyApplyTaxAccount, e.Row["TaxAccNo"].ToString())))
                        {
                            mySupplyTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);

                            foreach (DataRow row in rows)
                            {
                                row["TaxAccNo"] = e.Row["TaxAccNo"];
                            }

                            mySupplyTaxTable.ColumnChanged += new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                        }
                    }
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Tick", true) == 0)
            {
                if (myIsProposedAccountMode && Convert.ToBoolean(e.Row["Tick"]) && e.Row["TaxAccNo"].ToString().Length == 0 && !Convert.ToBoolean(e.Row["IsZeroRate"]))
                {
                    foreach (DataRow proposedAccRow in myProposedAccTable.Rows)
                    {
                        if (Convert.ToBoolean(proposedAccRow["Tick"]) && Convert.ToBoolean(proposedAccRow["IsTaxAccNo"]) && proposedAccRow["AccNo"].ToString().Length > 0)
                        {
                            string[] taxTypeValue = proposedAccRow["ApplyValue"].ToString().Split(',');

                            foreach (string tt in taxTypeValue)
                            {
                                string taxType = tt.Trim();

                                if (String.Compare(e.Row["TaxType"].ToString(), taxType, true) == 0)
                                {
                                    mySupplyTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                                    e.Row["TaxAccNo"] = proposedAccRow["AccNo"];
                                    mySupplyTaxTable.ColumnChanged += new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
		#endregion

        #region InitTaxValueInTable
        /// <summary>
        /// Ticks a template row, and copies the saved account and UseTrxTaxAccNo flag, only when a
        /// saved tax type with the same code matches it fully. It must have the same rate and IRAS
        /// code, must not be inclusive, and must be on the same side ("S" for supply, "P" for
        /// purchase). For example, a saved TX-S with the same rate but marked inclusive stays
        /// unticked. AcceptChanges at the end makes the loaded values the baseline for the
        /// unsaved-changes check on closing.
        /// </summary>
        public void InitTaxValueInTable()
        {
            DataTable taxTypesAlreadyExits = myTaxTypeCommand.LoadBrowseTable();

            foreach (DataRow row in mySupplyTaxTable.Rows)
            {
                // Find searches the browse table's key with the row's tax code; no match leaves
                // the row unticked.
                DataRow targetRow = taxTypesAlreadyExits.Rows.Find(row["TaxType"].ToString());

                if (targetRow != null &&
                    Convert.ToDecimal(targetRow["TaxRate"]) == Convert.ToDecimal(row["TaxRate"]) &&
                    targetRow["IRASTaxCode"].ToString() == row["IRASTaxCode"].ToString() &&
                    !Convert.TextToBoolean(targetRow["Inclusive"]) &&
                    targetRow["SupplyPurchase"].ToString() == "S"
                    )
                {
                    row["Tick"] = true;
                    row["TaxAccNo"] = targetRow["TaxAccNo"];
                    // Saved flags are text, turned into booleans for the grid's check column.
                    row["UseTrxTaxAccNo"] = Convert.TextToBoolean(targetRow["UseTrxTaxAccNo"]);
                }
            }

            foreach (DataRow row in myPurchaseTaxTable.Rows)
            {
                DataRow targetRow = taxTypesAlreadyExits.Rows.Find(row["TaxType"].ToString());

                if (targetRow != null &&
                    Convert.ToDecimal(targetRow["TaxRate"]) == Convert.ToDecimal(row["TaxRate"]) &&
                    targetRow["IRASTaxCode"].ToString() == row["IRASTaxCode"].ToString() &&
                    !Convert.TextToBoolean(targetRow["Inclusive"]) &&
                    targetRow["SupplyPurchase"].ToString() == "P"
                    )
                {
                    row["Tick"] = true;
                    row["TaxAccNo"] = targetRow["TaxAccNo"];
                    row["UseTrxTaxAccNo"] = Convert.TextToBoolean(targetRow["UseTrxTaxAccNo"]);
                }
            }

            mySupplyTaxTable.AcceptChanges();
            myPurchaseTaxTable.AcceptChanges();
        }
        #endregion

        /// <summary>
        /// Called on load: when nothing is ticked in either grid, the wizard is opened by clicking
        /// its button.
        /// </summary>
        private void PerformWizardForm()
        {
            DataRow[] dr1 = mySupplyTaxTable.Select("Tick=true");
            DataRow[] dr2 = myPurchaseTaxTable.Select("Tick=true");
            if (dr1.Length == 0 && dr2.Length == 0)
            {
                sbtnWizard.PerformClick();
            }
        }

        #region GST Code
        /// <summary>
        /// Adds saved tax types that the templates lack, so that user-defined codes show in the
        /// grids. A saved type qualifies if it has an IRAS code, is not inclusive, and is
        /// zero-rated, has a positive rate, or uses IRAS code SR, TX or BL, which may carry rate 0.
        /// A code already in the grid is skipped.
        /// </summary>
        public void InitGovtTaxCodeInTable()
        {
            DataTable taxTypes = myTaxTypeCommand.LoadBrowseTable();

            foreach (DataRow row in taxTypes.Rows)
            {
                if (row["IRASTaxCode"].ToString().Length != 0 &&
                    !Convert.TextToBoolean(row["Inclusive"]) &&
                    (Convert.TextToBoolean(row["IsZeroRate"]) ||
                    Convert.ToDecimal(row["TaxRate"]) > 0 || row["IRASTaxCode"].ToString() == "SR" || row["IRASTaxCode"].ToString() == "TX" || row["IRASTaxCode"].ToString() == "BL")
                    )
                {
                    // Any side value other than "S" goes to the purchase table.
                    if (row["SupplyPurchase"].ToString() == "S")
                    {
                        if (mySupplyTaxTable.Rows.Find(row["TaxType"].ToString()) == null)
                        {
                            // Values are positional and must follow the table's column order. The
                            // row is added unticked with no account, zero-rated types get rate 0,
                            // and the eighth value is false.
                            mySupplyTaxTable.Rows.Add(
                                false,
                                row["TaxType"].ToString(),
                                Convert.TextToBoolean(row["IsZeroRate"]) ? 0 : Convert.ToDecimal(row["TaxRate"]),
                                row["Description"].ToString(),
                                System.DBNull.Value,
                                row["IRASTaxCode"].ToString(),
                                Convert.TextToBoolean(row["IsZeroRate"]),
                                false,
                                Convert.TextToBoolean(row["UseTrxTaxAccNo"])
                            );
                        }
                    }
                    else
                    {
                        if (myPurchaseTaxTable.Rows.Find(row["TaxType"].ToString()) == null)
                        {
                            myPurchaseTaxTable.Rows.Add(
                                false,
                                row["TaxType"].ToString(),
                                Convert.TextToBoolean(row["IsZeroRate"]) ? 0 : Convert.ToDecimal(row["TaxRate"]),
                                row["Description"].ToString(),
                                System.DBNull.Value,
                                row["IRASTaxCode"].ToString(),
                                Convert.TextToBoolean(row["IsZeroRate"]),
                                false,
                                Convert.TextToBoolean(row["UseTrxTaxAccNo"])
                            );
                        }
                    }
                }
            }
        }
        #endregion

        #region Proposed Account
        /// <summary>
        /// Builds the proposed-account table from the account code format in the registry and marks
        /// the accounts already in GLMast. It then accepts changes so that those marks are not
        /// pending edits. The change handlers are attached only afterwards, so the marking raises
        /// none of them.
        /// </summary>
        public void InitProposedAccountTable()
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new RegistryID.AccountCodeFormat();
            string accountCodeFormat = reg.GetString(registryID);
            myProposedAccTable = myTaxTypeCommand.CreateProposedAccountTable(accountCodeFormat);
            CheckProposedAccountNoInSystem();
            myProposedAccTable.AcceptChanges();

            myProposedAccTable.ColumnChanging += new DataColumnChangeEventHandler(myProposedAccTable_ColumnChanging);
            myProposedAccTable.ColumnChanged += new DataColumnChangeEventHandler(myProposedAccTable_ColumnChanged);
        }

        /// <summary>
        /// For each proposed number found in GLMast, sets Status to "Update", copies the saved
        /// description and type, and sets IsExist. That flag later locks the number and type in the
        /// grid and makes Save update the account instead of inserting it.
        /// </summary>
        private void CheckProposedAccountNoInSystem()
        {
            DataTable glMast = myDBSetting.GetDataTable("Select * From GLMast", true);
            foreach (DataRow row in myProposedAccTable.Rows)
            {
                // Find needs GLMast loaded with a single-column key that is matched against
                // account numbers.
                DataRow glRow = glMast.Rows.Find(row["AccNo"]);
                if (glRow != null)
                {
                    row["Status"] = "Update";
                    row["AccDesc"] = glRow["Description"];
                    row["AccType"] = glRow["AccType"];
                    row["IsExist"] = true;
                }
            }
        }

        /// <summary>
        /// Runs before a change to the account number is stored, so e.Row still holds the old
        /// number and e.ProposedValue the new one. In proposed mode, renaming a ticked, new,
        /// tax-account row from one non-empty number to another carries the rename into every
        /// ticked supply and purchase row that used the old number. For example, A100 to A200 turns
        /// each ticked TaxAccNo of A100 into A200. Entering a first number, or clearing one,
        /// changes no tax rows.
        /// </summary>
        private void myProposedAccTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "AccNo", true) == 0 &&
                myIsProposedAccountMode &&
                Convert.ToBoolean(e.Row["Tick"]) && e.Row["AccNo"].ToString().Length != 0 && e.ProposedValue.ToString().Length != 0 && Convert.ToBoolean(e.Row["IsTaxAccNo"]) && !Convert.ToBoolean(e.Row["IsExist"]))
            {
                DataRow[] supplyRows = mySupplyTaxTable.Select("Tick=true AND TaxAccNo='" + e.Row["AccNo"].ToString() + "'");
                if (supplyRows.Length > 0)
                {
                    // Tax-table handlers are detached so that the rename does not prompt to copy
                    // the account to other rows.
                    mySupplyTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                    foreach (DataRow row in supplyRows)
                    {
                        row["TaxAccNo"] = e.ProposedValue;
                    }
                    mySupplyTaxTable.ColumnChanged += new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                }

                DataRow[] purchaseRows = myPurchaseTaxTable.Select("Tick=true AND TaxAccNo='" + e.Row["AccNo"].ToString() + "'");
                if (purchaseRows.Length > 0)
                {
                    myPurchaseTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);
                    foreach (DataRow row in purchaseRows)
                    {
                        row["TaxAccNo"] = e.ProposedValue;
                    }
                    myPurchaseTaxTable.ColumnChanged += new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);
                }
            }
        }

        /// <summary>
        /// Unticking a proposed account not yet in GLMast, while ticked tax rows still use it, asks
        /// whether to clear it from them. Declining ticks the proposed row again; that raises this
        /// handler with Tick true, which does nothing. Accounts already in GLMast can be unticked
        /// with no check.
        /// </summary>
        private void myProposedAccTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "Tick", true) == 0 && !Convert.ToBoolean(e.Row["IsExist"]))
            {
                if (!Convert.ToBoolean(e.Row["Tick"]))
                {
                    DataRow[] purchaseRows = myPurchaseTaxTable.Select("Tick=true AND TaxAccNo='" + e.Row["AccNo"].ToString() + "'");
                    DataRow[] supplyRows = mySupplyTaxTable.Select("Tick=true AND TaxAccNo='" + e.Row["AccNo"].ToString() + "'");

                    if (purchaseRows.Length > 0 || supplyRows.Length > 0)
                    {
                        if (AppMessage.ShowConfirmMessage(this, String.Format("Some of Tax Code is using this Account value {0}.\r\nDo you want to remove this Account value {0} from tax code?", e.Row["AccNo"].ToString())))
                        {
                            // Clearing to DBNull passes through the tax-table handlers, but their
                            // TaxAccNo branch ignores empty values.
                            foreach (DataRow purchaseRow in purchaseRows)
                            {
                                purchaseRow["TaxAccNo"] = DBNull.Value;
                            }

                            foreach (DataRow supplyRow in supplyRows)
                            {
                                supplyRow["TaxAccNo"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            e.Row["Tick"] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the account list behind both tax-account lookups, in the "MYR" layout only. In
        /// proposed mode it adds each ticked, new, tax-account proposed row that has an account
        /// type, using the local currency. Such an account can then be picked, and it passes Save's
        /// lookup and currency checks before it exists in GLMast. Called when the purchase or
        /// supply tab is selected, after the wizard, and at the start of Save.
        /// </summary>
        private void UpdateTaxAccNoInLookupEdit()
        {
            if (!myTaxBaseCurrencyCode.Equals("MYR")) { return; }

            // A fresh builder on each call drops proposed accounts added by earlier calls that are
            // no longer ticked or have since been renamed.
            myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildDataTable(myDBSetting);

            if (myIsProposedAccountMode)
            {
                foreach (DataRow row in myProposedAccTable.Rows)
                {
                    if (Convert.ToBoolean(row["Tick"]) && !Convert.ToBoolean(row["IsExist"]) && Convert.ToBoolean(row["IsTaxAccNo"]) && row["AccType"].ToString() != "")
                    {
                        DataTable table = myNormalAccountLookupEditBuilder.GetDataTable();

                        // Rows.Find needs a primary key, so AccNo becomes the key when the built
                        // table has none.
                        if (table.PrimaryKey.Length == 0)
                        {
                            table.PrimaryKey = new DataColumn[] { table.Columns["AccNo"] };
                        }
                        if (table.Rows.Find(row["AccNo"]) == null)
                        {
                            DataRow newRow = table.NewRow();
                            newRow.BeginEdit();
                            newRow["AccNo"] = row["AccNo"];
                            newRow["Description"] = row["AccDesc"];
                            newRow["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
                            newRow.EndEdit();
                            table.Rows.Add(newRow);
                        }
                    }
                }
            }

            // Both lookups share the same table instance.
            repositoryItemLookUpEdit1.DataSource = myNormalAccountLookupEditBuilder.GetDataTable();
            repositoryItemLookUpEdit3.DataSource = myNormalAccountLookupEditBuilder.GetDataTable();
        }
        #endregion

        #region Switch Tab and Select Row
        /// <summary>
        /// Selects the tab, moves to the first row with the given tax code, and opens the editor in
        /// the first visible column; with no visible columns the focused column is kept.
        /// </summary>
        private void SelectRowAndColByTaxType(XtraTabPage tabPage, GridView gv, string taxType)
        {
            GridColumn focusCol = gv.FocusedColumn;
            if (gv.VisibleColumns.Count > 0)
            {
                focusCol = gv.VisibleColumns[0];
            }

            SelectRowAndColByTaxType(tabPage, gv, focusCol, taxType);
        }

        /// <summary>
        /// An empty tax code matches no row, so the focused row stays as it was and only the tab
        /// and column change. Save uses this to point at the cell that failed a check.
        /// </summary>
        private void SelectRowAndColByTaxType(XtraTabPage tabPage, GridView gv, GridColumn focusCol, string taxType)
        {
            xtraTabControl1.SelectedTabPage = tabPage;
            for (int rowHandle = 0; rowHandle < gv.RowCount; rowHandle++)
            {
                DataRow row = gv.GetDataRow(rowHandle);
                if (row != null)
                {
                    if (taxType != "" && row["TaxType"].ToString() == taxType)
                    {
                        gv.FocusedRowHandle = rowHandle;
                        gv.ClearSelection();
                        gv.SelectRow(rowHandle);
                        break;
                    }
                }
            }

            gv.FocusedColumn = focusCol;
            gv.ShowEditor();
        }

        /// <summary>
        /// Same as the tax-code version but matches AccNo; an empty accNo matches the first row
        /// whose number is empty.
        /// </summary>
        private void SelectRowAndColByAccNo(XtraTabPage tabPage, GridView gv, string accNo)
        {
            GridColumn focusCol = gv.FocusedColumn;
            if (gv.VisibleColumns.Count > 0)
            {
                focusCol = gv.VisibleColumns[0];
            }

            SelectRowAndColByAccNo(tabPage, gv, focusCol, accNo);
        }

        /// <summary>
        /// Unlike the tax-code version, an empty accNo is allowed to match, which is how Save
        /// reaches a ticked proposed row with no number.
        /// </summary>
        private void SelectRowAndColByAccNo(XtraTabPage tabPage, GridView gv, GridColumn focusCol, string accNo)
        {
            xtraTabControl1.SelectedTabPage = tabPage;
            for (int rowHandle = 0; rowHandle < gv.RowCount; rowHandle++)
            {
                DataRow row = gv.GetDataRow(rowHandle);
                if (row != null)
                {
                    if (row["AccNo"].ToString() == accNo)
                    {
                        gv.FocusedRowHandle = rowHandle;
                        gv.ClearSelection();
                        gv.SelectRow(rowHandle);
                        break;
                    }
                }
            }

            gv.FocusedColumn = focusCol;
            gv.ShowEditor();
        }
        #endregion

		#region Save
        /// <summary>
        /// Checks and writes everything, and returns false at the first problem after showing a
        /// message and focusing the cell involved. The steps run in order: refresh the account
        /// list, stage proposed accounts into fresh copies of GLMast and GSTSetting, reload the
        /// saved tax types, merge the purchase rows and then the supply rows, ask about
        /// partial-exemption codes, and save all three tables in one transaction. The only earlier
        /// database work is the trial deletes, which are always rolled back.
        /// </summary>
        private bool Save()
        {
            // Must come first, because the account checks below look proposed accounts up in the
            // rebuilt list.
            UpdateTaxAccNoInLookupEdit();
            // Both tables are loaded fresh on each call, so rows staged by an aborted save are
            // discarded.
            DataTable glMast = myDBSetting.GetDataTable("Select * From GLMast", true);
            DataTable gstSetting = myDBSetting.GetDataTable("Select * From GSTSetting", true);
            
            #region Save Proposed Account
            if (myIsProposedAccountMode)
            {
                foreach (DataRow row in myProposedAccTable.Rows)
                {
                    try
                    {
                        if (Convert.ToBoolean(row["Tick"]))
                        {
                            // A ticked proposed row needs a number; the empty value then moves
                            // focus to the first row whose number is empty.
                            if (row["AccNo"].ToString() == String.Empty)
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyProposedAccNo));
                                SelectRowAndColByAccNo(xtraTabPage0, gvProposedAccount, colAccNo, row["AccNo"].ToString());
                                return false;
                            }

                            // Accounts already in GLMast only get their description updated. New
                            // ones are inserted with the local currency and cash-flow category
                            // "O", unless GLMast already holds that number.
                            if (Convert.ToBoolean(row["IsExist"]))
                            {
                                DataRow targetRow = glMast.Rows.Find(row["AccNo"].ToString());
                                if (targetRow != null)
                                {
                                    targetRow["Description"] = row["AccDesc"];
                                }
                            }
                            else
                            {
                                if (glMast.Rows.Find(row["AccNo"].ToString()) != null)
                                {
                                    AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.AccountAlreadyExists));
                                    SelectRowAndColByAccNo(xtraTabPage0, gvProposedAccount, colAccNo, row["AccNo"].ToString());
                                    return false;                                    
                                }

                                DataRow newRow = glMast.NewRow();
                                newRow.BeginEdit();
                                newRow["AccNo"] = row["AccNo"];
                                newRow["Description"] = row["AccDesc"];
                                newRow["AccType"] = row["AccType"];
                                newRow["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
                                newRow["CashFlowCategory"] = "O";
                                newRow.EndEdit();
                                glMast.Rows.Add(newRow);
                            }

                            // Collects the GSTSetting names to point at this account. Rows that
                            // are not tax accounts list the names in ApplyValue; for example "A,
                            // B," gives "A", "B" and an empty piece that is skipped. An
                            // input-tax-not-claimed tax account whose ApplyValue contains TX-ES
                            // (TX-ES-CG matches too) sets the partial-exemption expense names,
                            // plus the capital-goods one when that module is on. Other tax
                            // accounts set no names.
                            List<string> applyValueCollection = new List<string>();

                            if (!Convert.ToBoolean(row["IsTaxAccNo"]))
                            {
                                applyValueCollection = row["ApplyValue"].ToString().Split(',').ToList<string>();
                            }
                            else if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.InputTaxNotClaim && row["ApplyValue"].ToString().Contains("TX-ES"))
                            {
                                applyValueCollection.Add("PartialExemptionGSTExpensesAccNo");
                                applyValueCollection.Add("PartialExemptionGSTExpenses2AccNo");
                                if (myEnableGSTCapitalGoodsAdj)
                                {
                                    applyValueCollection.Add("CapitalGoodsAdjGSTExpensesAccNo");
                                }
                            }

                            foreach (string pv in applyValueCollection)
                            {
                                string applyValue = pv.Trim();

                                if (applyValue.Length != 0)
                                {
                                    // Adds or updates by GSTName; when two proposed rows give the
                                    // same name, the later row's account is the one kept.
                                    DataRow targetRow = gstSetting.Rows.Find(applyValue);
                                    if (targetRow == null)
                                    {
                                        // Add new row, if not exist
                                        DataRow newRow = gstSetting.NewRow();
                                        newRow.BeginEdit();
                                        newRow["GSTName"] = applyValue;
                                        newRow["GSTValue"] = row["AccNo"];
                                        newRow.EndEdit();
                                        gstSetting.Rows.Add(newRow);
                                    }
                                    else
                                    {
                                        targetRow["GSTValue"] = row["AccNo"];
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        SelectRowAndColByAccNo(xtraTabPage0, gvProposedAccount, row["AccNo"].ToString());
                        return false;
                    }
                }
            }
            #endregion

            // Holds the first ticked purchase code with IRAS code TX-RE or TX-ES when partial
            // exemption is off in the "MYR" layout; the user is asked about it only after both
            // grids pass their checks.
            string hasParExpenseAssetTaxCode = string.Empty;
            // Fresh copy of the saved tax types. Each grid row is merged into it as a delete, an
            // update or an add.
            myTableResult = myTaxTypeCommand.LoadBrowseTable();

            #region Purchase Tax Table
            foreach (DataRow row in myPurchaseTaxTable.Rows)
            {
                try
                {
                    DataRow targetRow = myTableResult.Rows.Find(row["TaxType"].ToString());
                    // An unticked row removes its saved tax type, but only when the saved type
                    // matches it. That means the same rate, or any rate for a user-defined
                    // non-zero-rated row, the same IRAS code, not inclusive, and the purchase
                    // side. A saved type that does not match is left in place.
                    if (!Convert.ToBoolean(row["Tick"]))
                    { // Not Tick, Delete
                        if (targetRow != null)
                        {
                            if (
                                (Convert.ToDecimal(targetRow["TaxRate"]) == Convert.ToDecimal(row["TaxRate"]) ||
                                (!Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"]))) &&
                                targetRow["IRASTaxCode"].ToString() == row["IRASTaxCode"].ToString() &&
                                !Convert.TextToBoolean(targetRow["Inclusive"]) &&
                                targetRow["SupplyPurchase"].ToString() == "P"
                                )
                            {
                                // Runs the DELETE inside a transaction that the finally block
                                // always rolls back, so it only tests whether the database accepts
                                // removing this code, and an error aborts the save. The real
                                // removal is targetRow.Delete() below, which the final transaction
                                // writes.
                                var myNewDBSetting = myDBSetting.StartTransaction();

                                try
                                {
                                    myNewDBSetting.ExecuteNonQuery("DELETE FROM TaxType Where TaxType = ?", targetRow["TaxType"].ToString());
                                }
                                catch (Exception ex)
                                {
                                    AppMessage.ShowErrorMessage(ex.Message);
                                    SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, row["TaxType"].ToString());
                                    return false;
                                }
                                finally
                                {
                                    myNewDBSetting.Rollback();
                                    myNewDBSetting.EndTransaction();
                                }

								targetRow.Delete();
							}
						}
						// Unticked rows skip every check below.
						continue;
					}

                    // Check Rate
                    if (!Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"]))
                    {
                        // Applies to user-defined rows that are not zero-rated: TX and BL accept a
                        // rate of 0 or more, and any other IRAS code needs more than 0. For
                        // example, rate 0 passes for TX but fails for IM.
                        if (row["IRASTaxCode"].ToString() == "TX" || row["IRASTaxCode"].ToString() == "BL")
                        {
                            if (Convert.ToDecimal(row["TaxRate"]) < 0)
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorTaxRateGreaterOrEqualToZero));
                                SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxRate, row["TaxType"].ToString());
                                return false;
                            }
                        }
                        else
                        {
                            if (Convert.ToDecimal(row["TaxRate"]) <= 0)
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorTaxRateGreaterThanZero));
                                SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxRate, row["TaxType"].ToString());
                                return false;
                            }
                        }
                    }

                    // Check Tax Account Is Empty
                    if (myDecimalSetting.RoundPercent(row["TaxRate"]) != 0 && row["TaxAccNo"].ToString() == String.Empty && !Convert.ToBoolean(row["UseTrxTaxAccNo"]))
                    {
                        // Reached when the rounded rate is non-zero, no account is set, and the
                        // row does not take its account from the transaction.
                        AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyTaxAccNo));
                        SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxAccNo, row["TaxType"].ToString());
                        return false;
                    }

                    // Check Tax Account is not in Lookup Edit
                    if (row["TaxAccNo"].ToString() != String.Empty)
                    {
                        // In the "MYR" layout the account must be in the general account list,
                        // which includes ticked proposed accounts; otherwise it must be in the
                        // input-tax account list.
                        DataTable taxAccountLookupEdit = new DataTable();
                        if (myTaxBaseCurrencyCode.Equals("MYR"))
                        {
                            taxAccountLookupEdit = myNormalAccountLookupEditBuilder.GetDataTable();
                        }
                        else
                        {
                            taxAccountLookupEdit = myInputTaxAccNoLookUpEdit.GetDataTable();
                        }
                        // Sets AccNo as the key if the lookup table lacks one, so that Find works.
                        if (taxAccountLookupEdit.PrimaryKey.Length == 0)
                        {
                            taxAccountLookupEdit.PrimaryKey = new DataColumn[] { taxAccountLookupEdit.Columns["AccNo"] };
                        }
                        DataRow accountRow = taxAccountLookupEdit.Rows.Find(row["TaxAccNo"].ToString());
                        if (accountRow == null)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccNoNotFound));
                            SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxAccNo, row["TaxType"].ToString());
                            return false;
                        }

                        // A local-currency account always passes. If the tax base currency differs
                        // from the local one, an account in the tax base currency passes as well;
                        // otherwise any other currency fails. For example, with local USD and base
                        // EUR, USD and EUR accounts pass and GBP fails; with both USD, only USD
                        // passes.
                        if (accountRow["CurrencyCode"].ToString() != myGeneralSetting.LocalCurrencyCode)
                        {
                            if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode.ToUpperInvariant())
                            {
                                if (accountRow["CurrencyCode"].ToString().ToUpperInvariant() != myTaxBaseCurrencyCode)
                                {
                                    AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccountMustBeBaseCurrencyAccount));
                                    SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxAccNo, row["TaxType"].ToString());
                                    return false;
                                }
                            }
                            else
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccountMustBeLocalAccount));
                                SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxAccNo, row["TaxType"].ToString());
                                return false;
                            }
                        }
                    }

                    // Only the first such code is kept, because later rows find the variable
                    // already set.
                    if (!myEnableGSTPartialExemption &&
                        hasParExpenseAssetTaxCode == string.Empty &&
                        myTaxBaseCurrencyCode.Equals("MYR"))
                    {
                        if (
                            row["IRASTaxCode"].ToString() == "TX-RE" ||
                            row["IRASTaxCode"].ToString() == "TX-ES"
                            )
                        {
                            hasParExpenseAssetTaxCode = row["TaxType"].ToString();
                        }
                    }

                    // Updates in place when the saved type matches the row. The rate must be the
                    // same, or the row must be user-defined and not zero-rated so that its rate
                    // may change; the IRAS code must be the same, the type not inclusive, and on
                    // the purchase side. Anything else falls through to adding a new row.
                    if (targetRow != null)
                    {
                        if (
                            Convert.ToDecimal(targetRow["TaxRate"]) == Convert.ToDecimal(row["TaxRate"]) || // Same Rate
                            (!Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"])) // Or Not System Tax Code
                            )
                        {

                            if (
                                targetRow["IRASTaxCode"].ToString() == row["IRASTaxCode"].ToString() &&
                                !Convert.TextToBoolean(targetRow["Inclusive"]) &&
                                targetRow["SupplyPurchase"].ToString() == "P"
                                )
                            {
                                // Same => Update Row Desc, TaxRate, TaxAccNo
                                targetRow["TaxAccNo"] = row["TaxAccNo"];
                                // UseTrxTaxAccNo is kept only for BL and TX-NC and stored as text;
                                // every other code is forced to "F".
                                targetRow["UseTrxTaxAccNo"] = (row["IRASTaxCode"].ToString() == "BL" || row["IRASTaxCode"].ToString() == "TX-NC" ? Convert.BooleanToText((bool)row["UseTrxTaxAccNo"]) : "F");
                                // System types take only the account and flag. User-defined types
                                // also take the description, and the rate unless they are
                                // zero-rated.
                                if (!Convert.ToBoolean(row["IsSystemType"]))
                                {
                                    targetRow["Description"] = row["Description"];

                                    if (!Convert.ToBoolean(row["IsZeroRate"]))
                                    {
                                        targetRow["TaxRate"] = row["TaxRate"];
                                    }
                                }
                                continue;
                            }
                        }
                    }

                    // Add New
                    DataRow newRow = myTableResult.NewRow();
                    // New saved type: active, not default, not inclusive, purchase side, with the
                    // rate rounded by the percent setting and the flags written as text.
                    newRow.BeginEdit();
                    newRow["TaxType"] = row["TaxType"];
                    newRow["Description"] = row["Description"];
                    newRow["TaxRate"] = myDecimalSetting.RoundPercent(row["TaxRate"]);
                    newRow["Inclusive"] = "F";
                    newRow["IsActive"] = "T";
                    newRow["IsDefault"] = "F";
                    newRow["TaxTypeCategory"] = "";
                    newRow["TaxAccNo"] = row["TaxAccNo"];
                    newRow["SupplyPurchase"] = "P";
                    newRow["IRASTaxCode"] = row["IRASTaxCode"];
                    newRow["LastUpdate"] = 0;
                    newRow["IsZeroRate"] = Convert.BooleanToText((bool)row["IsZeroRate"]);
                    newRow["UseTrxTaxAccNo"] = (row["IRASTaxCode"].ToString() == "BL" || row["IRASTaxCode"].ToString() == "TX-NC" ? Convert.BooleanToText((bool)row["UseTrxTaxAccNo"]) : "F");
                    newRow.EndEdit();
                    myTableResult.Rows.Add(newRow);
                }
                catch (Exception ex)
                {
                    // Any other error on the row stops the save and focuses it on the purchase
                    // tab.
                    AppMessage.ShowErrorMessage(ex.Message);
                    SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, row["TaxType"].ToString());
                    return false;
                }
            }
            #endregion

            #region Supply Tax Table
            // Same merge as the purchase loop, on side "S", with three differences. A ticked
            // SR-JWS row is refused, the zero-or-more rate rule applies to SR instead of TX and
            // BL, and outside the "MYR" layout accounts are checked against the output-tax list.
            // It runs after the purchase loop, so purchase problems are reported first.
            foreach (DataRow row in mySupplyTaxTable.Rows)
            {
                try
                {
                    DataRow targetRow = myTableResult.Rows.Find(row["TaxType"].ToString());
                    if (!Convert.ToBoolean(row["Tick"]))
                    { // Not Tick, Delete
                        if (targetRow != null)
                        {
                            if (
                                (Convert.ToDecimal(targetRow["TaxRate"]) == Convert.ToDecimal(row["TaxRate"]) ||
                                (!Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"]))) &&
                                targetRow["IRASTaxCode"].ToString() == row["IRASTaxCode"].ToString() &&
                                !Convert.TextToBoolean(targetRow["Inclusive"]) &&
                                targetRow["SupplyPurchase"].ToString() == "S"
                                )
                            {
                                // Same rolled-back trial delete as on the purchase side; only an
                                // error from it matters.
                                var myNewDBSetting = myDBSetting.StartTransaction();

                                try
                                {
                                    myNewDBSetting.ExecuteNonQuery("DELETE FROM TaxType Where TaxType = ?", targetRow["TaxType"].ToString());
                                }
                                catch (Exception ex)
                                {
                                    AppMessage.ShowErrorMessage(ex.Message);
                                    SelectRowAndColByTaxType(xtraTabPage2, gvSupply, row["TaxType"].ToString());
                                    return false;
                                }
                                finally
                                {
                                    myNewDBSetting.Rollback();
                                    myNewDBSetting.EndTransaction();
                                }

								targetRow.Delete();
							}
						}
						continue;
					}

                    // A ticked SR-JWS row stops the save, and focus goes to its tick cell so that
                    // it can be unticked.
                    if (row["IRASTaxCode"].ToString() == "SR-JWS")
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEnableSR_JS));
                        SelectRowAndColByTaxType(xtraTabPage2, gvSupply, colTick, row["TaxType"].ToString());
                        return false;
                    }

                    // Check Rate
                    if (!Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"]))
                    {
                        if (row["IRASTaxCode"].ToString() == "SR")
                        {
                            if (Convert.ToDecimal(row["TaxRate"]) < 0)
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorTaxRateGreaterOrEqualToZero));
                                SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn3, row["TaxType"].ToString());
                                return false;
                            }
                        }
                        else
                        {
                            if (Convert.ToDecimal(row["TaxRate"]) <= 0)
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorTaxRateGreaterThanZero));
                                SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn3, row["TaxType"].ToString());
                                return false;
                            }
                        }
                    }

                    // Check Tax Account Is Empty
                    if (myDecimalSetting.RoundPercent(row["TaxRate"]) != 0 && row["TaxAccNo"].ToString() == String.Empty && !Convert.ToBoolean(row["UseTrxTaxAccNo"]))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyTaxAccNo));
                        SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn4, row["TaxType"].ToString());
                        return false;
                    }

                    // Check Tax Account is not in Lookup Edit
                    if (row["TaxAccNo"].ToString() != String.Empty)
                    {
                        DataTable taxAccountLookupEdit = new DataTable();
                        if (myTaxBaseCurrencyCode.Equals("MYR"))
                        {
                            taxAccountLookupEdit = myNormalAccountLookupEditBuilder.GetDataTable();
                        }
                        else
                        {
                            taxAccountLookupEdit = myOutputTaxAccNoLookUpEdit.GetDataTable();
                        }
                        if (taxAccountLookupEdit.PrimaryKey.Length == 0)
                        {
                            taxAccountLookupEdit.PrimaryKey = new DataColumn[] { taxAccountLookupEdit.Columns["AccNo"] };
                        }
                        DataRow accountRow = taxAccountLookupEdit.Rows.Find(row["TaxAccNo"].ToString());
                        if (accountRow == null)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccNoNotFound));
                            SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn4, row["TaxType"].ToString());
                            return false;
                        }

                        if (accountRow["CurrencyCode"].ToString() != myGeneralSetting.LocalCurrencyCode)
                        {
                            if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode.ToUpperInvariant())
                            {
                                if (accountRow["CurrencyCode"].ToString().ToUpperInvariant() != myTaxBaseCurrencyCode)
                                {
                                    AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccountMustBeBaseCurrencyAccount));
                                    SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn4, row["TaxType"].ToString());
                                    return false;
                                }
                            }
                            else
                            {
                                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccountMustBeLocalAccount));
                                SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn4, row["TaxType"].ToString());
                                return false;
                            }
                        }
                    }

                    if (targetRow != null)
                    {
                        if (
                            Convert.ToDecimal(targetRow["TaxRate"]) == Convert.ToDecimal(row["TaxRate"]) || // Same Rate
                            (!Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"])) // Or Not System Tax Code
                            )
                        {

                            if (
                                targetRow["IRASTaxCode"].ToString() == row["IRASTaxCode"].ToString() &&
                                !Convert.TextToBoolean(targetRow["Inclusive"]) &&
                                targetRow["SupplyPurchase"].ToString() == "S"
                                )
                            {
                                // Same => Update Row Desc, TaxRate, TaxAccNo
                                targetRow["TaxAccNo"] = row["TaxAccNo"];
                                targetRow["UseTrxTaxAccNo"] = (row["IRASTaxCode"].ToString() == "BL" || row["IRASTaxCode"].ToString() == "TX-NC" ? Convert.BooleanToText((bool)row["UseTrxTaxAccNo"]) : "F");
                                if (!Convert.ToBoolean(row["IsSystemType"]))
                                {
                                    targetRow["Description"] = row["Description"];

                                    if (!Convert.ToBoolean(row["IsZeroRate"]))
                                    {
                                        targetRow["TaxRate"] = row["TaxRate"];
                                    }
                                }
                                continue;
                            }
                        }
                    }

                    // Add New
                    DataRow newRow = myTableResult.NewRow();
                    newRow.BeginEdit();
                    newRow["TaxType"] = row["TaxType"];
                    newRow["Description"] = row["Description"];
                    newRow["TaxRate"] = myDecimalSetting.RoundPercent(row["TaxRate"]);
                    newRow["Inclusive"] = "F";
                    newRow["IsActive"] = "T";
                    newRow["IsDefault"] = "F";
                    newRow["TaxTypeCategory"] = "";
                    newRow["TaxAccNo"] = row["TaxAccNo"];
                    newRow["SupplyPurchase"] = "S";
                    newRow["IRASTaxCode"] = row["IRASTaxCode"];
                    newRow["LastUpdate"] = 0;
                    newRow["IsZeroRate"] = Convert.BooleanToText((bool)row["IsZeroRate"]);
                    newRow["UseTrxTaxAccNo"] = (row["IRASTaxCode"].ToString() == "BL" || row["IRASTaxCode"].ToString() == "TX-NC" ? Convert.BooleanToText((bool)row["UseTrxTaxAccNo"]) : "F");
                    newRow.EndEdit();
                    myTableResult.Rows.Add(newRow);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    SelectRowAndColByTaxType(xtraTabPage2, gvSupply, row["TaxType"].ToString());
                    return false;
                }
            }
            #endregion

            // The user can still save by confirming; declining moves focus to that purchase code's
            // tick.
            if (hasParExpenseAssetTaxCode != string.Empty)
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(GeneralMaintStringId.TaxCodeNotActiveForPartialExemption, hasParExpenseAssetTaxCode)))
                {
                    SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTick, hasParExpenseAssetTaxCode);
                    return false;
                }
            }

            // GLMast, GSTSetting and TaxType are written together; any failure rolls back all
            // three and returns false, and EndTransaction runs in every case.
            var txn = myDBSetting.StartTransaction();

            try
            {
                txn.SimpleSaveDataTable(glMast, "SELECT * FROM GLMast");
                txn.SimpleSaveDataTable(gstSetting, "SELECT * FROM GSTSetting");
                // Copied before the TaxType save, so the copy keeps the pending row states.
                myOrgTableResult = myTableResult.Copy();
                txn.SimpleSaveDataTable(myTableResult, "SELECT * FROM TaxType");
                txn.Commit();
            }
            catch (Exception ex)
            {
                txn.Rollback();
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            finally
            {
                txn.EndTransaction();
            }

            return true;
        }

        /// <summary>
        /// OK closes the modal dialog; None keeps it open after a failed save.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {               
            if (Save()) { DialogResult = DialogResult.OK; }
            else { DialogResult = DialogResult.None; }
        }
        #endregion

        /// <summary>
        /// When the form closes without a successful save, it offers to save if either tax grid
        /// changed since its last AcceptChanges; edits in the proposed grid alone do not count.
        /// Cancel keeps the form open and Yes runs Save; any other answer lets it close unsaved.
        /// </summary>
        private void FormConfigureGST_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                if ((mySupplyTaxTable.GetChanges() != null && mySupplyTaxTable.GetChanges().Rows.Count > 0) ||
                    (myPurchaseTaxTable.GetChanges() != null && myPurchaseTaxTable.GetChanges().Rows.Count > 0))
                {
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        if (Save()) { DialogResult = DialogResult.OK; }
                        else { DialogResult = DialogResult.None; }
                    }
                }
            }
        }

        #region Purchase Tax Code Check All/ Uncheck All
        /// <summary>
        /// Writes only rows whose tick differs, so ColumnChanged runs only on real changes. In
        /// proposed mode each newly ticked row may get its account filled in.
        /// </summary>
        private void sbtnPurchaseCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myPurchaseTaxTable.Rows)
            {
                if (!Convert.ToBoolean(row["Tick"]))
                {
                    row["Tick"] = true;
                }
            }
        }

        /// <summary>
        /// Unticking starts nothing in the tax-table handlers, because they react only when a tick
        /// is set on.
        /// </summary>
        private void sbtnPurchaseUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myPurchaseTaxTable.Rows)
            {
                if (Convert.ToBoolean(row["Tick"]))
                {
                    row["Tick"] = false;
                }
            }
        }
        #endregion

        #region Supply Tax Code Check All/ Uncheck All
        /// <summary>
        /// Supply counterpart of the purchase check-all, with the same per-row behaviour.
        /// </summary>
        private void sbtnSupplyCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in mySupplyTaxTable.Rows)
            {
                if (!Convert.ToBoolean(row["Tick"]))
                {
                    row["Tick"] = true;
                }
            }
        }

        private void sbtnSupplyUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in mySupplyTaxTable.Rows)
            {
                if (Convert.ToBoolean(row["Tick"]))
                {
                    row["Tick"] = false;
                }
            }
        }
        #endregion

        #region Proposed Account Check All/ Uncheck All
        /// <summary>
        /// Ticking a proposed row starts nothing in its handler, which reacts only when a tick is
        /// cleared.
        /// </summary>
        private void sbtnProposedAccCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myProposedAccTable.Rows)
            {
                if (!Convert.ToBoolean(row["Tick"]))
                {
                    row["Tick"] = true;
                }
            }
        }

        /// <summary>
        /// For each new account still used by ticked tax rows, the user is asked once whether to
        /// clear it from those rows.
        /// </summary>
        private void sbtnProposedAccUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myProposedAccTable.Rows)
            {
                if (Convert.ToBoolean(row["Tick"]))
                {
                    row["Tick"] = false;
                }
            }
        }
        #endregion

        #region Link to Tax ExplanationFile on server
        /// <summary>
        /// Sets the fixed help page address as the link target at the moment the link is opened.
        /// </summary>
        private void hylinkEditViewTaxCodeExplanation_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.EditValue = "http://help.example/products/accounting/helpfile/tax_code_explanation.htm";
        }
        #endregion

        #region Tax Setting Wizard
        /// <summary>
        /// Turns the wizard's answers into ticks and accounts. Two hashtables map tax codes to
        /// accounts, one for supply and one for purchase. Each starts with a base set of codes and
        /// gains more per answer, with no account yet. In proposed mode, proposed rows are ticked
        /// by apply type and their numbers go into the codes they list. Each grid row whose code is
        /// in a map is then ticked and given that account if it has none. The tab and lookup
        /// refresh at the end also run when the wizard is cancelled.
        /// </summary>
        private void sbtnWizard_Click(object sender, EventArgs e)
        {
            using (FormTaxTypeWizard frm = new FormTaxTypeWizard(myEnableGSTPartialExemption))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    Hashtable supplyApplyValueAccNoTable = new Hashtable();
                    Hashtable purchaseApplyValueAccNoTable = new Hashtable();

                    #region Initial Table
                    // Hashtable.Add throws on a duplicate key, and SR-S, DS, TX-ES and TX-ES-CG
                    // can be added by more than one answer, hence the ContainsKey guard on every
                    // add.
                    if (!supplyApplyValueAccNoTable.ContainsKey("SR-S"))
                    {
                        supplyApplyValueAccNoTable.Add("SR-S", DBNull.Value);
                    }

                    if (!supplyApplyValueAccNoTable.ContainsKey("AJS-APBD"))
                    {
                        supplyApplyValueAccNoTable.Add("AJS-APBD", DBNull.Value);
                    }

                    if (!supplyApplyValueAccNoTable.ContainsKey("AJS-ARBD"))
                    {
                        supplyApplyValueAccNoTable.Add("AJS-ARBD", DBNull.Value);
                    }

                    if (!purchaseApplyValueAccNoTable.ContainsKey("TX-S"))
                    {
                        purchaseApplyValueAccNoTable.Add("TX-S", DBNull.Value);
                    }

                    if (!purchaseApplyValueAccNoTable.ContainsKey("BL"))
                    {
                        purchaseApplyValueAccNoTable.Add("BL", DBNull.Value);
                    }

                    if (!purchaseApplyValueAccNoTable.ContainsKey("AJP-ARBD"))
                    {
                        purchaseApplyValueAccNoTable.Add("AJP-ARBD", DBNull.Value);
                    }

                    if (!purchaseApplyValueAccNoTable.ContainsKey("AJP-APBD"))
                    {
                        purchaseApplyValueAccNoTable.Add("AJP-APBD", DBNull.Value);
                    }

                    if (!purchaseApplyValueAccNoTable.ContainsKey("NR"))
                    {
                        purchaseApplyValueAccNoTable.Add("NR", DBNull.Value);
                    }
                    #endregion

                    #region Extra Table
                    // Zero-rated sales add ZRL on supply and TX-Z and ZP on purchase.
                    if (frm.SellZeroRatedProduct)
                    {
                        if (!supplyApplyValueAccNoTable.ContainsKey("ZRL"))
                        {
                            supplyApplyValueAccNoTable.Add("ZRL", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("TX-Z"))
                        {
                            purchaseApplyValueAccNoTable.Add("TX-Z", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("ZP"))
                        {
                            purchaseApplyValueAccNoTable.Add("ZP", DBNull.Value);
                        }
                    }

                    // Exempt sales add ES on supply and TX-ES and TX-ES-CG on purchase.
                    if (frm.SellExemptedProduct)
                    {
                        if (!supplyApplyValueAccNoTable.ContainsKey("ES"))
                        {
                            supplyApplyValueAccNoTable.Add("ES", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("TX-ES"))
                        {
                            purchaseApplyValueAccNoTable.Add("TX-ES", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("TX-ES-CG"))
                        {
                            purchaseApplyValueAccNoTable.Add("TX-ES-CG", DBNull.Value);
                        }
 
                        // The partial exemption codes are added only when exempt sales are chosen
                        // as well.
                        if (frm.ApplyPartialExemption)
                        {
                            if (!supplyApplyValueAccNoTable.ContainsKey("SR-S"))
                            {
                                supplyApplyValueAccNoTable.Add("SR-S", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("ZDA"))
                            {
                                supplyApplyValueAccNoTable.Add("ZDA", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("IES"))
                            {
                                supplyApplyValueAccNoTable.Add("IES", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("RS"))
                            {
                                supplyApplyValueAccNoTable.Add("RS", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("GS"))
                            {
                                supplyApplyValueAccNoTable.Add("GS", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("DS"))
                            {
                                supplyApplyValueAccNoTable.Add("DS", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("NTX"))
                            {
                                supplyApplyValueAccNoTable.Add("NTX", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("OS-TXM"))
                            {
                                supplyApplyValueAccNoTable.Add("OS-TXM", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("SR-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("SR-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("ZDA-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("ZDA-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("ES-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("ES-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("ES-GU"))
                            {
                                supplyApplyValueAccNoTable.Add("ES-GU", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("RS-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("RS-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("GS-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("GS-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("NTX-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("NTX-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("DS-ATMS"))
                            {
                                supplyApplyValueAccNoTable.Add("DS-ATMS", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("OS-TXM-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("OS-TXM-CG", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("AJS-A"))
                            {
                                supplyApplyValueAccNoTable.Add("AJS-A", DBNull.Value);
                            }

                            if (!supplyApplyValueAccNoTable.ContainsKey("AJS-O"))
                            {
                                supplyApplyValueAccNoTable.Add("AJS-O", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("TX-IES"))
                            {
                                purchaseApplyValueAccNoTable.Add("TX-IES", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("TX-IES-CG"))
                            {
                                purchaseApplyValueAccNoTable.Add("TX-IES-CG", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("TX-ES"))
                            {
                                purchaseApplyValueAccNoTable.Add("TX-ES", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("TX-ES-CG"))
                            {
                                purchaseApplyValueAccNoTable.Add("TX-ES-CG", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("TX-RE"))
                            {
                                purchaseApplyValueAccNoTable.Add("TX-RE", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("TX-RE-CG"))
                            {
                                purchaseApplyValueAccNoTable.Add("TX-RE-CG", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("AJP-A"))
                            {
                                purchaseApplyValueAccNoTable.Add("AJP-A", DBNull.Value);
                            }

                            if (!purchaseApplyValueAccNoTable.ContainsKey("AJP-O"))
                            {
                                purchaseApplyValueAccNoTable.Add("AJP-O", DBNull.Value);
                            }

                            // Capital-goods adjustment codes also need the module enabled.
                            if (myEnableGSTCapitalGoodsAdj)
                            {
                                if (!supplyApplyValueAccNoTable.ContainsKey("AJS-CG"))
                                {
                                    supplyApplyValueAccNoTable.Add("AJS-CG", DBNull.Value);
                                }

                                if (!purchaseApplyValueAccNoTable.ContainsKey("AJP-CG"))
                                {
                                    purchaseApplyValueAccNoTable.Add("AJP-CG", DBNull.Value);
                                }
                            }
                        }
                    }

                    if (frm.ExportGoodsAndServices)
                    {
                        if (!supplyApplyValueAccNoTable.ContainsKey("ZRE"))
                        {
                            supplyApplyValueAccNoTable.Add("ZRE", DBNull.Value);
                        }

                        // ZRE-CG needs exports, exempt sales and partial exemption together.
                        if (frm.SellExemptedProduct && frm.ApplyPartialExemption)
                        {
                            if (!supplyApplyValueAccNoTable.ContainsKey("ZRE-CG"))
                            {
                                supplyApplyValueAccNoTable.Add("ZRE-CG", DBNull.Value);
                            }                            
                        }
                    }

                    if (frm.GiveGift)
                    {
                        if (!supplyApplyValueAccNoTable.ContainsKey("DS"))
                        {
                            supplyApplyValueAccNoTable.Add("DS", DBNull.Value);
                        }
                    }

                    if (frm.ImportGoods)
                    {
                        if (!purchaseApplyValueAccNoTable.ContainsKey("IM"))
                        {
                            purchaseApplyValueAccNoTable.Add("IM", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("IM-GDS"))
                        {
                            purchaseApplyValueAccNoTable.Add("IM-GDS", DBNull.Value);
                        }
                    }

                    // Imported services add DS-I on supply and TX-I and IM-SVC on purchase.
                    if (frm.ImportServices)
                    {
                        if (!supplyApplyValueAccNoTable.ContainsKey("DS-I"))
                        {
                            supplyApplyValueAccNoTable.Add("DS-I", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("TX-I"))
                        {
                            purchaseApplyValueAccNoTable.Add("TX-I", DBNull.Value);
                        }

                        if (!purchaseApplyValueAccNoTable.ContainsKey("IM-SVC"))
                        {
                            purchaseApplyValueAccNoTable.Add("IM-SVC", DBNull.Value);
                        }
                    }
                    #endregion

                    // All three handlers are detached for the bulk update, so that ticks, accounts
                    // and proposed changes do not prompt or fill accounts row by row; they are
                    // reattached below.
                    myProposedAccTable.ColumnChanged -= new DataColumnChangeEventHandler(myProposedAccTable_ColumnChanged);
                    mySupplyTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                    myPurchaseTaxTable.ColumnChanged -= new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);

                    // Proposed rows are ticked by apply type: residual input tax always, DO and
                    // payment per the wizard's choices, the gift rule when gifts are given,
                    // partial exemption and capital goods per those answers, and any other type
                    // always.
                    if (frm.ProposedAccount)
                    {
                        foreach (DataRow row in myProposedAccTable.Rows)
                        {
                            if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.ResidualInputTax)
                            {
                                row["Tick"] = true;
                            }
                            else if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.GSTDO)
                            {
                                row["Tick"] = frm.ProposedDO;
                            }
                            else if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.GSTPayment)
                            {
                                row["Tick"] = frm.ProposedPayment;
                            }
                            else if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.GiftRuleGSTAccNo)
                            {
                                row["Tick"] = frm.GiveGift;
                            }
                            else if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.PartialExemption)
                            {
                                row["Tick"] = (frm.SellExemptedProduct && frm.ApplyPartialExemption);
                            }
                            else if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.CapitalGoodsAdj)
                            {
                                row["Tick"] = (myEnableGSTCapitalGoodsAdj && frm.SellExemptedProduct && frm.ApplyPartialExemption);
                            }
                            else
                            {
                                row["Tick"] = true;
                            }

                            // Only ticked tax-account rows feed the maps. OutputTax rows map to
                            // supply codes and all other types to purchase codes, and only codes
                            // already in a map are set; if two rows list the same code, the later
                            // row wins. For example, an OutputTax row listing "SR-S, ES" always
                            // sets SR-S, but sets ES only if exempt sales were chosen.
                            if (Convert.ToBoolean(row["Tick"]) && Convert.ToBoolean(row["IsTaxAccNo"]))
                            {
                                string[] taxTypeValue = row["ApplyValue"].ToString().Split(',');

                                foreach (string tt in taxTypeValue)
                                {
                                    string taxType = tt.Trim();

                                    if ((ProposedAccountApplyType)row["ApplyType"] == ProposedAccountApplyType.OutputTax)
                                    {
                                        if (supplyApplyValueAccNoTable.ContainsKey(taxType))
                                        {
                                            supplyApplyValueAccNoTable[taxType] = row["AccNo"];
                                        }
                                    }
                                    else
                                    {
                                        if (purchaseApplyValueAccNoTable.ContainsKey(taxType))
                                        {
                                            purchaseApplyValueAccNoTable[taxType] = row["AccNo"];
                                        }
                                    }
                                }
                            }
                        }
                    }

                    foreach (DataRow row in mySupplyTaxTable.Rows)
                    {
                        string taxType = row["TaxType"].ToString();

                        // Matching uses TaxType, exact and case-sensitive. An existing account is
                        // kept, and a code with no proposed account receives DBNull, so it stays
                        // empty.
                        if (supplyApplyValueAccNoTable.Contains(taxType))
                        {
                            row["Tick"] = true;

                            if (row["TaxAccNo"].ToString().Length == 0)
                            {
                                row["TaxAccNo"] = supplyApplyValueAccNoTable[taxType];
                            }
                        }
                    }

                    foreach (DataRow row in myPurchaseTaxTable.Rows)
                    {
                        string taxType = row["TaxType"].ToString();

                        if (purchaseApplyValueAccNoTable.Contains(taxType))
                        {
                            row["Tick"] = true;

                            if (row["TaxAccNo"].ToString().Length == 0)
                            {
                                row["TaxAccNo"] = purchaseApplyValueAccNoTable[taxType];
                            }
                        }
                    }

                    myProposedAccTable.ColumnChanged += new DataColumnChangeEventHandler(myProposedAccTable_ColumnChanged);
                    mySupplyTaxTable.ColumnChanged += new DataColumnChangeEventHandler(mySupplyTaxTable_ColumnChanged);
                    myPurchaseTaxTable.ColumnChanged += new DataColumnChangeEventHandler(myPurchaseTaxTable_ColumnChanged);

                    // Proposed mode follows the last wizard run that was accepted; cancelling
                    // keeps the earlier mode.
                    myIsProposedAccountMode = frm.ProposedAccount;
                }

                // Runs for OK and for cancel: it shows the proposed tab only in proposed mode,
                // then rebuilds the account lookups to include the ticked proposed accounts.
                xtraTabPage0.PageVisible = myIsProposedAccountMode;
                if (myIsProposedAccountMode)
                {
                    xtraTabControl1.SelectedTabPage = xtraTabPage0;
                }

                UpdateTaxAccNoInLookupEdit();
            }
        }
        #endregion

        /// <summary>
        /// A form that opens with nothing ticked launches the wizard.
        /// </summary>
        private void FormConfigureGST_Load(object sender, EventArgs e)
        {
            PerformWizardForm();
        }

        #region FocusedRow, seFocusedColumn Changed
        private void gvPurchase_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            SetPurchaseDescEditable();
        }

        private void gvPurchase_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetPurchaseDescEditable();
        }

        private void gvSupply_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            SetSupplyDescEditable();
        }

        private void gvSupply_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetSupplyDescEditable();
        }

        /// <summary>
        /// Applies in the "MYR" layout only, for the focused row. The code is editable only on
        /// user-defined rows added since loading, because loaded rows were accepted as unchanged.
        /// The description is editable on any user-defined row, the rate on user-defined rows that
        /// are not zero-rated, and the transaction-account flag only for BL and TX-NC. The options
        /// belong to whole columns, so they are reset every time focus moves.
        /// </summary>
        private void SetPurchaseDescEditable()
        {
            if (!myTaxBaseCurrencyCode.Equals("MYR")) { return; }

            DataRow row = gvPurchase.GetDataRow(gvPurchase.FocusedRowHandle);
            if (row == null) { return; }

            colTaxCode.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["IsSystemType"]) && row.RowState == DataRowState.Added;
            colDescription.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["IsSystemType"]);
            colTaxRate.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"]);
            colUseTrxTaxAccNo.OptionsColumn.AllowEdit = (row["IRASTaxCode"].ToString() == "BL" || row["IRASTaxCode"].ToString() == "TX-NC");
        }

        /// <summary>
        /// Supply counterpart: gridColumn1 is TaxType, gridColumn2 Description, gridColumn3 TaxRate
        /// and gridColumn8 UseTrxTaxAccNo.
        /// </summary>
        private void SetSupplyDescEditable()
        {
            if (!myTaxBaseCurrencyCode.Equals("MYR")) { return; }

            DataRow row = gvSupply.GetDataRow(gvSupply.FocusedRowHandle);
            if (row == null) { return; }

            gridColumn1.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["IsSystemType"]) && row.RowState == DataRowState.Added;
            gridColumn2.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["IsSystemType"]);
            gridColumn3.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["IsSystemType"]) && !Convert.ToBoolean(row["IsZeroRate"]);
            gridColumn8.OptionsColumn.AllowEdit = (row["IRASTaxCode"].ToString() == "BL" || row["IRASTaxCode"].ToString() == "TX-NC");
        }
        #endregion

        #region Proposed Account FocusedRow, FocusedColumn Changed
        private void gvProposedAccount_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            ProposedAccountControlEditable();
        }

        private void gvProposedAccount_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ProposedAccountControlEditable();
        }

        /// <summary>
        /// Locks the number and type of accounts already in GLMast, for which Save only updates the
        /// description; new proposed accounts stay fully editable.
        /// </summary>
        private void ProposedAccountControlEditable()
        {
            DataRow row = gvProposedAccount.GetDataRow(gvProposedAccount.FocusedRowHandle);
            if (row == null) { return; }

            if (Convert.ToBoolean(row["IsExist"]))
            {
                colAccNo.OptionsColumn.AllowEdit = false;
                colAccType.OptionsColumn.AllowEdit = false;
            }
            else
            {
                colAccNo.OptionsColumn.AllowEdit = true;
                colAccType.OptionsColumn.AllowEdit = true;
            }
        }
        #endregion

        /// <summary>
        /// Entering the purchase tab (xtraTabPage1) or the supply tab (xtraTabPage2) rebuilds the
        /// account lookups, so proposed accounts ticked or renamed in the meantime are offered.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page.Name == "xtraTabPage1" || e.Page.Name == "xtraTabPage2")
            {
                UpdateTaxAccNoInLookupEdit();
            }
        }

        /// <summary>
        /// Colours only the Status cell: "New" green, "Update" yellow, anything else white, with
        /// the text colour taken from RgbHsl.GetOppositeColor of that back colour.
        /// </summary>
        private void gvProposedAccount_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView view = (GridView)sender;
                object value = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);

                Color color = Color.White;
                if (value.ToString() == "New")
                {
                    color = Color.Green;
                }
                else if (value.ToString() == "Update")
                {
                    color = Color.Yellow;
                }

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        #region New P Govt Tax Code / S Govt Tax Code click
        /// <summary>
        /// Adds a user-defined purchase code for a chosen government tax code, named code_n, where
        /// n is one above the highest numeric suffix among user-defined rows with that prefix. For
        /// example, TX_1 and TX_3 give TX_4, TX_A is ignored, and no rows at all give TX_1. The row
        /// is added ticked with no account, and focus moves to its account cell.
        /// </summary>
        private void sbtnNewPGovtTaxCode_Click(object sender, EventArgs e)
        {
            using (FormSelectGovtTaxType frm = new FormSelectGovtTaxType(myDBSetting))
            {
                frm.SupplyPurchase = TaxSupplyPurchase.Purchase;                
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string govtTaxCode = frm.GovtTaxCode;
                    string govtTaxCodePrefix = String.Format("{0}_", govtTaxCode);
                    string taxType = String.Empty;
                    int lastSeqNo = 0;

                    DataRow[] rows = myPurchaseTaxTable.Select(String.Format("IsSystemType=false AND TaxType Like '{0}%'", govtTaxCodePrefix));
                    foreach (DataRow row in rows)
                    {
                        string rowTaxType = row["TaxType"].ToString();
                        int val;
                        // The suffix is everything after the first underscore, and a non-numeric
                        // suffix is skipped.
                        if (int.TryParse(rowTaxType.Substring(rowTaxType.IndexOf("_") + 1), out val) && val > lastSeqNo) { lastSeqNo = val; }
                    }

                    taxType = String.Format("{0}{1}", govtTaxCodePrefix, (lastSeqNo + 1).ToString());

                    myPurchaseTaxTable.Rows.Add(
                        true,
                        taxType,
                        frm.TaxRate,
                        frm.Desc,
                        DBNull.Value,
                        govtTaxCode,
                        frm.IsZeroRate,
                        false,
                        false
                        );

                    SelectRowAndColByTaxType(xtraTabPage1, gvPurchase, colTaxAccNo, taxType);
                }
            }
        }

        /// <summary>
        /// Supply counterpart; numbering is counted among supply rows only, and focus goes to the
        /// supply account column gridColumn4.
        /// </summary>
        private void sbtnNewSGovtTaxCode_Click(object sender, EventArgs e)
        {
            using (FormSelectGovtTaxType frm = new FormSelectGovtTaxType(myDBSetting))
            {
                frm.SupplyPurchase = TaxSupplyPurchase.Supply;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string govtTaxCode = frm.GovtTaxCode;
                    string govtTaxCodePrefix = String.Format("{0}_", govtTaxCode);
                    string taxType = String.Empty;
                    int lastSeqNo = 0;

                    DataRow[] rows = mySupplyTaxTable.Select(String.Format("IsSystemType=false AND TaxType Like '{0}%'", govtTaxCodePrefix));
                    foreach (DataRow row in rows)
                    {
                        string rowTaxType = row["TaxType"].ToString();
                        int val;
                        if (int.TryParse(rowTaxType.Substring(rowTaxType.IndexOf("_") + 1), out val) && val > lastSeqNo) { lastSeqNo = val; }
                    }

                    taxType = String.Format("{0}{1}", govtTaxCodePrefix, (lastSeqNo + 1).ToString());

                    mySupplyTaxTable.Rows.Add(
                        true,
                        taxType,
                        frm.TaxRate,
                        frm.Desc,
                        DBNull.Value,
                        govtTaxCode,
                        frm.IsZeroRate,
                        false,
                        false
                        );

                    SelectRowAndColByTaxType(xtraTabPage2, gvSupply, gridColumn4, taxType);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer components together with the form.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its DialogResult is Cancel, so closing with it passes through the unsaved-changes check
        /// in FormClosing.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        /// <summary>
        /// Purchase tab; the tab-change handler recognizes it by name.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl gridPurchase;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAccNo;
        /// <summary>
        /// Lookup editor of the purchase TaxAccNo column; its list comes from the builders and from
        /// UpdateTaxAccNoInLookupEdit.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIrasTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnPurchaseUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnPurchaseCheckAll;
        /// <summary>
        /// Supply tab; the tab-change handler recognizes it by name.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridSupply;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSupply;
        /// <summary>
        /// Supply columns are numbered rather than named: gridColumn5 is Tick, 4 TaxAccNo, 1
        /// TaxType, 6 IRASTaxCode, 3 TaxRate, 2 Description, 7 IsSystemType and 8 UseTrxTaxAccNo.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        /// <summary>
        /// Lookup editor of the supply TaxAccNo column, filled the same way as the purchase one.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private CYDETOR.TelroNex.Controls.PanelHeader panelTax;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton sbtnSupplyUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnSupplyCheckAll;
        private DevExpress.XtraEditors.HyperLinkEdit hylinkEditViewTaxCodeExplanation;
        private DevExpress.XtraEditors.SimpleButton sbtnWizard;
        /// <summary>
        /// Proposed-account tab; the designer hides it, and the wizard shows it when proposed mode
        /// is chosen.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage0;
        private DevExpress.XtraGrid.GridControl gridProposedAccount;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProposedAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colAccTick;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        /// <summary>
        /// Account number editor, whose length limit and mask are set in the constructor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdtAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdtAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colAccType;
        /// <summary>
        /// Account type lookup of the proposed grid, text entry disabled in the constructor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colUseInDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton sbtnProposedAccUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnProposedAccCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnNewPGovtTaxCode;
        private DevExpress.XtraEditors.SimpleButton sbtnNewSGovtTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSystemType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn colUseTrxTaxAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigureGST));
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnWizard = new DevExpress.XtraEditors.SimpleButton();
            this.hylinkEditViewTaxCodeExplanation = new DevExpress.XtraEditors.HyperLinkEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridPurchase = new DevExpress.XtraGrid.GridControl();
            this.gvPurchase = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIrasTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSystemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnNewPGovtTaxCode = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPurchaseUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPurchaseCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage0 = new DevExpress.XtraTab.XtraTabPage();
            this.gridProposedAccount = new DevExpress.XtraGrid.GridControl();
            this.gvProposedAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdtAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdtAccDesc = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAccType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colUseInDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnProposedAccUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnProposedAccCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridSupply = new DevExpress.XtraGrid.GridControl();
            this.gvSupply = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnNewSGovtTaxCode = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSupplyUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSupplyCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelTax = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colUseTrxTaxAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditViewTaxCodeExplanation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.xtraTabPage0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProposedAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProposedAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtAccDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnWizard);
            this.panelControl2.Controls.Add(this.hylinkEditViewTaxCodeExplanation);
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnSave);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnWizard
            // 
            resources.ApplyResources(this.sbtnWizard, "sbtnWizard");
            this.sbtnWizard.Name = "sbtnWizard";
            this.sbtnWizard.Click += new System.EventHandler(this.sbtnWizard_Click);
            // 
            // hylinkEditViewTaxCodeExplanation
            // 
            resources.ApplyResources(this.hylinkEditViewTaxCodeExplanation, "hylinkEditViewTaxCodeExplanation");
            this.hylinkEditViewTaxCodeExplanation.Name = "hylinkEditViewTaxCodeExplanation";
            this.hylinkEditViewTaxCodeExplanation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hylinkEditViewTaxCodeExplanation.Properties.Appearance.BackColor")));
            this.hylinkEditViewTaxCodeExplanation.Properties.Appearance.Options.UseBackColor = true;
            this.hylinkEditViewTaxCodeExplanation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hylinkEditViewTaxCodeExplanation.Tag = "";
            this.hylinkEditViewTaxCodeExplanation.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hylinkEditViewTaxCodeExplanation_OpenLink);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            this.gridView2.Name = "gridView2";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage0,
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridPurchase);
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gridPurchase
            // 
            resources.ApplyResources(this.gridPurchase, "gridPurchase");
            this.gridPurchase.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridPurchase.MainView = this.gvPurchase;
            this.gridPurchase.Name = "gridPurchase";
            this.gridPurchase.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.gridPurchase.UseEmbeddedNavigator = true;
            this.gridPurchase.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPurchase});
            // 
            // gvPurchase
            // 
            this.gvPurchase.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colTaxAccNo,
            this.colTaxCode,
            this.colIrasTaxCode,
            this.colTaxRate,
            this.colDescription,
            this.colIsSystemType,
            this.colUseTrxTaxAccNo});
            this.gvPurchase.GridControl = this.gridPurchase;
            this.gvPurchase.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvPurchase.GroupSummary"))), resources.GetString("gvPurchase.GroupSummary1"), this.colDescription, resources.GetString("gvPurchase.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvPurchase.GroupSummary3"))), resources.GetString("gvPurchase.GroupSummary4"), this.colIrasTaxCode, resources.GetString("gvPurchase.GroupSummary5"))});
            this.gvPurchase.Name = "gvPurchase";
            this.gvPurchase.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPurchase.OptionsView.ShowFooter = true;
            this.gvPurchase.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPurchase_FocusedRowChanged);
            this.gvPurchase.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvPurchase_FocusedColumnChanged);
            // 
            // colTick
            // 
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            resources.ApplyResources(this.colTick, "colTick");
            // 
            // colTaxAccNo
            // 
            resources.ApplyResources(this.colTaxAccNo, "colTaxAccNo");
            this.colTaxAccNo.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colTaxAccNo.FieldName = "TaxAccNo";
            this.colTaxAccNo.Name = "colTaxAccNo";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns1"))), resources.GetString("repositoryItemLookUpEdit1.Columns2")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns3"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns4"))), resources.GetString("repositoryItemLookUpEdit1.Columns5")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns6"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns7"))), resources.GetString("repositoryItemLookUpEdit1.Columns8"))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.PopupWidth = 400;
            // 
            // colTaxCode
            // 
            this.colTaxCode.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxCode.AppearanceCell.BackColor")));
            this.colTaxCode.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxCode, "colTaxCode");
            this.colTaxCode.FieldName = "TaxType";
            this.colTaxCode.Name = "colTaxCode";
            this.colTaxCode.OptionsColumn.AllowEdit = false;
            // 
            // colIrasTaxCode
            // 
            resources.ApplyResources(this.colIrasTaxCode, "colIrasTaxCode");
            this.colIrasTaxCode.FieldName = "IRASTaxCode";
            this.colIrasTaxCode.Name = "colIrasTaxCode";
            this.colIrasTaxCode.OptionsColumn.AllowEdit = false;
            // 
            // colTaxRate
            // 
            this.colTaxRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxRate.AppearanceCell.BackColor")));
            this.colTaxRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            this.colTaxRate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            this.colDescription.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDescription.AppearanceCell.BackColor")));
            this.colDescription.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colIsSystemType
            // 
            resources.ApplyResources(this.colIsSystemType, "colIsSystemType");
            this.colIsSystemType.FieldName = "IsSystemType";
            this.colIsSystemType.Name = "colIsSystemType";
            this.colIsSystemType.OptionsColumn.AllowEdit = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnNewPGovtTaxCode);
            this.panelControl1.Controls.Add(this.sbtnPurchaseUncheckAll);
            this.panelControl1.Controls.Add(this.sbtnPurchaseCheckAll);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnNewPGovtTaxCode
            // 
            resources.ApplyResources(this.sbtnNewPGovtTaxCode, "sbtnNewPGovtTaxCode");
            this.sbtnNewPGovtTaxCode.Name = "sbtnNewPGovtTaxCode";
            this.sbtnNewPGovtTaxCode.Click += new System.EventHandler(this.sbtnNewPGovtTaxCode_Click);
            // 
            // sbtnPurchaseUncheckAll
            // 
            resources.ApplyResources(this.sbtnPurchaseUncheckAll, "sbtnPurchaseUncheckAll");
            this.sbtnPurchaseUncheckAll.Name = "sbtnPurchaseUncheckAll";
            this.sbtnPurchaseUncheckAll.Click += new System.EventHandler(this.sbtnPurchaseUncheckAll_Click);
            // 
            // sbtnPurchaseCheckAll
            // 
            resources.ApplyResources(this.sbtnPurchaseCheckAll, "sbtnPurchaseCheckAll");
            this.sbtnPurchaseCheckAll.Name = "sbtnPurchaseCheckAll";
            this.sbtnPurchaseCheckAll.Click += new System.EventHandler(this.sbtnPurchaseCheckAll_Click);
            // 
            // xtraTabPage0
            // 
            this.xtraTabPage0.Controls.Add(this.gridProposedAccount);
            this.xtraTabPage0.Controls.Add(this.panelControl4);
            this.xtraTabPage0.Name = "xtraTabPage0";
            this.xtraTabPage0.PageVisible = false;
            resources.ApplyResources(this.xtraTabPage0, "xtraTabPage0");
            // 
            // gridProposedAccount
            // 
            resources.ApplyResources(this.gridProposedAccount, "gridProposedAccount");
            this.gridProposedAccount.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridProposedAccount.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridProposedAccount.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridProposedAccount.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridProposedAccount.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridProposedAccount.MainView = this.gvProposedAccount;
            this.gridProposedAccount.Name = "gridProposedAccount";
            this.gridProposedAccount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit2,
            this.repItemTxtEdtAccNo,
            this.repItemTxtEdtAccDesc});
            this.gridProposedAccount.UseEmbeddedNavigator = true;
            this.gridProposedAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProposedAccount});
            // 
            // gvProposedAccount
            // 
            this.gvProposedAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccTick,
            this.colStatus,
            this.colAccNo,
            this.colAccDesc,
            this.colAccType,
            this.colUseInDesc});
            this.gvProposedAccount.GridControl = this.gridProposedAccount;
            this.gvProposedAccount.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvProposedAccount.GroupSummary"))), resources.GetString("gvProposedAccount.GroupSummary1"), this.colStatus, resources.GetString("gvProposedAccount.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvProposedAccount.GroupSummary3"))), resources.GetString("gvProposedAccount.GroupSummary4"), this.colAccType, resources.GetString("gvProposedAccount.GroupSummary5"))});
            this.gvProposedAccount.Name = "gvProposedAccount";
            this.gvProposedAccount.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvProposedAccount.OptionsView.ShowFooter = true;
            this.gvProposedAccount.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvProposedAccount_RowCellStyle);
            this.gvProposedAccount.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvProposedAccount_FocusedRowChanged);
            this.gvProposedAccount.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvProposedAccount_FocusedColumnChanged);
            // 
            // colAccTick
            // 
            this.colAccTick.FieldName = "Tick";
            this.colAccTick.Name = "colAccTick";
            resources.ApplyResources(this.colAccTick, "colAccTick");
            // 
            // colStatus
            // 
            this.colStatus.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colStatus.AppearanceCell.BackColor")));
            this.colStatus.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repItemTxtEdtAccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // repItemTxtEdtAccNo
            // 
            resources.ApplyResources(this.repItemTxtEdtAccNo, "repItemTxtEdtAccNo");
            this.repItemTxtEdtAccNo.Name = "repItemTxtEdtAccNo";
            // 
            // colAccDesc
            // 
            this.colAccDesc.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colAccDesc.AppearanceCell.BackColor")));
            this.colAccDesc.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colAccDesc, "colAccDesc");
            this.colAccDesc.ColumnEdit = this.repItemTxtEdtAccDesc;
            this.colAccDesc.FieldName = "AccDesc";
            this.colAccDesc.Name = "colAccDesc";
            // 
            // repItemTxtEdtAccDesc
            // 
            resources.ApplyResources(this.repItemTxtEdtAccDesc, "repItemTxtEdtAccDesc");
            this.repItemTxtEdtAccDesc.Name = "repItemTxtEdtAccDesc";
            // 
            // colAccType
            // 
            resources.ApplyResources(this.colAccType, "colAccType");
            this.colAccType.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.colAccType.FieldName = "AccType";
            this.colAccType.Name = "colAccType";
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit2.Buttons"))))});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // colUseInDesc
            // 
            this.colUseInDesc.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colUseInDesc.AppearanceCell.BackColor")));
            this.colUseInDesc.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colUseInDesc, "colUseInDesc");
            this.colUseInDesc.FieldName = "UseInDesc";
            this.colUseInDesc.Name = "colUseInDesc";
            this.colUseInDesc.OptionsColumn.AllowEdit = false;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.sbtnProposedAccUncheckAll);
            this.panelControl4.Controls.Add(this.sbtnProposedAccCheckAll);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // sbtnProposedAccUncheckAll
            // 
            resources.ApplyResources(this.sbtnProposedAccUncheckAll, "sbtnProposedAccUncheckAll");
            this.sbtnProposedAccUncheckAll.Name = "sbtnProposedAccUncheckAll";
            this.sbtnProposedAccUncheckAll.Click += new System.EventHandler(this.sbtnProposedAccUncheckAll_Click);
            // 
            // sbtnProposedAccCheckAll
            // 
            resources.ApplyResources(this.sbtnProposedAccCheckAll, "sbtnProposedAccCheckAll");
            this.sbtnProposedAccCheckAll.Name = "sbtnProposedAccCheckAll";
            this.sbtnProposedAccCheckAll.Click += new System.EventHandler(this.sbtnProposedAccCheckAll_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridSupply);
            this.xtraTabPage2.Controls.Add(this.panelControl3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // gridSupply
            // 
            resources.ApplyResources(this.gridSupply, "gridSupply");
            this.gridSupply.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridSupply.MainView = this.gvSupply;
            this.gridSupply.Name = "gridSupply";
            this.gridSupply.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit3});
            this.gridSupply.UseEmbeddedNavigator = true;
            this.gridSupply.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSupply});
            // 
            // gvSupply
            // 
            this.gvSupply.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn4,
            this.gridColumn1,
            this.gridColumn6,
            this.gridColumn3,
            this.gridColumn2,
            this.gridColumn7,
            this.gridColumn8});
            this.gvSupply.GridControl = this.gridSupply;
            this.gvSupply.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvSupply.GroupSummary"))), resources.GetString("gvSupply.GroupSummary1"), this.gridColumn2, resources.GetString("gvSupply.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvSupply.GroupSummary3"))), resources.GetString("gvSupply.GroupSummary4"), this.gridColumn6, resources.GetString("gvSupply.GroupSummary5"))});
            this.gvSupply.Name = "gvSupply";
            this.gvSupply.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSupply.OptionsView.ShowFooter = true;
            this.gvSupply.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSupply_FocusedRowChanged);
            this.gvSupply.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvSupply_FocusedColumnChanged);
            // 
            // gridColumn5
            // 
            this.gridColumn5.FieldName = "Tick";
            this.gridColumn5.Name = "gridColumn5";
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.ColumnEdit = this.repositoryItemLookUpEdit3;
            this.gridColumn4.FieldName = "TaxAccNo";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // repositoryItemLookUpEdit3
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit3, "repositoryItemLookUpEdit3");
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit3.Buttons"))))});
            this.repositoryItemLookUpEdit3.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit3.Columns"), ((int)(resources.GetObject("repositoryItemLookUpEdit3.Columns1"))), resources.GetString("repositoryItemLookUpEdit3.Columns2")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit3.Columns3"), ((int)(resources.GetObject("repositoryItemLookUpEdit3.Columns4"))), resources.GetString("repositoryItemLookUpEdit3.Columns5")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit3.Columns6"), ((int)(resources.GetObject("repositoryItemLookUpEdit3.Columns7"))), resources.GetString("repositoryItemLookUpEdit3.Columns8"))});
            this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
            this.repositoryItemLookUpEdit3.PopupWidth = 400;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn1.AppearanceCell.BackColor")));
            this.gridColumn1.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "TaxType";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "IRASTaxCode";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn3.AppearanceCell.BackColor")));
            this.gridColumn3.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "TaxRate";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn2.AppearanceCell.BackColor")));
            this.gridColumn2.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "Description";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "IsSystemType";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.sbtnNewSGovtTaxCode);
            this.panelControl3.Controls.Add(this.sbtnSupplyUncheckAll);
            this.panelControl3.Controls.Add(this.sbtnSupplyCheckAll);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // sbtnNewSGovtTaxCode
            // 
            resources.ApplyResources(this.sbtnNewSGovtTaxCode, "sbtnNewSGovtTaxCode");
            this.sbtnNewSGovtTaxCode.Name = "sbtnNewSGovtTaxCode";
            this.sbtnNewSGovtTaxCode.Click += new System.EventHandler(this.sbtnNewSGovtTaxCode_Click);
            // 
            // sbtnSupplyUncheckAll
            // 
            resources.ApplyResources(this.sbtnSupplyUncheckAll, "sbtnSupplyUncheckAll");
            this.sbtnSupplyUncheckAll.Name = "sbtnSupplyUncheckAll";
            this.sbtnSupplyUncheckAll.Click += new System.EventHandler(this.sbtnSupplyUncheckAll_Click);
            // 
            // sbtnSupplyCheckAll
            // 
            resources.ApplyResources(this.sbtnSupplyCheckAll, "sbtnSupplyCheckAll");
            this.sbtnSupplyCheckAll.Name = "sbtnSupplyCheckAll";
            this.sbtnSupplyCheckAll.Click += new System.EventHandler(this.sbtnSupplyCheckAll_Click);
            // 
            // panelTax
            // 
            resources.ApplyResources(this.panelTax, "panelTax");
            this.panelTax.Name = "panelTax";
            // 
            // colUseTrxTaxAccNo
            // 
            resources.ApplyResources(this.colUseTrxTaxAccNo, "colUseTrxTaxAccNo");
            this.colUseTrxTaxAccNo.FieldName = "UseTrxTaxAccNo";
            this.colUseTrxTaxAccNo.Name = "colUseTrxTaxAccNo";
            // 
            // gridColumn8
            // 
            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.FieldName = "UseTrxTaxAccNo";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // FormConfigureGST
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelTax);
            this.Controls.Add(this.panelControl2);
            this.KeyPreview = true;
            this.Name = "FormConfigureGST";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfigureGST_FormClosing);
            this.Load += new System.EventHandler(this.FormConfigureGST_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditViewTaxCodeExplanation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.xtraTabPage0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProposedAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProposedAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtAccDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }//end FormConfigureGST

}//end namespace
