/*
 * Moves the global price change criteria between the form's controls and the shared myCriteria
 * object, and shows or hides each section of the form according to its check boxes.
 * InitializeUserControls pushes myCriteria into the selector user controls and check boxes, and
 * SaveCriteria reads the controls back into myCriteria. IsChecked rebuilds the visibility of every
 * price section at once, binding each grid to a table on myGlobalPriceChange and calling its
 * CheckAllfor method when that grid is shown. The CheckedChanged handlers repeat that logic for a
 * single check box.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public partial class FormGlobalPriceChange : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Copies the current state of every criteria control into myCriteria, one field per
        /// control. Rounding is set only for combo indexes 0, 1 and 2, so any other index, such as
        /// -1 when nothing is selected, leaves the previous Rounding in myCriteria. Cents is
        /// converted from the spin edit's text with CYDETOR.Data.Convert.ToInt32 rather than
        /// System.Convert. Nothing is validated here apart from the calculate method index.
        /// </summary>
        private void SaveCriteria()
        {
            //Calculate On
            myCriteria.CalculateOnStandardCost = chkedtStandardCost.Checked;
            myCriteria.CalculateOnRealCost = chkedtRealCost.Checked;
            myCriteria.CalculateOnUpToDateCost = chkedtUpToDateCost.Checked;
            myCriteria.CalculateOnPrice = chkedtStandardSellingPrice.Checked;
            //By
            myCriteria.BySamePercentageStandardPrice = chkedtBySamePercentageStandardPrice.Checked;
            // The same-percentage flags are stored even when their check box is hidden, so a box
            // ticked in a section that is now switched off still reaches myCriteria as true.
            myCriteria.BySamePercentagePriceBook = chkedtBySamePercentagePriceBook.Checked;
            myCriteria.BySamePercentageCustomerPrice = chkedtBySamePercentageCustomerPrice.Checked;
            myCriteria.BySamePercentageSupplierPrice = chkedtBySamePercentageSupplierPrice.Checked;
            myCriteria.BySamePercentageCurrencyPrice = chkedtBySamePercentageCurrencyPrice.Checked;
            myCriteria.BySamePercentageLocationPrice = chkedtBySamePercentageLocationPrice.Checked;
			myCriteria.BySamePercentageMemberPrice = chkedtBySamePercentageMemberPrice.Checked;

            // The percentage values are kept as the raw text of the text boxes and are not parsed
            // here. The BySamePercentage CheckedChanged handlers later write these strings back
            // into the boxes.
            myCriteria.BySamePercentageStandardPriceValue = txtBySamePercentageStandardPrice.Text;
            myCriteria.BySamePercentagePriceBookValue = txtBySamePercentagePriceBook.Text;
            myCriteria.BySamePercentageCustomerPriceValue = txtBySamePercentageCustomerPrice.Text;
            myCriteria.BySamePercentageSupplierPriceValue = txtBySamePercentageSupplierPrice.Text;
            myCriteria.BySamePercentageCurrencyPriceValue = txtBySamePercentageCurrencyPrice.Text;
            myCriteria.BySamePercentageLocationPriceValue = txtBySamePercentageLocationPrice.Text;
			myCriteria.BySamePercentageMemberPriceValue = txtBySamePercentageMemberPrice.Text;

            // These three flags select the item code, item group and item type grids that
            // IsChecked shows under the standard item price section.
            myCriteria.ByItemCode = chkedtByItemCode.Checked;
            myCriteria.ByItemGroup = chkedtByItemGroup.Checked;
            myCriteria.ByItemType = chkedtByItemType.Checked;
            myCriteria.UnitPriceFilter = chkedtUnitPrice.Checked;
            
            //Calculate Method
            int itemIndex = cbCalculateMethod.SelectedIndex;
            // Clamps the combo index into 0..3 before the enum cast. For example, SelectedIndex -1
            // (no selection) or 4 both become 0, while 3 is kept, so only the first four
            // CalculateMethods values can be saved from this combo.
            if ((itemIndex < 0) || (itemIndex > 3))
                itemIndex = 0;
            // Casting the clamped index means the combo item order must match the order of the
            // CalculateMethods values.
            myCriteria.CalculateMethod = (CalculateMethods)itemIndex;

           
            //Round
            if(cbRound.SelectedIndex == 0)
                myCriteria.Rounding = Roundings.StandardRounding;
            else if(cbRound.SelectedIndex == 1)
                myCriteria.Rounding = Roundings.RoundUpto;
            else if(cbRound.SelectedIndex == 2)
                myCriteria.Rounding = Roundings.RoundDownto;
            //Cents
            myCriteria.Cents = CYDETOR.Data.Convert.ToInt32(spinEditCents.Text);
            //Show
            myCriteria.ByPriceBook = chkedtByPriceBook.Checked;
            // The By flags record whether each price list is restricted through its grid. In
            // IsChecked they control whether that grid and its check-all buttons are shown.
            myCriteria.ByCustomerPrice = chkedtByCustomerPrice.Checked;
            myCriteria.BySupplierPrice = chkedtBySupplierPrice.Checked;
            myCriteria.ByCurrencyPrice = chkedtByCurrencyPrice.Checked;
            myCriteria.ByLocationPrice = chkedtByLocationPrice.Checked;
			myCriteria.ByMemberPrice = chkedtByMemberPrice.Checked;

            // The ShowNew flags come from the chkedtNew check boxes. IsChecked shows each of these
            // boxes only while its matching By box is ticked.
            myCriteria.ShowNewPriceBook = chkedtNewPriceBook.Checked;
            myCriteria.ShowNewCustomerPrice = chkedtNewCustomerPrice.Checked;
            myCriteria.ShowNewSupplierPrice = chkedtNewSupplierPrice.Checked;
            myCriteria.ShowStandardItemPrice = chkedtShowStandardItemPrice.Checked;
            myCriteria.ShowNewCurrencyPrice = chkedtNewCurrencyPrice.Checked;
            myCriteria.ShowNewLocationPrice = chkedtNewLocationPrice.Checked;
			myCriteria.ShowNewMemberPrice = chkedtNewMemberPrice.Checked;
            //Update
            myCriteria.ShowPriceBook = chkedtShowPriceBook.Checked;
            // The Show flags switch whole sections on or off. IsChecked hides every control of a
            // section whose Show box is unticked.
            myCriteria.ShowCustomerPrice = chkedtShowCustomerPrice.Checked;
            myCriteria.ShowSupplierPrice = chkedtShowSupplierPrice.Checked;
            myCriteria.ShowCurrencyPrice = chkedtShowCurrencyPrice.Checked;
            myCriteria.ShowLocationPrice = chkedtShowLocationPrice.Checked;
			myCriteria.ShowMemberPrice = chkedtShowMemberPrice.Checked;

            // The Update flags are saved here, but InitializeUserControls does not write them back
            // into the ckEdtUpdate check boxes.
            myCriteria.UpdateStandardPrice = ckEdtUpdateStandardPrice.Checked;
            myCriteria.UpdateStandardPrice2 = ckEdtUpdateStandardPrice2.Checked;
            myCriteria.UpdateMinSalePrice = ckEdtUpdateMinSalePrice.Checked;
            myCriteria.UpdateMaxSalePrice = ckEdtUpdateMaxSalePrice.Checked;
            myCriteria.UpdateMinPurchasePrice = ckEdtUpdateMinPurchasePrice.Checked;
            myCriteria.UpdateMaxPurchasePrice = ckEdtUpdateMaxPurchasePrice.Checked;

            // The price range is copied only while the unit price filter is ticked. Otherwise
            // FromUnitPrice and ToUnitPrice keep whatever myCriteria already held, and there is no
            // check here that From is not above To.
            if (chkedtUnitPrice.Checked)
            {
                myCriteria.FromUnitPrice = txtFromPrice.Value;
                myCriteria.ToUnitPrice = txtToPrice.Value;
            }
        }

        /// <summary>
        /// Loads myCriteria into the form, the reverse of SaveCriteria. It starts the five selector
        /// user controls with myDBSetting and the criteria's filter objects, then sets the check
        /// boxes and combos. Rounding is matched against its three known values, so an unmatched
        /// value leaves cbRound at its current index. The percentage text boxes and spinEditCents
        /// are not set here. The BySamePercentage handlers fill the text boxes when their box is
        /// ticked and visible.
        /// </summary>
        private void InitializeUserControls()
        {
            // Each selector gets the filter object held by myCriteria for its list, so the
            // criteria must already exist before this method runs.
            ucItemSelector1.Initialize(myDBSetting, myCriteria.ItemCodeFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myCriteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myCriteria.ItemTypeFilter);
            ucSalesTaxTypeSelector1.Initialize(myDBSetting, myCriteria.TaxTypeFilter);
            ucPurchaseTaxTypeSelector1.Initialize(myDBSetting, myCriteria.PurchaseTaxTypeFilter);

            //Calculate On
            chkedtStandardCost.Checked = myCriteria.CalculateOnStandardCost;
            chkedtRealCost.Checked = myCriteria.CalculateOnRealCost;
            chkedtUpToDateCost.Checked = myCriteria.CalculateOnUpToDateCost;
            chkedtStandardSellingPrice.Checked = myCriteria.CalculateOnPrice;

            //By
            chkedtBySamePercentageStandardPrice.Checked = myCriteria.BySamePercentageStandardPrice;
            chkedtBySamePercentagePriceBook.Checked = myCriteria.BySamePercentagePriceBook;
            chkedtBySamePercentageCustomerPrice.Checked = myCriteria.BySamePercentageCustomerPrice;
            chkedtBySamePercentageSupplierPrice.Checked = myCriteria.BySamePercentageSupplierPrice;
            chkedtBySamePercentageCurrencyPrice.Checked = myCriteria.BySamePercentageCurrencyPrice;
            chkedtBySamePercentageLocationPrice.Checked = myCriteria.BySamePercentageLocationPrice;
            chkedtBySamePercentageMemberPrice.Checked = myCriteria.BySamePercentageMemberPrice;
            chkedtByItemCode.Checked = myCriteria.ByItemCode;
            chkedtByItemGroup.Checked = myCriteria.ByItemGroup;
            chkedtByItemType.Checked = myCriteria.ByItemType;
            // The unit price flag has to be set before the range block below, because that block
            // reads chkedtUnitPrice.Checked rather than myCriteria.UnitPriceFilter.
            chkedtUnitPrice.Checked = myCriteria.UnitPriceFilter;
            
            // The range is loaded only when the filter is on, so the From and To boxes keep their
            // current values otherwise.
            if (chkedtUnitPrice.Checked)
            {
                txtFromPrice.Value = myCriteria.FromUnitPrice;
                txtToPrice.Value = myCriteria.ToUnitPrice;
            }
                        
            //Calculate Method
            int itemIndex = (int)myCriteria.CalculateMethod;
            // Uses the same 0..3 clamp as SaveCriteria. A stored CalculateMethod whose integer
            // value is 5 would select index 0.
            if ((itemIndex < 0) || (itemIndex > 3))
                itemIndex = 0;
            cbCalculateMethod.SelectedIndex = itemIndex;
            // Writes the clamped value back, so myCriteria and the combo agree even when the
            // stored method was out of range.
            myCriteria.CalculateMethod = (CalculateMethods)itemIndex;

            //Round
            if (myCriteria.Rounding == Roundings.StandardRounding)
                cbRound.SelectedIndex = 0;
            else if (myCriteria.Rounding == Roundings.RoundUpto)
                cbRound.SelectedIndex = 1;
            else if (myCriteria.Rounding == Roundings.RoundDownto)
                cbRound.SelectedIndex = 2;

            //Show
            chkedtByPriceBook.Checked = myCriteria.ByPriceBook;
            // The By price check boxes are restored under the "Show" heading, matching how
            // SaveCriteria reads them.
            chkedtByCustomerPrice.Checked = myCriteria.ByCustomerPrice;
            chkedtBySupplierPrice.Checked = myCriteria.BySupplierPrice;
            chkedtByCurrencyPrice.Checked = myCriteria.ByCurrencyPrice;
            chkedtByLocationPrice.Checked = myCriteria.ByLocationPrice;
			chkedtByMemberPrice.Checked = myCriteria.ByMemberPrice;

            chkedtNewPriceBook.Checked = myCriteria.ShowNewPriceBook;
            chkedtNewCustomerPrice.Checked = myCriteria.ShowNewCustomerPrice;
            chkedtNewSupplierPrice.Checked = myCriteria.ShowNewSupplierPrice;
            chkedtNewCurrencyPrice.Checked = myCriteria.ShowNewCurrencyPrice;
            chkedtNewLocationPrice.Checked = myCriteria.ShowNewLocationPrice;
			chkedtNewMemberPrice.Checked = myCriteria.ShowNewMemberPrice;
            // The standard item price box is set after the other ShowNew boxes. IsChecked reads it
            // to decide the whole standard price section.
            chkedtShowStandardItemPrice.Checked = myCriteria.ShowStandardItemPrice;

            // These Show boxes decide which sections IsChecked displays, so they need to be set
            // before IsChecked runs.
            chkedtShowPriceBook.Checked = myCriteria.ShowPriceBook;
            chkedtShowCustomerPrice.Checked = myCriteria.ShowCustomerPrice;
            chkedtShowSupplierPrice.Checked = myCriteria.ShowSupplierPrice;
            chkedtShowCurrencyPrice.Checked = myCriteria.ShowCurrencyPrice;
            chkedtShowLocationPrice.Checked = myCriteria.ShowLocationPrice;
            chkedtShowMemberPrice.Checked = myCriteria.ShowMemberPrice;
        }

        /// <summary>
        /// Recomputes visibility for all seven sections from the current check box states. Each
        /// section follows the same two levels: its Show box controls whether its BySamePercentage
        /// and By boxes are visible, and when the section is shown, those boxes in turn control the
        /// percentage text box and label, and the grid, panel or New box, and the check-all
        /// buttons. Every ticked By box rebinds its grid and calls its CheckAllfor method each time
        /// this runs. The unit price range panel is handled last and does not depend on any
        /// section.
        /// </summary>
        private void IsChecked()
        {
            //Standard Price
            chkedtBySamePercentageStandardPrice.Visible = chkedtShowStandardItemPrice.Checked;
            // The standard price section has three filter boxes (item code, group and type) where
            // the other sections have a single By box.
            chkedtByItemCode.Visible = chkedtShowStandardItemPrice.Checked;
            chkedtByItemGroup.Visible = chkedtShowStandardItemPrice.Checked;
            chkedtByItemType.Visible = chkedtShowStandardItemPrice.Checked;
            if (chkedtShowStandardItemPrice.Checked)
            {
                txtBySamePercentageStandardPrice.Visible = chkedtBySamePercentageStandardPrice.Checked;
                lblSameMarkupRatioStandardPrice.Visible = chkedtBySamePercentageStandardPrice.Checked;

                // The panel, the two buttons and the grid are shown or hidden together, so they
                // always share the state of chkedtByItemCode.
                panelItemCode.Visible = chkedtByItemCode.Checked;
                sbtnCheckAllItem.Visible = chkedtByItemCode.Checked;
                sbtnUncheckAllItem.Visible = chkedtByItemCode.Checked;
                gctrItem.Visible = chkedtByItemCode.Checked;

                if (chkedtByItemCode.Checked)
                {
                    // The grid is bound to ItemTable, then ForceInitialize makes the grid build
                    // its view from that source straight away, before CheckAllforItem is called.
                    gctrItem.DataSource = myGlobalPriceChange.ItemTable;
                    gctrItem.ForceInitialize();
                    myGlobalPriceChange.CheckAllforItem();
                }

                // The item group rows follow the same pattern as item code, using ItemGroupTable
                // and CheckAllforItemGroup.
                panelItemGroup.Visible = chkedtByItemGroup.Checked;
                sbtnCheckAllItemGroup.Visible = chkedtByItemGroup.Checked;
                sbtnUncheckAllItemGroup.Visible = chkedtByItemGroup.Checked;
                gctrItemGroup.Visible = chkedtByItemGroup.Checked;
                if (chkedtByItemGroup.Checked)
                {
                    gctrItemGroup.DataSource = myGlobalPriceChange.ItemGroupTable;
                    gctrItemGroup.ForceInitialize();

                    myGlobalPriceChange.CheckAllforItemGroup();
                }

                // The item type rows follow the same pattern, using ItemTypeTable and
                // CheckAllforItemType.
                panelItemType.Visible = chkedtByItemType.Checked;
                sbtnCheckAllItemType.Visible = chkedtByItemType.Checked;
                sbtnUncheckAllItemType.Visible = chkedtByItemType.Checked;
                gctrItemType.Visible = chkedtByItemType.Checked;
                if (chkedtByItemType.Checked)
                {
                    gctrItemType.DataSource = myGlobalPriceChange.ItemTypeTable;
                    gctrItemType.ForceInitialize();

                    myGlobalPriceChange.CheckAllforItemType();
                }

            }
            else
            {
                // Hiding a section changes only Visible. The Checked states of its boxes stay as
                // they are, so ticking the Show box again brings back the same layout.
                txtBySamePercentageStandardPrice.Visible = false;
                lblSameMarkupRatioStandardPrice.Visible = false;

                panelItemCode.Visible = false;
                sbtnCheckAllItem.Visible = false;
                sbtnUncheckAllItem.Visible = false;
                gctrItem.Visible = false;

                panelItemGroup.Visible = false;
                sbtnCheckAllItemGroup.Visible = false;
                sbtnUncheckAllItemGroup.Visible = false;
                gctrItemGroup.Visible = false;

                panelItemType.Visible = false;
                sbtnCheckAllItemType.Visible = false;
                sbtnUncheckAllItemType.Visible = false;
                gctrItemType.Visible = false;
            }
            //PriceBook
            chkedtBySamePercentagePriceBook.Visible = chkedtShowPriceBook.Checked;
            // The price book section binds PriceCategoryTable. Unlike the standard price section,
            // its By box also controls the visibility of the chkedtNewPriceBook option.
            chkedtByPriceBook.Visible = chkedtShowPriceBook.Checked;
            if (chkedtShowPriceBook.Checked)
            {
                txtBySamePercentagePriceBook.Visible = chkedtBySamePercentagePriceBook.Checked;
                lblSameMarkupRatioPriceBook.Visible = chkedtBySamePercentagePriceBook.Checked;

                // The New price book box is visible only while the price book list is restricted
                // through its grid.
                chkedtNewPriceBook.Visible = chkedtByPriceBook.Checked;
                sbtnCheckAllPriceBook.Visible = chkedtByPriceBook.Checked;
                sbtnUncheckAllPriceBook.Visible = chkedtByPriceBook.Checked;
                gctrPriceBook.Visible = chkedtByPriceBook.Checked;

                if (chkedtByPriceBook.Checked)
                {
                    gctrPriceBook.DataSource = myGlobalPriceChange.PriceCategoryTable;
                    gctrPriceBook.ForceInitialize();

                    myGlobalPriceChange.CheckAllforPriceBook();
                }
            }
            else
            {
                // Unlike the item code handler below, this hidden path does not call any
                // UncheckAllfor method.
                txtBySamePercentagePriceBook.Visible = false;
                lblSameMarkupRatioPriceBook.Visible = false;
                
                chkedtNewPriceBook.Visible = false;
                sbtnCheckAllPriceBook.Visible = false;
                sbtnUncheckAllPriceBook.Visible = false;
                gctrPriceBook.Visible = false;
            }

            //Customer Price
            chkedtBySamePercentageCustomerPrice.Visible = chkedtShowCustomerPrice.Checked;
            // The customer price section follows the price book pattern, using DebtorTable and
            // CheckAllforCustomerPrice.
            chkedtByCustomerPrice.Visible = chkedtShowCustomerPrice.Checked;
            if (chkedtShowCustomerPrice.Checked)
            {
                txtBySamePercentageCustomerPrice.Visible = chkedtBySamePercentageCustomerPrice.Checked;
                lblSameMarkupRatioCustomerPrice.Visible = chkedtBySamePercentageCustomerPrice.Checked;

                chkedtNewCustomerPrice.Visible = chkedtByCustomerPrice.Checked;
                sbtnCheckAllCustomerPrice.Visible = chkedtByCustomerPrice.Checked;
                sbtnUncheckAllCustomerPrice.Visible = chkedtByCustomerPrice.Checked;
                gctrCustomerPrice.Visible = chkedtByCustomerPrice.Checked;

                if (chkedtByCustomerPrice.Checked)
                {
                    gctrCustomerPrice.DataSource = myGlobalPriceChange.DebtorTable;
                    gctrCustomerPrice.ForceInitialize();

                    myGlobalPriceChange.CheckAllforCustomerPrice();
                }
            }
            else
            {
                txtBySamePercentageCustomerPrice.Visible = false;
                lblSameMarkupRatioCustomerPrice.Visible = false;

                chkedtNewCustomerPrice.Visible = false;
                sbtnCheckAllCustomerPrice.Visible = false;
                sbtnUncheckAllCustomerPrice.Visible = false;
                gctrCustomerPrice.Visible = false;
            }

            //Supplier
            chkedtBySamePercentageSupplierPrice.Visible = chkedtShowSupplierPrice.Checked;
            // The supplier price section uses CreditorTable and CheckAllforSupplierPrice.
            chkedtBySupplierPrice.Visible = chkedtShowSupplierPrice.Checked;
            if (chkedtShowSupplierPrice.Checked)
            {
                txtBySamePercentageSupplierPrice.Visible = chkedtBySamePercentageSupplierPrice.Checked;
                lblSameMarkupRatioSupplierPrice.Visible = chkedtBySamePercentageSupplierPrice.Checked;

                chkedtNewSupplierPrice.Visible = chkedtBySupplierPrice.Checked;
                sbtnCheckAllSupplierPrice.Visible = chkedtBySupplierPrice.Checked;
                sbtnUncheckAllSupplierPrice.Visible = chkedtBySupplierPrice.Checked;
                gctrSupplierPrice.Visible = chkedtBySupplierPrice.Checked;

                if (chkedtBySupplierPrice.Checked)
                {
                    gctrSupplierPrice.DataSource = myGlobalPriceChange.CreditorTable;
                    gctrSupplierPrice.ForceInitialize();

                    myGlobalPriceChange.CheckAllforSupplierPrice();
                }
            }
            else
            {
                txtBySamePercentageSupplierPrice.Visible = false;
                lblSameMarkupRatioSupplierPrice.Visible = false;

                chkedtNewSupplierPrice.Visible = false;
                sbtnCheckAllSupplierPrice.Visible = false;
                sbtnUncheckAllSupplierPrice.Visible = false;
                gctrSupplierPrice.Visible = false;
            }
            
            
            //By Currency
            chkedtBySamePercentageCurrencyPrice.Visible = chkedtShowCurrencyPrice.Checked;
            // The currency price section uses CurrencyTable and CheckAllforCurrency.
            chkedtByCurrencyPrice.Visible = chkedtShowCurrencyPrice.Checked;
            if (chkedtShowCurrencyPrice.Checked)
            {
                txtBySamePercentageCurrencyPrice.Visible = chkedtBySamePercentageCurrencyPrice.Checked;
                lblSameMarkupRatioCurrencyPrice.Visible = chkedtBySamePercentageCurrencyPrice.Checked;

                chkedtNewCurrencyPrice.Visible = chkedtByCurrencyPrice.Checked;
                sbtnCheckAllCurrencyPrice.Visible = chkedtByCurrencyPrice.Checked;
                sbtnUncheckAllCurrencyPrice.Visible = chkedtByCurrencyPrice.Checked;
                gctrCurrencyPrice.Visible = chkedtByCurrencyPrice.Checked;
                if (chkedtByCurrencyPrice.Checked)
                {
                    gctrCurrencyPrice.DataSource = myGlobalPriceChange.CurrencyTable;
                    gctrCurrencyPrice.ForceInitialize();

                    myGlobalPriceChange.CheckAllforCurrency();
                }
            }
            else
            {
                txtBySamePercentageCurrencyPrice.Visible = false;
                lblSameMarkupRatioCurrencyPrice.Visible = false;

                chkedtNewCurrencyPrice.Visible = false;
                sbtnCheckAllCurrencyPrice.Visible = false;
                sbtnUncheckAllCurrencyPrice.Visible = false;
                gctrCurrencyPrice.Visible = false;
            }

            //By Location
            chkedtBySamePercentageLocationPrice.Visible = chkedtShowLocationPrice.Checked;
            // The location price section uses LocationTable and CheckAllforLocation.
            chkedtByLocationPrice.Visible = chkedtShowLocationPrice.Checked;
            if (chkedtShowLocationPrice.Checked)
            {
                txtBySamePercentageLocationPrice.Visible = chkedtBySamePercentageLocationPrice.Checked;
                lblSameMarkupRatioLocationPrice.Visible = chkedtBySamePercentageLocationPrice.Checked;

                chkedtNewLocationPrice.Visible = chkedtByLocationPrice.Checked;
                sbtnCheckAllLocationPrice.Visible = chkedtByLocationPrice.Checked;
                sbtnUncheckAllLocationPrice.Visible = chkedtByLocationPrice.Checked;
                gctrLocationPrice.Visible = chkedtByLocationPrice.Checked;
                if (chkedtByLocationPrice.Checked)
                {
                    gctrLocationPrice.DataSource = myGlobalPriceChange.LocationTable;
                    gctrLocationPrice.ForceInitialize();

                    myGlobalPriceChange.CheckAllforLocation();
                }
            }
            else
            {
                txtBySamePercentageLocationPrice.Visible = false;
                lblSameMarkupRatioLocationPrice.Visible = false;

                chkedtNewLocationPrice.Visible = false;
                sbtnCheckAllLocationPrice.Visible = false;
                sbtnUncheckAllLocationPrice.Visible = false;
                gctrLocationPrice.Visible = false;
            }


			//By Member Price
			chkedtBySamePercentageMemberPrice.Visible = chkedtShowMemberPrice.Checked;
			// The member price section uses MemberTable and CheckAllforMember.
			chkedtByMemberPrice.Visible = chkedtShowMemberPrice.Checked;
			if (chkedtShowMemberPrice.Checked)
			{
				txtBySamePercentageMemberPrice.Visible = chkedtBySamePercentageMemberPrice.Checked;
				lblSameMarkupRatioMemberPrice.Visible = chkedtBySamePercentageMemberPrice.Checked;

				chkedtNewMemberPrice.Visible = chkedtByMemberPrice.Checked;
				sbtnCheckAllMemberPrice.Visible = chkedtByMemberPrice.Checked;
				sbtnUncheckAllMemberPrice.Visible = chkedtByMemberPrice.Checked;
				gctrMemberPrice.Visible = chkedtByMemberPrice.Checked;
				if (chkedtByMemberPrice.Checked)
				{
					gctrMemberPrice.DataSource = myGlobalPriceChange.MemberTable;
					gctrMemberPrice.ForceInitialize();

					myGlobalPriceChange.CheckAllforMember();
				}
			}
			else
			{
				txtBySamePercentageMemberPrice.Visible = false;
				lblSameMarkupRatioMemberPrice.Visible = false;

				chkedtNewMemberPrice.Visible = false;
				sbtnCheckAllMemberPrice.Visible = false;
				sbtnUncheckAllMemberPrice.Visible = false;
				gctrMemberPrice.Visible = false;
			}

            // The range panel is enabled or disabled rather than hidden, and it follows only
            // chkedtUnitPrice.
            panelPriceRange.Enabled = chkedtUnitPrice.Checked;

        }

        /// <summary>
        /// Shows or hides the standard price percentage box when its check box changes. The same
        /// pattern is repeated for each price list below.
        /// </summary>
        private void chkedtBySamePercentageStandardPrice_CheckedChanged(object sender, EventArgs e)
        {
            // The text box opens only if the check box is both ticked and visible. A ticked box
            // inside a hidden standard price section keeps the text box hidden.
            if ((chkedtBySamePercentageStandardPrice.Checked) && (chkedtBySamePercentageStandardPrice.Visible))
            {
                txtBySamePercentageStandardPrice.Visible = true;
                lblSameMarkupRatioStandardPrice.Visible = true;
                // Each time the box is shown, its text is reset to the last value held in
                // myCriteria. Any unsaved edit in the text box is replaced by the value from the
                // last SaveCriteria call or from the loaded criteria.
                txtBySamePercentageStandardPrice.Text = myCriteria.BySamePercentageStandardPriceValue;
            }
            else
            {
                txtBySamePercentageStandardPrice.Visible = false;
                lblSameMarkupRatioStandardPrice.Visible = false;
            }
        }

        /// <summary>
        /// This is the price book version of the percentage handler. It reloads
        /// BySamePercentagePriceBookValue when the box is shown.
        /// </summary>
        private void chkedtBySamePercentagePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkedtBySamePercentagePriceBook.Checked) && (chkedtBySamePercentagePriceBook.Visible))
            {
                txtBySamePercentagePriceBook.Visible = true;
                lblSameMarkupRatioPriceBook.Visible = true;
                txtBySamePercentagePriceBook.Text = myCriteria.BySamePercentagePriceBookValue;
            }
            else
            {
                txtBySamePercentagePriceBook.Visible = false;
                lblSameMarkupRatioPriceBook.Visible = false;
            }
        }

        /// <summary>
        /// This is the customer price version. It reloads BySamePercentageCustomerPriceValue when
        /// the box is shown.
        /// </summary>
        private void chkedtBySamePercentageCustomerPrice_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkedtBySamePercentageCustomerPrice.Checked) && (chkedtBySamePercentageCustomerPrice.Visible))
            {
                txtBySamePercentageCustomerPrice.Visible = true;
                lblSameMarkupRatioCustomerPrice.Visible = true;
                txtBySamePercentageCustomerPrice.Text = myCriteria.BySamePercentageCustomerPriceValue;
            }
            else
            {
                txtBySamePercentageCustomerPrice.Visible = false;
                lblSameMarkupRatioCustomerPrice.Visible = false;
            }
        }

        /// <summary>
        /// This is the supplier price version. It reloads BySamePercentageSupplierPriceValue when
        /// the box is shown.
        /// </summary>
        private void chkedtBySamePercentageSupplierPrice_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkedtBySamePercentageSupplierPrice.Checked) && (chkedtBySamePercentageSupplierPrice.Visible))
            {
                txtBySamePercentageSupplierPrice.Visible = true;
                lblSameMarkupRatioSupplierPrice.Visible = true;
                txtBySamePercentageSupplierPrice.Text = myCriteria.BySamePercentageSupplierPriceValue;
            }
            else
            {
                txtBySamePercentageSupplierPrice.Visible = false;
                lblSameMarkupRatioSupplierPrice.Visible = false;
            }
        }

        /// <summary>
        /// This is the currency price version. It reloads BySamePercentageCurrencyPriceValue when
        /// the box is shown.
        /// </summary>
        private void chkedtBySamePercentageCurrencyPrice_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkedtBySamePercentageCurrencyPrice.Checked) && (chkedtBySamePercentageCurrencyPrice.Visible))
            {
                txtBySamePercentageCurrencyPrice.Visible = true;
                lblSameMarkupRatioCurrencyPrice.Visible = true;
                txtBySamePercentageCurrencyPrice.Text = myCriteria.BySamePercentageCurrencyPriceValue;
            }
            else
            {
                txtBySamePercentageCurrencyPrice.Visible = false;
                lblSameMarkupRatioCurrencyPrice.Visible = false;
            }
        }

        /// <summary>
        /// This is the location price version. It reloads BySamePercentageLocationPriceValue when
        /// the box is shown.
        /// </summary>
        private void chkedtBySamePercentageLocationPrice_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkedtBySamePercentageLocationPrice.Checked) && (chkedtBySamePercentageLocationPrice.Visible))
            {
                txtBySamePercentageLocationPrice.Visible = true;
                lblSameMarkupRatioLocationPrice.Visible = true;
                txtBySamePercentageLocationPrice.Text = myCriteria.BySamePercentageLocationPriceValue;
            }
            else
            {
                txtBySamePercentageLocationPrice.Visible = false;
                lblSameMarkupRatioLocationPrice.Visible = false;
            }
        }

		/// <summary>
		/// This is the member price version. It reloads BySamePercentageMemberPriceValue when the
		/// box is shown.
		/// </summary>
		private void chkedtBySamePercentageMemberPrice_CheckedChanged(object sender, EventArgs e)
		{
			if ((chkedtBySamePercentageMemberPrice.Checked) && (chkedtBySamePercentageMemberPrice.Visible))
			{
				txtBySamePercentageMemberPrice.Visible = true;
				lblSameMarkupRatioMemberPrice.Visible = true;
				txtBySamePercentageMemberPrice.Text = myCriteria.BySamePercentageMemberPriceValue;
			}
			else
			{
				txtBySamePercentageMemberPrice.Visible = false;
				lblSameMarkupRatioMemberPrice.Visible = false;
			}
		}

        /// <summary>
        /// Shows or hides the item code grid for a single check box change. Unlike IsChecked, its
        /// hidden path also calls UncheckAllforItem.
        /// </summary>
        private void chkedtByItemCode_CheckedChanged(object sender, EventArgs e)
        {
            // Requiring Visible means that a change made while the standard price section is
            // hidden takes the else path, which calls UncheckAllforItem even if the box is ticked.
            if ((chkedtByItemCode.Checked) && (chkedtByItemCode.Visible))
            {
                panelItemCode.Visible = true;
                sbtnCheckAllItem.Visible = true;
                sbtnUncheckAllItem.Visible = true;
                gctrItem.Visible = true;
                // The grid is bound and initialized here in the same order as in IsChecked, and
                // CheckAllforItem is called after ForceInitialize.
                gctrItem.DataSource = myGlobalPriceChange.ItemTable;
                gctrItem.ForceInitialize();

                myGlobalPriceChange.CheckAllforItem();
            }
            else
            {
                panelItemCode.Visible = false;
                sbtnCheckAllItem.Visible = false;
                sbtnUncheckAllItem.Visible = false;
                gctrItem.Visible = false;

                // UncheckAllforItem is called whenever the grid is hidden, so hiding it and
                // showing it again passes through both UncheckAllforItem and CheckAllforItem.
                myGlobalPriceChange.UncheckAllforItem();
            }

        }

        /// <summary>
        /// This is the item group version of the item code handler. It binds ItemGroupTable when
        /// shown and calls UncheckAllforItemGroup when hidden.
        /// </summary>
        private void chkedtByItemGroup_CheckedChanged(object sender, EventArgs e)
        {
            // As with item code, the grid is shown only when the box is both ticked and visible.
            if ((chkedtByItemGroup.Checked) && (chkedtByItemGroup.Visible))
            {
                panelItemGroup.Visible = true;
                sbtnCheckAllItemGroup.Visible = true;
                sbtnUncheckAllItemGroup.Visible = true;
                gctrItemGroup.Visible = true;
                gctrItemGroup.DataSource = myGlobalPriceChange.ItemGroupTable;
                gctrItemGroup.ForceInitialize();
                myGlobalPriceChange.CheckAllforItemGroup();
            }
            else
            {
                panelItemGroup.Visible = false;
                sbtnCheckAllItemGroup.Visible = false;
                sbtnUncheckAllItemGroup.Visible = false;
                gctrItemGroup.Visible = false;

                myGlobalPriceChange.UncheckAllforItemGroup();
            }
        }
    }
}
