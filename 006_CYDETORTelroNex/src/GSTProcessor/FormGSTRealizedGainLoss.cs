/*
 * Shows the rows loaded for GST realized gain or loss in a read-only grid grouped on one column
 * and sorted by account then date, and lets the user choose whether to generate the GST entry and
 * edit its absolute amount and tax-currency rate. The constructor loads the entity once, binds the
 * two text edits to the entity's header table and points the grid at its "GSTRealizedGainLoss"
 * table. Validation and generation are separate public steps. Both return at once when the
 * checkbox is cleared, and generation then reports -1. Double-clicking a row opens its source
 * document.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;

using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Authentication;
using DevExpress.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormGSTRealizedGainLoss : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private GSTRealizedGainLossCommand myCommand;
        /// <summary>
        /// Loaded once in the constructor. Its Table feeds the text edit bindings, and its values
        /// are what generation copies.
        /// </summary>
        private GSTRealizedGainLossEntity myEntity;
        /// <summary>
        /// Detail rows shown in the grid; the DataTable property exposes the same instance.
        /// </summary>
        private DataTable myDataTable;
        private UserAuthentication myUserAuthentication;
        private MouseDownHelper myMouseDownHelper;
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Lets callers ask whether validation and generation will do anything, since both skip
        /// their work when this is false.
        /// </summary>
        public bool IsGenerateGSTRealizedGainLoss
        {
            get { return chkGenerateGSTRealizedGainLoss.Checked; }
        }

        public FormGSTRealizedGainLoss(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

            myCommand = GSTRealizedGainLossCommand.Create(myDBSetting);

            // Uses this form's DBSetting. GenerateGSTOnRealizedGainLoss loads a second entity from
            // the setting its caller passes in.
            myEntity = myCommand.LoadGSTRealizedGainLoss();
            myDataTable = myEntity.DataSet.Tables["GSTRealizedGainLoss"];

            // Layout customisation is keyed on the form's Name, so renaming the form changes which
            // saved layout is used.
            new CustomizeGridLayout(myDBSetting, base.Name, gvGainLoss);

            DataBinding();
            gctrGainLoss.DataSource = myDataTable;

            // The rate label and box are shown only when the tax currency differs from the local
            // currency. When both currencies match, they stay hidden and the bound rate is not
            // offered for editing.
            lblToTaxCurrencyRate.Visible = myCommand.TaxCurrencyCode != myCommand.LocalCurrencyCode;
            txtToTaxCurrencyRate.Visible = myCommand.TaxCurrencyCode != myCommand.LocalCurrencyCode;

            InitializeFormControl();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvGainLoss);

            // The checkbox starts ticked only when rows were loaded. With 0 rows it stays false,
            // so no CheckedChanged fires, and the next line sets the panel state explicitly.
            chkGenerateGSTRealizedGainLoss.Checked = myDataTable.Rows.Count > 0;
            pnBottom.Enabled = chkGenerateGSTRealizedGainLoss.Checked;
        }

        public System.Data.DataSet DataSet
        {
            get { return myEntity.DataSet; }
        }

        public System.Data.DataTable DataTable
        {
            get { return myDataTable; }
        }

        #region DataBinding
        /// <summary>
        /// Clearing first means a second call does not try to bind EditValue twice, which Windows
        /// Forms rejects.
        /// </summary>
        private void DataBinding()
        {
            txtToTaxCurrencyRate.DataBindings.Clear();
            txtToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", myEntity.Table, "ToTaxCurrencyRate"));

            txtAbsoluteRealizedGainLossAmount.DataBindings.Clear();
            txtAbsoluteRealizedGainLossAmount.DataBindings.Add(new Binding("EditValue", myEntity.Table, "AbsoluteRealizedGainLossAmount"));
        }
        #endregion DataBinding

        #region Initialize Form Control
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);

            // Maps field names to format kinds (currency, rate, date), and InitControls then
            // applies them to this form.
            formControlUtil.AddField("OrgDR", "Currency");
            formControlUtil.AddField("OrgCR", "Currency");
            formControlUtil.AddField("DR", "Currency");
            formControlUtil.AddField("CR", "Currency");
            formControlUtil.AddField("HomeDR", "Currency");
            formControlUtil.AddField("HomeCR", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToHomeRate", "CurrencyRate");
            formControlUtil.AddField("TransDate", "Date");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate"); 
            formControlUtil.AddField("RealizedGainLossAmount", "Currency");
            formControlUtil.AddField("AbsoluteRealizedGainLossAmount", "Currency"); 
            formControlUtil.InitControls(this);

            //add group summary
            gvGainLoss.GroupSummary.Add(SummaryItemType.Sum, "HomeDR", null, Localizer.GetString(GridGroupSummaryItemStringId.SumOfHomeDR, myDecimalSetting.GetCurrencyFormatString(0)));
            // Adds per-group sums of the home debit and credit columns, captioned in the currency
            // format from the decimal setting.
            gvGainLoss.GroupSummary.Add(SummaryItemType.Sum, "HomeCR", null, Localizer.GetString(GridGroupSummaryItemStringId.SumOfHomeCR, myDecimalSetting.GetCurrencyFormatString(0)));
        }
        #endregion Initialize Form Control

        #region ValidateGSTOnRealizedGainLoss()
        /// <summary>
        /// Returns true when generation is off. Otherwise it reloads the GST setting so the account
        /// number is current, and rejects an empty account or one GL reports as abnormal, showing
        /// the same message in both cases.
        /// </summary>
        public bool ValidateGSTOnRealizedGainLoss()
        {
            if(!chkGenerateGSTRealizedGainLoss.Checked)
                return true;

            myCommand.ReloadGSTSetting();                     
            
            if (myCommand.GSTRealizedGainLossAccNo.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTRealizedGainLossStringId.ErrorMessage_MaintainGSTOnRealizedGainLossAccNo));
                return false;
            }

            // Puts the single account number into a one-column table because
            // GetAbnormalAccountRows takes rows plus a column name. Select("") returns that one
            // row.
            DataTable selectedAccount = new DataTable();
            selectedAccount.Columns.Add("AccNo", typeof(System.String));
            selectedAccount.Rows.Add(myCommand.GSTRealizedGainLossAccNo.ToString());

            DataRow[] abnormalAccountRows = GL.GL.Create(myDBSetting).GetAbnormalAccountRows(selectedAccount.Select(""), "AccNo");

            if (abnormalAccountRows != null && abnormalAccountRows.Length > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTRealizedGainLossStringId.ErrorMessage_MaintainGSTOnRealizedGainLossAccNo));
                return false;
            }

            return true;
        }
        #endregion ValidateGSTOnRealizedGainLoss()

        #region GenerateGSTOnRealizedGainLoss()
        /// <summary>
        /// Returns -1 when unchecked, otherwise whatever the command's generation returns.
        /// </summary>
        public long GenerateGSTOnRealizedGainLoss(DBSetting dbSetting)
        {
            long generatedGST = -1;

            if (!chkGenerateGSTRealizedGainLoss.Checked)
                return generatedGST;

            try
            {
                //生成GST前，须先确保单头的字段被完整更新
                txtAbsoluteRealizedGainLossAmount.BindingManager.EndCurrentEdit();

                // A fresh command and entity are built from the caller's dbSetting, and only the
                // two user-edited values are copied across. The rest of the entity comes from that
                // new load, not from this form's copy.
                GSTRealizedGainLossCommand localCommand = GSTRealizedGainLossCommand.Create(dbSetting);
                GSTRealizedGainLossEntity localGainLossEntity = localCommand.LoadGSTRealizedGainLoss();

                localGainLossEntity.AbsoluteRealizedGainLossAmount = myEntity.AbsoluteRealizedGainLossAmount;
                localGainLossEntity.ToTaxCurrencyRate = myEntity.ToTaxCurrencyRate;

                generatedGST = localCommand.GenerateGSTRealizedGainLoss(localGainLossEntity);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new exception with a localized message, and only
                // the original message text is carried over.
                throw new Exception(Localizer.GetString(FormGSTRealizedGainLossStringId.ErrorMessage_GSTOnRealizedGainLoss, ex.Message));
            }

            return generatedGST;
        }
        #endregion GenerateGSTOnRealizedGainLoss()

        #region GoToDocument()
        private void GoToDocument(string sourceType, long sourceKey)
        {
            Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }
        #endregion GoToDocument()

        #region gvGainLoss_DoubleClick()
        /// <summary>
        /// Reacts only to left-button double clicks that land in a row, and only for users with the
        /// drill-down right.
        /// </summary>
        private void gvGainLoss_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (((GridView)sender).GetGridHitInfo().InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // A row that is not a data row gives null here, so nothing opens.
                    DataRow row = gvGainLoss.GetDataRow(gvGainLoss.FocusedRowHandle);
                    if (row != null)
                    {
                        GoToDocument(row["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["SourceKey"]));
                    }
                }
            }
        }
        #endregion gvGainLoss_DoubleClick()

        /// <summary>
        /// Keeps the amount and rate panel editable only while generation is chosen.
        /// </summary>
        private void chkGenerateGSTRealizedGainLoss_CheckedChanged(object sender, EventArgs e)
        {
            pnBottom.Enabled = chkGenerateGSTRealizedGainLoss.Checked;
        }
    }
}
