/*
 * Lets the user pick a GST tax code from a fixed list and hands the chosen code, rate, description
 * and zero-rate flag back to the caller. The constructor reads the GST rate from the registry
 * once. When the form loads, it builds either the purchase or the supply code table, depending on
 * SupplyPurchase, and binds it to the lookup. The OK handler checks the selection against that
 * same table and copies the matching row into the read-only properties, which stay at their
 * defaults until OK succeeds.
 */
using System;
using System.Drawing;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    public partial class FormSelectGovtTaxType : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private string myGovtTaxCode;
        private string myDesc;
        private decimal myTaxRate;
        private bool myIsZeroRate;
        /// <summary>
        /// Chooses which code table is built. Because the table is built on Load, the caller must
        /// set this after construction and before showing the form. Any value other than Purchase
        /// gives the supply table.
        /// </summary>
        private CYDETOR.TelroNex.Tax.TaxSupplyPurchase mySupplyPurchase;
        private decimal gstRate;

        public string GovtTaxCode { get { return myGovtTaxCode; } }
        public string Desc { get { return myDesc; } }
        public decimal TaxRate { get { return myTaxRate; } }
        public bool IsZeroRate { get { return myIsZeroRate; } }
        public CYDETOR.TelroNex.Tax.TaxSupplyPurchase SupplyPurchase { get {return mySupplyPurchase;} set {mySupplyPurchase = value;} }

        /// <summary>
        /// Holds the rate formatted for the descriptions. With "0.##", 6m becomes "6" and 6.5m
        /// becomes "6.5".
        /// </summary>
        private string gstRateDisplay = "";
        
        public FormSelectGovtTaxType(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // A failed registry read is swallowed, so gstRate stays 0 and gstRateDisplay stays
            // empty. Every rated row then shows 0 with no number in its text.
            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                gstRate = registry.GetDecimal(new GSTRate());
                gstRateDisplay = gstRate.ToString("0.##");
            }
            catch { }
        }
        /// <summary>
        /// Shared between SetupTaxCodeLookUpEdit and okButton_Click, so the OK check looks codes up
        /// in exactly the rows the user was offered.
        /// </summary>
        private DataTable taxCodeTable;

        private void FormSelectGovtTaxType_Load(object sender, EventArgs e)
        {
            SetupTaxCodeLookUpEdit();
        }

        private void SetupTaxCodeLookUpEdit()
        {
            taxCodeTable = new DataTable();
            if (mySupplyPurchase == Tax.TaxSupplyPurchase.Purchase)
            {
                taxCodeTable = CreateGSTPurchaseTaxCodeTable();
            }
            else
            {
                taxCodeTable = CreateGSTSupplyTaxCodeTable();
            }

            // Display and value members are both TaxCode, so EditValue is the code string itself,
            // which okButton_Click uses as the primary-key lookup value.
            leTaxCode.Properties.DataSource = taxCodeTable;
            leTaxCode.Properties.DisplayMember = "TaxCode";
            leTaxCode.Properties.ValueMember = "TaxCode";
            leTaxCode.Properties.PopupWidth = 600;
        }

        /// <summary>
        /// Returns a new table on each call, with columns in the order TaxCode, TaxRate,
        /// Description, IsZeroRate. The positional Rows.Add calls below depend on that order.
        /// IsZeroRate is true exactly on the rows whose rate is 0.
        /// </summary>
        public DataTable CreateGSTSupplyTaxCodeTable()
        {
            DataTable tax = new DataTable();
            tax.Columns.Add("TaxCode", typeof(string));
            DataColumn column = new DataColumn("TaxRate", typeof(decimal));
            column.Caption = "Tax Rate (%)";
            tax.Columns.Add(column);
            tax.Columns.Add("Description", typeof(string));
            tax.Columns.Add("IsZeroRate", typeof(bool));

            tax.Rows.Add("SR", gstRate, string.Format("Output Tax {0}% - Standard Rated Supplies", gstRateDisplay), false);
            tax.Rows.Add("SR-MS", gstRate, string.Format("Output Tax {0}% - Standard Rated Supplies under Margin Scheme", gstRateDisplay), false);
            tax.Rows.Add("SR-JWS", gstRate, string.Format("Output Tax {0}% - Standard Rated Supplies under Jeweller Scheme", gstRateDisplay), false);
            tax.Rows.Add("ZRL", 0, "Output Tax 0% - Zero Rated Supplies", true);
            tax.Rows.Add("ZDA", 0, "Output Tax 0% - Zero Rated Supplies to Designated Area", true);
            tax.Rows.Add("ZRE", 0, "Output Tax 0% - Zero Rated Supplies (Exports)", true);
            tax.Rows.Add("DS", gstRate, string.Format("Output Tax {0}% - Deemed Supplies", gstRateDisplay), false);
            tax.Rows.Add("OS", 0, "Output Tax 0% - Out Of Scope Supplies", true);
            tax.Rows.Add("OS-TXM", 0, "Output Tax 0% - Out of Scope Supplies Of Oversea which are taxable in Malaysia", true);
            tax.Rows.Add("ES", 0, "Output Tax 0% - Exempt Supplies", true);
            tax.Rows.Add("IES", 0, "Output Tax 0% - Incidental Exempt Supplies", true);
            tax.Rows.Add("RS", 0, "Output Tax 0% - Relief Supplies", true);
            tax.Rows.Add("GS", 0, "Output Tax 0% - Disregarded Supplies", true);
            tax.Rows.Add("NTX", 0, "Output Tax 0% - Supplies with no tax chargeable", true);
            tax.Rows.Add("NS", 0, "Output Tax 0% - Non-supply", true);
            tax.Rows.Add("AJS", gstRate, string.Format("Output Tax {0}% - Any adjustment made to Output Tax", gstRateDisplay), false);
            
            // The primary key is set after the rows are added, so all codes must be distinct or
            // this line throws. Rows.Find in okButton_Click needs this key.
            tax.PrimaryKey = new DataColumn[] { tax.Columns["TaxCode"] };
            return tax;
        }

        /// <summary>
        /// Same layout as the supply table. Every row with a nonzero rate has IsZeroRate false, and
        /// every row with rate 0 has it true.
        /// </summary>
        public DataTable CreateGSTPurchaseTaxCodeTable()
        {
            DataTable tax = new DataTable();
            tax.Columns.Add("TaxCode", typeof(string));
            DataColumn column = new DataColumn("TaxRate", typeof(decimal));
            column.Caption = "Tax Rate (%)";
            tax.Columns.Add(column);
            tax.Columns.Add("Description", typeof(string));
            tax.Columns.Add("IsZeroRate", typeof(bool));
  
            tax.Rows.Add("TX", gstRate, string.Format("Input Tax {0}% – To Make Taxable Supplies", gstRateDisplay), false);
            tax.Rows.Add("TX-CG", gstRate, string.Format("Input Tax {0}% – Capital Goods Acquired To Make Taxable Supplies", gstRateDisplay), false);
            // TX-FRS uses a fixed 2.00 and does not follow gstRate, so a registry rate of 8 still
            // leaves this row at 2.
            tax.Rows.Add("TX-FRS", 2.00m, string.Format("Input Tax 2% – Purchase under Flat Rate Scheme"), false);
            tax.Rows.Add("TX-ES", gstRate, string.Format("Input Tax {0}% - To make Non-Incidental Exempt Supplies", gstRateDisplay), false);
            tax.Rows.Add("TX-IES", gstRate, string.Format("Input Tax {0}% - To make Incidental Exempt Supplies", gstRateDisplay), false);
            tax.Rows.Add("TX-RE", gstRate, string.Format("Input Tax {0}% - Residual Input Tax", gstRateDisplay), false);
            tax.Rows.Add("IM", gstRate, string.Format("Input Tax {0}% – Import of Goods", gstRateDisplay), false);
            tax.Rows.Add("IM-CG", gstRate, string.Format("Input Tax {0}% – Import of Capital Goods", gstRateDisplay), false);
            tax.Rows.Add("IS", 0, "Input Tax 0% - Imports Under Special Scheme", true);
            tax.Rows.Add("BL", gstRate, string.Format("Input Tax {0}% - Not Claimable", gstRateDisplay), false);
            tax.Rows.Add("TX-NC", gstRate, string.Format("Input Tax {0}% - GST Incurred and choose not to claim the Input Tax", gstRateDisplay), false);
            tax.Rows.Add("NR", 0, "Input Tax 0% - Non-GST supplier", true);
            tax.Rows.Add("ZP", 0, "Input Tax 0% - Purchase subject to GST other than standard rate", true);
            tax.Rows.Add("OP", 0, "Input Tax 0% - Out of Scope", true);
            tax.Rows.Add("AJP", gstRate, string.Format("Input Tax {0}% - Any adjustment made to Input Tax", gstRateDisplay), false);
            
            tax.PrimaryKey = new DataColumn[] { tax.Columns["TaxCode"] };
            return tax;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A null EditValue, as when nothing is chosen, becomes an empty string so both checks
            // below can work on a string.
            string code = (leTaxCode.EditValue == null) ? string.Empty : leTaxCode.EditValue.ToString();
            if (code.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(FormSelectGovtTaxTypeStringId.TaxCodeCannotBeEmpty));
                leTaxCode.Focus();
                // The OK button carries DialogResult.OK and would close the form. Resetting to
                // None keeps the dialog open so the user can correct the entry.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            
            // Autocomplete lets free text through, so a typed code such as "XYZ" reaches here.
            // Find then returns null because it is not a key in the current table.
            DataRow row = taxCodeTable.Rows.Find(code);
            if (row == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(FormSelectGovtTaxTypeStringId.TaxCodeDoesNotExist));
                leTaxCode.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // Reached only for a code present in the table, so the four properties are set
            // together from one row.
            myGovtTaxCode = code;
            myTaxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
            myDesc = row["Description"].ToString();
            myIsZeroRate = CYDETOR.Data.Convert.ToBoolean(row["IsZeroRate"]);
        }
    }
}
