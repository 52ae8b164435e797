using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    // LocalCurrency UserControl
    public class UCLocalCurrency : XtraUserControl
    {
        // <summary>
        // Table for Currency Rate
        // </summary>
        private DataTable myDtblCurrency;

        // <summary>
        // The Private variable kind of Rate
        // </summary>
        private bool myIsBankBuyRate;

        // <summary>
        // The Private variable presenting DBSetting
        // </summary>
        private DBSetting myDBSetting;

        // <summary>
        // Counter on change count
        // </summary>
        private int myCounter = 0;

        // <summary>
        // Change count object
        // </summary>
        private ChangeCount myChangeCount;

        // <summary>
        // Local Currency object
        // </summary>
        private LocalCurrency myLocalCurrency;

        // <summary>
        // Save the currency setting
        // </summary>
        private bool myIsSaveSetting = true;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencySymbol;
        private DevExpress.XtraGrid.GridControl grdLocalCurrency;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLocalCurrency;

        // <summary>
        // Constructor 
        // </summary>
        public UCLocalCurrency()
        {
            InitializeComponent();
            myIsSaveSetting = true;
            // Initialize data table
            myDtblCurrency = new DataTable();
        }

        // <summary>
        // Initialize the LocalCurrency UserControl
        // </summary>
        // <param name="dbSetting">DBSetting</param>
        // <param name="IsBankBuyRate">Flag that presents kind of data</param>
        public void Initialize(DBSetting dbSetting, bool IsBankBuyRate)
        {
            // Set DBSetting
            this.myDBSetting = dbSetting;

            // Set Rate Flag
            this.myIsBankBuyRate = IsBankBuyRate;

            // Create LocalCurrency object
            myLocalCurrency = LocalCurrency.Create(myDBSetting);

            // variable to store user's setting
            DataTable dtblTemp = null;

            // Create ChangeCount object
            myChangeCount = ChangeCount.Create(myDBSetting);

            // The rate column's FieldName decides which column the grid edits and binds to. It
            // must match the column that ReadableText and ReadableTextArray read for the same
            // flag.
            if (IsBankBuyRate)
            {         
                // Set grid column currency rate as BankBuyRate
                gridColumnCurrencyRate.FieldName = "BankBuyRate";

                // Load user's setting
                BankBuyRate oBankBuyRate = null;
                // Any failure here is swallowed, whether the file is missing, unreadable or holds
                // another type for the cast. dtblTemp then stays null and no saved entries are
                // passed on.
                try
                {
                    oBankBuyRate = (BankBuyRate)PersistenceUtil.LoadUserSetting("BankBuyRate.setting");
                }
                catch (Exception)
                {
                    // Ignore the error. BankBuyRate is not saved to user setting
                }
                if (oBankBuyRate != null)
                {
                    dtblTemp = oBankBuyRate.dtblBankBuyRate;
                }
            }
            else 
            {          
                // Set grid column currency rate as BankSellRate
                gridColumnCurrencyRate.FieldName = "BankSellRate";
                
                // Load user's setting
                BankSellRate oBankSellRate = null;
                try
                {
                    // The file name and the cast type must stay paired with the ones SaveSetting
                    // writes for the same flag.
                    oBankSellRate = (BankSellRate)PersistenceUtil.LoadUserSetting("BankSellRate.setting");
                }
                catch (Exception)
                {
                    // Ignore the error. BankSellRate is not saved to user setting
                }
                if (oBankSellRate != null)
                {
                    dtblTemp = oBankSellRate.dtblBankSellRate;
                }
            }
            // Get transaction change count
            myCounter = myChangeCount.GetCurrencyChangeCount();

            // Get currency rate
            try
            {
                this.myDtblCurrency = myLocalCurrency.GetCurrencyRate(IsBankBuyRate, dtblTemp);
            }
            catch (DataAccessException exp)
            {
                // On failure the grid stays unbound and InitializeFormControls is skipped.
                // myDtblCurrency stays the empty table from the constructor, so both readable
                // texts come back empty.
                AppMessage.ShowErrorMessage(exp.Message);
                return;
            }

            // Set datasource to grid
            grdLocalCurrency.DataSource = myDtblCurrency;

            // Initialize form control
            InitializeFormControls();
        }
        
        // <summary>
        // Table for Currency Rate
        // </summary>
        public DataTable dtblCurrency
        {
            get { return myDtblCurrency; }
        }

        // <summary>
        // Counter on Change Count
        // </summary>
        public int Counter
        {
            get { return this.myCounter; }
        }


        // <summary>
        // To enable the setting can be saved during closing
        // </summary>
        public bool IsSaveSetting
        {
            get { return this.myIsSaveSetting; }
            set { this.myIsSaveSetting = value; }
        }

        // <summary>
        // To get the readable text
        // </summary>
        public string ReadableText
        {
            get
            {
                // Initialize variable
                string text = string.Empty;

                // Looping the data table
                for (int i = 0; i < myDtblCurrency.Rows.Count; i++)
                {
                    // Get currency list, start counter from one bcoz start counting from one
                    text = text + " (" + (i + 1) + ") Currency Code: " + myDtblCurrency.Rows[i]["CurrencyCode"].ToString()
                            + " Rate: ";

                    // Decide value will be bank sells or bank buys
                    if (myIsBankBuyRate == true)
                    {
                        text = text + myDtblCurrency.Rows[i]["BankBuyRate"].ToString();
                    }
                    else
                    {
                        text = text + myDtblCurrency.Rows[i]["BankSellRate"].ToString();
                    }
                }
                
                return text;
            }
        }

        // <summary>
        // To get the readable text
        // </summary>
        public string[] ReadableTextArray
        {
            get
            {
                ArrayList list = new ArrayList();
                for (int i = 0; i < myDtblCurrency.Rows.Count; i++)
                {
                    string text = " (" + (i + 1) + ") Currency Code: " + myDtblCurrency.Rows[i]["CurrencyCode"].ToString()
                            + " Rate: ";
                    if (myIsBankBuyRate == true)
                    {
                        // Unlike ReadableText, each rate here is rounded through the decimal
                        // setting before it is appended.
                        text += ((TelroNex.Settings.BaseDecimalSetting)
                            DecimalSetting.GetOrCreate(myDBSetting))
                            .RoundCurrencyRate(myDtblCurrency.Rows[i]["BankBuyRate"].ToString());
                    }
                    else
                    {
                        text += ((TelroNex.Settings.BaseDecimalSetting)
                            DecimalSetting.GetOrCreate(myDBSetting))
                            .RoundCurrencyRate(myDtblCurrency.Rows[i]["BankSellRate"].ToString());
                    }
                    list.Add(text);
                }
                // ToArray with the String type builds a real string[], so the "as" cast does not
                // yield null.
                return list.ToArray(Type.GetType("System.String"))  as string[];
            }
        }

        // <summary>
        // To initialize form control
        // </summary>
        private void InitializeFormControls()
        {
            // Create a FormControlUtil object to initialize form control (CurrencyExchangeRate)
            FormControlUtil formControl = new FormControlUtil(myDBSetting, false);
            // Both rate names map to the CurrencyRate format because the single rate column may be
            // bound to either field.
            formControl.AddField("BankBuyRate", "CurrencyRate");
            formControl.AddField("BankSellRate", "CurrencyRate");
            formControl.InitControls(this);
        }

        // <summary>
        // To reset the data source of grid column
        // </summary>
        // <param name="UCLocalCurrency">User Control Currency</param>
        public void ResetDataSource(UCLocalCurrency aUC)
        {
            // The source table is copied, so edits here do not reach the other control's table.
            // The source should have the same rate kind, because the column FieldName and the
            // saved file follow this control's own flag.
            myDtblCurrency = aUC.dtblCurrency.Copy();
            // The source's count is taken over, so RefreshUC refetches only when the count moves
            // past the one the copied data was loaded with.
            myCounter = aUC.Counter;
            grdLocalCurrency.DataSource = myDtblCurrency;
        }

        // <summary>
        // To refresh the Local Currency User Control
        // </summary>
        public void RefreshUC()
        {
            // Get the latest change count
            int newCount = myChangeCount.GetCurrencyChangeCount();

            // Check whether the counter has changed
            if(myCounter != newCount)
            {
                // update the counter with newer value
                myCounter = newCount;

                // get the latest currency rate
                try
                {
                    // The current table, including unsaved edits, goes where Initialize passes the
                    // saved setting.
                    myDtblCurrency = myLocalCurrency.GetCurrencyRate(myIsBankBuyRate, myDtblCurrency);
                }
                catch (DataAccessException exp)
                {
                    AppMessage.ShowErrorMessage(exp.Message);
                    return;
                }

                // The grid is rebound because the fetch returns the table that replaces the one
                // bound before.
                grdLocalCurrency.DataSource = myDtblCurrency;
            }
        }

        // <summary>
        // Save setting to user setting file 
        // </summary>
        private void SaveSetting()
        {
            // When the flag is false, nothing is written at dispose and earlier saved entries stay
            // as they were.
            if (myIsSaveSetting == false || grdLocalCurrency.DataSource == null) return;

            // Pending edits are committed so that every row is stored in the Unchanged state.
            myDtblCurrency.AcceptChanges();

            // Ouput rate to user setting file (.setting)
            if (myIsBankBuyRate == true)
            {
                PersistenceUtil.SaveUserSetting(new BankBuyRate() { dtblBankBuyRate = myDtblCurrency }, "BankBuyRate.setting");
            }
            else
            {
                PersistenceUtil.SaveUserSetting(new BankSellRate() { dtblBankSellRate = myDtblCurrency }, "BankSellRate.setting");
            }
        }

        private void gvLocalCurrency_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Pushes the edited cell into the DataTable at once, so saving and readable text see
            // the value without the row losing focus.
            grdLocalCurrency.MainView.UpdateCurrentRow();
        }

        /// <summary>
        /// The setting is saved before components are released, and on every call whether disposing
        /// is true or false.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Save setting to user setting file
            SaveSetting();
            
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLocalCurrency));
            this.grdLocalCurrency = new DevExpress.XtraGrid.GridControl();
            this.gvLocalCurrency = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdLocalCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocalCurrency)).BeginInit();
            this.SuspendLayout();
            // 
            // grdLocalCurrency
            // 
            resources.ApplyResources(this.grdLocalCurrency, "grdLocalCurrency");
            this.grdLocalCurrency.MainView = this.gvLocalCurrency;
            this.grdLocalCurrency.Name = "grdLocalCurrency";
            this.grdLocalCurrency.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLocalCurrency});
            // 
            // gvLocalCurrency
            // 
            this.gvLocalCurrency.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCurrencyCode,
            this.gridColumnCurrencySymbol,
            this.gridColumnCurrencyRate});
            this.gvLocalCurrency.GridControl = this.grdLocalCurrency;
            this.gvLocalCurrency.Name = "gvLocalCurrency";
            this.gvLocalCurrency.OptionsView.ShowGroupPanel = false;
            this.gvLocalCurrency.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvLocalCurrency_CellValueChanged);
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            this.gridColumnCurrencyCode.OptionsColumn.AllowEdit = false;
            this.gridColumnCurrencyCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCurrencyCode.OptionsColumn.AllowMove = false;
            this.gridColumnCurrencyCode.OptionsColumn.ReadOnly = true;
            this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnCurrencyCode.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnCurrencySymbol
            // 
            resources.ApplyResources(this.gridColumnCurrencySymbol, "gridColumnCurrencySymbol");
            this.gridColumnCurrencySymbol.FieldName = "CurrencySymbol";
            this.gridColumnCurrencySymbol.Name = "gridColumnCurrencySymbol";
            this.gridColumnCurrencySymbol.OptionsColumn.AllowEdit = false;
            this.gridColumnCurrencySymbol.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnCurrencyRate
            // 
            resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
            this.gridColumnCurrencyRate.FieldName = "BankBuyRate";
            this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
            this.gridColumnCurrencyRate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCurrencyRate.OptionsColumn.AllowMove = false;
            this.gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnCurrencyRate.OptionsFilter.AllowFilter = false;
            // 
            // UCLocalCurrency
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grdLocalCurrency);
            this.Name = "UCLocalCurrency";
            ((System.ComponentModel.ISupportInitialize)(this.grdLocalCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocalCurrency)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// These are serializable holders for the saved table. Each type is cast back only from its own
    /// file name.
    /// </summary>
    [Serializable]
    class BankBuyRate
    {
        public System.Data.DataTable dtblBankBuyRate;
    }

    [Serializable]
    class BankSellRate
    {
        public System.Data.DataTable dtblBankSellRate;
    }
}
