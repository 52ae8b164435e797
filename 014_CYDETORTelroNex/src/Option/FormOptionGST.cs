/*
 * Edits the tax (GST) options of one database. The form's panel of editors is loaded from the
 * database registry, validated, and written back. A change of tax reporting currency also rewrites
 * the tax currency rate on stored documents. The caller builds the form with a DBSetting, calls
 * LoadData to fill the editors once, asks IsValid (which may show error or confirm dialogs), and
 * then calls SaveData, which writes only when IsModified is true. Every editor's change event sets
 * the shared myModified flag, and the Tag of many check boxes holds the value read at load so
 * saving can tell which settings really changed. The Malaysia GST group shows only while the tax
 * currency lookup holds "MYR", and its settings are validated and saved only while it is visible.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GSTProcessor;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.LicenseControl;


namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionGST : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Database handle passed to the constructor. Every registry read, lookup build and
        /// transaction in this form starts from it.
        /// </summary>
        DBSetting myDBSetting = null;
        /// <summary>
        /// Set to true by the Modified handler and the other change handlers, and IsValid and
        /// SaveData do nothing while it is false. It is cleared at the end of the constructor and
        /// of LoadData, because filling the editors in code raises the same change events.
        /// </summary>
        bool myModified = false;
        /// <summary>
        /// Makes LoadData run LoadTaxTypeSetting only on its first call, so a later call does not
        /// overwrite edits the user has made.
        /// </summary>
        bool myLoaded = false;

        /// <summary>
        /// Tax reporting currency as stored when the form was built, or the local currency when the
        /// registry value is empty. IsValid and SaveTaxTypeSetting compare the lookup's text with
        /// it to decide whether to confirm and rewrite document rates.
        /// </summary>
        string myOriginalTaxBaseCurrencyCode;

        /// <summary>
        /// UseTaxType value read by LoadTaxTypeSetting. SaveTaxTypeSetting compares the check box
        /// with it to decide whether to bump the module update stamp.
        /// </summary>
        bool myGSTEnabled;

        /// <summary>
        /// Registration and start months as loaded, in "yyyyMM01" form. IsValid repeats its
        /// date-order checks only when the editor's month differs from these. Both stay null until
        /// LoadTaxTypeSetting runs, and the registration one stays null when partial exemption is
        /// off.
        /// </summary>
        string initGSTRegistrationDateString = null;
        string initGSTStartDateString = null;

        /// <summary>
        /// Cached module switch for GST partial exemption. When false, the registration date editor
        /// is hidden and is never validated, loaded or saved.
        /// </summary>
        bool myGSTPartialExemptionEnabled = false;

        /// <summary>
        /// Builds lookups, hides or locks editors by module licence and existing data, and sets the
        /// tax currency. The stored option values are not read here; that happens in LoadData.
        /// </summary>
        public FormOptionGST(DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;

            DBRegistry registry = DBRegistry.Create(myDBSetting);

            myOriginalTaxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            // An empty stored code falls back to the local currency from GeneralSetting, so later
            // comparisons work against a real code rather than an empty string.
            if (myOriginalTaxBaseCurrencyCode.Length == 0)
                myOriginalTaxBaseCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

            // Without the advanced currency module the tax currency lookup and its label are
            // hidden and the lookup gets no data source. The constructor still assigns it the
            // original code below, and that value still decides the Malaysia GST group's
            // visibility.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable)
            {
                labelTaxCurrencyCode.Visible = false;
                luTaxCurrencyCode.Visible = false;
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(
                    luTaxCurrencyCode.Properties, myDBSetting);
            }

            // The SR0 default lookup is built from supply tax types and the TX0 default lookup
            // from purchase tax types.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(
                luDefaultSR0TaxCode.Properties, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(
                luDefaultTX0TaxCode.Properties, myDBSetting);

            myGSTPartialExemptionEnabled = ModuleControl.GetOrCreate(myDBSetting).ModuleController.GSTPartialExemption.Enable;
            // With partial exemption off, the registration date pair is hidden. With it on, the
            // date stays editable only until partial exemption data exists.
            if (!myGSTPartialExemptionEnabled)
            {
                lblGSTRegistrationDate.Visible = false;
                dtEdtGSTRegistrationDate.Visible = false;
            }
            else
            {
                //Check if GST Partial Exemption already allocated. If no, allow update. Else read-only.
                if (GSTPartialExemptionCommand.Create(myDBSetting).IsPartialExemptionExist())
                {
                    dtEdtGSTRegistrationDate.Enabled = false;
                }
            }

            // ReadOnly GST Start Date (only during first time)
            if(GSTProcessorCommand.Create(myDBSetting).IsGSTProcessorExist())
            {
                // Once GST processor data exists the start month cannot be changed here. As a
                // result, the start-date check in IsValid never finds a difference from the loaded
                // value.
                dtEdtGSTStartDate.Enabled = false;
            }

            // Assigning the lookup raises luTaxCurrencyCode_EditValueChanged, which shows or hides
            // the Malaysia GST group and its button by comparing with "MYR" and sets myModified.
            // The reset at the end of the constructor undoes that flag.
            luTaxCurrencyCode.EditValue = myOriginalTaxBaseCurrencyCode;

            // The combo's items are replaced by the localized names of
            // ApplyMalaysiaGSTLogicOption. The selected index is what gets stored, so the item
            // order must follow the enum's order as GetEnumStrings returns it.
            cbEdtApplyMalaysiaGSTLogicOption.Properties.Items.Clear();
            cbEdtApplyMalaysiaGSTLogicOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ApplyMalaysiaGSTLogicOption)));

            myModified = false;
		}

        #region IsValid
        /// <summary>
        /// Returns false after showing the first failing check's message, or when the user declines
        /// the currency change confirmation. When nothing is modified it returns true without any
        /// checks. Checks run in a fixed order: display name, currency change, required dates,
        /// rate, then date ordering.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (IsModified)
                {
                    // With tax types on, a display name made only of spaces counts as empty.
                    if (ckEdtUseTaxType.Checked && edtTaxTypeDisplayName.Text.Trim().Length == 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_EnterText));
                        return false;
                    }

                    // A different tax currency code is confirmed here because SaveData will then
                    // recompute the tax currency rate on every row of many document tables.
                    if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable)
                    {
                        if (luTaxCurrencyCode.Text != myOriginalTaxBaseCurrencyCode)
                        {
                            if (!AppMessage.ShowConfirmMessage(
                                Localizer.GetString(OptionStringId.ConfirmMessage_ChangeTaxReportingCurrencyCode, myOriginalTaxBaseCurrencyCode,
                                luTaxCurrencyCode.Text)))
                                return false;
                        }
                    }

                    // The group is found by control name in the panel's collection, and it is
                    // visible only while the tax currency is "MYR".
                    if (this.pnlMisc.Controls["gcMalaysiaGST"].Visible)
                    {
                        if (ckEdtUseTaxType.Checked)
                        {
                            // Dates are required only when tax types are on. With them off, empty
                            // values pass and SaveTaxTypeSetting simply skips writing them.
                            if (myGSTPartialExemptionEnabled && dtEdtGSTRegistrationDate.EditValue == null)
                            {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_EnterGSTRegistrationDate));
                                return false;
                            }
                            if (dtEdtGSTStartDate.EditValue == null)
                            {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_EnterGSTStartDate));
                                return false;
                            }
                        }
                    }

                    // With tax types on and the rate panel visible, a rate that converts to zero
                    // or less is rejected. With tax types off, any rate passes and is still saved
                    // when the panel is visible.
                    if (pnlGSTRate.Visible &&
                        ckEdtUseTaxType.Checked &&
                        CYDETOR.Data.Convert.ToDecimal(edtGSTRate.EditValue) <= 0.00m)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_GSTRateGreaterThanZero));
                        return false;
                    }

                    // Both dates are reduced to the first day of their month before comparing,
                    // matching how they are stored. Example: registration June 2015 and start
                    // April 2015 give 2015-06-01 > 2015-04-01, so the error names the start date.
                    if (this.pnlMisc.Controls["gcMalaysiaGST"].Visible)
                    {
                        if (myGSTPartialExemptionEnabled && dtEdtGSTRegistrationDate.EditValue != null)
                        {
                            DateTime registrationDate = new DateTime(dtEdtGSTRegistrationDate.DateTime.Year, dtEdtGSTRegistrationDate.DateTime.Month, 1);
                            string currentGSTRegistrationDateString = registrationDate.ToString("yyyyMMdd");
                            // The ordering test runs only when the registration month was changed
                            // since loading. An unchanged registration month passes even if the
                            // start month has since moved before it.
                            if (initGSTRegistrationDateString != currentGSTRegistrationDateString)
                            {
                                DateTime startDate = new DateTime(dtEdtGSTStartDate.DateTime.Year, dtEdtGSTStartDate.DateTime.Month, 1);
                                if (registrationDate > startDate)
                                {
                                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_GSTRegistrationDateMustBeOnOrBeforeGSTStartDate,
                                        GeneralSetting.GetOrCreate(myDBSetting).FormatDate(startDate)));
                                    return false;
                                }
                            }
                        }
                        if (dtEdtGSTStartDate.EditValue != null)
                        {

                            DateTime gstStartDate = new DateTime(dtEdtGSTStartDate.DateTime.Year, dtEdtGSTStartDate.DateTime.Month, 1);
                            string currentGSTStartDateString = gstStartDate.ToString("yyyyMMdd");
                            // The start month is checked against the fiscal year's actual data
                            // start only when changed since loading. Example: loaded "20150401"
                            // and edited to March 2015 gives "20150301", which differs, so the
                            // comparison runs.
                            if (initGSTStartDateString != currentGSTStartDateString)
                            {
                                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                                if (gstStartDate < fiscalYear.ActualDataStartDate)
                                {
                                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate,
                                        GeneralSetting.GetOrCreate(myDBSetting).FormatDate(fiscalYear.ActualDataStartDate)));
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }
        }
        #endregion

        #region IsModified
        /// <summary>
        /// Reports the shared myModified flag. Change handlers set it and only the constructor and
        /// LoadData clear it, so it stays true after SaveData.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return myModified;
            }
        }
        #endregion

        #region LoadData
        /// <summary>
        /// Fills the editors on the first call only. LoadTaxTypeSetting assigns many editors whose
        /// change events set myModified, so the flag is cleared afterwards. Reversing these steps
        /// would leave the form reporting changes the user never made.
        /// </summary>
        public void LoadData()
		{
			if (!myLoaded)
			{
                LoadTaxTypeSetting();
				myLoaded = true;
				myModified= false;
			}
		}
		#endregion

		#region SaveData
		/// <summary>
		/// Writes the settings only when something changed. It does not clear myModified and does
		/// not run the checks in IsValid itself; those checks are left to IsValid.
		/// </summary>
		public void SaveData()
		{
			if (myModified)
			{
                SaveTaxTypeSetting();
			}
		}
		#endregion

		#region OptionPanel
		/// <summary>
		/// The panel holding every editor of this form, so a caller can host the options without
		/// showing the form itself.
		/// </summary>
		public Panel OptionPanel
		{
			get
			{
				return pnlMisc;	
			}
		}
		#endregion

		#region LoadTaxTypeSetting
		/// <summary>
		/// Reads each option from the registry into its editor. For most check boxes the loaded
		/// value is also kept in Tag, which SaveTaxTypeSetting casts to bool to detect changes, so
		/// saving depends on this having run first. It ends by enabling or disabling the tax-type
		/// editors to match UseTaxType.
		/// </summary>
		private void LoadTaxTypeSetting()
		{
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID id;

            id = new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType();
            myGSTEnabled = registry.GetBoolean(id);
            ckEdtUseTaxType.Checked = myGSTEnabled;

            id = new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement();
            ckEdtEnableTaxDocumentNumberManagement.Checked = registry.GetBoolean(id);
            // Tag keeps the loaded value that the XOR test in SaveTaxTypeSetting compares against.
            ckEdtEnableTaxDocumentNumberManagement.Tag = ckEdtEnableTaxDocumentNumberManagement.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate();
            ckEdtAllowDifferentTaxCurrencyRate.Checked = registry.GetBoolean(id);
            ckEdtAllowDifferentTaxCurrencyRate.Tag = ckEdtAllowDifferentTaxCurrencyRate.Checked;

            // InclusiveSalesGST and MustSpecifyTaxType get no Tag, so changing only them never
            // bumps the module update stamp.
            id = new CYDETOR.TelroNex.RegistryID.Misc.InclusiveSalesGST();
            ckEdtInclusiveSalesGST.Checked = registry.GetBoolean(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType();
            ckEdtMustSpecifyTaxType.Checked = registry.GetBoolean(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName();
            edtTaxTypeDisplayName.Text = registry.GetString(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInQuotation();
            ckEdtCalculateTaxInQuotation.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInQuotation.Tag = ckEdtCalculateTaxInQuotation.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInSalesOrder();
            ckEdtCalculateTaxInSalesOrder.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInSalesOrder.Tag = ckEdtCalculateTaxInSalesOrder.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInDeliveryOrder();
            ckEdtCalculateTaxInDeliveryOrder.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInDeliveryOrder.Tag = ckEdtCalculateTaxInDeliveryOrder.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInDeliveryReturn();
            ckEdtCalculateTaxInDeliveryReturn.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInDeliveryReturn.Tag = ckEdtCalculateTaxInDeliveryReturn.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInCancelSO();
            ckEdtCalculateTaxInCancelSO.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInCancelSO.Tag = ckEdtCalculateTaxInCancelSO.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInRequestQuotation();
            ckEdtCalculateTaxInRequestQuotation.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInRequestQuotation.Tag = ckEdtCalculateTaxInRequestQuotation.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInPurchaseOrder();
            ckEdtCalculateTaxInPurchaseOrder.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInPurchaseOrder.Tag = ckEdtCalculateTaxInPurchaseOrder.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInGoodsReceive();
            ckEdtCalculateTaxInGoodsReceive.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInGoodsReceive.Tag = ckEdtCalculateTaxInGoodsReceive.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInGoodsReturn();
            ckEdtCalculateTaxInGoodsReturn.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInGoodsReturn.Tag = ckEdtCalculateTaxInGoodsReturn.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInCancelPO();
            ckEdtCalculateTaxInCancelPO.Checked = registry.GetBoolean(id);
            ckEdtCalculateTaxInCancelPO.Tag = ckEdtCalculateTaxInCancelPO.Checked;

            if(myGSTPartialExemptionEnabled)
            {
                id = new GSTRegistrationDate();
                string registrationDate = registry.GetString(id);
                // The stored value is a "yyyyMMdd" string split by position, so it must have at
                // least eight characters. Example: "20150601" gives year 2015, month 06, day 01.
                if(registrationDate != "")
                {
                    DateTime gstStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(registrationDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(registrationDate.Substring(4, 2)), CYDETOR.Data.Convert.ToInt32(registrationDate.Substring(6, 2)));
                    dtEdtGSTRegistrationDate.EditValue = gstStartDate;
                }
                else
                {
                    // An empty stored value is shown as the fixed default date written in the
                    // code, so the editor is never empty after loading.
                    DateTime gstStartDate = new DateTime(2015, 4, 1);
                    dtEdtGSTRegistrationDate.EditValue = gstStartDate;
                }
                // The init string keeps only year and month plus "01", the same form IsValid
                // builds, so a later difference means the user picked another month.
                initGSTRegistrationDateString = dtEdtGSTRegistrationDate.DateTime.ToString("yyyyMM") + "01";
            }

            id = new GSTStartDate();
            string gstDate = registry.GetString(id);
            if (gstDate != "")
            {
                // Same "yyyyMMdd" split by position as the registration date.
                DateTime gstStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstDate.Substring(4, 2)), CYDETOR.Data.Convert.ToInt32(gstDate.Substring(6, 2)));
                dtEdtGSTStartDate.EditValue = gstStartDate;
            }
            else
            {
                DateTime gstStartDate = new DateTime(2015, 4, 1);
                dtEdtGSTStartDate.EditValue = gstStartDate;
            }
            initGSTStartDateString = dtEdtGSTStartDate.DateTime.ToString("yyyyMM") + "01";

            id = new GSTTaxablePeriod();
            // The spin editor takes whole numbers up to 100, as set in the designer, and shows the
            // stored integer as is.
            spEdtGSTTaxablePeriod.Value = registry.GetInt32(id);

            id = new GSTRate();
            // The stored decimal is shown as text through ToString with the current culture.
            // SaveTaxTypeSetting converts the text back.
            edtGSTRate.Text = registry.GetDecimal(id).ToString();

            // Re-assigning the lookup fires its change handler again, refreshing the Malaysia GST
            // group's visibility. LoadData clears the resulting modified flag.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable)
                luTaxCurrencyCode.EditValue = myOriginalTaxBaseCurrencyCode;

            id = new CYDETOR.TelroNex.RegistryID.Misc.DefaultSR0TaxCode();
            luDefaultSR0TaxCode.EditValue = registry.GetString(id);
            id = new CYDETOR.TelroNex.RegistryID.Misc.DefaultTX0TaxCode();
            luDefaultTX0TaxCode.EditValue = registry.GetString(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessARBadDebtReliefAfterSixMonth();
            ckEdtMustProcessARBadDebtReliefAfterSixMonth.Checked = registry.GetBoolean(id);
            ckEdtMustProcessARBadDebtReliefAfterSixMonth.Tag = ckEdtMustProcessARBadDebtReliefAfterSixMonth.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessAPBadDebtReliefAfterSixMonth();
            ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Checked = registry.GetBoolean(id);
            ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Tag = ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessOutstandingDOOver21Days();
            ckEdtMustProcessOutstandingDOOver21Days.Checked = registry.GetBoolean(id);
            ckEdtMustProcessOutstandingDOOver21Days.Tag = ckEdtMustProcessOutstandingDOOver21Days.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessAdvancedPayment();
            ckEdtMustProcessAdvancedPayment.Checked = registry.GetBoolean(id);
            ckEdtMustProcessAdvancedPayment.Tag = ckEdtMustProcessAdvancedPayment.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption();
            // The stored integer is used as a combo index, so it must fall within the items built
            // in the constructor.
            this.cbEdtApplyMalaysiaGSTLogicOption.SelectedIndex = registry.GetInt32(id);
            this.cbEdtApplyMalaysiaGSTLogicOption.Tag = cbEdtApplyMalaysiaGSTLogicOption.SelectedIndex;

            id = new CYDETOR.TelroNex.RegistryID.Misc.UseDefaultTaxCodeInARAP();
            ckEdtUseDefaultTaxCodeInARAP.Checked = registry.GetBoolean(id);
            ckEdtUseDefaultTaxCodeInARAP.Tag = ckEdtUseDefaultTaxCodeInARAP.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.Enable30DaysAdvancedPaymentWarning();
            ckEdtEnable30DaysAdvancedPaymentWarning.Checked = registry.GetBoolean(id);
            ckEdtEnable30DaysAdvancedPaymentWarning.Tag = ckEdtEnable30DaysAdvancedPaymentWarning.Checked;

            id = new CYDETOR.TelroNex.RegistryID.Misc.AutomaticConvertZRLtoSR0();
            ckEdtAutomaticConvertZRLtoSR0.Checked = registry.GetBoolean(id);
            ckEdtAutomaticConvertZRLtoSR0.Tag = ckEdtAutomaticConvertZRLtoSR0.Checked;

            // The enable state of the tax-type editors follows the loaded UseTaxType. Afterwards,
            // the checked-changed handler keeps it in step.
            ControlUseTaxType();
		}
		#endregion
		
		#region SaveTaxTypeSetting
		/// <summary>
		/// Writes each editor back to the registry. The Malaysia GST block is written only while
		/// its group is visible, and the rate only while its panel is visible; a changed rate also
		/// rewrites tax codes. Next, the module update stamp is bumped if a tracked setting
		/// changed, and document rates are rewritten for a new tax currency. MustSpecifyTaxType is
		/// written last.
		/// </summary>
		private void SaveTaxTypeSetting()
		{
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID id;

            // Each setting is a fresh registry id object whose NewValue carries the value that
            // SetValue writes.
            id = new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType();
            id.NewValue = ckEdtUseTaxType.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement();
            id.NewValue = ckEdtEnableTaxDocumentNumberManagement.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate();
            id.NewValue = ckEdtAllowDifferentTaxCurrencyRate.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.InclusiveSalesGST();
            id.NewValue = ckEdtInclusiveSalesGST.Checked;
            registry.SetValue(id);


            id = new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName();
            id.NewValue = edtTaxTypeDisplayName.Text;
            registry.SetValue(id);


            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInQuotation();
            id.NewValue = ckEdtCalculateTaxInQuotation.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInSalesOrder();
            id.NewValue = ckEdtCalculateTaxInSalesOrder.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInDeliveryOrder();
            id.NewValue = ckEdtCalculateTaxInDeliveryOrder.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInDeliveryReturn();
            id.NewValue = ckEdtCalculateTaxInDeliveryReturn.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInCancelSO();
            id.NewValue = ckEdtCalculateTaxInCancelSO.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInRequestQuotation();
            id.NewValue = ckEdtCalculateTaxInRequestQuotation.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInPurchaseOrder();
            id.NewValue = ckEdtCalculateTaxInPurchaseOrder.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInGoodsReceive();
            id.NewValue = ckEdtCalculateTaxInGoodsReceive.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInGoodsReturn();
            id.NewValue = ckEdtCalculateTaxInGoodsReturn.Checked;
            registry.SetValue(id);

            id = new CYDETOR.TelroNex.RegistryID.Misc.CalculateTaxInCancelPO();
            id.NewValue = ckEdtCalculateTaxInCancelPO.Checked;
            registry.SetValue(id);

            
            //Save after validation in IsValid
            //
            if (this.pnlMisc.Controls["gcMalaysiaGST"].Visible)
            {
                // Dates are stored as year and month plus "01"; for example, August 2016 saves
                // "20160801". LoadTaxTypeSetting splits that back by position.
                if(myGSTPartialExemptionEnabled && dtEdtGSTRegistrationDate.EditValue != null)
                {
                    id = new GSTRegistrationDate();
                    id.NewValue = dtEdtGSTRegistrationDate.DateTime.ToString("yyyyMM") + "01";
                    registry.SetValue(id);
                }
                if (dtEdtGSTStartDate.EditValue != null)
                {
                    id = new GSTStartDate();
                    id.NewValue = dtEdtGSTStartDate.DateTime.ToString("yyyyMM") + "01";
                    registry.SetValue(id);
                }

                id = new GSTTaxablePeriod();
                // The spin value is cast to int; the designer already keeps it whole.
                id.NewValue = (int)spEdtGSTTaxablePeriod.Value;
                registry.SetValue(id);


                id = new CYDETOR.TelroNex.RegistryID.Misc.DefaultSR0TaxCode();
                // The lookup EditValue is stored as it is, with no conversion to string.
                id.NewValue = luDefaultSR0TaxCode.EditValue;
                registry.SetValue(id);
                id = new CYDETOR.TelroNex.RegistryID.Misc.DefaultTX0TaxCode();
                id.NewValue = luDefaultTX0TaxCode.EditValue;
                registry.SetValue(id);


                id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessARBadDebtReliefAfterSixMonth();
                id.NewValue = ckEdtMustProcessARBadDebtReliefAfterSixMonth.Checked;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessAPBadDebtReliefAfterSixMonth();
                id.NewValue = ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Checked;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessOutstandingDOOver21Days();
                id.NewValue = ckEdtMustProcessOutstandingDOOver21Days.Checked;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.MustProcessAdvancedPayment();
                id.NewValue = ckEdtMustProcessAdvancedPayment.Checked;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption();
                id.NewValue = this.cbEdtApplyMalaysiaGSTLogicOption.SelectedIndex;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.UseDefaultTaxCodeInARAP();
                id.NewValue = ckEdtUseDefaultTaxCodeInARAP.Checked;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.Enable30DaysAdvancedPaymentWarning();
                id.NewValue = ckEdtEnable30DaysAdvancedPaymentWarning.Checked;
                registry.SetValue(id);

                id = new CYDETOR.TelroNex.RegistryID.Misc.AutomaticConvertZRLtoSR0();
                id.NewValue = ckEdtAutomaticConvertZRLtoSR0.Checked;
                registry.SetValue(id);
            }

            if (pnlGSTRate.Visible)
            {
                id = new GSTRate();
                // The old rate is read before the new one is written so the two can be compared.
                // This registry write uses the plain DBSetting, outside the transaction opened
                // below.
                decimal originalGSTRate = registry.GetDecimal(id);
                decimal newGSTRate = CYDETOR.Data.Convert.ToDecimal(edtGSTRate.Text);
                id.NewValue = newGSTRate;
                registry.SetValue(id);

                if(originalGSTRate != newGSTRate)
                {
                    // The "0.##" format drops trailing zeros, so 6.00 becomes "6" and 7.50 becomes
                    // "7.5".
                    string newGSTRateString = newGSTRate.ToString("0.##");

                    // Selects tax types that have a non-blank IRASTaxCode other than 'TX-FRS' and
                    // are not flagged zero-rate. A null IsZeroRate counts as 'F', so such rows are
                    // included. The TaxRate update below uses the same filter, so both touch the
                    // same rows.
                    DataTable dt = myDBSetting.GetDataTable("Select * From TaxType Where " +
                                            "ISNULL(IRASTaxCode, '') Not In ('', 'TX-FRS') AND " +
                                            "ISNULL(IsZeroRate, 'F') = 'F'", true);

                    foreach (DataRow row in dt.Rows)
                    {
                        // The pattern finds a whole number with an optional one or two decimals
                        // after a dot or comma, followed by "%", and every match in the
                        // description is replaced. Example: with new rate 6, "Standard rated 7.5%"
                        // becomes "Standard rated 6%". Descriptions without such a percentage are
                        // left unchanged.
                        if (System.Text.RegularExpressions.Regex.IsMatch(row["Description"].ToString(),
                            "[0-9]+([.,][0-9]{1,2})?[%]"))
                        {
                            row["Description"] = System.Text.RegularExpressions.Regex.Replace(
                                row["Description"].ToString(),
                                "[0-9]+([.,][0-9]{1,2})?[%]", string.Format("{0}%", newGSTRateString));
                        }
                    }

                    // The description rows and the TaxRate change share one transaction. Commit is
                    // the last step of the try, and EndTransaction runs in finally whether or not
                    // Commit was reached.
                    DBSetting dbSetting = myDBSetting.StartTransaction();
                    try
                    {
                        // Changed descriptions are saved through a full-table select. TaxRate is
                        // then set, with a parameter, for the same filtered rows.
                        dbSetting.SimpleSaveDataTable(dt, "Select * From TaxType");

                        dbSetting.ExecuteNonQuery("Update TaxType Set TaxRate = ? Where " +
                                        "ISNULL(IRASTaxCode, '') Not In ('', 'TX-FRS') AND " +
                                        "ISNULL(IsZeroRate, 'F') = 'F'", newGSTRate);

                        AppMessage.ShowInformationMessage("Government Tax Rate maintain in tax code maintenance have been updated.");

                        dbSetting.Commit();
                    }
                    finally
                    {
                        dbSetting.EndTransaction();
                    }
                }
            }

            // `^` binds tighter than `||`, so each pair is a separate changed-or-not test against
            // the value loaded at start (myGSTEnabled or the Tag). Only these thirteen settings
            // count; the Malaysia GST options, the rate, the display name and InclusiveSalesGST do
            // not.
            if (ckEdtUseTaxType.Checked ^ myGSTEnabled ||
                ckEdtCalculateTaxInCancelPO.Checked ^ (bool)ckEdtCalculateTaxInCancelPO.Tag ||
                ckEdtCalculateTaxInCancelSO.Checked ^ (bool)ckEdtCalculateTaxInCancelSO.Tag ||
                ckEdtCalculateTaxInDeliveryOrder.Checked ^ (bool)ckEdtCalculateTaxInDeliveryOrder.Tag ||
                ckEdtCalculateTaxInDeliveryReturn.Checked ^ (bool)ckEdtCalculateTaxInDeliveryReturn.Tag ||
                ckEdtCalculateTaxInGoodsReceive.Checked ^ (bool)ckEdtCalculateTaxInGoodsReceive.Tag ||
                ckEdtCalculateTaxInGoodsReturn.Checked ^ (bool)ckEdtCalculateTaxInGoodsReturn.Tag ||
                ckEdtCalculateTaxInPurchaseOrder.Checked ^ (bool)ckEdtCalculateTaxInPurchaseOrder.Tag ||
                ckEdtCalculateTaxInQuotation.Checked ^ (bool)ckEdtCalculateTaxInQuotation.Tag ||
                ckEdtCalculateTaxInRequestQuotation.Checked ^ (bool)ckEdtCalculateTaxInRequestQuotation.Tag ||
                ckEdtCalculateTaxInSalesOrder.Checked ^ (bool)ckEdtCalculateTaxInSalesOrder.Tag ||
                ckEdtEnableTaxDocumentNumberManagement.Checked ^ (bool)ckEdtEnableTaxDocumentNumberManagement.Tag ||
                ckEdtAllowDifferentTaxCurrencyRate.Checked ^ (bool)ckEdtAllowDifferentTaxCurrencyRate.Tag)
            {
                // The stamp takes a new value from incrementing GlobalUniqueKey, and then module
                // listeners are notified.
                id = new ModuleLastUpdate();
                id.NewValue = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                registry.SetValue(id);
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.NotifyListener();
            }

            // Document rates are rewritten only with advanced currency on and a code that differs
            // from the one read at construction.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable)
            {
                if (luTaxCurrencyCode.Text != myOriginalTaxBaseCurrencyCode)
                    UpdateDocumentToTaxCurrencyRate(luTaxCurrencyCode.Text);
            }

            // Written after any document rewrite, as the final step of the save.
            id = new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType();
            id.NewValue = ckEdtMustSpecifyTaxType.Checked;
            registry.SetValue(id);
		}

        /// <summary>
        /// Recomputes ToTaxCurrencyRate for every row of the listed document tables. It then
        /// re-posts tax transactions for AR, AP, cash book and journal documents, and finally
        /// stores the new tax currency code, all in one transaction committed at the end.
        /// Sales-side documents use the bank buy rate and purchase-side ones the bank sell rate,
        /// each converting the row's own currency to the new code on its DocDate.
        /// </summary>
        private void UpdateDocumentToTaxCurrencyRate(string newCurrencyCode)
        {
            // Tables are read and written by name, so each must have DocKey, DocDate,
            // ToTaxCurrencyRate and CurrencyCode columns. Every row in them is updated, with no
            // filter.
            string[] pendingDeliveryDocNameArray = new string[] {"QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR"};
            string[] pendingReceiveDocNameArray = new string[] {"RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT"};

            // The using block disposes the transaction setting. Commit is reached only when every
            // step below succeeds.
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                Currency currencyProcessor = Currency.Create(dbSetting);

                foreach (string docName in pendingDeliveryDocNameArray)
                {
                    string sql = string.Format("SELECT DocKey, DocDate, ToTaxCurrencyRate, CurrencyCode FROM {0}", docName);
                    System.Data.DataTable dataTable = dbSetting.GetDataTable(sql, false);
                    foreach (System.Data.DataRow row in dataTable.Rows)
                    {
                        // Example: a USD row with new code MYR gets the bank buy rate from USD to
                        // MYR on that row's DocDate.
                        row["ToTaxCurrencyRate"] = currencyProcessor.GetBankBuyCurrencyToCurrency(row["CurrencyCode"].ToString(),
                                                                                                newCurrencyCode,
                                                                                                CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                    }
                    // Saved with the same select text used to read the rows.
                    dbSetting.SimpleSaveDataTable(dataTable, sql);
                }

                foreach (string docName in pendingReceiveDocNameArray)
                {
                    string sql = string.Format("SELECT DocKey, DocDate, ToTaxCurrencyRate, CurrencyCode FROM {0}", docName);
                    System.Data.DataTable dataTable = dbSetting.GetDataTable(sql, false);
                    foreach (System.Data.DataRow row in dataTable.Rows)
                    {
                        row["ToTaxCurrencyRate"] = currencyProcessor.GetBankSellCurrencyToCurrency(row["CurrencyCode"].ToString(),
                                                                                                newCurrencyCode,
                                                                                                CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                    }
                    dbSetting.SimpleSaveDataTable(dataTable, sql);
                }

                //Update AR Invoice
                string sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM ARInvoice";
                // Each AR invoice is loaded as an entity so its tax transactions can be re-posted
                // with the new rate. The rate is also copied into the lightweight row, which is
                // saved after the loop.
                System.Data.DataTable dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    ARInvoiceDataAccess ARprocessor = ARInvoiceDataAccess.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        ARInvoiceEntity entity = ARprocessor.GetARInvoice(docKey);
                        // AR invoices, debit notes and credit notes use the bank buy rate, like
                        // the sales-side tables above.
                        decimal Rate = currencyProcessor.GetBankBuyCurrencyToCurrency(entity.CurrencyCode, newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        ARprocessor.PostTaxTrans(entity.Data, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }

                //Update AR DN
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM ARDN";
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    ARDNDataAccess ARprocessor = ARDNDataAccess.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        ARDNEntity entity = ARprocessor.GetARDN(docKey);
                        decimal Rate = currencyProcessor.GetBankBuyCurrencyToCurrency(entity.CurrencyCode, newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        ARprocessor.PostTaxTrans(entity.Data, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }

                //Update AR CN
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM ARCN";
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    ARCNDataAccess ARprocessor = ARCNDataAccess.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        ARCNEntity entity = ARprocessor.GetARCN(docKey);
                        decimal Rate = currencyProcessor.GetBankBuyCurrencyToCurrency(entity.CurrencyCode, newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        ARprocessor.PostTaxTrans(entity.Data, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }



                //Update AP Invoice
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM APInvoice";
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    APInvoiceDataAccess APprocessor = APInvoiceDataAccess.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        APInvoiceEntity entity = APprocessor.GetAPInvoice(docKey);
                        // AP invoices, debit notes and credit notes use the bank sell rate, like
                        // the purchase-side tables above.
                        decimal Rate = currencyProcessor.GetBankSellCurrencyToCurrency(entity.CurrencyCode,
                                            newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        APprocessor.PostTaxTrans(entity.Data, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }

                //Update AP DN
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM APDN";
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    APDNDataAccess APprocessor = APDNDataAccess.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        APDNEntity entity = APprocessor.GetAPDN(docKey);
                        decimal Rate = currencyProcessor.GetBankSellCurrencyToCurrency(entity.CurrencyCode, newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        APprocessor.PostTaxTrans(entity.Data, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }


                //Update AP CN
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM APCN";
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    APCNDataAccess APprocessor = APCNDataAccess.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        APCNEntity entity = APprocessor.GetAPCN(docKey);
                        decimal Rate = currencyProcessor.GetBankSellCurrencyToCurrency(entity.CurrencyCode, newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        APprocessor.PostTaxTrans(entity.Data, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate,   sqlARupdate);
                }

                //Update CashBook
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM CB where SourceType IS NULL";
                // Only cash book entries with a null SourceType are revalued and re-posted.
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    CashBookCommand CBprocessor = CashBookCommand.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        // Loaded through the cash book command, and its dataset is what gets
                        // re-posted.
                        CashBook docoument = CBprocessor.Edit(docKey);
                        decimal Rate;
                        // ReceiveMoney takes the bank buy rate and every other cash book type
                        // takes the sell rate, as with the AR/AP split above.
                        if (docoument.DocType == CashBookType.ReceiveMoney)
                            Rate = currencyProcessor.GetBankBuyCurrencyToCurrency(docoument.CurrencyCode, newCurrencyCode, docoument.DocDate);
                        else
                            Rate = currencyProcessor.GetBankSellCurrencyToCurrency(docoument.CurrencyCode, newCurrencyCode, docoument.DocDate);
                        docoument.ToTaxCurrencyRate = Rate;

                        CBprocessor.PostToTaxTrans(docoument.CashBookDataSet, dbSetting);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }



                //Update Journal Entry
                sqlARupdate = "SELECT DocKey, ToTaxCurrencyRate FROM JE where SourceType IS NULL";
                dtARupdate = dbSetting.GetDataTable(sqlARupdate, false);
                if (dtARupdate.Rows.Count > 0)
                {
                    JournalEntryCommand JEprocessor = JournalEntryCommand.Create(dbSetting);

                    foreach (System.Data.DataRow row in dtARupdate.Rows)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                        JournalEntry entity = JEprocessor.Edit(docKey);
                        // Journal entries always use the bank buy rate, whatever their content.
                        decimal Rate = currencyProcessor.GetBankBuyCurrencyToCurrency(entity.CurrencyCode,
                                            newCurrencyCode, entity.DocDate);
                        entity.ToTaxCurrencyRate = Rate;

                        JEprocessor.PostToTaxTrans(entity.JournalEntryDataSet, dbSetting, true);

                        row["ToTaxCurrencyRate"] = Rate;
                    }

                    dbSetting.SimpleSaveDataTable(dtARupdate, sqlARupdate);
                }


                //update Tax Reporting Currency
                DBRegistry registry = DBRegistry.Create(dbSetting);
                // The new code is written through the transaction's registry, so it is stored by
                // the same commit as the rates.
                TaxBaseCurrencyCode id;
                id = new TaxBaseCurrencyCode();
                id.NewValue = newCurrencyCode;
                registry.SetValue(id);

                dbSetting.Commit();
            }
        }

		#endregion

		#region Modified
		/// <summary>
		/// Shared handler attached in the designer to the change events of most editors; its only
		/// effect is to set the modified flag.
		/// </summary>
		private void Modified(object sender, EventArgs e)
		{
			myModified = true;
		}
		#endregion

        /// <summary>
        /// Shows the Malaysia GST group and the other-account-book button only when the lookup's
        /// value, as a string, is exactly "MYR". A null value converts to an empty string and hides
        /// both. It also marks the form modified.
        /// </summary>
        private void luTaxCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            this.pnlMisc.Controls["gcMalaysiaGST"].Visible = (System.Convert.ToString(luTaxCurrencyCode.EditValue) == "MYR");
            sbtnEditGSTSettingFromOtherAccountBook.Visible = (System.Convert.ToString(luTaxCurrencyCode.EditValue) == "MYR");

            myModified = true;
        }

        /// <summary>
        /// Re-applies the enable state and marks the form modified. The designer wires this handler
        /// instead of Modified for this check box.
        /// </summary>
        private void ckEdtUseTaxType_CheckedChanged(object sender, EventArgs e)
        {
            ControlUseTaxType();
            myModified = true;
        }

        /// <summary>
        /// The seven editors that depend on tax types follow the check box. The Malaysia GST
        /// editors and the per-document check boxes are not affected.
        /// </summary>
        private void ControlUseTaxType()
        {
            bool useTaxType = ckEdtUseTaxType.Checked;
            edtTaxTypeDisplayName.Enabled = useTaxType;
            ckEdtMustSpecifyTaxType.Enabled = useTaxType;
            luTaxCurrencyCode.Enabled = useTaxType;
            ckEdtEnableTaxDocumentNumberManagement.Enabled = useTaxType;
            ckEdtAllowDifferentTaxCurrencyRate.Enabled = useTaxType;
            edtGSTRate.Enabled = useTaxType;
            ckEdtInclusiveSalesGST.Enabled = useTaxType;
        }

        /// <summary>
        /// Opens FormUpdateGSTMaintenance modally with the same database setting and disposes it
        /// when it closes. Its result is ignored and the modified flag is left unchanged.
        /// </summary>
        private void sbtnEditGSTSettingFromOtherAccountBook_Click(object sender, EventArgs e)
        {
            using (FormUpdateGSTMaintenance form = new FormUpdateGSTMaintenance(this.myDBSetting))
            {
                form.ShowDialog();
            }
        }
	}
}
