/*
 * Binds the cash sale entry form's lookup editors to their data builders, reloads them and
 * detaches their handlers, and lays out the footer rows and the bottom buttons. SetupLookupEdit
 * attaches each header, grid column and footer lookup either to a builder fetched from
 * DefaultLookupEditBuilder.GetOrCreate for the form's database setting or to a builder the form
 * creates and keeps in a field. RefreshLookupEdit reloads those same editors and then the cash
 * sale command, while UnlinkLookupEdit detaches handlers from the fetched builders only.
 * SetupFormInterface runs the currency rate, footer, button and caption adjustments in that order.
 * FooterAdjustment loads three sales footer definitions, lines their controls up in shared columns
 * and resizes the footer parent through FooterHeightAdjustment.
 */
#region Using Directives
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary> 
    /// Summary description for FormCashSaleEntry.
    /// </summary>
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {


        #region LookupEdit Set / Unlink / Refresh

        /// <summary>
        /// Every builder call passes the same database setting, and one builder kind can serve
        /// several editors; the tax type supply builder, for example, is applied to the grid column
        /// and to the three footer editors. An AppException stops the remaining steps and only
        /// shows its message, so every editor after the failing one is left unbuilt.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashSaleDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_UOM, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(this.lookUpEditDebtorCode.Properties, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, this.myDBSetting);

                // The item code lookup is built only when lookup input is turned on and the
                // repository item has no columns yet, so a repeated call does not build it a
                // second time. UnlinkLookupEdit and RefreshLookupEdit use the same column count to
                // decide whether to touch it.
                if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count == 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, this.myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Location, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_DeptNo, this.myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_TaxType, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter1.Properties, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter2.Properties, this.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter3.Properties, this.myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_AccNo, this.myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(this.lkpEdtShipVia.Properties, this.myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_SalesLocation.Properties, this.myDBSetting);

                // The batch, branch address and member builders are created by the form and kept
                // in fields, so RefreshLookupEdit reaches them through those fields. It checks
                // each for null because an exception earlier in this method can stop setup before
                // they are assigned.
                this.myBatchNoLookupEdit = new ItemBatchLookupEditBuilder();
                this.myBatchNoLookupEdit.BuildLookupEdit(repItemLkEdt_BatchNo, this.myDBSetting);

                this.myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
                this.myBranchAddressLookupEdit.BuildLookupEdit(lookUpEdit_Branch.Properties, this.myDBSetting);

                this.myBonusPointLookupEdit = new MemberLookupEditBuilder();
                this.myBonusPointLookupEdit.BuildLookupEdit(lkpEdtBonusPointAccNo.Properties, this.myDBSetting);

                // The tax base currency code is read from the registry; when the registry returns
                // an empty string, the general setting's local currency code is used in its place
                // for the comparison below.
                string taxBaseCurrency = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                if (taxBaseCurrency.Length == 0) taxBaseCurrency = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                // This branch assigns only one of the two currency builder fields and leaves the
                // other null, which is why RefreshLookupEdit tests each one before refreshing
                // lookUpEditCurrency. Both builders receive the text of textEditCurrencyCode as it
                // stands when setup runs.
                if (taxBaseCurrency == "MYR")
                {
                    this.myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                    this.myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrency.Properties, this.myDBSetting);
                }
                else
                {
                    this.mySalesCurrencyLookupEditBuilder = new SalesCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                    this.mySalesCurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrency.Properties, this.myDBSetting);
                }

                this.myTaxDocNoFormatLookupEditBuilder = new TaxDocNoFormatLookupEditBuilder();
                this.myTaxDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxDocNoFormat.Properties, this.myDBSetting);
            }
            catch (AppException error)
            {
                AppMessage.ShowErrorMessage(error.Message);
            }
        }
        /// <summary>
        /// Detaches handlers only from builders obtained through DefaultLookupEditBuilder. The
        /// designer controls are checked for null before use, while the grid repository items are
        /// used without a check.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (this.luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashSaleDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_UOM);
            if (this.lookUpEditAgent != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditAgent.Properties);
            if (this.lookUpEditDebtorCode != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditDebtorCode.Properties);
            if (this.lookUpEditDisplayTerm != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditDisplayTerm.Properties);

            // A non-zero column count is taken as the sign that the item lookup was built, which
            // matches the condition in SetupLookupEdit.
            if (this.repItemLkEdt_ItemCode != null && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_DeptNo);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_TaxType);
            if (this.lookUpEdit_TaxTypeFooter1 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter1.Properties);
            if (this.lookUpEdit_TaxTypeFooter2 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter2.Properties);
            if (this.lookUpEdit_TaxTypeFooter3 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter3.Properties);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_AccNo);

            if (this.lkpEdtShipVia != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(lkpEdtShipVia.Properties);

            // The location builder was applied to both the grid location column and this header
            // editor, so it is unlinked from each of them.
            if (this.lookUpEdit_SalesLocation != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_SalesLocation.Properties);

        }
        /// <summary>
        /// Reloads the editors that SetupLookupEdit built. Editors that share one builder are
        /// passed together as one array, such as the grid location column with the sales location
        /// editor, or the grid tax type column with the three footer tax type editors. Only
        /// DataAccessException is caught here, and a failure skips every refresh after it.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashSaleDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(this.lookUpEditDebtorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(this.lookUpEditDisplayTerm.Properties);

                if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(this.repItemLkEdt_ItemCode);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.repItemLkEdt_Location, this.lookUpEdit_SalesLocation.Properties });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_DeptNo);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.repItemLkEdt_TaxType, this.lookUpEdit_TaxTypeFooter1.Properties, this.lookUpEdit_TaxTypeFooter2.Properties, this.lookUpEdit_TaxTypeFooter3.Properties });

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_UOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(this.repItemLkEdt_AccNo);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.Refresh(this.lkpEdtShipVia.Properties);
                // These builders exist only if SetupLookupEdit got far enough to create them, so
                // each is checked for null.
                if (this.myBatchNoLookupEdit != null)
                    this.myBatchNoLookupEdit.Refresh(repItemLkEdt_BatchNo);

                if (this.myBranchAddressLookupEdit != null)
                    this.myBranchAddressLookupEdit.Refresh(lookUpEdit_Branch.Properties);

                if (this.myPurchaseCurrencyLookupEditBuilder != null)
                    this.myPurchaseCurrencyLookupEditBuilder.Refresh(lookUpEditCurrency.Properties);
                if (this.mySalesCurrencyLookupEditBuilder != null)
                    this.mySalesCurrencyLookupEditBuilder.Refresh(lookUpEditCurrency.Properties);

                if (this.myBonusPointLookupEdit != null)
                    this.myBonusPointLookupEdit.Refresh(this.lkpEdtBonusPointAccNo.Properties);

                if (this.myTaxDocNoFormatLookupEditBuilder != null)
                    this.myTaxDocNoFormatLookupEditBuilder.Refresh(this.lookUpEdit_TaxDocNoFormat.Properties);

                // The cash sale command is refreshed last, after every lookup editor has been
                // reloaded.
                if (this.myCashSaleCommand != null)
                    this.myCashSaleCommand.Refresh();
            }
            catch (DataAccessException error)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
            }
        }
        #endregion

        #region Misc
        /// <summary>
        /// In the express edition the transfer from sales order button is hidden. The remaining
        /// adjustments then run in a fixed order: currency rate, footer, buttons, caption.
        /// </summary>
        private void SetupFormInterface()
        {

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
                this.bbiTransferFromSalesOrder.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            this.ToTaxCurrencyRateAdjustment();
            this.FooterAdjustment();
            this.ButtonAdjustment();
            this.WindowCaptionAdjustment();
        }
        /// <summary>
        /// One Footer object is loaded for slots 1, 2 and 3 in turn, and each slot's visibility and
        /// captions are copied into its controls before the next slot is loaded.
        /// </summary>
        private void FooterAdjustment()
        {
            Footer footer = Footer.CreateFooter(this.myDBSetting);
            footer.LoadSalesFooter(1);
            this.textEditFooter1Param.Visible = footer.ParamVisible;
            this.labelCaptionFooter1.Text = footer.Caption;
            this.labelParamCaption1.Text = footer.ParamCaption;
            this.panelFooter1.Visible = footer.Enable;

            footer.LoadSalesFooter(2);
            this.textEditFooter2Param.Visible = footer.ParamVisible;
            this.labelCaptionFooter2.Text = footer.Caption;
            this.labelParamCaption2.Text = footer.ParamCaption;
            this.panelFooter2.Visible = footer.Enable;

            footer.LoadSalesFooter(3);
            this.textEditFooter3Param.Visible = footer.ParamVisible;
            this.labelCaptionFooter3.Text = footer.Caption;
            this.labelParamCaption3.Text = footer.ParamCaption;
            this.panelFooter3.Visible = footer.Enable;

            // The parent height is set here, before the columns are positioned.
            // FooterHeightAdjustment leaves it unchanged until a document and a command exist, the
            // form is visible and the instant info area is not shown.
            this.FooterHeightAdjustment();

            // The columns are placed from right to left. The smallest X among the three parameter
            // captions becomes the right edge of the parameter editors, and each caption label is
            // placed directly to the left of its editor. For example, captions at 400, 380 and 390
            // give x = 380; with 80-wide editors they move to 300, and a 60-wide caption label
            // moves to 240.
            int x;
            if (this.labelParamCaption1.Location.X <= this.labelParamCaption2.Location.X)
            {
                if (this.labelParamCaption1.Location.X <= this.labelParamCaption3.Location.X)
                    x = this.labelParamCaption1.Location.X;
                else
                    x = this.labelParamCaption3.Location.X;
            }
            else
            {
                if (this.labelParamCaption2.Location.X <= this.labelParamCaption3.Location.X)
                    x = this.labelParamCaption2.Location.X;
                else
                    x = this.labelParamCaption3.Location.X;
            }
            x = x - this.textEditFooter1Param.Size.Width;
            this.textEditFooter1Param.Location = new Point(x, 0);
            this.textEditFooter2Param.Location = new Point(x, 0);
            this.textEditFooter3Param.Location = new Point(x, 0);

            this.labelCaptionFooter1.Location = new Point(x - this.labelCaptionFooter1.Size.Width, 0);
            this.labelCaptionFooter2.Location = new Point(x - this.labelCaptionFooter2.Size.Width, 0);
            this.labelCaptionFooter3.Location = new Point(x - this.labelCaptionFooter3.Size.Width, 0);

            // The same minimum step runs over the caption labels to find the right edge of the tax
            // rate column. For example, labels at 240, 250 and 260 give 240 minus the tax rate
            // editor's width.
            if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter2.Location.X)
            {
                if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter3.Location.X)
                    x = this.labelCaptionFooter1.Location.X;
                else
                    x = this.labelCaptionFooter3.Location.X;
            }
            else
            {
                if (this.labelCaptionFooter2.Location.X <= this.labelCaptionFooter3.Location.X)
                    x = this.labelCaptionFooter2.Location.X;
                else
                    x = this.labelCaptionFooter3.Location.X;
            }
            // The width of the footer 1 tax rate editor is used for all three rows, so their left
            // edges match.
            x = x - this.textEditFooter1TaxRate.Size.Width;
            this.textEditFooter1TaxRate.Location = new Point(x, 0);
            this.textEditFooter2TaxRate.Location = new Point(x, 0);
            this.textEditFooter3TaxRate.Location = new Point(x, 0);

            this.labelTaxRateFooter1.Location = new Point(x - this.labelTaxRateFooter1.Size.Width, 0);
            this.labelTaxRateFooter2.Location = new Point(x - this.labelTaxRateFooter2.Size.Width, 0);
            this.labelTaxRateFooter3.Location = new Point(x - this.labelTaxRateFooter3.Size.Width, 0);

            if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter2.Location.X)
            {
                if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter3.Location.X)
                    x = this.labelTaxRateFooter1.Location.X;
                else
                    x = this.labelTaxRateFooter3.Location.X;
            }
            else
            {
                if (this.labelTaxRateFooter2.Location.X <= this.labelTaxRateFooter3.Location.X)
                    x = this.labelTaxRateFooter2.Location.X;
                else
                    x = this.labelTaxRateFooter3.Location.X;
            }
            // The width of the footer 3 tax type editor sets the left edge for all three tax type
            // editors, and each tax type label is placed directly to its left.
            x = x - this.lookUpEdit_TaxTypeFooter3.Size.Width;
            this.lookUpEdit_TaxTypeFooter1.Location = new Point(x, 0);
            this.lookUpEdit_TaxTypeFooter2.Location = new Point(x, 0);
            this.lookUpEdit_TaxTypeFooter3.Location = new Point(x, 0);

            this.labelTaxTypeFooter1.Location = new Point(x - this.labelTaxTypeFooter1.Size.Width, 0);
            this.labelTaxTypeFooter2.Location = new Point(x - this.labelTaxTypeFooter2.Size.Width, 0);
            this.labelTaxTypeFooter3.Location = new Point(x - this.labelTaxTypeFooter3.Size.Width, 0);

            // Runs after the layout so that the currency rate and currency editors reflect the
            // document's current currency.
            this.AutoEnableCurrencyRateControl();
        }
        /// <summary>
        /// Adds up the heights of the visible total, footer, tax, net total and final total panels,
        /// then sets the footer parent to that sum plus 2 pixels. It returns early with nothing
        /// changed if the document or command is null, the form is hidden, or instant info is
        /// shown.
        /// </summary>
        private void FooterHeightAdjustment()
        {
            if (this.myCashSale == null)
                return;
            if (this.myCashSaleCommand == null)
                return;
            if (!this.Visible)
                return;
            if (this.myIsInstantInfoShown)
                return;

            int panelFooterParentHeight = 0;
            if (this.panelTotal.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelTotal.Height;
            if (this.panelFooter1.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelFooter1.Height;
            if (this.panelFooter2.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelFooter2.Height;
            if (this.panelFooter3.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelFooter3.Height;
            if (this.panelFooter4_Tax.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelFooter4_Tax.Height;
            if (this.panelNetTotal.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelNetTotal.Height;
            if (this.panelFinalTotal.Visible)
                panelFooterParentHeight = panelFooterParentHeight + this.panelFinalTotal.Height;

            int toTaxCurrencyRateHeight;
            // The currency rate panel is pinned to the bottom of the footer parent, sitting above
            // the outstanding editor when that editor is visible. In that case the height it needs
            // includes the outstanding editor: a 40-high panel with a 20-high outstanding editor
            // needs 62. The top is computed from the parent height before this method changes it.
            if (this.edtOutstanding.Visible)
            {
                this.panelToTaxCurrencyRate.Top = this.panelFooter_Parent.Height - this.edtOutstanding.Height - this.panelToTaxCurrencyRate.Height - 3;
                toTaxCurrencyRateHeight = this.panelToTaxCurrencyRate.Height + this.edtOutstanding.Height + 2;
            }
            else
            {
                this.panelToTaxCurrencyRate.Top = this.panelFooter_Parent.Height - this.panelToTaxCurrencyRate.Height - 1;
                toTaxCurrencyRateHeight = this.panelToTaxCurrencyRate.Height;
            }
            // When the rate panel is visible and the stacked panels are shorter than the height it
            // needs, that height is used instead. For example, stacked panels totalling 50 against
            // a need of 62 give a parent height of 64.
            if (this.panelToTaxCurrencyRate.Visible && panelFooterParentHeight < toTaxCurrencyRateHeight)
                panelFooterParentHeight = toTaxCurrencyRateHeight;
            this.panelFooter_Parent.Height = panelFooterParentHeight + 2;
        }
        /// <summary>
        /// The currency rate and currency editors are enabled only when the document currency
        /// differs from the local currency in the document's general setting. If there is no
        /// document, nothing changes.
        /// </summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (this.myCashSale == null)
                return;

            if (this.myCashSale.CurrencyCode != this.myCashSale.GeneralSetting.LocalCurrencyCode)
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
        /// Visible buttons are packed leftward from the right edge of panelBottom in array order,
        /// so sbtnCancel sits rightmost, and each button is 4 pixels left of the one before it.
        /// Hidden buttons take up no space. For example, on an 800-wide panel a 75-wide cancel
        /// button gets Left 721, and a 90-wide credit sale button after it gets 627.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] { this.sbtnCancel, this.sbtnCreditSale, this.sbtnMultiPayment, this.sbtnCreditCard, this.sbtnCash, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit };

            int x = this.panelBottom.Width;
            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    x = x - button.Width;
                    x = x - 4;
                    button.Left = x;
                }
            }
        }
        #endregion
    }
}
