/*
 * Lets the user pick POS sales, purchase and AR documents, or master records (PLU items or
 * departments, suppliers, customers), preview them in grids, and pass the chosen grid to export
 * helper objects that write to an accounting database. Transaction searches first delete and then
 * refill the staging table TMP_EXPORT_ACCT for the current module key in sModule. LoadSearchResult
 * or LoadARSearchResult then binds those staged rows to the grid behind a leading checkbox column.
 * Side buttons set pCurPosition from their Tag and swap which sub-tab page is shown, and
 * btnExport_Click branches on pCurPosition and the radio buttons to choose an export call.
 * Connection details come from the INI file at Shared.pAcctIniPath, read either from default keys
 * or from per-store keys, depending on chkDefaultAcctDB.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace POSAcctLink
{
    public partial class frm_Export : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Used here only to decrypt passwords read from the INI file; a password is passed to
        /// Decrypt only when the stored text is not empty.
        /// </summary>
        DataProtection des = new DataProtection();
        /// <summary>
        /// One export helper per area: sales, master files, purchase and AR. Their methods take the
        /// connection strings, options, the grid and progressBar1, and return a bool that
        /// btnExport_Click uses to decide whether to show the success message.
        /// </summary>
        Acct_Export_Sales exSales = new Acct_Export_Sales();
        Acct_Export_Master exMaster = new Acct_Export_Master();
        Acct_Export_Purchase exPurchase = new Acct_Export_Purchase();
        Acct_Export_AR exAR = new Acct_Export_AR();
        /// <summary>
        /// Holds the Tag text of the side button clicked last. btnExport_Click compares it with the
        /// same buttons' Tag values to choose a branch, so changing a Tag in the designer keeps
        /// routing consistent. Two buttons must not be given equal Tags.
        /// </summary>
        public string pCurPosition = "";
        /// <summary>
        /// The side button currently drawn in the highlight colour; CheckButtonClick turns it back
        /// to grey when another button is clicked.
        /// </summary>
        private Button lastButton = null;
        /// <summary>
        /// Module key set by the radio handlers (SL_CS, SL_IV, SL_CN, PH_PI, PH_SC, GL_JE, AR_IV,
        /// AR_DN, AR_CN, AR_PM). Each search deletes and reloads only the TMP_EXPORT_ACCT rows
        /// carrying this key, so searches in different modules do not wipe each other's staged
        /// rows. It stays empty until a radio handler has run with its button checked.
        /// </summary>
        private string sModule = "";
        /// <summary>
        /// Grid number format: the part before the semicolon formats positive values and the part
        /// after formats negatives. For example, 1234.5 is shown as 1,234.50 and -1234.5 as
        /// -1,234.50.
        /// </summary>
        string pFormat_Acct = "#,0.00;-#,0.00";

        /// <summary>
        /// Only builds the designer controls; stores, radio defaults and the first view are set up
        /// in frm_Export_Load.
        /// </summary>
        public frm_Export()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the header, pCurPosition and the visible sub-tab in step with the top tab by
        /// simulating a click on the first side button of that tab. Any index other than 0 takes
        /// the master-file branch.
        /// </summary>
        private void tabExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabExport.SelectedIndex == 0)
            {
                lblHeader.Text = "Export - Transaction";
                btnTxn_Sales.PerformClick();
            }
            else
            {
                lblHeader.Text = "Export - Master File";
                btnMaster_PLUDept.PerformClick();
            }
        }

        /// <summary>
        /// Runs both when PLU Item becomes checked and when it is unchecked because Department was
        /// picked. Item type, "Changed since" and Cost apply only to PLU items. On switching to
        /// Department the Cost box is also cleared, because btnExport_Click reads chkCostSP.Checked
        /// into pCost whatever the selected option.
        /// </summary>
        private void rbtnPLU_CheckedChanged(object sender, EventArgs e)
        {
            cbItemType.Enabled = rbtnPLU.Checked;
            // Resetting to index 0 on every toggle drops a Barcode choice. btnExport_Click maps
            // index 0 to M_PLUCODE and any other index to M_BARCODE.
            cbItemType.SelectedIndex = 0;

            // Disables "Changed since" for departments without unchecking it; LoadDepartment
            // ignores the date option anyway.
            rbtnDifference.Enabled  = rbtnPLU.Checked;
            chkCostSP.Enabled = rbtnPLU.Checked;
            if (!rbtnPLU.Checked) chkCostSP.Checked = false;
        }

        /// <summary>
        /// Fills dgPLUDept with active MAS_STOCK items on the app connection. With "All" it returns
        /// every active item; otherwise it returns only items whose M_UPDATE is on or after the
        /// picked date, sent as a yyyy/MM/dd string. btnSearchMaster_Click clears the grid's
        /// columns first, so the seven-column layout here replaces any two-column department layout
        /// left from LoadDepartment.
        /// </summary>
        private void LoadPLUItem()
        {
            try
            {
                // The shared connection is opened only when closed and is left open for later
                // calls.
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
                string sSQL = "";

                if (rbtnAll.Checked)
                    sSQL = "SELECT M_PLUCODE, M_DESC, M_BARCODE, M_STOCKPACK, M_UNITCOST, M_PURCHASE_TAX, M_SALES_TAX FROM MAS_STOCK WHERE M_ACTIVE = 'T' ORDER BY M_PLUCODE ";
                else
                    sSQL = "SELECT M_PLUCODE, M_DESC, M_BARCODE, M_STOCKPACK, M_UNITCOST, M_PURCHASE_TAX, M_SALES_TAX FROM MAS_STOCK WHERE M_UPDATE >= '" + dtpChangedDate.Value.ToString("yyyy/MM/dd") + "' AND M_ACTIVE = 'T' ORDER BY M_PLUCODE ";                    

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con))
                {
                    cmd.CommandType = CommandType.Text;
                    using (FbDataAdapter adapt = new FbDataAdapter(cmd))
                    {
                        using (DataTable table = new DataTable())
                        {
                            adapt.Fill(table);

                            // Columns are built only on an empty grid. With AutoGenerateColumns
                            // off, only these seven bound columns appear, matched to query fields
                            // by DataPropertyName; a name that differs from the SELECT list leaves
                            // that column blank.
                            if (dgPLUDept.ColumnCount == 0)
                            {
                                dgPLUDept.AutoGenerateColumns = false;
                                dgPLUDept.ColumnCount = 7;

                                dgPLUDept.Columns[0].Name = "M_PLUCODE";
                                dgPLUDept.Columns[0].HeaderText = "PLU Code";
                                dgPLUDept.Columns[0].DataPropertyName = "M_PLUCODE";
                                dgPLUDept.Columns[0].Width = 100;
                                dgPLUDept.Columns[0].ReadOnly = true;

                                dgPLUDept.Columns[1].Name = "M_BARCODE";
                                dgPLUDept.Columns[1].HeaderText = "Barcode";
                                dgPLUDept.Columns[1].DataPropertyName = "M_BARCODE";
                                dgPLUDept.Columns[1].Width = 100;
                                dgPLUDept.Columns[1].ReadOnly = true;

                                dgPLUDept.Columns[2].Name = "M_DESC";
                                dgPLUDept.Columns[2].HeaderText = "Description";
                                dgPLUDept.Columns[2].DataPropertyName = "M_DESC";
                                dgPLUDept.Columns[2].Width = 350;
                                dgPLUDept.Columns[2].ReadOnly = true;

                                dgPLUDept.Columns[3].Name = "M_STOCKPACK";
                                dgPLUDept.Columns[3].HeaderText = "UOM";
                                dgPLUDept.Columns[3].DataPropertyName = "M_STOCKPACK";
                                dgPLUDept.Columns[3].Width = 60;
                                dgPLUDept.Columns[3].ReadOnly = true;

                                // Unit cost and the two tax columns are hidden but still bound, so
                                // their values stay reachable through the grid's cells. The hidden
                                // column 4 reuses the "UOM" header, which is never seen.
                                dgPLUDept.Columns[4].Name = "M_UNITCOST";
                                dgPLUDept.Columns[4].HeaderText = "UOM";
                                dgPLUDept.Columns[4].DataPropertyName = "M_UNITCOST";
                                dgPLUDept.Columns[4].Width = 60;
                                dgPLUDept.Columns[4].Visible = false;

                                dgPLUDept.Columns[5].Name = "M_PURCHASE_TAX";
                                dgPLUDept.Columns[5].HeaderText = "M_PURCHASE_TAX";
                                dgPLUDept.Columns[5].DataPropertyName = "M_PURCHASE_TAX";
                                dgPLUDept.Columns[5].Width = 60;
                                dgPLUDept.Columns[5].Visible = false;

                                dgPLUDept.Columns[6].Name = "M_SALES_TAX";
                                dgPLUDept.Columns[6].HeaderText = "M_SALES_TAX";
                                dgPLUDept.Columns[6].DataPropertyName = "M_SALES_TAX";
                                dgPLUDept.Columns[6].Width = 60;
                                dgPLUDept.Columns[6].Visible = false;
                            }
                            // Bound inside the using block; the grid then shows the rows of this
                            // freshly filled table.
                            dgPLUDept.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown. The record label below is still updated, and it reads 0
                // after btnSearchMaster_Click has emptied the grid.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // AllowUserToAddRows is false in the designer, so Rows.Count has no blank new-row
            // entry and equals the number of loaded records.
            lblTotalRec.Text = "Total " + dgPLUDept.Rows.Count.ToString() + " Records";
        }

        /// <summary>
        /// Loads every MAS_DEPARTMENT row, with no date or active filter, into the same dgPLUDept
        /// grid using a two-column code and description layout.
        /// </summary>
        private void LoadDepartment()
        {
            try
            {
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
                string sSQL = "";

                sSQL = "SELECT M_CODE, M_DESC FROM MAS_DEPARTMENT ORDER BY M_CODE ";

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con))
                {
                    cmd.CommandType = CommandType.Text;
                    using (FbDataAdapter adapt = new FbDataAdapter(cmd))
                    {
                        using (DataTable table = new DataTable())
                        {
                            adapt.Fill(table);

                            if (dgPLUDept.ColumnCount == 0)
                            {
                                dgPLUDept.AutoGenerateColumns = false;
                                dgPLUDept.ColumnCount = 2;

                                dgPLUDept.Columns[0].Name = "M_CODE";
                                dgPLUDept.Columns[0].HeaderText = "Dept Code";
                                dgPLUDept.Columns[0].DataPropertyName = "M_CODE";
                                dgPLUDept.Columns[0].Width = 100;
                                dgPLUDept.Columns[0].ReadOnly = true;

                                dgPLUDept.Columns[1].Name = "M_DESC";
                                dgPLUDept.Columns[1].HeaderText = "Description";
                                dgPLUDept.Columns[1].DataPropertyName = "M_DESC";
                                dgPLUDept.Columns[1].Width = 300;
                                dgPLUDept.Columns[1].ReadOnly = true;
                            }
                            dgPLUDept.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            lblTotalRec.Text = "Total " + dgPLUDept.Rows.Count.ToString() + " Records";
        }

        /// <summary>
        /// Clearing the data source, rows and columns leaves ColumnCount at zero, so whichever
        /// loader runs next builds its own column set. Without Columns.Clear, a Department search
        /// after a PLU search would keep the seven PLU columns and leave most of them empty.
        /// </summary>
        private void btnSearchMaster_Click(object sender, EventArgs e)
        {
            dgPLUDept.DataSource = null;
            dgPLUDept.Rows.Clear();
            dgPLUDept.Columns.Clear();
            dgPLUDept.Refresh();
            
            if (rbtnPLU.Checked) LoadPLUItem();
            else LoadDepartment();
        }

        /// <summary>
        /// The date is editable only with "Changed since"; LoadPLUItem reads it only when "All" is
        /// not checked.
        /// </summary>
        private void rbtnDifference_CheckedChanged(object sender, EventArgs e)
        {
            dtpChangedDate.Enabled = rbtnDifference.Checked;
        }

        /// <summary>
        /// Startup order matters. Checking PLU Item first raises its handler, which enables the
        /// PLU-only controls. LoadStore fills cbStore and cbItemType before any export can read
        /// them. Setting SelectedIndex to -1 and then 0 raises SelectedIndexChanged even though 0
        /// was already selected, so the transaction tab initialises its Sales view.
        /// </summary>
        private void frm_Export_Load(object sender, EventArgs e)
        {
            rbtnPLU.Checked = true;
            rbtnAll.Checked = true;
            LoadStore();
            // Raises chkDefaultAcctDB_CheckedChanged when the value changes. Later side-button
            // clicks overwrite it with the saved DEFAULT_DB_USE value.
            chkDefaultAcctDB.Checked = true;
            tabExport.SelectedIndex = -1;
            tabExport.SelectedIndex = 0;

            // The title stays blank for a registered copy and shows a demo marker otherwise.
            this.Text = "";
            if (!Shared.bRegister) this.Text = "<Demo Version>";

            // Runs the Sales initialisation again, leaving Cash Sales checked, pCurPosition set to
            // the Sales tag and the Sales page shown.
            btnTxn_Sales.PerformClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resets the filters of the master page whose control Name matches tabName and unbinds its
        /// grid. An unknown name only resets the record label. Checking rbtnPLU here raises its
        /// handler only if PLU was not already checked.
        /// </summary>
        private void Initialise_MasterFile(string tabName)
        {
            if (tabName == tabPLU.Name)
            {
                rbtnPLU.Checked = true;
                rbtnAll.Checked = true;
                cbItemType.SelectedIndex = 0;
                chkStockControl.Checked = false;
                chkCostSP.Checked = false;
                dgPLUDept.DataSource = null;
                dgPLUDept.Refresh();
            }
            else if (tabName == tabSupplier.Name)
            {
                rbtnSupplier_All.Checked = true;
                dgSupplier.DataSource = null;
                dgSupplier.Refresh();
            }
            else if (tabName == tabCustomer.Name)
            {
                rbtnCustomer_All.Checked = true;
                dgCustomer.DataSource = null;
                dgCustomer.Refresh();
            }
            // The label is reset on every call, whichever page was named.
            lblTotalRec.Text = "Total 0 Record";
        }

        /// <summary>
        /// Shared pattern of the three master buttons. Each records its Tag, re-enables the
        /// default-DB box (Initialise_AR may have disabled it) and restores the saved choice, where
        /// only "1" counts as checked and a missing key defaults to "1". Each then highlights
        /// itself and shows only its own sub-tab page.
        /// </summary>
        private void btnMaster_PLUDept_Click(object sender, EventArgs e)
        {
            pCurPosition = btnMaster_PLUDept.Tag.ToString();
            chkDefaultAcctDB.Enabled = true;
            chkDefaultAcctDB.Checked =  IniFiles.ReadValue("GENERAL", "DEFAULT_DB_USE", Shared.pAcctIniPath, "1")=="1" ? true : false;

            CheckButtonClick(sender, e);
            RemoveMasterPanel();
            tabSubMaster.TabPages.Add(tabPLU);
            Initialise_MasterFile(tabPLU.Name);
        }

        /// <summary>
        /// Removes all three transaction pages; the page objects remain as fields, so a caller can
        /// add one back to leave exactly one page visible.
        /// </summary>
        private void RemoveSalesPanel()
        {
            tabSubTransaction.TabPages.Remove(tabSales);
            tabSubTransaction.TabPages.Remove(tabPurchase);
            tabSubTransaction.TabPages.Remove(tabAR);
        }

        /// <summary>
        /// Same as RemoveSalesPanel, for the three master pages.
        /// </summary>
        private void RemoveMasterPanel()
        {
            tabSubMaster.TabPages.Remove(tabPLU);
            tabSubMaster.TabPages.Remove(tabSupplier);
            tabSubMaster.TabPages.Remove(tabCustomer);
        }

        /// <summary>
        /// Same pattern as btnMaster_PLUDept_Click, showing the Supplier page.
        /// </summary>
        private void btnMaster_Supplier_Click(object sender, EventArgs e)
        {
            pCurPosition = btnMaster_Supplier.Tag.ToString();
            chkDefaultAcctDB.Enabled = true;
            chkDefaultAcctDB.Checked = IniFiles.ReadValue("GENERAL", "DEFAULT_DB_USE", Shared.pAcctIniPath, "1") == "1" ? true : false;

            CheckButtonClick(sender, e);
            RemoveMasterPanel();
            tabSubMaster.TabPages.Add(tabSupplier);
            Initialise_MasterFile(tabSupplier.Name);
        }

        /// <summary>
        /// Same pattern as btnMaster_PLUDept_Click, showing the Customer page.
        /// </summary>
        private void btnMaster_Customer_Click(object sender, EventArgs e)
        {
            pCurPosition = btnMaster_Customer.Tag.ToString();
            chkDefaultAcctDB.Enabled = true;
            chkDefaultAcctDB.Checked = IniFiles.ReadValue("GENERAL", "DEFAULT_DB_USE", Shared.pAcctIniPath, "1") == "1" ? true : false;

            CheckButtonClick(sender, e);
            RemoveMasterPanel();
            tabSubMaster.TabPages.Add(tabCustomer);
            Initialise_MasterFile(tabCustomer.Name);
        }

        /// <summary>
        /// Works out connection credentials, chooses one export call from pCurPosition and the
        /// checked radio button, and shows a success message if the call returns true. Transaction
        /// branches re-run their search afterwards so the grid is refreshed. Master branches can
        /// export once per active store.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            bool bResult = false;
            string sStore = "";
            string sServer = "";
            string sServerName = "";
            string sUserID = "";
            string sPassword = "";
            string sFlag = "";
            // Names the INI section that holds the database settings for the configured accounting
            // type.
            string sAcctType = Shared.GetAcctType();

            // In default mode the credentials come from the DEFAULT_DB_* keys. Otherwise they stay
            // empty strings here and are filled per store below. Initialise_AR checks and disables
            // this box, so the AR branch runs with the default credentials.
            if (chkDefaultAcctDB.Checked)
            {
                sServer = IniFiles.ReadValue(sAcctType, "DEFAULT_DB_SERVER", Shared.pAcctIniPath, "");
                sServerName = IniFiles.ReadValue(sAcctType, "DEFAULT_DB_DBNAME", Shared.pAcctIniPath, "");
                sUserID = IniFiles.ReadValue(sAcctType, "DEFAULT_DB_USER", Shared.pAcctIniPath, "");
                sPassword = IniFiles.ReadValue(sAcctType, "DEFAULT_DB_PASSWORD", Shared.pAcctIniPath, "");
                if (sPassword != "") sPassword = des.Decrypt(sPassword);
            }

            // Saved before exporting, so the next side-button click, which reads DEFAULT_DB_USE,
            // restores the same choice.
            IniFiles.WriteValue("GENERAL", "DEFAULT_DB_USE", chkDefaultAcctDB.Checked?"1":"0", Shared.pAcctIniPath);

            if (tabExport.SelectedIndex == 0)
            {
                // Options from the GENERAL section, defaulting to "1", "0" and "1". sExMethodPOS
                // goes only to the cash-sales export. sExMethodInventory goes to the other sales,
                // purchase and AR exports except transfer and payment, which take neither option.
                string sExMethodPOS = IniFiles.ReadValue("GENERAL", "EXPORT_METHOD_POS", Shared.pAcctIniPath, "1");
                string sExItem = IniFiles.ReadValue("GENERAL", "EXPORT_ITEM", Shared.pAcctIniPath, "0");
                string sExMethodInventory = IniFiles.ReadValue("GENERAL", "EXPORT_METHOD_INVENTORY", Shared.pAcctIniPath, "1");
                
                // Four POS tax codes fetched by index. Only the cash-sales path converts them with
                // GetAcctTaxCode; the other exports do not receive them.
                string sTaxService = Shared.GetTaxCode("1");
                string sTaxSST = Shared.GetTaxCode("2");
                string sTaxCommission = Shared.GetTaxCode("3");
                string sTaxContribution = Shared.GetTaxCode("4");
                string sTaxPurchase = "";

                if (pCurPosition == btnTxn_Sales.Tag.ToString())
                {
                    // Stops with a warning when the grid holds no rows. It checks row count only,
                    // not whether any row's checkbox is ticked.
                    if (!CheckRecExist(dgSales)) return;

                    if (!chkDefaultAcctDB.Checked)
                    {
                        // Per-store mode uses the store chosen in the combo, which
                        // chkDefaultAcctDB_CheckedChanged and Initialise_Sales lock into use. Keys
                        // are the store name plus a suffix, so store "A1" reads A1_SERVER,
                        // A1_SERVERNAME and so on. bool.Parse accepts only "true" or "false" in
                        // any letter case and throws on other text. When the flag is false, the
                        // credentials stay empty.
                        sStore = cbSales_Store.Text.Trim();

                        sFlag = sStore + "_SERVER";
                        if (bool.Parse(IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "False")))
                        {
                            sFlag = sStore + "_SERVERNAME";
                            sServer = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_DATABASE";
                            sServerName = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_USERID";
                            sUserID = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_PASSWORD";
                            sPassword = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            if (sPassword != "") sPassword = des.Decrypt(sPassword);
                        }
                    }

                    // Only cash sales map the tax codes to accounting codes. sTaxPurchase stays
                    // empty for every other export.
                    if (rbtnSales_Cash.Checked)
                    {
                        sTaxService = Shared.GetAcctTaxCode("S", sTaxService);
                        sTaxSST = Shared.GetAcctTaxCode("S", sTaxSST);
                        sTaxCommission = Shared.GetAcctTaxCode("S", sTaxCommission);
                        sTaxContribution = Shared.GetAcctTaxCode("S", sTaxContribution);
                        sTaxPurchase = Shared.GetAcctTaxCode("PR", "");

                        bResult = exSales.Export_CashSales(sServer, sServerName, sUserID, sPassword, sExMethodPOS, sExItem, sTaxService, sTaxSST, sTaxCommission, sTaxContribution, sTaxPurchase, dgSales, progressBar1);
                    }
                    else if (rbtnSales_Invoice.Checked)
                    {
                        bResult = exSales.Export_CreditSales(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgSales, progressBar1);
                    }
                    else if (rbtnSales_CN.Checked)
                    {
                        bResult = exSales.Export_CNSales(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgSales, progressBar1);
                    }
                    // Re-runs the Sales search with the current filters, whether or not the export
                    // returned true, so the grid shows the staged rows as they are after the
                    // export.
                    btnSales_Search.PerformClick();
                }
                else if (pCurPosition == btnTxn_Purchase.Tag.ToString())
                {
                    // Same credential lookup as the Sales branch, using the Purchase store combo.
                    if (!CheckRecExist(dgPurchase)) return;

                    if (!chkDefaultAcctDB.Checked)
                    {
                        sStore = cbPurchase_Store.Text.Trim();
                        sFlag = sStore + "_SERVER";
                        if (bool.Parse(IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "False")))
                        {
                            sFlag = sStore + "_SERVERNAME";
                            sServer = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_DATABASE";
                            sServerName = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_USERID";
                            sUserID = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_PASSWORD";
                            sPassword = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            if (sPassword != "") sPassword = des.Decrypt(sPassword);
                        }
                    }

                    if (rbtnPurchase_Invoice.Checked)
                    {
                        bResult = exPurchase.Export_PurchaseInvoice(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgPurchase, progressBar1);
                    }
                    else if (rbtnPurchase_Return.Checked)
                    {
                        bResult = exPurchase.Export_PurchaseReturn(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgPurchase, progressBar1);
                    }
                    else if (rbtnPurchase_Transfer.Checked)
                    {
                        // The transfer export takes neither the export method nor the item option.
                        bResult = exPurchase.Export_PurchaseTransfer(sServer, sServerName, sUserID, sPassword, dgPurchase, progressBar1);
                    }
                    btnPurchase_Search.PerformClick();
                }
                else if (pCurPosition == btnTxn_AR.Tag.ToString())
                {
                    // No per-store lookup here; the AR export always gets the credentials read
                    // from the default keys.
                    if (!CheckRecExist(dgAR)) return;

                    if (rbtnAR_Invoice.Checked)
                    {
                        bResult = exAR.Export_ARInvoice(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgAR, progressBar1);
                    }
                    else if (rbtnAR_DN.Checked)
                    {
                        bResult = exAR.Export_ARDN(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgAR, progressBar1);
                    }
                    else if (rbtnAR_CN.Checked)
                    {
                        bResult = exAR.Export_ARCN(sServer, sServerName, sUserID, sPassword, sExMethodInventory, sExItem, dgAR, progressBar1);
                    }
                    else if (rbtnAR_Payment.Checked)
                    {
                        // The payment export takes no export method or item option.
                        bResult = exAR.Export_ARPayment(sServer, sServerName, sUserID, sPassword, dgAR, progressBar1);
                    }
                    btnAR_Search.PerformClick();
                }
            }
            else
            {
                // Three separate checks; only the one matching pCurPosition can trigger the early
                // return.
                if (pCurPosition == btnMaster_PLUDept.Tag.ToString())
                    if (!CheckRecExist(dgPLUDept)) return;
                if (pCurPosition == btnMaster_Supplier.Tag.ToString())
                    if (!CheckRecExist(dgSupplier)) return;
                if (pCurPosition == btnMaster_Customer.Tag.ToString())
                    if (!CheckRecExist(dgCustomer)) return;

                // cbItemType holds "PLU Code" then "Barcode", so index 0 picks the PLU code field
                // and index 1 the barcode field.
                string sItemType = cbItemType.SelectedIndex == 0 ? "M_PLUCODE" : "M_BARCODE";
                bool pPLUItem = rbtnPLU.Checked;
                bool pStaockControl = chkStockControl.Checked;
                bool pCost = chkCostSP.Checked;

                // cbStore index 0 is the "-- ALL --" entry added by LoadStore. It loops over every
                // active store in ACC_STATION and calls the export once per store with the same
                // grid. With three active stores, the chosen grid is exported three times, each
                // time under that store's name.
                if (cbStore.SelectedIndex == 0)
                {
                    if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

                    string sSQL = "SELECT P_STORE FROM ACC_STATION WHERE P_ACTIVE = 'T' ORDER BY P_STORE ";
                    using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                    {
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // sServer and the other credentials are cleared for each store
                                // and stay empty when this store has no _SERVER entry.
                                sStore = Shared.NullToString(dr.GetValue(0)).ToString().Trim();

                                // In default mode this block is skipped, so every store in the
                                // loop uses the same default credentials.
                                if (!chkDefaultAcctDB.Checked)
                                {
                                    sServer = "";
                                    sServerName = "";
                                    sUserID = "";
                                    sPassword = "";
                                    sFlag = sStore + "_SERVER";
                                    if (bool.Parse(IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "False")))
                                    {
                                        sFlag = sStore + "_SERVERNAME";
                                        sServer = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                                        sFlag = sStore + "_DATABASE";
                                        sServerName = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                                        sFlag = sStore + "_USERID";
                                        sUserID = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                                        sFlag = sStore + "_PASSWORD";
                                        sPassword = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                                        if (sPassword != "") sPassword = des.Decrypt(sPassword);
                                    }
                                }

                                // The same pCurPosition test picks the export on every pass of the
                                // loop.
                                if (pCurPosition == btnMaster_PLUDept.Tag.ToString())
                                {
                                    bResult = exMaster.Export_PLU(sServer, sServerName, sUserID, sPassword, sStore, sItemType, pPLUItem, pStaockControl, pCost, dgPLUDept, progressBar1);
                                }
                                else if (pCurPosition == btnMaster_Supplier.Tag.ToString())
                                {
                                    bResult = exMaster.Export_Supplier(sServer, sServerName, sUserID, sPassword, sStore, dgSupplier, progressBar1);
                                }
                                else if (pCurPosition == btnMaster_Customer.Tag.ToString())
                                {
                                    bResult = exMaster.Export_Customer(sServer, sServerName, sUserID, sPassword, sStore, dgCustomer, progressBar1);
                                }
                            }
                            dr.Close();
                        }
                    }
                }
                else
                {
                    // A single named store. The credentials were initialised empty, so with a
                    // false _SERVER flag they are passed as empty strings.
                    sStore = cbStore.Text.Trim();
                    if (!chkDefaultAcctDB.Checked)
                    {
                        sFlag = sStore + "_SERVER";
                        if (bool.Parse(IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "False")))
                        {
                            sFlag = sStore + "_SERVERNAME";
                            sServer = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_DATABASE";
                            sServerName = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_USERID";
                            sUserID = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            sFlag = sStore + "_PASSWORD";
                            sPassword = IniFiles.ReadValue(sAcctType, sFlag, Shared.pAcctIniPath, "");
                            if (sPassword != "") sPassword = des.Decrypt(sPassword);
                        }
                    }

                    if (pCurPosition == btnMaster_PLUDept.Tag.ToString())
                    {
                        bResult = exMaster.Export_PLU(sServer, sServerName, sUserID, sPassword, sStore, sItemType, pPLUItem, pStaockControl, pCost, dgPLUDept, progressBar1);
                    }
                    else if (pCurPosition == btnMaster_Supplier.Tag.ToString())
                    {
                        bResult = exMaster.Export_Supplier(sServer, sServerName, sUserID, sPassword, sStore, dgSupplier, progressBar1);
                    }
                    else if (pCurPosition == btnMaster_Customer.Tag.ToString())
                    {
                        bResult = exMaster.Export_Customer(sServer, sServerName, sUserID, sPassword, sStore, dgCustomer, progressBar1);
                    }
                }
            }

            // In the all-stores loop bResult holds only the last store's result. Early returns
            // from CheckRecExist skip hiding the progress bar.
            if (bResult) MessageBox.Show("Operation Successful !", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            progressBar1.Visible = false;
        }

        /// <summary>
        /// Resets the Sales filters and grid, then fills the store combo with active stores that
        /// have an ACC_STATION_JOB row for file code sFile whose P_STATUS contains the character M.
        /// The radio handlers pass "SLSTRN" for cash sales and "DELIVE" for invoices and credit
        /// notes.
        /// </summary>
        private void Initialise_Sales(string sFile)
        {
            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

                chkSales_Store.Checked = false;
                chkSales_DocDate.Checked = false;
                chkSales_DocNo.Checked = false;
                dtpSales_1.Value = DateTime.Today;
                dtpSales_2.Value = DateTime.Today;
                dgSales.DataSource = null;
                dgSales.Refresh();
                // Clearing the items also clears the selection; the combo gets a store again only
                // in per-store mode or when the Store box is checked.
                cbSales_Store.Items.Clear();

                string sSQL = "SELECT P_STORE FROM ACC_STATION WHERE P_ACTIVE = 'T' " +
                              "AND P_STORE IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = '" + sFile + "'  AND POSITION ('M',P_STATUS) > 0) "+
                              "ORDER BY P_STORE ";
                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            cbSales_Store.Items.Add(Shared.NullToString(dr.GetValue(0)).ToString().Trim());
                        }
                        dr.Close();
                    }
                }

                // Per-store exports look up credentials by store name, so the store filter is
                // forced on and locked, and the first store is preselected. An empty store list
                // leaves no selection and an empty store name.
                if (!chkDefaultAcctDB.Checked)
                { 
                    chkSales_Store.Enabled = false;
                    chkSales_Store.Checked = true;
                    if (cbSales_Store.Items.Count > 0) cbSales_Store.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same steps as Initialise_Sales for the Purchase controls; the radio handlers pass
        /// "RECEIV", "RETURN" or "TRNOUT".
        /// </summary>
        private void Initialise_Purchase(string sFile)
        {
            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

                chkPurchase_Store.Checked = false;
                chkPurchase_DocDate.Checked = false;
                chkPurchase_RefNo.Checked = false;
                dtpPurchase_1.Value = DateTime.Today;
                dtpPurchase_2.Value = DateTime.Today;
                dgPurchase.DataSource = null;
                dgPurchase.Refresh();
                cbPurchase_Store.Items.Clear();

                string sSQL = "SELECT P_STORE FROM ACC_STATION WHERE P_ACTIVE = 'T' " +
                              "AND P_STORE IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = '" + sFile + "'  AND POSITION ('M',P_STATUS) > 0) " + 
                              "ORDER BY P_STORE ";
                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            cbPurchase_Store.Items.Add(Shared.NullToString(dr.GetValue(0)).ToString().Trim());
                        }
                        dr.Close();
                    }
                }

                // Same reason as in Initialise_Sales: per-store credentials need a chosen store.
                if (!chkDefaultAcctDB.Checked)
                {
                    chkPurchase_Store.Enabled = false;
                    chkPurchase_Store.Checked = true;
                    if (cbPurchase_Store.Items.Count > 0) cbPurchase_Store.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// AR has no per-store export path, so this forces default-database mode and locks the box
        /// until another side button re-enables it. It also resets the AR filters and fills the
        /// customer combo, sorted by description, through Shared.ComboSetup.
        /// </summary>
        private void Initialise_AR()
        {
            try
            {
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
                chkDefaultAcctDB.Checked = true;
                chkDefaultAcctDB.Enabled = false;

                chkAR_Customer.Checked = false;
                chkAR_DocDate.Checked = false;
                dtpAR_1.Value = DateTime.Today;
                dtpAR_2.Value = DateTime.Today;
                dgAR.DataSource = null;
                dgAR.Refresh();

                string sSQL = "SELECT M_CODE, M_DESC FROM MAS_CUSTOMER Order by M_DESC ";
                Shared.ComboSetup(sSQL, cbAR_Customer, Shared.FireBird_CougApp_con);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lists all active stores, without the job-file filter used for transaction stores, after
        /// a leading "-- ALL --" entry that btnExport_Click treats as every store. It also restores
        /// the item-type index from EXPORT_ITEM: "1" selects Barcode. A non-numeric or out-of-range
        /// value throws and is shown by the catch below.
        /// </summary>
        private void LoadStore()
        {
            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

                string sSQL = "SELECT P_STORE FROM ACC_STATION WHERE P_ACTIVE = 'T' ORDER BY P_STORE ";

                cbStore.Items.Clear();
                cbStore.Items.Add("-- ALL --");

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            cbStore.Items.Add(Shared.NullToString(dr.GetValue(0)).ToString().Trim());
                        }
                        dr.Close();
                    }
                }
                cbStore.SelectedIndex = 0;
                cbItemType.SelectedIndex = int.Parse(IniFiles.ReadValue("GENERAL", "EXPORT_ITEM", Shared.pAcctIniPath, "0"));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            
        }

        /// <summary>
        /// The date is editable only with "Changed since"; btnSupplier_Search_Click reads it only
        /// when "All" is not checked.
        /// </summary>
        private void rbtnSupplierDifference_CheckedChanged(object sender, EventArgs e)
        {
            dtpSupplierChangedDate.Enabled = rbtnSupplierDifference.Checked;
        }

        /// <summary>
        /// Loads MAS_SUPPLIER rows on the app connection: all of them, or those whose M_UPDATE is
        /// on or after the picked date. Only the creditor code column is editable, so the user can
        /// fill it in before pressing Update. Columns are built only while the grid has none, and
        /// no code in this form clears them, so the first layout is kept.
        /// </summary>
        private void btnSupplier_Search_Click(object sender, EventArgs e)
        {
            try
            {
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
                string sSQL = "";

                if (rbtnSupplier_All.Checked)
                    sSQL = "SELECT M_CODE, M_DESC, M_CREDITOR, M_REGNO, M_GST_NO, M_PTC, " +
                           " M_ADDR1, M_ADDR2, M_ADDR3, M_WEB, M_EMAIL, M_FAX, M_TEL, M_POSTCODE " +
                           "FROM MAS_SUPPLIER ORDER BY M_CODE ";
                else
                    sSQL = "SELECT M_CODE, M_DESC, M_CREDITOR, M_REGNO, M_GST_NO, M_PTC, " +
                           " M_ADDR1, M_ADDR2, M_ADDR3, M_WEB, M_EMAIL, M_FAX, M_TEL, M_POSTCODE " +
                           "FROM MAS_SUPPLIER " +
                           "WHERE M_UPDATE >= '" + dtpSupplierChangedDate.Value.ToString("yyyy/MM/dd") + "' " +
                           "ORDER BY M_CODE ";

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con))
                {
                    cmd.CommandType = CommandType.Text;
                    using (FbDataAdapter adapt = new FbDataAdapter(cmd))
                    {
                        using (DataTable table = new DataTable())
                        {
                            adapt.Fill(table);

                            if (dgSupplier.ColumnCount == 0)
                            {
                                dgSupplier.AutoGenerateColumns = false;
                                dgSupplier.ColumnCount = 14;

                                dgSupplier.Columns[0].Name = "M_CODE";
                                dgSupplier.Columns[0].HeaderText = "Code";
                                dgSupplier.Columns[0].DataPropertyName = "M_CODE";
                                dgSupplier.Columns[0].Width = 100;
                                dgSupplier.Columns[0].ReadOnly = true;

                                dgSupplier.Columns[1].Name = "M_DESC";
                                dgSupplier.Columns[1].HeaderText = "Description";
                                dgSupplier.Columns[1].DataPropertyName = "M_DESC";
                                dgSupplier.Columns[1].Width = 370;
                                dgSupplier.Columns[1].ReadOnly = true;

                                dgSupplier.Columns[2].Name = "M_CREDITOR";
                                dgSupplier.Columns[2].HeaderText = "Creditor Code";
                                dgSupplier.Columns[2].DataPropertyName = "M_CREDITOR";
                                dgSupplier.Columns[2].Width = 120;
                                // The light-blue editable column is what UpdateSupplierCustomer
                                // writes back; it reads it by index 2, so the column order Code,
                                // Description, Creditor must stay.
                                dgSupplier.Columns[2].DefaultCellStyle.BackColor = Color.LightBlue;
                                dgSupplier.Columns[2].ReadOnly = false;

                                dgSupplier.Columns[3].Name = "M_REGNO";
                                dgSupplier.Columns[3].HeaderText = "M_REGNO";
                                dgSupplier.Columns[3].DataPropertyName = "M_REGNO";
                                dgSupplier.Columns[3].Width = 10;
                                dgSupplier.Columns[3].ReadOnly = true;
                                // The registration, tax, contact and address fields are bound but
                                // hidden, so their values remain in the grid rows handed to
                                // Export_Supplier.
                                dgSupplier.Columns[3].Visible = false;

                                dgSupplier.Columns[4].Name = "M_GST_NO";
                                dgSupplier.Columns[4].HeaderText = "M_GST_NO";
                                dgSupplier.Columns[4].DataPropertyName = "M_GST_NO";
                                dgSupplier.Columns[4].Width = 10;
                                dgSupplier.Columns[4].ReadOnly = true;
                                dgSupplier.Columns[4].Visible = false;

                                dgSupplier.Columns[5].Name = "M_PTC";
                                dgSupplier.Columns[5].HeaderText = "M_PTC";
                                dgSupplier.Columns[5].DataPropertyName = "M_PTC";
                                dgSupplier.Columns[5].Width = 10;
                                dgSupplier.Columns[5].ReadOnly = true;
                                dgSupplier.Columns[5].Visible = false;

                                dgSupplier.Columns[6].Name = "M_ADDR1";
                                dgSupplier.Columns[6].HeaderText = "M_ADDR1";
                                dgSupplier.Columns[6].DataPropertyName = "M_ADDR1";
                                dgSupplier.Columns[6].Width = 10;
                                dgSupplier.Columns[6].ReadOnly = true;
                                dgSupplier.Columns[6].Visible = false;

                                dgSupplier.Columns[7].Name = "M_ADDR2";
                                dgSupplier.Columns[7].HeaderText = "M_ADDR2";
                                dgSupplier.Columns[7].DataPropertyName = "M_ADDR2";
                                dgSupplier.Columns[7].Width = 10;
                                dgSupplier.Columns[7].ReadOnly = true;
                                dgSupplier.Columns[7].Visible = false;

                                dgSupplier.Columns[8].Name = "M_ADDR3";
                                dgSupplier.Columns[8].HeaderText = "M_ADDR3";
                                dgSupplier.Columns[8].DataPropertyName = "M_ADDR3";
                                dgSupplier.Columns[8].Width = 10;
                                dgSupplier.Columns[8].ReadOnly = true;
                                dgSupplier.Columns[8].Visible = false;

                                dgSupplier.Columns[9].Name = "M_WEB";
                                dgSupplier.Columns[9].HeaderText = "M_WEB";
                                dgSupplier.Columns[9].DataPropertyName = "M_WEB";
                                dgSupplier.Columns[9].Width = 10;
                                dgSupplier.Columns[9].ReadOnly = true;
                                dgSupplier.Columns[9].Visible = false;

                                dgSupplier.Columns[10].Name = "M_EMAIL";
                                dgSupplier.Columns[10].HeaderText = "M_EMAIL";
                                dgSupplier.Columns[10].DataPropertyName = "M_EMAIL";
                                dgSupplier.Columns[10].Width = 10;
                                dgSupplier.Columns[10].ReadOnly = true;
                                dgSupplier.Columns[10].Visible = false;

                                dgSupplier.Columns[11].Name = "M_FAX";
                                dgSupplier.Columns[11].HeaderText = "M_FAX";
                                dgSupplier.Columns[11].DataPropertyName = "M_FAX";
                                dgSupplier.Columns[11].Width = 10;
                                dgSupplier.Columns[11].ReadOnly = true;
                                dgSupplier.Columns[11].Visible = false;

                                dgSupplier.Columns[12].Name = "M_TEL";
                                dgSupplier.Columns[12].HeaderText = "M_TEL";
                                dgSupplier.Columns[12].DataPropertyName = "M_TEL";
                                dgSupplier.Columns[12].Width = 10;
                                dgSupplier.Columns[12].ReadOnly = true;
                                dgSupplier.Columns[12].Visible = false;

                                dgSupplier.Columns[13].Name = "M_POSTCODE";
                                dgSupplier.Columns[13].HeaderText = "M_POSTCODE";
                                dgSupplier.Columns[13].DataPropertyName = "M_POSTCODE";
                                dgSupplier.Columns[13].Width = 10;
                                dgSupplier.Columns[13].ReadOnly = true;
                                dgSupplier.Columns[13].Visible = false;
                            }
                            dgSupplier.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // Counts the rows now bound, or the rows left from an earlier search if the query
            // failed.
            lblTotalRec.Text = "Total " + dgSupplier.Rows.Count.ToString() + " Records";
        }

        /// <summary>
        /// Highlights the clicked side button and returns the previous one to the designer's grey
        /// (224, 224, 224). The sender is cast to Button, so only button click handlers call this.
        /// </summary>
        private void CheckButtonClick(object sender, EventArgs e)
        {
            Button thisButton = (Button)sender;
            thisButton.BackColor = Color.Aqua;
            if (lastButton != null) lastButton.BackColor = Color.FromArgb(224, 224, 224);
            lastButton = thisButton;
        }

        private void btnSupplier_Update_Click(object sender, EventArgs e)
        {
            // A success message appears only when every row passed the empty-code check.
            if (UpdateSupplierCustomer("S",dgSupplier)) MessageBox.Show("Update Successful !", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Writes each row's edited code (cell 2) back to the row's record keyed by cell 0, using
        /// parameters. sType "S" targets MAS_SUPPLIER.M_CREDITOR; any other value targets
        /// MAS_CUSTOMER.M_DEBTOR. Rows are written one by one, so when an empty code stops the
        /// loop, the rows before it have already been updated.
        /// </summary>
        private bool UpdateSupplierCustomer(string sType, DataGridView dg)
        {
            string sSQL = "";
            string sCode = "";
            string sVM = "";
            string sMsg = sType == "S"?"Creditor" : "Debtor";

            foreach (DataGridViewRow dr in dg.Rows)
            {
                // Cells are read by index, matching the column order built in the search handlers:
                // code first, editable account code third.
                sCode = Shared.NullToString(dr.Cells[0].Value).ToString().Trim();
                sVM = Shared.NullToString(dr.Cells[2].Value).ToString().Trim();

                if (sVM == "")
                {
                    System.Windows.Forms.MessageBox.Show(sMsg + " cannot be empty", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                if (sType == "S")
                    sSQL = "UPDATE MAS_SUPPLIER SET M_CREDITOR = @VM WHERE M_CODE = @Code ";
                else
                    sSQL = "UPDATE MAS_CUSTOMER SET M_DEBTOR = @VM WHERE M_CODE = @Code ";

                // Opened inside the loop only when closed, so a connection closed elsewhere is
                // reopened before the next row.
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con);
                cmd.Parameters.AddWithValue("@VM", sVM);
                cmd.Parameters.AddWithValue("@Code", sCode);
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The date is editable only with "Changed since"; btnCustomer_Search_Click reads it only
        /// when "All" is not checked.
        /// </summary>
        private void rbtnCustomerDifference_CheckedChanged(object sender, EventArgs e)
        {
            dtpCustomerChangedDate.Enabled = rbtnCustomerDifference.Checked;
        }

        /// <summary>
        /// Same steps as btnSupplier_Search_Click over MAS_CUSTOMER, with the editable column bound
        /// to M_DEBTOR.
        /// </summary>
        private void btnCustomer_Search_Click(object sender, EventArgs e)
        {
            try
            {
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
                string sSQL = "";

                if (rbtnCustomer_All.Checked)
                    sSQL = "SELECT M_CODE, M_DESC, M_DEBTOR, M_REGNO, M_GST_NO, M_PTC, " +
                           " M_ADDR1, M_ADDR2, M_ADDR3, M_WEB, M_EMAIL, M_FAX, M_TEL, M_POSTCODE " +
                           "FROM MAS_CUSTOMER ORDER BY M_CODE ";
                else
                    sSQL = "SELECT M_CODE, M_DESC, M_DEBTOR, M_REGNO, M_GST_NO, M_PTC, " +
                           " M_ADDR1, M_ADDR2, M_ADDR3, M_WEB, M_EMAIL, M_FAX, M_TEL, M_POSTCODE " +
                           "FROM MAS_CUSTOMER " +
                           "WHERE M_UPDATE >= '" + dtpCustomerChangedDate.Value.ToString("yyyy/MM/dd") + "' " +
                           "ORDER BY M_CODE ";

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con))
                {
                    cmd.CommandType = CommandType.Text;
                    using (FbDataAdapter adapt = new FbDataAdapter(cmd))
                    {
                        using (DataTable table = new DataTable())
                        {
                            adapt.Fill(table);

                            if (dgCustomer.ColumnCount == 0)
                            {
                                dgCustomer.AutoGenerateColumns = false;
                                dgCustomer.ColumnCount = 14;

                                dgCustomer.Columns[0].Name = "M_CODE";
                                dgCustomer.Columns[0].HeaderText = "Code";
                                dgCustomer.Columns[0].DataPropertyName = "M_CODE";
                                dgCustomer.Columns[0].Width = 100;
                                dgCustomer.Columns[0].ReadOnly = true;

                                dgCustomer.Columns[1].Name = "M_DESC";
                                dgCustomer.Columns[1].HeaderText = "Description";
                                dgCustomer.Columns[1].DataPropertyName = "M_DESC";
                                dgCustomer.Columns[1].Width = 370;
                                dgCustomer.Columns[1].ReadOnly = true;

                                dgCustomer.Columns[2].Name = "M_DEBTOR";
                                dgCustomer.Columns[2].HeaderText = "Debtor Code";
                                dgCustomer.Columns[2].DataPropertyName = "M_DEBTOR";
                                dgCustomer.Columns[2].Width = 120;
                                // The editable debtor column sits at index 2, the position
                                // UpdateSupplierCustomer reads.
                                dgCustomer.Columns[2].DefaultCellStyle.BackColor = Color.LightBlue;
                                dgCustomer.Columns[2].ReadOnly = false;

                                dgCustomer.Columns[3].Name = "M_REGNO";
                                dgCustomer.Columns[3].HeaderText = "M_REGNO";
                                dgCustomer.Columns[3].DataPropertyName = "M_REGNO";
                                dgCustomer.Columns[3].Width = 10;
                                dgCustomer.Columns[3].ReadOnly = true;
                                dgCustomer.Columns[3].Visible = false;

                                dgCustomer.Columns[4].Name = "M_GST_NO";
                                dgCustomer.Columns[4].HeaderText = "M_GST_NO";
                                dgCustomer.Columns[4].DataPropertyName = "M_GST_NO";
                                dgCustomer.Columns[4].Width = 10;
                                dgCustomer.Columns[4].ReadOnly = true;
                                dgCustomer.Columns[4].Visible = false;

                                dgCustomer.Columns[5].Name = "M_PTC";
                                dgCustomer.Columns[5].HeaderText = "M_PTC";
                                dgCustomer.Columns[5].DataPropertyName = "M_PTC";
                                dgCustomer.Columns[5].Width = 10;
                                dgCustomer.Columns[5].ReadOnly = true;
                                dgCustomer.Columns[5].Visible = false;

                                dgCustomer.Columns[6].Name = "M_ADDR1";
                                dgCustomer.Columns[6].HeaderText = "M_ADDR1";
                                dgCustomer.Columns[6].DataPropertyName = "M_ADDR1";
                                dgCustomer.Columns[6].Width = 10;
                                dgCustomer.Columns[6].ReadOnly = true;
                                dgCustomer.Columns[6].Visible = false;

                                dgCustomer.Columns[7].Name = "M_ADDR2";
                                dgCustomer.Columns[7].HeaderText = "M_ADDR2";
                                dgCustomer.Columns[7].DataPropertyName = "M_ADDR2";
                                dgCustomer.Columns[7].Width = 10;
                                dgCustomer.Columns[7].ReadOnly = true;
                                dgCustomer.Columns[7].Visible = false;

                                dgCustomer.Columns[8].Name = "M_ADDR3";
                                dgCustomer.Columns[8].HeaderText = "M_ADDR3";
                                dgCustomer.Columns[8].DataPropertyName = "M_ADDR3";
                                dgCustomer.Columns[8].Width = 10;
                                dgCustomer.Columns[8].ReadOnly = true;
                                dgCustomer.Columns[8].Visible = false;

                                dgCustomer.Columns[9].Name = "M_WEB";
                                dgCustomer.Columns[9].HeaderText = "M_WEB";
                                dgCustomer.Columns[9].DataPropertyName = "M_WEB";
                                dgCustomer.Columns[9].Width = 10;
                                dgCustomer.Columns[9].ReadOnly = true;
                                dgCustomer.Columns[9].Visible = false;

                                dgCustomer.Columns[10].Name = "M_EMAIL";
                                dgCustomer.Columns[10].HeaderText = "M_EMAIL";
                                dgCustomer.Columns[10].DataPropertyName = "M_EMAIL";
                                dgCustomer.Columns[10].Width = 10;
                                dgCustomer.Columns[10].ReadOnly = true;
                                dgCustomer.Columns[10].Visible = false;

                                dgCustomer.Columns[11].Name = "M_FAX";
                                dgCustomer.Columns[11].HeaderText = "M_FAX";
                                dgCustomer.Columns[11].DataPropertyName = "M_FAX";
                                dgCustomer.Columns[11].Width = 10;
                                dgCustomer.Columns[11].ReadOnly = true;
                                dgCustomer.Columns[11].Visible = false;

                                dgCustomer.Columns[12].Name = "M_TEL";
                                dgCustomer.Columns[12].HeaderText = "M_TEL";
                                dgCustomer.Columns[12].DataPropertyName = "M_TEL";
                                dgCustomer.Columns[12].Width = 10;
                                dgCustomer.Columns[12].ReadOnly = true;
                                dgCustomer.Columns[12].Visible = false;

                                dgCustomer.Columns[13].Name = "M_POSTCODE";
                                dgCustomer.Columns[13].HeaderText = "M_POSTCODE";
                                dgCustomer.Columns[13].DataPropertyName = "M_POSTCODE";
                                dgCustomer.Columns[13].Width = 10;
                                dgCustomer.Columns[13].ReadOnly = true;
                                dgCustomer.Columns[13].Visible = false;
                            }
                            dgCustomer.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            lblTotalRec.Text = "Total " + dgCustomer.Rows.Count.ToString() + " Records";
        }

        private void btnCustomer_Update_Click(object sender, EventArgs e)
        {
            // Passes "C", which sends the update to MAS_CUSTOMER.M_DEBTOR.
            if (UpdateSupplierCustomer("C", dgCustomer)) MessageBox.Show("Update Successful !", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Enables the store combo with its box and preselects the first store when checked.
        /// Unchecking keeps the old selection but the search ignores it.
        /// </summary>
        private void chkSales_Store_CheckedChanged(object sender, EventArgs e)
        {
            cbSales_Store.Enabled = chkSales_Store.Checked;
            if (chkSales_Store.Checked)
            {
                if (cbSales_Store.Items.Count > 0) cbSales_Store.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The date range takes part in the search only when this box is checked.
        /// </summary>
        private void chkSales_DocDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpSales_1.Enabled = chkSales_DocDate.Checked;
            dtpSales_2.Enabled = chkSales_DocDate.Checked;
        }

        /// <summary>
        /// The document-number range takes part in the search only when this box is checked.
        /// </summary>
        private void chkSales_DocNo_CheckedChanged(object sender, EventArgs e)
        {
            txtSales_DocNo_1.Enabled = chkSales_DocNo.Checked;
            txtSales_DocNo_2.Enabled = chkSales_DocNo.Checked;
        }

        /// <summary>
        /// Rebuilds this module's staged rows. It deletes the old TMP_EXPORT_ACCT rows for sModule,
        /// inserts matching source rows with a single INSERT ... SELECT on the stock connection,
        /// and then binds the result through LoadSearchResult. Optional store, date and document
        /// filters are appended as extra AND clauses. There is no try block, so database errors
        /// surface to the caller.
        /// </summary>
        private void btnSales_Search_Click(object sender, EventArgs e)
        {
            // Unticked first so its handler runs against the old rows before they are replaced,
            // and the new rows start unselected.
            chkSales_SelectAll.Checked = false;

            String sStore = "";
            String sDocDate = "";
            String sDocNo = "";
            String sSQL = "";
            String sAcctType = Shared.GetAcctType();
            // The default debtor account code is written into S_CODE of each cash-sales row.
            string sDCAcctCode = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_ACCT_POS", Shared.pAcctIniPath, "");
            string sDCAcctDesc = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_ACCT_POSDesc", Shared.pAcctIniPath, "");
            string sExMethodPOS = IniFiles.ReadValue("GENERAL", "EXPORT_METHOD_POS", Shared.pAcctIniPath, "1");
            string sExMethodInventory = IniFiles.ReadValue("GENERAL", "EXPORT_METHOD_INVENTORY", Shared.pAcctIniPath, "1");
            // GST_DATE is a lower bound in every query. If the key is missing it defaults to
            // today, so only documents from today onward are found.
            string sGSTDate = IniFiles.ReadValue("GENERAL", "GST_DATE", Shared.pAcctIniPath, DateTime.Today.ToString("yyyy/MM/dd"));

            if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

            // Only this module's staged rows are removed, so staged rows of other modules are
            // kept.
            sSQL = "DELETE FROM TMP_EXPORT_ACCT WHERE S_MODULE = '" + sModule + "' ";
            FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
            cmd.ExecuteNonQuery();

            if (rbtnSales_Cash.Checked)
            {
                if (chkSales_Store.Checked)
                {
                    // The >= and <= bounds on the same store name together act as an equality
                    // match.
                    sStore = " AND CI_STORE >= '" + cbSales_Store.Text.Trim() + "' AND CI_STORE <= '" + cbSales_Store.Text.Trim() + "' ";
                }

                if (chkSales_DocDate.Checked)
                {
                    sDocDate = " AND CI_CLOSEDATE >= '" + dtpSales_1.Value.ToString("yyyy/MM/dd") + "' AND CI_CLOSEDATE <= '" + dtpSales_2.Value.ToString("yyyy/MM/dd") + "' ";
                }

                // Export method "1" builds S_REFNO as a two-digit year followed by month and day;
                // the other method uses the four-digit year. Month and day get leading zeros by
                // adding 100 and keeping two characters from position 2: month 3 gives 103, which
                // yields "03".
                if (sExMethodPOS == "1")
                {
                    // The close record's gross goes into S_TOTAL, net sales plus rounding into
                    // S_NETTOTAL and CI_TAX1 into S_TAXAMT. Zero-gross closes are skipped, and the
                    // store must have an SLSTRN job row whose status contains M.
                    sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID,S_STORE_FROM,S_REFNO,S_DATE,S_TAXAMT,S_TOTAL,S_NETTOTAL,S_EXPORT_ACCT,S_ROUNDING,S_CODE,S_MODULE) " +
                           " SELECT CI_CTRNO, CI_STORE, " +
                           " SUBSTRING(EXTRACT(YEAR FROM CI_CLOSEDATE) FROM 3 FOR 2)||SUBSTRING(100+EXTRACT(MONTH FROM CI_CLOSEDATE) FROM 2 FOR 2)||SUBSTRING(100+EXTRACT(DAY FROM CI_CLOSEDATE) FROM 2 FOR 2), " +
                           " CI_CLOSEDATE,CI_TAX1,CI_GROSS,CI_NETSALES+CI_TOTROUNDING,CI_EXPORT_ACCT,CI_TOTROUNDING,'"+sDCAcctCode+"','"+sModule+"' FROM POS_CLOSEINFO WHERE CI_EXPORT_ACCT = 'F' AND CI_CLOSEDATE >= '" + sGSTDate + "' " +
                           " AND CI_GROSS <> 0 AND CI_STORE IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'SLSTRN'  AND POSITION ('M',P_STATUS) > 0) " + sStore + sDocDate;
                }
                else
                {
                    sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID,S_STORE_FROM,S_REFNO,S_DATE,S_TAXAMT,S_TOTAL,S_NETTOTAL,S_EXPORT_ACCT,S_ROUNDING,S_CODE,S_MODULE) " +
                     " SELECT CI_CTRNO, CI_STORE, " +
                     " SUBSTRING(EXTRACT(YEAR FROM CI_CLOSEDATE) FROM 1 FOR 4)||SUBSTRING(100+EXTRACT(MONTH FROM CI_CLOSEDATE) FROM 2 FOR 2)||SUBSTRING(100+EXTRACT(DAY FROM CI_CLOSEDATE) FROM 2 FOR 2), " +
                     " CI_CLOSEDATE,CI_TAX1,CI_GROSS,CI_NETSALES+CI_TOTROUNDING,CI_EXPORT_ACCT,CI_TOTROUNDING,'" + sDCAcctCode + "','" + sModule + "' FROM POS_CLOSEINFO WHERE CI_EXPORT_ACCT = 'F' AND CI_CLOSEDATE >= '" + sGSTDate + "' " +
                     " AND CI_GROSS <> 0 AND CI_STORE IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'SLSTRN'  AND POSITION ('M',P_STATUS) > 0) " + sStore + sDocDate;
                }
                cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                cmd.ExecuteNonQuery();
            }
            else if (rbtnSales_Invoice.Checked)
            {
                // Credit sales come from STK_MLEDGER with document type 'D', status 'P', not yet
                // exported or sent to AR, a non-empty AR invoice number, quantity 0 or more and a
                // sub-document other than 'DR'. The credit-note branch below selects the opposite
                // quantity sign and sub-document.
                if (chkSales_Store.Checked)
                {
                    sStore = " AND S_STORE_FROM >= '" + cbSales_Store.Text.Trim() + "' AND S_STORE_FROM <= '" + cbSales_Store.Text.Trim() + "' ";
                }

                if (chkSales_DocDate.Checked)
                {
                    sDocDate = " AND S_DATE >= '" + dtpSales_1.Value.ToString("yyyy/MM/dd") + "' AND S_DATE <= '" + dtpSales_2.Value.ToString("yyyy/MM/dd") + "' ";
                }

                if (chkSales_DocNo.Checked)
                {
                    // The document range uses parameters, which are added only when this clause is
                    // present.
                    sDocNo = " AND S_REFNO >= @DocNo1 AND S_REFNO <= @DocNo2 " ;
                }

                // The AR invoice number becomes S_REFNO and the customer becomes S_CODE, while
                // S_ID keeps the ledger's own S_ID.
                sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CODE, S_ROUNDING, S_MODULE) " +
                       "SELECT S_ID, S_STORE_FROM, S_AR_INVOICE_NO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CUSTOMER, S_ROUND_ADJ, '" + sModule + "' FROM STK_MLEDGER " +
                       "WHERE S_DOCUMENT = 'D' " +
                       "AND S_STATUS = 'P' " +
                       "AND S_EXPORT_ACCT = 'F' " +
                       "AND S_TOARSYS = 'F' " +
                       "AND S_AR_INVOICE_NO <> '' " +
                       "AND S_DATE >= '" + sGSTDate + "' " +
                       "AND S_QTY >= 0 " +
                       "AND S_SUB_DOCUMENT <> 'DR' " +
                       "AND S_STORE_FROM IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'DELIVE'  AND POSITION ('M', P_STATUS) > 0) " + sStore + sDocDate + sDocNo;
                cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                if (chkSales_DocNo.Checked)
                {
                    cmd.Parameters.AddWithValue("@DocNo1", txtSales_DocNo_1.Text.Trim());
                    cmd.Parameters.AddWithValue("@DocNo2", txtSales_DocNo_2.Text.Trim());
                }
                cmd.ExecuteNonQuery();
            }
            else if (rbtnSales_CN.Checked)
            {
                // Credit notes use the same ledger and document type as invoices, but take
                // negative quantities with sub-document 'DR' and do not require an AR invoice
                // number.
                if (chkSales_Store.Checked)
                {
                    sStore = " AND S_STORE_FROM >= '" + cbSales_Store.Text.Trim() + "' AND S_STORE_FROM <= '" + cbSales_Store.Text.Trim() + "' ";
                }

                if (chkSales_DocDate.Checked)
                {
                    // This branch formats dates as yyyy/MM/dd, like every other date filter.
                    sDocDate = " AND S_DATE >= '" + dtpSales_1.Value.ToString("yyyy/MM/dd") + "' AND S_DATE <= '" + dtpSales_2.Value.ToString("yyyy/MM/dd") + "' ";
                }

                if (chkSales_DocNo.Checked)
                {
                    sDocNo = " AND S_REFNO >= '" + dtpSales_1.Value.ToString("yyyyMMdd") + "' AND S_REFNO <= '" + dtpSales_2.Value.ToString("yyyyMMdd") + "' ";
                }

                sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CODE, S_ROUNDING, S_MODULE) " +
                       "SELECT S_ID, S_STORE_FROM, S_AR_INVOICE_NO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CUSTOMER, S_ROUND_ADJ, '" + sModule + "' FROM STK_MLEDGER " +
                       "WHERE S_DOCUMENT = 'D' " +
                       "AND S_STATUS = 'P' " +
                       "AND S_EXPORT_ACCT = 'F' " +
                       "AND S_TOARSYS = 'F' " +
                       "AND S_DATE >= '" + sGSTDate + "' " +
                       "AND S_QTY < 0 " +
                       "AND S_SUB_DOCUMENT = 'DR' " +
                       "AND S_STORE_FROM IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'DELIVE'  AND POSITION ('M', P_STATUS) > 0) " + sStore + sDocDate + sDocNo;
                cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                cmd.ExecuteNonQuery();
            }

            // Binds whatever this module now has staged, even if the insert matched no rows.
            LoadSearchResult(dgSales);
        }

        /// <summary>
        /// Fires both when Cash Sales is checked and when it is unchecked by another choice, so a
        /// switch runs Initialise_Sales once from each radio's handler. sModule changes only on the
        /// checked side. The document-number filter is disabled for cash sales.
        /// </summary>
        private void rbtnSales_Cash_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnSales_Cash.Checked) sModule = "SL_CS";
            chkSales_DocNo.Enabled = !rbtnSales_Cash.Checked;
            Initialise_Sales("SLSTRN");
        }

        /// <summary>
        /// Sets the invoice module key and enables the document-number filter, then reloads the
        /// stores that have DELIVE jobs.
        /// </summary>
        private void rbtnSales_Invoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnSales_Invoice.Checked) sModule = "SL_IV";
            chkSales_DocNo.Enabled = rbtnSales_Invoice.Checked;
            Initialise_Sales("DELIVE");
        }

        /// <summary>
        /// Sets the credit-note module key and reloads the same DELIVE store list as invoices.
        /// </summary>
        private void rbtnSales_CN_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnSales_CN.Checked) sModule = "SL_CN";
            chkSales_DocNo.Enabled = rbtnSales_Invoice.Checked;
            Initialise_Sales("DELIVE");
        }

        /// <summary>
        /// Binds this module's TMP_EXPORT_ACCT rows to a sales or purchase grid. Columns are
        /// cleared and rebuilt on every call, so headers and visibility always reflect the current
        /// cash or non-cash choice. Column 0 is an unbound-style checkbox column that the Select
        /// All handlers set by index.
        /// </summary>
        private void LoadSearchResult(DataGridView dg)
        {
            bool bShowStatus = false;

            dg.DataSource = null;
            dg.Rows.Clear();
            dg.Columns.Clear();
            dg.Refresh();

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                // Only cash sales switch the layout: it shows the terminal (S_ID) and a "Close
                // Date" header, and hides the document number and gross amount.
                if (pCurPosition == btnTxn_Sales.Tag.ToString() && rbtnSales_Cash.Checked) bShowStatus = true;

                string sSQL = "";

                sSQL = "SELECT * FROM TMP_EXPORT_ACCT WHERE S_MODULE = '" + sModule + "' ORDER BY S_DATE, S_STORE_FROM, S_ID ";

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    cmd.CommandType = CommandType.Text;
                    using (FbDataAdapter adapt = new FbDataAdapter(cmd))
                    {
                        using (DataTable table = new DataTable())
                        {
                            adapt.Fill(table);
                            
                            if (dg.ColumnCount == 0)
                            {
                                dg.AutoGenerateColumns = false;

                                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                                dg.Columns.Add(chk);
                                chk.HeaderText = "";
                                chk.Name = "SEL";
                                chk.DataPropertyName = "SEL";
                                chk.Width = 40;
                                // Raising ColumnCount from 1 to 9 appends eight default text
                                // columns at indexes 1 to 8, which are configured below.
                                dg.ColumnCount = 9;

                                dg.Columns[1].Name = "S_STORE_FROM";
                                dg.Columns[1].HeaderText = "Store";
                                dg.Columns[1].DataPropertyName = "S_STORE_FROM";
                                dg.Columns[1].Width = 90;
                                dg.Columns[1].ReadOnly = true;
                                dg.Columns[1].Visible = true;

                                dg.Columns[2].Name = "S_ID";
                                dg.Columns[2].HeaderText = "Terminal";
                                dg.Columns[2].DataPropertyName = "S_ID";
                                dg.Columns[2].Width = 100;
                                dg.Columns[2].ReadOnly = true;
                                dg.Columns[2].Visible = bShowStatus;

                                dg.Columns[3].Name = "S_REFNO";
                                dg.Columns[3].HeaderText = "Doc. No";
                                dg.Columns[3].DataPropertyName = "S_REFNO";
                                dg.Columns[3].Width = 150;
                                dg.Columns[3].ReadOnly = true;
                                // Document number and terminal are shown in turn: exactly one of
                                // them is visible.
                                dg.Columns[3].Visible = !bShowStatus;

                                dg.Columns[4].Name = "S_DATE";
                                dg.Columns[4].HeaderText = bShowStatus ? "Close Date" : "Doc. Date";
                                dg.Columns[4].DataPropertyName = "S_DATE";
                                dg.Columns[4].Width = 90;
                                dg.Columns[4].ReadOnly = true;
                                dg.Columns[4].Visible = true;
                                dg.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                                dg.Columns[5].Name = "S_TOTAL";
                                dg.Columns[5].HeaderText = "Gross Amt";
                                dg.Columns[5].DataPropertyName = "S_TOTAL";
                                dg.Columns[5].Width = 90;
                                dg.Columns[5].ReadOnly = true;
                                dg.Columns[5].Visible = !bShowStatus;
                                dg.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dg.Columns[5].DefaultCellStyle.Format = pFormat_Acct;

                                dg.Columns[6].Name = "S_TAXAMT";
                                dg.Columns[6].HeaderText = "Tax Amt";
                                dg.Columns[6].DataPropertyName = "S_TAXAMT";
                                dg.Columns[6].Width = 90;
                                dg.Columns[6].ReadOnly = true;
                                dg.Columns[6].Visible = true;
                                dg.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dg.Columns[6].DefaultCellStyle.Format = pFormat_Acct;

                                dg.Columns[7].Name = "S_NETTOTAL";
                                dg.Columns[7].HeaderText = "Net Amt";
                                dg.Columns[7].DataPropertyName = "S_NETTOTAL";
                                dg.Columns[7].Width = 90;
                                dg.Columns[7].ReadOnly = true;
                                dg.Columns[7].Visible = true;
                                dg.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dg.Columns[7].DefaultCellStyle.Format = pFormat_Acct;

                                dg.Columns[8].Name = "S_CODE";
                                dg.Columns[8].HeaderText = "S_CODE";
                                dg.Columns[8].DataPropertyName = "S_CODE";
                                dg.Columns[8].Width = 10;
                                dg.Columns[8].ReadOnly = true;
                                // S_CODE is bound but hidden, so the customer, supplier,
                                // destination store or default debtor code stays in each row.
                                dg.Columns[8].Visible = false;
                            }
                            dg.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // AllowUserToAddRows is false, so this count equals the number of staged records.
            lblTotalRec.Text = "Total " + dg.Rows.Count.ToString() + " Records";
        }

        /// <summary>
        /// AR version of LoadSearchResult: it reads this module's TMP_EXPORT_ACCT rows into a
        /// seven-column layout that starts with the checkbox column.
        /// </summary>
        private void LoadARSearchResult(DataGridView dg)
        {
            dg.DataSource = null;
            dg.Rows.Clear();
            dg.Columns.Clear();
            dg.Refresh();

            try
            {
                if (Shared.FireBird_AR_con.State == ConnectionState.Closed) Shared.FireBird_AR_con.Open();
                string sSQL = "";

                sSQL = "SELECT * FROM TMP_EXPORT_ACCT WHERE S_MODULE = '" + sModule + "' ORDER BY S_DATE, S_STORE_FROM, S_ID ";

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    cmd.CommandType = CommandType.Text;
                    using (FbDataAdapter adapt = new FbDataAdapter(cmd))
                    {
                        using (DataTable table = new DataTable())
                        {
                            adapt.Fill(table);

                            if (dg.ColumnCount == 0)
                            {
                                dg.AutoGenerateColumns = false;

                                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                                dg.Columns.Add(chk);
                                chk.HeaderText = "";
                                chk.Name = "SEL";
                                chk.DataPropertyName = "SEL";
                                chk.Width = 40;
                                dg.ColumnCount = 7;

                                // btnAR_Search_Click stores TD_DOCNO in S_ID, so S_ID appears here
                                // under a document-number header.
                                dg.Columns[1].Name = "S_ID";
                                dg.Columns[1].HeaderText = "Doc.No";
                                dg.Columns[1].DataPropertyName = "S_ID";
                                dg.Columns[1].Width = 150;
                                dg.Columns[1].ReadOnly = true;
                                dg.Columns[1].Visible = true;

                                dg.Columns[2].Name = "S_DATE";
                                dg.Columns[2].HeaderText = "Doc. Date";
                                dg.Columns[2].DataPropertyName = "S_DATE";
                                dg.Columns[2].Width = 90;
                                dg.Columns[2].ReadOnly = true;
                                dg.Columns[2].Visible = true;
                                dg.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                                dg.Columns[3].Name = "S_REFNO";
                                dg.Columns[3].HeaderText = "Ref.No";
                                dg.Columns[3].DataPropertyName = "S_REFNO";
                                dg.Columns[3].Width = 180;
                                dg.Columns[3].ReadOnly = true;
                                dg.Columns[3].Visible = true;

                                dg.Columns[4].Name = "S_TOTAL";
                                dg.Columns[4].HeaderText = "Total";
                                dg.Columns[4].DataPropertyName = "S_TOTAL";
                                dg.Columns[4].Width = 90;
                                dg.Columns[4].ReadOnly = true;
                                dg.Columns[4].Visible = true;
                                dg.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dg.Columns[4].DefaultCellStyle.Format = pFormat_Acct;

                                dg.Columns[5].Name = "S_BALANCE";
                                dg.Columns[5].HeaderText = "Balance";
                                dg.Columns[5].DataPropertyName = "S_BALANCE";
                                dg.Columns[5].Width = 90;
                                dg.Columns[5].ReadOnly = true;
                                // Balance is visible only for payments; the visibility is fixed
                                // when the columns are rebuilt on each search.
                                dg.Columns[5].Visible = rbtnAR_Payment.Checked;
                                dg.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dg.Columns[5].DefaultCellStyle.Format = pFormat_Acct;

                                dg.Columns[6].Name = "S_CODE";
                                dg.Columns[6].HeaderText = "S_CODE";
                                dg.Columns[6].DataPropertyName = "S_CODE";
                                dg.Columns[6].Width = 10;
                                dg.Columns[6].ReadOnly = true;
                                dg.Columns[6].Visible = false;

                            }
                            dg.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            lblTotalRec.Text = "Total " + dg.Rows.Count.ToString() + " Records";
        }

        /// <summary>
        /// Sets column 0 of every row, which LoadSearchResult made a checkbox column. With no rows
        /// loaded the loop does nothing.
        /// </summary>
        private void chkSales_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgSales.Rows)
            {
                ((DataGridViewCheckBoxCell)dr.Cells[0]).Value = chkSales_SelectAll.Checked;
            }
        }

        /// <summary>
        /// Records the Sales tag, checks Cash Sales and calls its handler directly. The direct call
        /// matters because CheckedChanged does not fire when Cash Sales is already checked, and
        /// sModule and the store list must still be reset. If Cash Sales was not checked, the
        /// handler runs twice.
        /// </summary>
        private void btnTxn_Sales_Click(object sender, EventArgs e)
        {
            pCurPosition = btnTxn_Sales.Tag.ToString();
            chkDefaultAcctDB.Enabled = true;

            CheckButtonClick(sender, e);
            rbtnSales_Cash.Checked = true;
            rbtnSales_Cash_CheckedChanged(sender, e);
            // Restored after Initialise_Sales. If the value changes,
            // chkDefaultAcctDB_CheckedChanged runs and resets the store filters to match the
            // restored mode.
            chkDefaultAcctDB.Checked = IniFiles.ReadValue("GENERAL", "DEFAULT_DB_USE", Shared.pAcctIniPath ,"1")=="1" ? true : false;
            RemoveSalesPanel();
            tabSubTransaction.TabPages.Add(tabSales);
        }

        /// <summary>
        /// Clears the Sales and Purchase grids because their rows were staged under the other
        /// credential mode. Unchecking forces and locks the store filters, since per-store export
        /// needs a store name. The AR grid is left as it is.
        /// </summary>
        private void chkDefaultAcctDB_CheckedChanged(object sender, EventArgs e)
        {
            dgSales.DataSource = null;
            dgSales.Refresh();
            dgPurchase.DataSource = null;
            dgPurchase.Refresh();

            if (chkDefaultAcctDB.Checked)
            {
                chkSales_Store.Enabled = true;
                chkSales_Store.Checked = false;
                chkPurchase_Store.Enabled = true;
                chkPurchase_Store.Checked = false;
            }
            else
            {
                chkSales_Store.Enabled = false;
                chkSales_Store.Checked = true;
                chkPurchase_Store.Enabled = false;
                chkPurchase_Store.Checked = true;
            }
        }

        /// <summary>
        /// Same sequence as btnTxn_Sales_Click, with Purchase Invoice as the starting option.
        /// </summary>
        private void btnTxn_Purchase_Click(object sender, EventArgs e)
        {
            pCurPosition = btnTxn_Purchase.Tag.ToString();
            chkDefaultAcctDB.Enabled = true;

            CheckButtonClick(sender, e);
            rbtnPurchase_Invoice.Checked = true;
            rbtnPurchase_Invoice_CheckedChanged(sender, e);
            chkDefaultAcctDB.Checked = IniFiles.ReadValue("GENERAL", "DEFAULT_DB_USE", Shared.pAcctIniPath, "1") == "1" ? true : false;
            RemoveSalesPanel();

            tabSubTransaction.TabPages.Add(tabPurchase);
        }

        /// <summary>
        /// Purchase invoices use module PH_PI and stores with RECEIV jobs; like the sales radios,
        /// this also runs when the button is unchecked.
        /// </summary>
        private void rbtnPurchase_Invoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnPurchase_Invoice.Checked) sModule = "PH_PI";
            Initialise_Purchase("RECEIV");
        }

        private void rbtnPurchase_Return_CheckedChanged(object sender, EventArgs e)
        {
            // Returns use module PH_SC and stores with RETURN jobs.
            if (rbtnPurchase_Return.Checked) sModule = "PH_SC";
            Initialise_Purchase("RETURN");
        }

        private void rbtnPurchase_Transfer_CheckedChanged(object sender, EventArgs e)
        {
            // Transfers out are staged under GL_JE and use stores with TRNOUT jobs.
            if (rbtnPurchase_Transfer.Checked) sModule = "GL_JE";
            Initialise_Purchase("TRNOUT");
        }

        /// <summary>
        /// Same behaviour as chkSales_Store_CheckedChanged, for the Purchase store combo.
        /// </summary>
        private void chkPurchase_Store_CheckedChanged(object sender, EventArgs e)
        {
            cbPurchase_Store.Enabled = chkPurchase_Store.Checked;
            if (chkPurchase_Store.Checked)
            {
                if (cbPurchase_Store.Items.Count > 0) cbPurchase_Store.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same delete, insert and bind sequence as btnSales_Search_Click for purchase documents.
        /// The filters are built once and appended to whichever INSERT ... SELECT the checked
        /// option picks. Cost totals fill S_TOTAL and S_NETTOTAL instead of selling totals.
        /// </summary>
        private void btnPurchase_Search_Click(object sender, EventArgs e)
        {
            chkPurchase_SelectAll.Checked = false;

            String sStore = "";
            String sDocDate = "";
            String sRefNo = "";
            String sSQL = "";
            string sAcctType = Shared.GetAcctType();
            string sExMethodInventory = IniFiles.ReadValue("GENERAL", "EXPORT_METHOD_INVENTORY", Shared.pAcctIniPath, "1");
            string sGSTDate = IniFiles.ReadValue("GENERAL", "GST_DATE", Shared.pAcctIniPath, DateTime.Today.ToString("yyyy/MM/dd"));

            if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

            sSQL = "DELETE FROM TMP_EXPORT_ACCT WHERE S_MODULE = '" + sModule + "' ";
            FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
            cmd.ExecuteNonQuery();

            if (chkPurchase_Store.Checked)
            {
                sStore = " AND S_STORE_FROM >= '" + cbPurchase_Store.Text.Trim() + "' AND S_STORE_FROM <= '" + cbPurchase_Store.Text.Trim() + "' ";
            }

            if (chkPurchase_DocDate.Checked)
            {
                sDocDate = " AND S_DATE >= '" + dtpPurchase_1.Value.ToString("yyyy/MM/dd") + "' AND S_DATE <= '" + dtpPurchase_2.Value.ToString("yyyy/MM/dd") + "' ";
            }

            if (chkPurchase_RefNo.Checked)
            {
                // The reference range uses parameters, which are added below only when this clause
                // is in the final SQL.
                sRefNo = " AND S_REFNO >= @RefNo1 AND S_REFNO <= @RefNo2 ";
            }

            if (rbtnPurchase_Invoice.Checked)
            {
                // Purchase invoices are ledger rows of document type 'R'; the supplier becomes
                // S_CODE.
                sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CODE, S_ROUNDING, S_MODULE) " +
                    "SELECT S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_COSTTOTAL, S_COSTNETTTL, S_EXPORT_ACCT, S_SUPPLIER, S_ROUND_ADJ, '" + sModule + "' FROM STK_MLEDGER " +
                    "WHERE S_DOCUMENT = 'R' " +
                    "AND S_STATUS = 'P' " +
                    "AND S_EXPORT_ACCT = 'F' " +
                    "AND S_DATE >= '" + sGSTDate + "' " +
                    "AND S_QTY >= 0 " +
                    "AND S_STORE_FROM IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'RECEIV'  AND POSITION ('M', P_STATUS) > 0) " + sStore + sDocDate + sRefNo;
            }
            else if (rbtnPurchase_Return.Checked)
            {
                // Returns are document type 'E', with the rounding adjustment stored with its sign
                // reversed.
                sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CODE, S_ROUNDING, S_MODULE) " +
                    "SELECT S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_COSTTOTAL, S_COSTNETTTL, S_EXPORT_ACCT, S_SUPPLIER, -S_ROUND_ADJ, '" + sModule + "' FROM STK_MLEDGER " +
                    "WHERE S_DOCUMENT = 'E' " +
                    "AND S_STATUS = 'P' " +
                    "AND S_EXPORT_ACCT = 'F' " +
                    "AND S_DATE >= '" + sGSTDate + "' " +
                    "AND S_QTY >= 0 " +
                    "AND S_STORE_FROM IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'RETURN'  AND POSITION ('M', P_STATUS) > 0) " + sStore + sDocDate + sRefNo;
            }
            else if (rbtnPurchase_Transfer.Checked)
            {
                // Transfers out are document type 'O'; the destination store, not a supplier, is
                // stored in S_CODE.
                sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CODE, S_ROUNDING, S_MODULE) " +
                    "SELECT S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_COSTTOTAL, S_COSTNETTTL, S_EXPORT_ACCT, S_STORE_TO, S_ROUND_ADJ, '" + sModule + "' FROM STK_MLEDGER " +
                    "WHERE S_DOCUMENT = 'O' " +
                    "AND S_STATUS = 'P' " +
                    "AND S_EXPORT_ACCT = 'F' " +
                    "AND S_DATE >= '" + sGSTDate + "' " +
                    "AND S_QTY >= 0 " +
                    "AND S_STORE_FROM IN (SELECT P_STORE FROM ACC_STATION_JOB  WHERE P_FILE = 'TRNOUT'  AND POSITION ('M', P_STATUS) > 0) " + sStore + sDocDate + sRefNo;
            }
            cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
            // The Contains check makes sure the parameters are added only when the query actually
            // has the placeholders.
            if (chkPurchase_RefNo.Checked && sSQL.Contains("@RefNo1"))
            {
                cmd.Parameters.AddWithValue("@RefNo1", txtPurchase_RefNo_1.Text.Trim());
                cmd.Parameters.AddWithValue("@RefNo2", txtPurchase_RefNo_2.Text.Trim());
            }
            cmd.ExecuteNonQuery();
            LoadSearchResult(dgPurchase);            
        }

        /// <summary>
        /// Same as the Sales Select All, applied to dgPurchase.
        /// </summary>
        private void chkPurchase_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgPurchase.Rows)
            {
                ((DataGridViewCheckBoxCell)dr.Cells[0]).Value = chkPurchase_SelectAll.Checked;
            }
        }

        /// <summary>
        /// Records the AR tag and starts from Invoice, calling its handler directly in case Invoice
        /// was already checked. Initialise_AR then forces default-database mode, so the saved
        /// DEFAULT_DB_USE choice is not read here.
        /// </summary>
        private void btnTxn_AR_Click(object sender, EventArgs e)
        {
            pCurPosition = btnTxn_AR.Tag.ToString();
            CheckButtonClick(sender, e);
            rbtnAR_Invoice.Checked = true;
            rbtnAR_Invoice_CheckedChanged(sender, e);
            Initialise_AR();
            RemoveSalesPanel();
            tabSubTransaction.TabPages.Add(tabAR);
        }

        /// <summary>
        /// The AR option handlers only set sModule; the grid keeps its previous rows until the next
        /// search.
        /// </summary>
        private void rbtnAR_Invoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAR_Invoice.Checked) sModule = "AR_IV";
        }

        /// <summary>
        /// The customer filter is applied only while this box is checked.
        /// </summary>
        private void chkAR_Customer_CheckedChanged(object sender, EventArgs e)
        {
            cbAR_Customer.Enabled = chkAR_Customer.Checked;
        }

        /// <summary>
        /// The purchase date range is applied only while this box is checked.
        /// </summary>
        private void chkPurchase_DocDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpPurchase_1.Enabled = chkPurchase_DocDate.Checked;
            dtpPurchase_2.Enabled = chkPurchase_DocDate.Checked;
        }

        /// <summary>
        /// The AR date range is applied only while this box is checked.
        /// </summary>
        private void chkAR_DocDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpAR_1.Enabled = chkAR_DocDate.Checked;
            dtpAR_2.Enabled = chkAR_DocDate.Checked;
        }

        private void rbtnAR_DN_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAR_DN.Checked) sModule = "AR_DN";
        }

        private void rbtnAR_CN_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAR_CN.Checked) sModule = "AR_CN";
        }

        private void rbtnAR_Payment_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAR_Payment.Checked) sModule = "AR_PM";
        }

        /// <summary>
        /// Same as the Sales Select All, applied to dgAR.
        /// </summary>
        private void chkAR_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgAR.Rows)
            {
                ((DataGridViewCheckBoxCell)dr.Cells[0]).Value = chkAR_SelectAll.Checked;
            }
        }

        /// <summary>
        /// Clears this module's staged rows, reads matching AR_TRANS rows through FireBird_AR_con
        /// and writes each one into TMP_EXPORT_ACCT through FireBird_CougStk_con. Source and target
        /// use different connection objects, so rows are copied one at a time in code instead of
        /// with a single INSERT ... SELECT. It then binds the staged rows with LoadARSearchResult.
        /// </summary>
        private void btnAR_Search_Click(object sender, EventArgs e)
        {
            chkAR_SelectAll.Checked = false;

            String sCustomer = "";
            String sDocDate = "";
            String sTD_TransNo = "";
            String sDocNo = "";
            String sSQL = "";
            string sExMethodInventory = IniFiles.ReadValue("GENERAL", "EXPORT_METHOD_INVENTORY", Shared.pAcctIniPath, "1");
            string sGSTDate = IniFiles.ReadValue("GENERAL", "GST_DATE", Shared.pAcctIniPath, DateTime.Today.ToString("yyyy/MM/dd"));
            string s_ID = "";
            string s_STORE = "";
            string s_REFNO = "";
            string s_DATE = "";
            string s_TAXAMT = "";
            string s_TOTAL = "";
            string s_NETTOTAL = "";
            string s_EXPORT_ACCT = "";
            string s_CUSTOMER = "";
            string s_BALANCE = "";
            string sType = "";

            if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
            if (Shared.FireBird_AR_con.State == ConnectionState.Closed) Shared.FireBird_AR_con.Open();

            sSQL = "DELETE FROM TMP_EXPORT_ACCT WHERE S_MODULE = '" + sModule + "' ";
            FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
            cmd.ExecuteNonQuery();

            // The customer code comes from Shared.GetComboValue and is passed as a parameter,
            // which is added only when this clause is used.
            if (chkAR_Customer.Checked)
            {
                sCustomer = " AND TD_CUSTID = @CustID";
            }

            if (chkAR_DocDate.Checked)
            {
                sDocDate = " AND TD_DATE >= '" + dtpAR_1.Value.ToString("yyyy/MM/dd") + "' AND TD_DATE <= '" + dtpAR_2.Value.ToString("yyyy/MM/dd") + "' ";
            }

            // These extra filters apply only when EXPORT_METHOD_INVENTORY is "1". Invoices get
            // none; credit notes keep only TD_TRANSNO 0; debit notes and payments exclude document
            // numbers linked in AR_LINK as 'OR/' masters.
            if (sExMethodInventory == "1")
            {
                if (sModule == "AR_IV")
                {
                }
                else if (sModule == "AR_CN")
                {
                    sTD_TransNo = " AND TD_TRANSNO = 0 ";
                }
                else 
                {
                    sDocNo = " AND TD_DOCNO NOT IN  (SELECT LK_MASDOC   FROM AR_LINK, AR_TRANS   WHERE LK_MASTYPE = 'OR/'   AND LK_TYPE = TD_TYPE   AND LK_DOCNO = TD_DOCNO   AND LK_REFERENCE = TD_REFERENCE   AND TD_TRANSNO > 0) ";
                }
            }

            // The TD_TYPE prefix comes from the checked option. With none checked, sType stays
            // empty and the query looks for an empty type.
            if (rbtnAR_Invoice.Checked) sType = "INV/";
            else if (rbtnAR_DN.Checked) sType = "DN/";
            else if (rbtnAR_CN.Checked) sType = "CN/";
            else if (rbtnAR_Payment.Checked) sType = "OR/";
                       
            sSQL = "SELECT TD_DOCNO, TD_STORE, TD_REFERENCE, TD_DATE, TD_TAX_AMT, TD_TOTAL, TD_NETTOTAL, TD_EXPORT_ACCT, TD_CUSTID, TD_BALANCE FROM AR_TRANS " +
                   "WHERE TD_TYPE = '" + sType + "' " +
                   "AND TD_EXPORT_ACCT = 'F' " +
                   "AND TD_DATE >= '" + sGSTDate + "' " + 
                   sCustomer + sDocDate + sTD_TransNo + sDocNo;

            using (FbCommand _cmd = new FbCommand(sSQL, Shared.FireBird_AR_con))
            {
                if (chkAR_Customer.Checked) _cmd.Parameters.AddWithValue("@CustID", Shared.GetComboValue(cbAR_Customer));
                using (FbDataReader dr = _cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        s_ID = Shared.NullToString(dr.GetValue(0)).ToString().Trim();
                        s_STORE = Shared.NullToString(dr.GetValue(1)).ToString().Trim();
                        s_REFNO = Shared.NullToString(dr.GetValue(2)).ToString().Trim();
                        s_DATE = Shared.NullToString(dr.GetValue(3)).ToString().Trim();
                        s_TAXAMT = Shared.NullToString(dr.GetValue(4)).ToString().Trim();
                        s_TOTAL = Shared.NullToString(dr.GetValue(5)).ToString().Trim();
                        s_NETTOTAL = Shared.NullToString(dr.GetValue(6)).ToString().Trim();
                        s_EXPORT_ACCT = Shared.NullToString(dr.GetValue(7)).ToString().Trim();
                        s_CUSTOMER = Shared.NullToString(dr.GetValue(8)).ToString().Trim();
                        s_BALANCE = Shared.NullToString(dr.GetValue(9)).ToString().Trim();

                        // References longer than 30 characters are cut, so a 35-character
                        // reference keeps its first 30 characters.
                        if (s_REFNO.Length > 30) s_REFNO = s_REFNO.Substring(0, 30);
                        // The date is parsed with the current culture and rewritten as yyyy/MM/dd,
                        // like the other date strings. A null date becomes an empty string, and
                        // DateTime.Parse then throws; nothing in this method catches it.
                        s_DATE = DateTime.Parse(s_DATE).ToString("yyyy/MM/dd");

                        // Every value is bound as a parameter, including the module key and the AR
                        // balance, which is shown only in the payment layout.
                        sSQL = "INSERT INTO TMP_EXPORT_ACCT (S_ID, S_STORE_FROM, S_REFNO, S_DATE, S_TAXAMT, S_TOTAL, S_NETTOTAL, S_EXPORT_ACCT, S_CODE, S_MODULE, S_BALANCE) " +
                            "VALUES (@ID, @Store, @RefNo, @Date, @TaxAmt, @Total, @NetTotal, @ExportAcct, @Code, @Module, @Balance)";
                        cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                        cmd.Parameters.AddWithValue("@ID", s_ID);
                        cmd.Parameters.AddWithValue("@Store", s_STORE);
                        cmd.Parameters.AddWithValue("@RefNo", s_REFNO);
                        cmd.Parameters.AddWithValue("@Date", s_DATE);
                        cmd.Parameters.AddWithValue("@TaxAmt", s_TAXAMT);
                        cmd.Parameters.AddWithValue("@Total", s_TOTAL);
                        cmd.Parameters.AddWithValue("@NetTotal", s_NETTOTAL);
                        cmd.Parameters.AddWithValue("@ExportAcct", s_EXPORT_ACCT);
                        cmd.Parameters.AddWithValue("@Code", s_CUSTOMER);
                        cmd.Parameters.AddWithValue("@Module", sModule);
                        cmd.Parameters.AddWithValue("@Balance", s_BALANCE);
                        cmd.ExecuteNonQuery();
                    }
                    dr.Close();
                }
            }

            // Binds the staged rows even when no AR transactions matched.
            LoadARSearchResult(dgAR);
        }

        /// <summary>
        /// Guards every export: it returns false and warns when the grid has no rows, otherwise it
        /// returns true.
        /// </summary>
        private bool CheckRecExist(DataGridView dg)
        {
            if (dg.Rows.Count == 0)
            {
                MessageBox.Show("No record to export !", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
