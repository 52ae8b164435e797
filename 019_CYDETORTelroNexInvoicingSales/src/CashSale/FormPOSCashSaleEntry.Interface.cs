/*
 * Sets up and maintains the non-data parts of the cash sale entry form: its lookup editors, footer
 * panels, currency controls and bottom buttons. Shared lookup builders come from
 * DefaultLookupEditBuilder.GetOrCreate(myDBSetting), and per-form builders are kept in fields.
 * SetupLookupEdit creates and binds those builders. RefreshLookupEdit reloads their data, and
 * UnlinkLookupEdit detaches the shared ones. SetupFormInterface runs the layout passes.
 * FooterHeightAdjustment does nothing until myCashSale and myCashSaleCommand are assigned and the
 * form is visible, so calling it early is harmless. Layout code reads control sizes and positions,
 * and writes new ones in place.
 */
#region Using Directives

using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

#endregion Using Directives

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Sales Cash Entry Form
    /// </summary>
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Binds every lookup editor to its data source. Per-form builders (batch, branch address,
        /// bonus point member, currency, tax document number format) are created here and kept in
        /// fields so RefreshLookupEdit can reach them. Only AppException is caught. Editors after
        /// the one that throws stay unbuilt, and their builder fields may stay null.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashSaleDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_UOM, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
                // An item code editor with no columns counts as not built yet, so a repeated call
                // does not build it twice. UnlinkLookupEdit and RefreshLookupEdit treat
                // Columns.Count > 0 as the sign that it was built.
                if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
                }

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Location, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_DeptNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_TaxType, myDBSetting);
                // One shared tax type builder serves the grid column and all three footer tax type
                // editors.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_AccNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(this.lkpEdtShipVia.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_SalesLocation.Properties, myDBSetting);

                this.myBatchNoLookupEdit = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemBatchLookupEditBuilder();
                this.myBatchNoLookupEdit.BuildLookupEdit(this.repItemLkEdt_BatchNo, this.myDBSetting);
                this.myBranchAddressLookupEdit = new XtraUtils.LookupEditBuilder.BranchAddressLookupEditBuilder("");
                this.myBranchAddressLookupEdit.BuildLookupEdit(this.lookUpEdit_Branch.Properties, this.myDBSetting);
                this.myBonusPointLookupEdit = new XtraUtils.LookupEditBuilder.MemberLookupEditBuilder();
                this.myBonusPointLookupEdit.BuildLookupEdit(lkpEdtBonusPointAccNo.Properties, this.myDBSetting);

                // The tax base currency code in the registry comes first. When it is empty, the
                // general setting's local currency code is used instead.
                string aLocalCurrencyCode = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                if (aLocalCurrencyCode.Length == 0)
                    aLocalCurrencyCode = GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode;
                // The comparison is exact and case-sensitive. Whichever branch runs sets only one
                // of the two currency builder fields in this call, and both target
                // lookUpEditCurrency.
                if (aLocalCurrencyCode == "MYR")
                {
                    // The builder gets the text of textEditCurrencyCode as it stands at this
                    // moment. A later change to that text box is not passed on by this method.
                    this.myPurchaseCurrencyLookupEditBuilder = new XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                    this.myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, this.myDBSetting);
                }
                else
                {
                    this.mySalesCurrencyLookupEditBuilder = new XtraUtils.LookupEditBuilder.SalesCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                    this.mySalesCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, this.myDBSetting);
                }

                this.myTaxDocNoFormatLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TaxDocNoFormatLookupEditBuilder();
                this.myTaxDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxDocNoFormat.Properties, this.myDBSetting);
            }
            catch (AppException ex)
            {
                // The message is shown without the form as owner, unlike the data access error in
                // RefreshLookupEdit.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Detaches the shared builders' event handlers from this form's editors. Form-level
        /// editors are null-checked before their Properties are read, while repository items are
        /// passed to the builders directly.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (this.luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashSaleDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_UOM);
            if (this.lookUpEditAgent != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.UnlinkEventHandlers(lookUpEditAgent.Properties);
            if (lookUpEditDebtorCode != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.UnlinkEventHandlers(lookUpEditDebtorCode.Properties);
            if (lookUpEditDisplayTerm != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(lookUpEditDisplayTerm.Properties);
            // Unlike the build and refresh paths, this check ignores
            // myUseLookupEditToInputItemCode and relies only on whether columns exist.
            if (this.repItemLkEdt_ItemCode != null && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_DeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_TaxType);
            if (lookUpEdit_TaxTypeFooter1 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter1.Properties);
            if (lookUpEdit_TaxTypeFooter2 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter2.Properties);
            if (lookUpEdit_TaxTypeFooter3 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter3.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_AccNo);
            if (this.lkpEdtShipVia != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(lkpEdtShipVia.Properties);
            if (lookUpEdit_SalesLocation != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_SalesLocation.Properties);
        }

        /// <summary>
        /// Reloads the data behind every lookup editor and then the cash sale command. Per-form
        /// builders are refreshed only if SetupLookupEdit created them. Only DataAccessException is
        /// caught and shown with this form as owner.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(this.lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashSaleDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(this.repItemLkEdt_ItemCode);

                // One call refreshes both the grid location column and the header sales location
                // editor through the shared location builder.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { repItemLkEdt_Location, lookUpEdit_SalesLocation.Properties });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_DeptNo);
                // Refreshes the grid tax type column and the three footer tax type editors
                // together, matching how they were built.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { this.repItemLkEdt_TaxType, lookUpEdit_TaxTypeFooter1.Properties, lookUpEdit_TaxTypeFooter2.Properties, lookUpEdit_TaxTypeFooter3.Properties });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(this.repItemLkEdt_UOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(this.repItemLkEdt_AccNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.Refresh(this.lkpEdtShipVia.Properties);
                if (this.myBatchNoLookupEdit != null)
                    this.myBatchNoLookupEdit.Refresh(this.repItemLkEdt_BatchNo);
                if (this.myBranchAddressLookupEdit != null)
                    this.myBranchAddressLookupEdit.Refresh(this.lookUpEdit_Branch.Properties);
                if (this.myPurchaseCurrencyLookupEditBuilder != null)
                    this.myPurchaseCurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrency.Properties);
                if (this.mySalesCurrencyLookupEditBuilder != null)
                    this.mySalesCurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrency.Properties);
                if (this.myBonusPointLookupEdit != null)
                    this.myBonusPointLookupEdit.Refresh(this.lkpEdtBonusPointAccNo.Properties);
                if (this.myTaxDocNoFormatLookupEditBuilder != null)
                    this.myTaxDocNoFormatLookupEditBuilder.Refresh(this.lookUpEdit_TaxDocNoFormat.Properties);

                // The command is refreshed last, after all lookup data is reloaded.
                if (this.myCashSaleCommand != null)
                    this.myCashSaleCommand.Refresh();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// In the express edition, the transfer-from-sales-order button is hidden for good. The
        /// four adjustment passes then run in a fixed order.
        /// </summary>
        private void SetupFormInterface()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
                this.bbiTransferFromSalesOrder.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            ToTaxCurrencyRateAdjustment();
            FooterAdjustment();
            ButtonAdjustment();
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// A single Footer object is reused. Each LoadSalesFooter call replaces its properties, so
        /// each footer's settings are read right after its own load, before the next load.
        /// </summary>
        private void FooterAdjustment()
        {
            Footer aFooter = Footer.CreateFooter(myDBSetting);
            aFooter.LoadSalesFooter(1);
            this.textEditFooter1Param.Visible = aFooter.ParamVisible;
            this.labelCaptionFooter1.Text = aFooter.Caption;
            this.labelParamCaption1.Text = aFooter.ParamCaption;
            this.panelFooter1.Visible = aFooter.Enable;

            aFooter.LoadSalesFooter(2);
            this.textEditFooter2Param.Visible = aFooter.ParamVisible;
            this.labelCaptionFooter2.Text = aFooter.Caption;
            this.labelParamCaption2.Text = aFooter.ParamCaption;
            this.panelFooter2.Visible = aFooter.Enable;

            aFooter.LoadSalesFooter(3);
            this.textEditFooter3Param.Visible = aFooter.ParamVisible;
            this.labelCaptionFooter3.Text = aFooter.Caption;
            this.labelParamCaption3.Text = aFooter.ParamCaption;
            this.panelFooter3.Visible = aFooter.Enable;

            // This may return at once while the form is still loading, but the realignment below
            // runs either way.
            FooterHeightAdjustment();

            //**************************************************
            //*** Re-align the param controls
            //*
            //** 1. Param Captions
            int iValue;
            //** 1.1 get the left-most position from param captions
            if (this.labelParamCaption1.Location.X <= this.labelParamCaption2.Location.X)
            {
                // These nested comparisons pick the smallest X of the three param captions. For
                // example, with X values 120, 90 and 150, caption 1 is not ≤ caption 2, so the
                // else branch compares 90 ≤ 150 and takes 90.
                if (this.labelParamCaption1.Location.X <= this.labelParamCaption3.Location.X)
                    iValue = this.labelParamCaption1.Location.X;
                else
                    iValue = this.labelParamCaption3.Location.X;
            }
            else
            {
                if (this.labelParamCaption2.Location.X <= this.labelParamCaption3.Location.X)
                    iValue = this.labelParamCaption2.Location.X;
                else
                    iValue = this.labelParamCaption3.Location.X;
            }
            //** 1.2 fits param controls one by one
            iValue = iValue - this.textEditFooter1Param.Size.Width;
            // The right edges of the param editors sit at the leftmost param caption, all at Y 0
            // in their panels. All three use footer 1's editor width. For example, with a minimum
            // X of 300 and a width of 80, every editor goes to X 220.
            this.textEditFooter1Param.Location = new Point(iValue, 0);
            this.textEditFooter2Param.Location = new Point(iValue, 0);
            this.textEditFooter3Param.Location = new Point(iValue, 0);
            // Each caption label is right-aligned against the param editors' left edge. Continuing
            // the example, a 60-wide label goes to X 160.
            this.labelCaptionFooter1.Location = new Point(iValue - this.labelCaptionFooter1.Size.Width, 0);
            this.labelCaptionFooter2.Location = new Point(iValue - this.labelCaptionFooter2.Size.Width, 0);
            this.labelCaptionFooter3.Location = new Point(iValue - this.labelCaptionFooter3.Size.Width, 0);

            //*
            //** 2. Caption Captions
            //** 2.1 get the left-most position from caption captions
            if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter2.Location.X)
            {
                // This second pass reads the caption positions just set above, so the three passes
                // must run in this order.
                if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter3.Location.X)
                    iValue = this.labelCaptionFooter1.Location.X;
                else
                    iValue = this.labelCaptionFooter3.Location.X;
            }
            else
            {
                if (this.labelCaptionFooter2.Location.X <= this.labelCaptionFooter3.Location.X)
                    iValue = this.labelCaptionFooter2.Location.X;
                else
                    iValue = this.labelCaptionFooter3.Location.X;
            }
            //** 2.2 fits tax rate controls one by one
            iValue = iValue - this.textEditFooter1TaxRate.Size.Width;
            // The tax rate editors are placed just left of the leftmost caption label, and their
            // labels are right-aligned against them.
            this.textEditFooter1TaxRate.Location = new Point(iValue, 0);
            this.textEditFooter2TaxRate.Location = new Point(iValue, 0);
            this.textEditFooter3TaxRate.Location = new Point(iValue, 0);
            this.labelTaxRateFooter1.Location = new Point(iValue - this.labelTaxRateFooter1.Size.Width, 0);
            this.labelTaxRateFooter2.Location = new Point(iValue - this.labelTaxRateFooter2.Size.Width, 0);
            this.labelTaxRateFooter3.Location = new Point(iValue - this.labelTaxRateFooter3.Size.Width, 0);

            //*
            //** 3. Tax rate Captions
            //** 3.1 get the left-most position from tax rate captions
            if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter2.Location.X)
            {
                // This is the same minimum-of-three choice, made on the tax rate labels placed in
                // the pass above.
                if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter3.Location.X)
                    iValue = this.labelTaxRateFooter1.Location.X;
                else
                    iValue = this.labelTaxRateFooter3.Location.X;
            }
            else
            {
                if (this.labelTaxRateFooter2.Location.X <= this.labelTaxRateFooter3.Location.X)
                    iValue = this.labelTaxRateFooter2.Location.X;
                else
                    iValue = this.labelTaxRateFooter3.Location.X;
            }
            //** 3.2 fits tax code controls one by one
            iValue = iValue - this.lookUpEdit_TaxTypeFooter3.Size.Width;
            // All three tax type editors use footer 3's width and share one X. Their labels are
            // right-aligned against them.
            this.lookUpEdit_TaxTypeFooter1.Location = new Point(iValue, 0);
            this.lookUpEdit_TaxTypeFooter2.Location = new Point(iValue, 0);
            this.lookUpEdit_TaxTypeFooter3.Location = new Point(iValue, 0);
            this.labelTaxTypeFooter1.Location = new Point(iValue - this.labelTaxTypeFooter1.Size.Width, 0);
            this.labelTaxTypeFooter2.Location = new Point(iValue - this.labelTaxTypeFooter2.Size.Width, 0);
            this.labelTaxTypeFooter3.Location = new Point(iValue - this.labelTaxTypeFooter3.Size.Width, 0);
            //*
            //**************************************************

            AutoEnableCurrencyRateControl();
        }

        private void FooterHeightAdjustment()
        {
            //to avoid CalcEdit's autoheight triggered before the data source set (so it will adjust to font height, way TOO big)
            //1. myCashSaleCommand is the last thing that set after data source assigned
            //2. myCashSale > can be removed if autoheight=true but we dont want this, it does modify many times and messed up the scrolling when user scrolls before the form show
            if (this.myCashSale == null)
                return;

            if (this.myCashSaleCommand == null)
                return;

            if (this.Visible == false)
                return;

            // While instant info is shown, the footer height is left as it is.
            if (this.myIsInstantInfoShown)
                return;

            // The height is the sum of the visible footer panels. For example, a total, footer 1
            // and net total panel of 24 each give 72, so the parent becomes 74.
            int iHeight = 0;
            if (this.panelTotal.Visible)
                iHeight = iHeight + this.panelTotal.Height;
            if (this.panelFooter1.Visible)
                iHeight = iHeight + this.panelFooter1.Height;
            if (this.panelFooter2.Visible)
                iHeight = iHeight + this.panelFooter2.Height;
            if (this.panelFooter3.Visible)
                iHeight = iHeight + this.panelFooter3.Height;
            if (this.panelFooter4_Tax.Visible)
                iHeight = iHeight + this.panelFooter4_Tax.Height;
            if (this.panelNetTotal.Visible)
                iHeight = iHeight + this.panelNetTotal.Height;
            if (this.panelFinalTotal.Visible)
                iHeight = iHeight + this.panelFinalTotal.Height;

            int iToTaxCurrencyRateAreaHeight;
            // The currency rate panel is placed from the parent's current height, before that
            // height is reset below. For example, a parent of 100, outstanding 20 and panel 22
            // give Top 55 and an area height of 44.
            if (this.edtOutstanding.Visible)
            {
                this.panelToTaxCurrencyRate.Top = this.panelFooter_Parent.Height - this.edtOutstanding.Height - this.panelToTaxCurrencyRate.Height - 3;
                iToTaxCurrencyRateAreaHeight = this.panelToTaxCurrencyRate.Height + this.edtOutstanding.Height + 2;
            }
            else
            {
                // With no outstanding editor, the panel sits 1 pixel above the parent's bottom,
                // and the area height is the panel's own height.
                this.panelToTaxCurrencyRate.Top = this.panelFooter_Parent.Height - this.panelToTaxCurrencyRate.Height - 1;
                iToTaxCurrencyRateAreaHeight = this.panelToTaxCurrencyRate.Height;
            }
            // A visible currency rate area taller than the stacked footer panels sets the minimum
            // height.
            if (this.panelToTaxCurrencyRate.Visible && iHeight < iToTaxCurrencyRateAreaHeight)
                iHeight = iToTaxCurrencyRateAreaHeight;

            // Two pixels are added as padding below the computed height.
            this.panelFooter_Parent.Height = iHeight + 2;
        }

        /// <summary>
        /// Does nothing while no cash sale is loaded. Otherwise, the rate editor and currency
        /// lookup are enabled only when the document currency differs from the general setting's
        /// local currency code, and disabled when they match.
        /// </summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (myCashSale == null)
                return;
            if ((string)this.myCashSale.CurrencyCode != this.myGeneralSetting.LocalCurrencyCode)
            {
                this.calcEditCurrencyRate.Enabled = true;
                this.lookUpEditCurrency.Enabled = true;
            }
            else
            {
                this.calcEditCurrencyRate.Enabled = false;
                this.lookUpEditCurrency.Enabled = false;
            }
        }

        /// <summary>
        /// Lays the buttons out from right to left in array order, so sbtnCancel ends up rightmost.
        /// Hidden buttons are skipped and leave no gap. Each visible button takes its width plus 4
        /// pixels. For example, in a 600-wide panel, a visible 80-wide Cancel goes to X 516, then a
        /// 90-wide next visible button goes to X 422.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] aControls = new Control[] { this.sbtnCancel, this.sbtnCreditSale, this.sbtnMultiPayment, this.sbtnCreditCard, this.sbtnCash, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit };
            int iX = this.panelBottom.Width;
            foreach (Control aCtrl in aControls)
            {
                if (aCtrl.Visible == true)
                {
                    iX -= aCtrl.Width;
                    iX -= 4;
                    aCtrl.Left = iX;
                }
            }
        }
    }
}
