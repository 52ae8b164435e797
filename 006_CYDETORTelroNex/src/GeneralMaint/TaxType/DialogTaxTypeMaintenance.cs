/*
 * A modal DevExpress dialog for adding or editing one tax type, whose controls are bound two-way
 * to the entity's TaxTypeTable. The constructor reads the tax base currency and GST rate from the
 * registry and decides which controls show or lock. Load then fills the account and tax-code
 * lookups for the chosen supply or purchase direction, and switching the direction refills them.
 * OK commits pending edits to the bound row, checks the code, account, currency and percentage in
 * order, and then saves the entity. Any failed check sets DialogResult to None so the dialog stays
 * open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    public class DialogTaxTypeMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Assigned in the constructor only after BindingData has run; the Load lookup setup and
        /// the OK currency check read it, and both run later.
        /// </summary>
        private DBSetting myDBSetting = null;
        private TaxTypeEntity myTaxTypeEntity;
        /// <summary>
        /// Set by EditValueChanged on the tax type, description and percentage editors, all sharing
        /// one handler, and cleared again on Load. Cancel asks for confirmation only when it is
        /// true.
        /// </summary>
        private bool myIsModified = false;
        /// <summary>
        /// Written only by a successful OK click, after parsing and rounding. Until then the
        /// Percentage getter returns 0, whatever the editor shows.
        /// </summary>
        private decimal myTaxPercentage;
        /// <summary>
        /// Stays 0 and the two display strings stay empty if the registry read fails, so GST
        /// tax-code rows then show an empty rate.
        /// </summary>
        private decimal myGSTRate = 0m;

        /// <summary>
        /// Upper-cased when loaded, so the exact "MYR" and "SGD" comparisons below hold whatever
        /// case the registry stores.
        /// </summary>
        private string myTaxBaseCurrencyCode = "";
        private string myGSTRateDisplay = "";
        private string myGSTRatePercentDisplay = "";

        protected Settings.DecimalSetting myDecimalSetting;
        protected Settings.GeneralSetting myGeneralSetting;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.LookUpEdit leTaxAccNo;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.RadioGroup rdGrpSupplyPurchase;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtDescription;
        private DevExpress.XtraEditors.TextEdit txtedtPercentage;
        private DevExpress.XtraEditors.TextEdit txtedtTaxType;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblPercentage;
        private System.Windows.Forms.Label lblTaxType;
        private DevExpress.XtraEditors.LookUpEdit leTaxCode;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsDefault;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsZeroRate;
        private DevExpress.XtraEditors.CheckEdit chkEdtUseTrxTaxAccNo;

        /// <summary>
        /// The same builder instances fill the account lookup and later give the table that OK
        /// searches, so both see one account list per direction.
        /// </summary>
        InputTaxAccountLookupEditBuilder myInputTaxAccNoLookUpEdit = new InputTaxAccountLookupEditBuilder();        
        OutputTaxAccountLookupEditBuilder myOutputTaxAccNoLookUpEdit = new OutputTaxAccountLookupEditBuilder();
        
        public DialogTaxTypeMaintenance(TaxTypeEntity taxType)
        {
            InitializeComponent(); System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(taxType.Command.DBSetting);
            myGeneralSetting = Settings.GeneralSetting.GetOrCreate(taxType.Command.DBSetting);
            this.Icon = Application.Icon;
            this.myTaxTypeEntity = taxType;

            // Replaces the radio items from the resource file with fixed values "S" and "P",
            // matching what the SupplyPurchase column stores and what the "P" checks below compare
            // against.
            rdGrpSupplyPurchase.Properties.Items.Clear();
            rdGrpSupplyPurchase.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("S", Localizer.GetString(TaxSupplyPurchase.Supply)));
            rdGrpSupplyPurchase.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("P", Localizer.GetString(TaxSupplyPurchase.Purchase)));

            // Any failure here is swallowed: the base currency stays empty and falls back to the
            // local currency below, while the GST rate stays 0. With a rate of 6, the display
            // strings become "6" and "6.00%".
            try
            {
                DBRegistry r = DBRegistry.Create(taxType.Command.DBSetting);
                myTaxBaseCurrencyCode = r.GetString(new TaxBaseCurrencyCode()).ToUpperInvariant();
                myGSTRate = r.GetDecimal(new GSTRate());
                myGSTRateDisplay = myGSTRate.ToString("0.##");
                myGSTRatePercentDisplay = myGSTRate.ToString("n2") + "%";
            }
            catch { }

            if (myTaxBaseCurrencyCode.Length==0)
            {
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode.ToUpperInvariant();
            }

            // Sets the tax-code lookup's visibility, which the lookup setup run from Load reads,
            // so this call must come before the form loads.
            InitIRASTaxCode();
            
            this.BindingData();

            myDBSetting = taxType.Command.DBSetting;
            FormControlUtil formCtrlUtil = new FormControlUtil(myDBSetting);
            formCtrlUtil.SetupRepositoryItem(txtedtPercentage.Properties, "Percent");
            formCtrlUtil.InitControls(this);

          }

        /// <summary>
        /// Hides the tax-code label and lookup unless the base currency is MYR or SGD. For MYR it
        /// shows the lookup disabled, so the bound code can be seen but not picked.
        /// </summary>
        private void InitIRASTaxCode()
        {
            if (!myTaxBaseCurrencyCode.Equals("MYR") && !myTaxBaseCurrencyCode.Equals("SGD"))
            {
                label5.Visible = false;
                leTaxCode.Visible = false;
            }
            if (myTaxBaseCurrencyCode.Equals("MYR"))
            {
                leTaxCode.Enabled = false;
            }
        }


        /// <summary>
        /// Locks fields that must not change on a record that already has a code, decides whether
        /// the UseTrxTaxAccNo check box appears, then binds every editor to the first row of the
        /// entity's table.
        /// </summary>
        private void BindingData()
        {
            // A non-empty code means an existing tax type, so the code, direction and zero-rate
            // flag are frozen. Under MYR, a row that also has a tax code keeps its percentage
            // locked too.
            if (myTaxTypeEntity.TaxType.ToString().Length > 0)
            {
                txtedtTaxType.Enabled = false;
                rdGrpSupplyPurchase.Enabled = false;

                chkEdtIsZeroRate.Enabled = false;
                if (myTaxBaseCurrencyCode.Equals("MYR") && myTaxTypeEntity.IRASTaxCode.ToString().Length > 0)
                    txtedtPercentage.Enabled = false;               
            }

            // UseTrxTaxAccNo shows only under MYR, only when the tax code is empty, "BL" or
            // "TX-NC", and only when the tax type is neither "IM-GDS" nor "IM-SVC". For example,
            // MYR with code "SR" hides it, and MYR with code "BL" and type "TX" shows it.
            if (myTaxBaseCurrencyCode.Equals("MYR"))
            {
                if (myTaxTypeEntity.IRASTaxCode.ToString().Length == 0 || myTaxTypeEntity.IRASTaxCode.ToString() == "BL" || myTaxTypeEntity.IRASTaxCode.ToString() == "TX-NC")
                {
                    if (myTaxTypeEntity.TaxType.ToString() == "IM-GDS" || myTaxTypeEntity.TaxType.ToString() == "IM-SVC")
                        chkEdtUseTrxTaxAccNo.Visible = false;
                    else
                        chkEdtUseTrxTaxAccNo.Visible = true;
                }
                else
                    chkEdtUseTrxTaxAccNo.Visible = false;
            }
            else
                chkEdtUseTrxTaxAccNo.Visible = false;


            DataTable dt = myTaxTypeEntity.TaxTypeTable;

            // Each binding is cleared before it is added, so a second call does not throw for a
            // duplicate EditValue binding.
            txtedtTaxType.DataBindings.Clear();
            txtedtTaxType.DataBindings.Add(new Binding("EditValue", dt, "TaxType"));

            txtedtDescription.DataBindings.Clear();
            txtedtDescription.DataBindings.Add(new Binding("EditValue", dt, "Description"));

            txtedtPercentage.DataBindings.Clear();
            txtedtPercentage.DataBindings.Add(new Binding("EditValue", dt, "TaxRate"));

            chkEdtIsActive.DataBindings.Clear();
            chkEdtIsActive.DataBindings.Add(new Binding("EditValue", dt, "IsActive"));

            chkEdtIsDefault.DataBindings.Clear();
            chkEdtIsDefault.DataBindings.Add(new Binding("EditValue", dt, "IsDefault"));

            leTaxAccNo.DataBindings.Clear();
            leTaxAccNo.DataBindings.Add(new Binding("EditValue", dt, "TaxAccNo"));

            rdGrpSupplyPurchase.DataBindings.Clear();
            rdGrpSupplyPurchase.DataBindings.Add(new Binding("EditValue", dt, "SupplyPurchase"));

            leTaxCode.DataBindings.Clear();
            leTaxCode.DataBindings.Add(new Binding("EditValue", dt, "IRASTaxCode"));

            chkEdtIsZeroRate.DataBindings.Clear();
            chkEdtIsZeroRate.DataBindings.Add(new Binding("EditValue", dt, "IsZeroRate"));

            chkEdtUseTrxTaxAccNo.DataBindings.Clear();
            chkEdtUseTrxTaxAccNo.DataBindings.Add(new Binding("EditValue", dt, "UseTrxTaxAccNo"));


            // Adds user-defined field tabs for the "TaxType" table. When it adds none, the tab
            // control is hidden and the form shrinks by its height, so no empty space is left.
            UDFUtil udfUtil = new UDFUtil(myTaxTypeEntity.Command.DBSetting);
            udfUtil.SetupTabControl(xtraTabControl1, "TaxType", dt);

            if (xtraTabControl1.TabPages.Count == 0)
            {
                xtraTabControl1.Visible = false;
                this.Height -= xtraTabControl1.Height;
            }
        }


        /// <summary>
        /// Reads the editor's Text, which OK tests against string.Empty.
        /// </summary>
        public string TaxType
        {
            get { return txtedtTaxType.Text; }
            set
            {
                txtedtTaxType.EditValue = value;
            }
        }

        public string Description
        {
            get { return txtedtDescription.Text; }
            set
            {
                txtedtDescription.EditValue = value;
            }
        }

        /// <summary>
        /// Returns the lookup's raw EditValue, which may be null because the lookup allows null
        /// input.
        /// </summary>
        public object TaxAccNo
        {
            get { return leTaxAccNo.EditValue; }
            set
            {
                leTaxAccNo.EditValue = value;
            }
        }

        public object TaxCode
        {
            get { return leTaxCode.EditValue; }
            set
            {
                leTaxCode.EditValue = value;
            }
        }

        /// <summary>
        /// The getter returns the value validated by OK, while the setter writes only the editor. A
        /// value set here is read back only after a successful OK click.
        /// </summary>
        public decimal Percentage
        {
            get { return myTaxPercentage; }
            set
            {
                txtedtPercentage.EditValue = value;
            }
        }

        public bool IsActive
        {
            get { return chkEdtIsActive.Checked; }
            set
            {
                chkEdtIsActive.Checked = value;
            }
        }

        public bool IsDefault
        {
            get { return chkEdtIsDefault.Checked; }
            set
            {
                chkEdtIsDefault.Checked = value;
            }
        }

        /// <summary>
        /// The setter expects "S" or "P", the values the constructor gave the radio items.
        /// </summary>
        public string SupplyPurchase
        {
            get { return rdGrpSupplyPurchase.Text; }
            set
            {
                rdGrpSupplyPurchase.EditValue = value;
            }
        }

        public bool IsZeroRate
        {
            get { return chkEdtIsZeroRate.Checked; }
            set
            {
                chkEdtIsZeroRate.Checked = value;
            }
        }

        public bool UseTrxTaxAccNo
        {
            get { return chkEdtUseTrxTaxAccNo.Checked; }
            set
            {
                chkEdtUseTrxTaxAccNo.Checked = value;
            }
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so each failed check must reset it to None to keep
        /// the dialog open. The checks run in a fixed order and stop at the first failure.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Pushes pending editor values into the bound row, so the row-state check below sees
            // this session's edits.
            this.txtedtTaxType.BindingManager.EndCurrentEdit();

            if ((this.TaxType) == string.Empty)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyTaxType));
                this.DialogResult = DialogResult.None;
                this.txtedtTaxType.Focus();
                return;
            }

            // A non-zero rounded rate needs either a tax account or the per-transaction account
            // option. For example, rate "6" with no account and the box unchecked fails, while
            // rate "0" skips the check.
            if (myDecimalSetting.RoundPercent(txtedtPercentage.Text) != 0 && (TaxAccNo ?? string.Empty).ToString() == string.Empty && !UseTrxTaxAccNo)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyTaxAccNo));
                this.DialogResult = DialogResult.None;
                this.leTaxAccNo.Focus();
                return;
            }

            // Runs only when the box is shown and the row is Modified. Only a Modified row has the
            // Original version read here. The user must confirm a flip of UseTrxTaxAccNo if tax
            // transactions already exist.
            if (chkEdtUseTrxTaxAccNo.Visible && myTaxTypeEntity.Row != null)
                if (myTaxTypeEntity.Row.RowState == DataRowState.Modified
                    && CYDETOR.Data.Convert.TextToBoolean(myTaxTypeEntity.Row["UseTrxTaxAccNo", DataRowVersion.Original]) != this.UseTrxTaxAccNo
                    && myTaxTypeEntity.HasTaxTrans())
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(GeneralMaintStringId.Confirm_Change_UseTrxTaxAccNo)))
                    {
                        this.DialogResult = DialogResult.None;
                        chkEdtUseTrxTaxAccNo.Focus();
                        return;
                    }
                }
            

            // The account must exist in the lookup list for the current direction: input accounts
            // for "P", and output accounts for anything else.
            if (TaxAccNo.ToString() != string.Empty)
            {
                DataTable dataTable = new DataTable();

                if (rdGrpSupplyPurchase.EditValue.ToString() == "P")
                {
                    // Input
                    dataTable = myInputTaxAccNoLookUpEdit.GetDataTable();
                }
                else
                {
                    // Output
                    dataTable = myOutputTaxAccNoLookUpEdit.GetDataTable();
                }

                // Rows.Find needs a primary key, so AccNo becomes the key if the builder's table
                // has none.
                if (dataTable.PrimaryKey.Length == 0)
                {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["AccNo"] };
                }

                DataRow r = dataTable.Rows.Find(TaxAccNo);

                if (r == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccNoNotFound));
                    this.DialogResult = DialogResult.None;
                    this.leTaxAccNo.Focus();
                    return;
                }
                else if(r["CurrencyCode"].ToString() != myGeneralSetting.LocalCurrencyCode)
                {
                    string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
                    if (taxBaseCurrencyCode.Length > 0 && taxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        if (r["CurrencyCode"].ToString() != taxBaseCurrencyCode)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccountMustBeBaseCurrencyAccount));
                            this.DialogResult = DialogResult.None;
                            this.leTaxAccNo.Focus();
                            return;
                        }
                    }
                    else
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.TaxAccountMustBeLocalAccount));
                        this.DialogResult = DialogResult.None;
                        this.leTaxAccNo.Focus();
                        return;
                    }
                }
                
            } 
                      
            
            // The catch turns any parse failure into the invalid-percentage message. A negative
            // value is rejected separately. A valid value is rounded and kept for the Percentage
            // property.
            try
            {
                decimal iPercentage = decimal.Parse(this.txtedtPercentage.Text);

                if (iPercentage < 0m)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorTaxRateGreaterOrEqualToZero));
                    this.txtedtPercentage.SelectAll();
                    this.txtedtPercentage.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }

                myTaxPercentage = myDecimalSetting.RoundPercent(iPercentage);
            }
            catch
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.TaxPercentageIsNotValid));
                this.txtedtPercentage.SelectAll();
                this.txtedtPercentage.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // The save runs last, after every check has passed. A failed save keeps the dialog
            // open with the user's edits in place.
            if (!this.Save())
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Only AppException is caught and shown, returning false. Any other exception passes to
        /// the caller.
        /// </summary>
        private bool Save()
        {
            try
            {
                myTaxTypeEntity.Save();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on every activation. For an existing record the code editor is disabled, so it
        /// cannot take focus.
        /// </summary>
        private void DialogTaxTypeMaintenance_Activated(object sender, EventArgs e)
        {
            this.txtedtTaxType.Focus();
        }

        /// <summary>
        /// The Cancel button closes the dialog through its DialogResult, unless edits exist and the
        /// user declines to discard them.
        /// </summary>
        private void myCancelButton_Click(object sender, EventArgs e)
        {
            if (this.myIsModified)
            {
                if (!AppMessage.ShowConfirmCancelChangesMessage())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        private void DialogTaxTypeMaintenance_Load(object sender, EventArgs e)
        {
            this.myIsModified = false;
            SetupTaxAccNoAndTaxCodeLookUpEdit();
        }

        private void txtedtTaxType_EditValueChanged(object sender, EventArgs e)
        {
            this.myIsModified = true;
        }

        private void rdGrpSupplyPurchase_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupTaxAccNoAndTaxCodeLookUpEdit();
        }
        
        /// <summary>
        /// Rebuilds the account lookup for the chosen direction, then, when the tax-code lookup is
        /// visible, gives it a fresh code table: the GST tables for MYR and the other pair
        /// otherwise. Any value other than "P" counts as supply. It is called on Load and on every
        /// direction change.
        /// </summary>
        private void SetupTaxAccNoAndTaxCodeLookUpEdit()
        {
            if (rdGrpSupplyPurchase.EditValue.ToString() == "P")
            {
                myInputTaxAccNoLookUpEdit.BuildLookupEdit(leTaxAccNo.Properties, myDBSetting);

                if (leTaxCode.Visible)
                {
                    DataTable dataTable = new DataTable();

                    if (myTaxBaseCurrencyCode.Equals("MYR"))
                    {
                        dataTable = this.CreateGSTPurchaseTaxCodeTable();
                    }
                    else
                    {
                        dataTable = this.CreateIRASPurchaseTaxCodeTable();
                    }
                    // Codes are both displayed and stored by their TaxCode text, so the bound
                    // IRASTaxCode column holds strings such as "TX".
                    leTaxCode.Properties.DataSource = dataTable;
                    leTaxCode.Properties.DisplayMember = "TaxCode";
                    leTaxCode.Properties.ValueMember = "TaxCode";
                    leTaxCode.Properties.PopupWidth = 600;
                }
            }
            else
            {
                myOutputTaxAccNoLookUpEdit.BuildLookupEdit(leTaxAccNo.Properties, myDBSetting);

                if (leTaxCode.Visible)
                {
                    DataTable dataTable = new DataTable();

                    if (myTaxBaseCurrencyCode.Equals("MYR"))
                    {
                        dataTable = this.CreateGSTSupplyTaxCodeTable();
                    }
                    else
                    {
                        dataTable = this.CreateIRASSupplyTaxCodeTable();
                    }
                    this.leTaxCode.Properties.DataSource = dataTable;
                    this.leTaxCode.Properties.DisplayMember = "TaxCode";
                    this.leTaxCode.Properties.ValueMember = "TaxCode";
                    this.leTaxCode.Properties.PopupWidth = 600;
                }
            }
        }

        /// <summary>
        /// Each table builder returns a new table with three string columns. TaxPercentage is
        /// display text only. The GST builders take the standard rate from the registry's display
        /// string, and the other two use fixed texts.
        /// </summary>
        public DataTable CreateGSTSupplyTaxCodeTable()
        {
            DataTable tblTaxCode = new DataTable();
            tblTaxCode.Columns.Add("TaxCode", typeof(string));
            tblTaxCode.Columns.Add("TaxPercentage", typeof(string));
            tblTaxCode.Columns.Add("Description", typeof(string));
            tblTaxCode.Rows.Add("SR", myGSTRatePercentDisplay, "Standard-rated supplies with GST charged");
            tblTaxCode.Rows.Add("SR-MS", myGSTRatePercentDisplay, "Standard Rated Supplies under Margin Scheme");
            tblTaxCode.Rows.Add("SR-JWS", myGSTRatePercentDisplay, "Standard Rated Supplies under Jeweller Scheme");
            tblTaxCode.Rows.Add("ZRL", "0.00%", "Zero-rated supplies");
            tblTaxCode.Rows.Add("ZDA", "0.00%", "Zero Rated Supplies to Designated Area");
            tblTaxCode.Rows.Add("ZRE", "0.00%", "Zero-rated supplies (Exports)");
            tblTaxCode.Rows.Add("DS", myGSTRatePercentDisplay, "Deemed supplies");
            tblTaxCode.Rows.Add("OS", "0.00%", "Out-of-scope supplies");
            tblTaxCode.Rows.Add("OS-TXM", "0.00%", "Out of Scope Supplies Of Oversea which are taxable in Malaysia");
            tblTaxCode.Rows.Add("ES", "0.00%", "Exempt supplies under GST");
            tblTaxCode.Rows.Add("IES", "0.00%", "Incidental Exempt supplies");
            tblTaxCode.Rows.Add("RS", "0.00%", "Relief supply under GST");
            tblTaxCode.Rows.Add("GS", "0.00%", "Disregarded supplies");
            tblTaxCode.Rows.Add("NTX", "0.00%", "Supplies with no tax chargeable");
            tblTaxCode.Rows.Add("NS", "0.00%", "Non-supply");
            tblTaxCode.Rows.Add("AJS", myGSTRatePercentDisplay, "Any adjustment made to Output Tax");
            return tblTaxCode;
        }

        public DataTable CreateGSTPurchaseTaxCodeTable()
        {
            DataTable tblTaxCode = new DataTable();
            tblTaxCode.Columns.Add("TaxCode", typeof(string));
            tblTaxCode.Columns.Add("TaxPercentage", typeof(string));
            tblTaxCode.Columns.Add("Description", typeof(string));

            // The rate is formatted into the description, so a registry rate of 6 reads "at 6%".
            tblTaxCode.Rows.Add("TX", myGSTRatePercentDisplay, string.Format("Purchases with GST incurred at {0}% and directly attributable to taxable supplies", myGSTRateDisplay));
            tblTaxCode.Rows.Add("TX-CG", myGSTRatePercentDisplay, "Capital Goods Acquired To Make Taxable Supplies");
            tblTaxCode.Rows.Add("TX-FRS", "2.00%", "Purchase under Flat Rate Scheme");
            tblTaxCode.Rows.Add("TX-ES", myGSTRatePercentDisplay, "GST incurred directly attributable to non-incidental exempt supplies");
            tblTaxCode.Rows.Add("TX-IES", myGSTRatePercentDisplay, "GST incurred directly attributable to incidental exempt supplies");
            tblTaxCode.Rows.Add("TX-RE", myGSTRatePercentDisplay, "GST incurred that is not directly attributable to taxable or exempt supplies");
            tblTaxCode.Rows.Add("IM", myGSTRatePercentDisplay, "GST incurred for import of goods");
            tblTaxCode.Rows.Add("IM-CG", myGSTRatePercentDisplay, "GST incurred for import of capital goods");
            tblTaxCode.Rows.Add("IS", "0.00%", "Imports under special scheme with no GST incurred");
            tblTaxCode.Rows.Add("BL", myGSTRatePercentDisplay, "Purchases with GST incurred but not claimable");
            tblTaxCode.Rows.Add("TX-NC", myGSTRatePercentDisplay, "GST Incurred and choose not to claim the Input Tax");
            tblTaxCode.Rows.Add("NR", "0.00%", "Purchase from non GST-registered supplier with no GST incurred");
            tblTaxCode.Rows.Add("ZP", "0.00%", "Purchase from GST-registered supplier with no GST incurred");
            tblTaxCode.Rows.Add("OP", "0.00%", "Purchase transactions which is out of the scope of GST legislation");
            tblTaxCode.Rows.Add("AJP", myGSTRatePercentDisplay, "Any adjustment made to Input Tax");
            return tblTaxCode;
        }

        /// <summary>
        /// Unlike the GST tables, these rates are fixed strings and do not follow the registry
        /// rate.
        /// </summary>
        public DataTable CreateIRASSupplyTaxCodeTable()
        {
            DataTable tblTaxCode = new DataTable();
            tblTaxCode.Columns.Add("TaxCode", typeof(string));
            tblTaxCode.Columns.Add("TaxPercentage", typeof(string));
            tblTaxCode.Columns.Add("Description", typeof(string));
            tblTaxCode.Rows.Add("SR", "7.00%", "Standard-rated supplies with GST charged");
            tblTaxCode.Rows.Add("SRCA-S", "0.00%", "Customer Accounting supply made by supplier");
            tblTaxCode.Rows.Add("SRCA-C", "7.00%", "Customer Accounting supply made by the customer on supplier’s behalf");
            tblTaxCode.Rows.Add("ZR", "0.00%", "Zero-rated supplies");
            tblTaxCode.Rows.Add("ES33", "0.00%", "Regulation 33 Exempt supplies");
            tblTaxCode.Rows.Add("ESN33", "0.00%", "Non Regulation 33 Exempt supplies");
            tblTaxCode.Rows.Add("DS", "7.00%", "Deemed supplies");
            tblTaxCode.Rows.Add("OS", "0.00%", "Out-of-scope supplies");
            return tblTaxCode;
        }

        public DataTable CreateIRASPurchaseTaxCodeTable()
        {
            DataTable tblTaxCode = new DataTable();
            tblTaxCode.Columns.Add("TaxCode", typeof(string));
            tblTaxCode.Columns.Add("TaxPercentage", typeof(string));
            tblTaxCode.Columns.Add("Description", typeof(string));
            tblTaxCode.Rows.Add("TX", "7.00%", "Purchases with GST incurred at 7% and directly attributable to taxable supplies");
            tblTaxCode.Rows.Add("TXCA", "7.00%", "Local purchases of prescribed goods subject to customer accounting");
            tblTaxCode.Rows.Add("ZP", "0.00%", "Purchase from GST-registered supplier with no GST incurred");
            tblTaxCode.Rows.Add("IM", "7.00%", "GST incurred for import of goods");
            tblTaxCode.Rows.Add("ME", "0.00%", "Import under special scheme with no GST incurred");
            tblTaxCode.Rows.Add("IGDS", "7.00%", "Imports under the Import GST Deferment Scheme");
            tblTaxCode.Rows.Add("BL", "7.00%", "Purchases with GST incurred but not claimable under Regulations 26/27");
            tblTaxCode.Rows.Add("NR", "0.00%", "Purchase from non GST-registered supplier with no GST incurred");
            tblTaxCode.Rows.Add("EP", "0.00%", "Purchases exempted from GST");
            tblTaxCode.Rows.Add("OP", "0.00%", "Purchase transactions which is out of the scope of GST legislation");
            tblTaxCode.Rows.Add("TX-ESS", "7.00%", "Standard-rated purchases directly attributable to Regulation 33 exempt supplies");
            tblTaxCode.Rows.Add("TX-N33", "7.00%", "Standard-rated purchases directly attributable to Non-Regulation 33 exempt supplies");
            tblTaxCode.Rows.Add("TX-RE", "7.00%", "Residual input tax");
            return tblTaxCode;
        }

        /// <summary>
        /// Commits the checkbox change to the row at once rather than waiting for focus to leave
        /// the control.
        /// </summary>
        private void chkEdtIsZeroRate_CheckedChanged(object sender, EventArgs e)
        {
            EndCurrentEdit();
        }

        private void chkEdtUseTrxTaxAccNo_CheckedChanged(object sender, EventArgs e)
        {
            EndCurrentEdit();
        }

        /// <summary>
        /// Fetches the binding manager for the tax type table, commits the current edit into the
        /// row, and then refreshes the bound controls from it. It does nothing when there is no
        /// entity.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (this.myTaxTypeEntity == null)
                return;
            CurrencyManager m = (CurrencyManager)this.BindingContext[myTaxTypeEntity.TaxTypeTable];
            if (m != null)
            {
                m.EndCurrentEdit();
                m.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check boxes store "T" and "F" in the row and show null as unchecked. The tax type and
        /// percentage editors take at most 8 characters and the description 80. The radio items
        /// loaded here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogTaxTypeMaintenance));
            this.lblTaxType = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.txtedtTaxType = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtedtPercentage = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.leTaxAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkEdtUseTrxTaxAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtIsZeroRate = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtIsDefault = new DevExpress.XtraEditors.CheckEdit();
            this.leTaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.rdGrpSupplyPurchase = new DevExpress.XtraEditors.RadioGroup();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPercentage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leTaxAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtUseTrxTaxAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsZeroRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leTaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdGrpSupplyPurchase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTaxType
            // 
            resources.ApplyResources(this.lblTaxType, "lblTaxType");
            this.lblTaxType.Name = "lblTaxType";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblPercentage
            // 
            resources.ApplyResources(this.lblPercentage, "lblPercentage");
            this.lblPercentage.Name = "lblPercentage";
            // 
            // txtedtTaxType
            // 
            resources.ApplyResources(this.txtedtTaxType, "txtedtTaxType");
            this.txtedtTaxType.Name = "txtedtTaxType";
            this.txtedtTaxType.Properties.MaxLength = 8;
            this.txtedtTaxType.EditValueChanged += new System.EventHandler(this.txtedtTaxType_EditValueChanged);
            // 
            // txtedtDescription
            // 
            resources.ApplyResources(this.txtedtDescription, "txtedtDescription");
            this.txtedtDescription.Name = "txtedtDescription";
            this.txtedtDescription.Properties.MaxLength = 80;
            this.txtedtDescription.EditValueChanged += new System.EventHandler(this.txtedtTaxType_EditValueChanged);
            // 
            // txtedtPercentage
            // 
            resources.ApplyResources(this.txtedtPercentage, "txtedtPercentage");
            this.txtedtPercentage.Name = "txtedtPercentage";
            this.txtedtPercentage.Properties.MaxLength = 8;
            this.txtedtPercentage.EditValueChanged += new System.EventHandler(this.txtedtTaxType_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkEdtIsActive
            // 
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // leTaxAccNo
            // 
            resources.ApplyResources(this.leTaxAccNo, "leTaxAccNo");
            this.leTaxAccNo.Name = "leTaxAccNo";
            this.leTaxAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.leTaxAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leTaxAccNo.Properties.Buttons"))))});
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkEdtUseTrxTaxAccNo);
            this.panelControl1.Controls.Add(this.chkEdtIsZeroRate);
            this.panelControl1.Controls.Add(this.chkEdtIsDefault);
            this.panelControl1.Controls.Add(this.leTaxCode);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.rdGrpSupplyPurchase);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.txtedtPercentage);
            this.panelControl1.Controls.Add(this.txtedtDescription);
            this.panelControl1.Controls.Add(this.txtedtTaxType);
            this.panelControl1.Controls.Add(this.lblPercentage);
            this.panelControl1.Controls.Add(this.lblDescription);
            this.panelControl1.Controls.Add(this.lblTaxType);
            this.panelControl1.Controls.Add(this.leTaxAccNo);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // chkEdtUseTrxTaxAccNo
            // 
            resources.ApplyResources(this.chkEdtUseTrxTaxAccNo, "chkEdtUseTrxTaxAccNo");
            this.chkEdtUseTrxTaxAccNo.Name = "chkEdtUseTrxTaxAccNo";
            this.chkEdtUseTrxTaxAccNo.Properties.Caption = resources.GetString("chkEdtUseTrxTaxAccNo.Properties.Caption");
            this.chkEdtUseTrxTaxAccNo.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtUseTrxTaxAccNo.Properties.ValueChecked = "T";
            this.chkEdtUseTrxTaxAccNo.Properties.ValueGrayed = "F";
            this.chkEdtUseTrxTaxAccNo.Properties.ValueUnchecked = "F";
            this.chkEdtUseTrxTaxAccNo.CheckedChanged += new System.EventHandler(this.chkEdtUseTrxTaxAccNo_CheckedChanged);
            // 
            // chkEdtIsZeroRate
            // 
            resources.ApplyResources(this.chkEdtIsZeroRate, "chkEdtIsZeroRate");
            this.chkEdtIsZeroRate.Name = "chkEdtIsZeroRate";
            this.chkEdtIsZeroRate.Properties.Caption = resources.GetString("chkEdtIsZeroRate.Properties.Caption");
            this.chkEdtIsZeroRate.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtIsZeroRate.Properties.ValueChecked = "T";
            this.chkEdtIsZeroRate.Properties.ValueGrayed = "F";
            this.chkEdtIsZeroRate.Properties.ValueUnchecked = "F";
            this.chkEdtIsZeroRate.CheckedChanged += new System.EventHandler(this.chkEdtIsZeroRate_CheckedChanged);
            // 
            // chkEdtIsDefault
            // 
            resources.ApplyResources(this.chkEdtIsDefault, "chkEdtIsDefault");
            this.chkEdtIsDefault.Name = "chkEdtIsDefault";
            this.chkEdtIsDefault.Properties.Caption = resources.GetString("chkEdtIsDefault.Properties.Caption");
            this.chkEdtIsDefault.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtIsDefault.Properties.ValueChecked = "T";
            this.chkEdtIsDefault.Properties.ValueGrayed = "F";
            this.chkEdtIsDefault.Properties.ValueUnchecked = "F";
            // 
            // leTaxCode
            // 
            resources.ApplyResources(this.leTaxCode, "leTaxCode");
            this.leTaxCode.Name = "leTaxCode";
            this.leTaxCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.leTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leTaxCode.Properties.Buttons"))))});
            this.leTaxCode.Properties.HotTrackItems = false;
            this.leTaxCode.Properties.NullText = resources.GetString("leTaxCode.Properties.NullText");
            this.leTaxCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.leTaxCode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.leTaxCode.Properties.UseCtrlScroll = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // rdGrpSupplyPurchase
            // 
            resources.ApplyResources(this.rdGrpSupplyPurchase, "rdGrpSupplyPurchase");
            this.rdGrpSupplyPurchase.Name = "rdGrpSupplyPurchase";
            this.rdGrpSupplyPurchase.Properties.Columns = 2;
            this.rdGrpSupplyPurchase.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rdGrpSupplyPurchase.Properties.Items"), resources.GetString("rdGrpSupplyPurchase.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rdGrpSupplyPurchase.Properties.Items2"), resources.GetString("rdGrpSupplyPurchase.Properties.Items3"))});
            this.rdGrpSupplyPurchase.SelectedIndexChanged += new System.EventHandler(this.rdGrpSupplyPurchase_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // DialogTaxTypeMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogTaxTypeMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogTaxTypeMaintenance_Activated);
            this.Load += new System.EventHandler(this.DialogTaxTypeMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPercentage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leTaxAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtUseTrxTaxAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsZeroRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leTaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdGrpSupplyPurchase.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
