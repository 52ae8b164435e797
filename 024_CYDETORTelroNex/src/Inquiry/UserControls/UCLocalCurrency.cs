/*
 * Shows a grid of currencies with one editable rate column, bound to either bank buy rates or bank
 * sell rates. Initialize loads the table saved earlier for that mode from a per-user setting file
 * and hands it to LocalCurrency.GetCurrencyRate, which builds the displayed table. It also records
 * the currency change count. RefreshUC later rebuilds the table only when that count has moved,
 * and ResetDataSource copies another control's table and count. On dispose, the edited table is
 * written back to the same setting file. Initialize must run before RefreshUC, since RefreshUC
 * uses the change counter it creates.
 */
namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Resources;
    using System.Windows.Forms;
    using Convert = System.Convert;

    public class UCLocalCurrency : XtraUserControl
    {
        private System.Data.DataTable myDtblCurrency;
        private bool myIsBankBuyRate;
        private CYDETOR.Data.DBSetting myDBSetting;
        private int myCounter;
        private CYDETOR.TelroNex.Common.ChangeCount myChangeCount;
        private CYDETOR.TelroNex.GL.LocalCurrency myLocalCurrency;
        private bool myIsSaveSetting;
        private IContainer components;
        private GridColumn gridColumnCurrencyCode;
        private GridColumn gridColumnCurrencyRate;
        private GridColumn gridColumnCurrencySymbol;
        private DevExpress.XtraGrid.GridControl grdLocalCurrency;
        private GridView gvLocalCurrency;

        public UCLocalCurrency()
        {
            this.InitializeComponent();
            // Saving is on by default, so disposing the control writes the rates unless a caller
            // turns it off first. A grid never bound (Initialize not run or stopped on a data
            // error) writes nothing.
            this.myIsSaveSetting = true;
            this.myDtblCurrency = new System.Data.DataTable();
        }

        /// <summary>
        /// Commits the edited row to the bound DataTable straight away, so ReadableText and the
        /// save on dispose see the new value without the user leaving the row.
        /// </summary>
        private void gvLocalCurrency_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.grdLocalCurrency.MainView.UpdateCurrentRow();
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, bool IsBankBuyRate)
        {
            this.myDBSetting = dbSetting;
            this.myIsBankBuyRate = IsBankBuyRate;
            this.myLocalCurrency = CYDETOR.TelroNex.GL.LocalCurrency.Create(this.myDBSetting);
            System.Data.DataTable aOldRateTable = null;
            this.myChangeCount = CYDETOR.TelroNex.Common.ChangeCount.Create(this.myDBSetting);
            // The rate column is rebound to the field for the chosen mode. Its designer default is
            // BankBuyRate.
            if (IsBankBuyRate)
            {
                this.gridColumnCurrencyRate.FieldName = "BankBuyRate";
                BankBuyRate setting = null;
                // Any load failure, including a missing file or a stored object of another type
                // failing the cast, is swallowed. aOldRateTable then stays null and
                // GetCurrencyRate gets no earlier rates.
                try
                {
                    setting = (BankBuyRate) PersistenceUtil.LoadUserSetting("BankBuyRate.setting");
                }
                catch (Exception)
                {
                }
                if (setting != null)
                {
                    aOldRateTable = setting.dtblBankBuyRate;
                }
            }
            else
            {
                this.gridColumnCurrencyRate.FieldName = "BankSellRate";
                BankSellRate rate2 = null;
                try
                {
                    rate2 = (BankSellRate) PersistenceUtil.LoadUserSetting("BankSellRate.setting");
                }
                catch (Exception)
                {
                }
                if (rate2 != null)
                {
                    aOldRateTable = rate2.dtblBankSellRate;
                }
            }
            // The count is stored before loading so that RefreshUC can tell later whether
            // currencies changed since this load.
            this.myCounter = this.myChangeCount.GetCurrencyChangeCount();
            try
            {
                // On a DataAccessException the message is shown and the method returns early. The
                // grid stays unbound and InitializeFormControls is skipped.
                this.myDtblCurrency = this.myLocalCurrency.GetCurrencyRate(IsBankBuyRate, aOldRateTable);
            }
            catch (DataAccessException exception)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(null, exception.Message);
                return;
            }
            this.grdLocalCurrency.DataSource = this.myDtblCurrency;
            this.InitializeFormControls();
        }

        private void InitializeFormControls()
        {
            // Both possible rate field names map to CurrencyRate, because the rate column carries
            // one or the other depending on the mode.
            FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
            util.AddField("BankBuyRate", "CurrencyRate");
            util.AddField("BankSellRate", "CurrencyRate");
            util.InitControls(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Runs before the components are disposed, while the grid and table are still in
            // place.
            this.SaveSetting();
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UCLocalCurrency));
            this.grdLocalCurrency = new DevExpress.XtraGrid.GridControl();
            this.gvLocalCurrency = new GridView();
            this.gridColumnCurrencyCode = new GridColumn();
            this.gridColumnCurrencySymbol = new GridColumn();
            this.gridColumnCurrencyRate = new GridColumn();
            ((System.ComponentModel.ISupportInitialize) this.grdLocalCurrency).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.gvLocalCurrency).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.grdLocalCurrency, "grdLocalCurrency");
            this.grdLocalCurrency.MainView = this.gvLocalCurrency;
            this.grdLocalCurrency.Name = "grdLocalCurrency";
            this.grdLocalCurrency.ViewCollection.AddRange(new BaseView[] { this.gvLocalCurrency });
            this.gvLocalCurrency.Columns.AddRange(new GridColumn[] { this.gridColumnCurrencyCode, this.gridColumnCurrencySymbol, this.gridColumnCurrencyRate });
            this.gvLocalCurrency.GridControl = this.grdLocalCurrency;
            this.gvLocalCurrency.Name = "gvLocalCurrency";
            this.gvLocalCurrency.OptionsView.ShowGroupPanel = false;
            this.gvLocalCurrency.CellValueChanged += new CellValueChangedEventHandler(this.gvLocalCurrency_CellValueChanged);
            manager.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            this.gridColumnCurrencyCode.OptionsColumn.AllowEdit = false;
            this.gridColumnCurrencyCode.OptionsColumn.AllowGroup = DefaultBoolean.True;
            this.gridColumnCurrencyCode.OptionsColumn.AllowMove = false;
            this.gridColumnCurrencyCode.OptionsColumn.ReadOnly = true;
            this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnCurrencyCode.OptionsFilter.AllowFilter = false;
            manager.ApplyResources(this.gridColumnCurrencySymbol, "gridColumnCurrencySymbol");
            this.gridColumnCurrencySymbol.FieldName = "CurrencySymbol";
            this.gridColumnCurrencySymbol.Name = "gridColumnCurrencySymbol";
            this.gridColumnCurrencySymbol.OptionsColumn.AllowEdit = false;
            this.gridColumnCurrencySymbol.OptionsColumn.ReadOnly = true;
            manager.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
            this.gridColumnCurrencyRate.FieldName = "BankBuyRate";
            this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
            this.gridColumnCurrencyRate.OptionsColumn.AllowGroup = DefaultBoolean.True;
            this.gridColumnCurrencyRate.OptionsColumn.AllowMove = false;
            this.gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnCurrencyRate.OptionsFilter.AllowFilter = false;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.grdLocalCurrency);
            base.Name = "UCLocalCurrency";
            ((System.ComponentModel.ISupportInitialize) this.grdLocalCurrency).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.gvLocalCurrency).EndInit();
            base.ResumeLayout(false);
        }

        public void RefreshUC()
        {
            // Reloads only when the stored count differs from the current one. For example, a
            // stored 5 against a current 6 reloads and stores 6. The counter is updated before the
            // reload, so if the reload throws, a later call with no further change will not retry.
            int currencyChangeCount = this.myChangeCount.GetCurrencyChangeCount();
            if (this.myCounter != currencyChangeCount)
            {
                this.myCounter = currencyChangeCount;
                try
                {
                    // The current table, including unsaved edits, is passed as the old table. This
                    // mirrors how Initialize passes the saved table.
                    this.myDtblCurrency = this.myLocalCurrency.GetCurrencyRate(this.myIsBankBuyRate, this.myDtblCurrency);
                }
                catch (DataAccessException exception)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(null, exception.Message);
                    return;
                }
                this.grdLocalCurrency.DataSource = this.myDtblCurrency;
            }
        }

        /// <summary>
        /// Copy gives this control its own table, so edits here leave aUC's table untouched. Taking
        /// aUC's counter means RefreshUC reloads only once the count moves past aUC's value. aUC
        /// must not be null.
        /// </summary>
        public void ResetDataSource(UCLocalCurrency aUC)
        {
            this.myDtblCurrency = aUC.dtblCurrency.Copy();
            this.myCounter = aUC.Counter;
            this.grdLocalCurrency.DataSource = this.myDtblCurrency;
        }

        private void SaveSetting()
        {
            // Saves only when saving is enabled and the grid was bound. AcceptChanges marks every
            // row unchanged before serialization. Each mode writes its own file, named as
            // Initialize reads it.
            if (this.myIsSaveSetting && this.grdLocalCurrency.DataSource != null)
            {
                this.myDtblCurrency.AcceptChanges();
                if (this.myIsBankBuyRate)
                {
                    BankBuyRate data = new BankBuyRate {
                        dtblBankBuyRate = this.myDtblCurrency
                    };
                    PersistenceUtil.SaveUserSetting(data, "BankBuyRate.setting");
                }
                else
                {
                    BankSellRate rate2 = new BankSellRate {
                        dtblBankSellRate = this.myDtblCurrency
                    };
                    PersistenceUtil.SaveUserSetting(rate2, "BankSellRate.setting");
                }
            }
        }

        /// <summary>
        /// Change count of the last load, read by ResetDataSource on another instance.
        /// </summary>
        public int Counter
        {
            get
            {
                return this.myCounter;
            }
        }

        public System.Data.DataTable dtblCurrency
        {
            get
            {
                return this.myDtblCurrency;
            }
        }

        /// <summary>
        /// Set to false before disposal to keep the rate table from being written to the setting
        /// file.
        /// </summary>
        public bool IsSaveSetting
        {
            get
            {
                return this.myIsSaveSetting;
            }
            set
            {
                this.myIsSaveSetting = value;
            }
        }

        /// <summary>
        /// Joins one entry per row, numbered from 1, with the rate's raw ToString. Two rows give "
        /// (1) Currency Code: &lt;code&gt; Rate: &lt;rate&gt; (2) Currency Code: &lt;code&gt; Rate:
        /// &lt;rate&gt;". An empty table gives an empty string.
        /// </summary>
        public string ReadableText
        {
            get
            {
                string str = string.Empty;
                for (int i = 0; i < this.myDtblCurrency.Rows.Count; i++)
                {
                    str = str + " (" + Convert.ToString(i + 1) + ") Currency Code: " + this.myDtblCurrency.Rows[i]["CurrencyCode"].ToString() + " Rate: ";
                    if (this.myIsBankBuyRate)
                    {
                        str = str + this.myDtblCurrency.Rows[i]["BankBuyRate"].ToString();
                    }
                    else
                    {
                        str = str + this.myDtblCurrency.Rows[i]["BankSellRate"].ToString();
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// Same text as ReadableText, but with one array element per row and the rate passed
        /// through the decimal setting's RoundCurrencyRate. An empty table gives an empty array.
        /// The setting is fetched with GetOrCreate on each row.
        /// </summary>
        public string[] ReadableTextArray
        {
            get
            {
                ArrayList list = new ArrayList();
                for (int i = 0; i < this.myDtblCurrency.Rows.Count; i++)
                {
                    string str = " (" + Convert.ToString(i + 1) + ") Currency Code: " + this.myDtblCurrency.Rows[i]["CurrencyCode"].ToString() + " Rate: ";
                    if (this.myIsBankBuyRate)
                    {
                        str = str + ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundCurrencyRate(this.myDtblCurrency.Rows[i]["BankBuyRate"].ToString());
                    }
                    else
                    {
                        str = str + ((CYDETOR.TelroNex.Settings.BaseDecimalSetting) CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting)).RoundCurrencyRate(this.myDtblCurrency.Rows[i]["BankSellRate"].ToString());
                    }
                    list.Add(str);
                }
                // Passing the String type makes ToArray return a string array, which the cast
                // needs.
                return (string[]) list.ToArray(Type.GetType("System.String"));
            }
        }
    }

    /// <summary>
    /// Wrapper serialized to BankBuyRate.setting. Initialize casts the loaded object back to this
    /// type.
    /// </summary>
    [Serializable]
    internal class BankBuyRate
    {
        public System.Data.DataTable dtblBankBuyRate;
    }

    /// <summary>
    /// Sell-rate counterpart of BankBuyRate, stored in BankSellRate.setting.
    /// </summary>
    [Serializable]
    internal class BankSellRate
    {
        public System.Data.DataTable dtblBankSellRate;
    }
}
