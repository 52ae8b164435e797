/*
 * Drives an item inquiry window: a code entered by text box, lookup or search dialog is queried
 * into a shared result data set, bound to read-only header fields, and fanned out to tabbed panels
 * such as stock level, pricing, price history, cost, replacement, image, batch balance, stock card
 * and BOM. Item-level panels load in PerformInquiry, while UOM-specific panels load when the
 * focused row of the UOM grid changes. The cached fields myItemCode, myUomItemCode and myUom
 * record what is already shown, so repeated events for the same item or UOM do no work. F5 and the
 * re-inquiry button clear that cache to force a reload. Script hooks run when the form
 * initializes, after each item query and when it closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Stock.StockLevel;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.PriceHistory;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Stock.StockCard;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Stock.ItemInquiry
{
    [SingleInstanceThreadForm]
    public partial class FormItemInquiry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings handed to every panel, registry read and module check.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Delegate passed to the price history panel so that an account change there reloads the
        /// aging panel.
        /// </summary>
        private AccNoChanged myAccNoChanged;
        /// <summary>
        /// Query object whose ResultDataSet holds the Item, ItemUOM and ItemPrice tables that the
        /// controls bind to.
        /// </summary>
        private ItemInquiry myItemInquiry;
        /// <summary>
        /// Search dialog kept between searches and disposed by timer1 after it has been idle.
        /// </summary>
        private FormItemSearch myFormItemSearch;
        /// <summary>
        /// Item code last queried. PerformInquiry skips the query when the requested code equals
        /// it, so clearing it forces a reload.
        /// </summary>
        private string myItemCode;
        /// <summary>
        /// UOM whose panels were last loaded. Together with myUomItemCode it stops repeated grid
        /// events from reloading the same UOM.
        /// </summary>
        private string myUom;
        /// <summary>
        /// Item code that the UOM-level panels were last loaded for. It differs from myItemCode
        /// until the UOM grid has produced a row for the new item.
        /// </summary>
        private string myUomItemCode;
        private ItemLookupEditBuilder myItemLookupEditBuilder;
        /// <summary>
        /// Registry choice between the lookup editor and the plain text box for entering the item
        /// code. Re-read on every activation.
        /// </summary>
        private bool myUseLookupEditToInputItemCode;

        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Code requested by the latest user action, copied into myItemCode once PerformInquiry
        /// runs the query.
        /// </summary>
        private string myItemCodeToInquire;

        /// <summary>
        /// Re-entrancy flag for textEditItemCode_Validating, which can show dialogs and change the
        /// text while it is already validating.
        /// </summary>
        private bool myInValidatingItemCode;

        /// <summary>
        /// Wires the panels in a set order: the lookup builder must exist before
        /// SetUseLookupEditToInputItemCode uses it, and the state fields are set to empty strings
        /// because the tab handlers read their Length.
        /// </summary>
        public FormItemInquiry(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            this.ucStockCard1.SetDBSetting(myDBSetting);

            // Created before the controls are set up, because BindControl, ItemPrice and the
            // script hooks all go through this object.
            myItemInquiry = ItemInquiry.Create(myDBSetting);

            CreateLookupEditBuilder();
            SetUseLookupEditToInputItemCode();
            InitializeControl();

            this.ucPriceHistory1.SetPanelType(myDBSetting, FilterType.ItemInquiry);
            this.ucPriceHistory1.IsItemInquiry = true;

            // Empty rather than null so that the first inquiry of any code differs from
            // myItemCode, and so that Length checks in the tab handlers do not fail.
            myItemCode = String.Empty;
            myUomItemCode = String.Empty;
            myUom = String.Empty;

            // Starts the aging panel with blank filters. AccNoChanged later reloads it for a
            // chosen account.
            this.ucInquiryAging1.Initialize(myDBSetting, "", "", "", "");

            // When the price history panel reports a new account, the aging panel beside it
            // follows that account.
            myAccNoChanged = new AccNoChanged(AccNoChanged);
            ucPriceHistory1.SetAccNoChanged = myAccNoChanged;

            this.memoNote.SetDBSetting(myDBSetting);
            this.memoFurtDesc.SetDBSetting(myDBSetting);

            // The batch balance page exists only when the batch number module is enabled.
            // ItemBatchBalance applies the same rule again on every inquiry.
            tabItemBatchBalance.PageVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable;

            // Stock card needs the access right, no express edition, and either no POS module or
            // the stock module enabled. StockCard repeats this test.
            tabStockCard.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_STOCKCARD")
                                           && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                                           && (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable ||
                                               ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable);


            // BOM page needs both the access right and the BOM module.
            tabBOM.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_BOMLIST")
                                           && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Item_Inquiry.htm");

            // Records in the activity stream that this user opened the window.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemInquiryString.OpenedItemInquiryWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Sets tooltips, then lets the item inquiry script customize the form. It runs from Load,
        /// after the panels have been initialized.
        /// </summary>
        private void FormInitialize()
        {
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.SearchItem);
            sbtnReInquiry.ToolTip = Localizer.GetString(BaseStringId.ButtonTooltip_ReInquiry);


            if (myItemInquiry != null)
            {
                FormInitializeEventArgs e;
                // The event arguments expose the top panels, both tab controls and an Inquire
                // delegate, so a script can add controls and start inquiries itself.
                e = new FormInitializeEventArgs(myItemInquiry, pnTop1, pnTop2, tabctrMaster, tabctrDetail, new InquireItemDelegate(Inquire));

                // The script method is looked up by name and by its parameter types (object plus
                // the argument type).
                myItemInquiry.ScriptObject.RunMethod("OnFormInitialize",
                                                   new Type[] { typeof(object), e.GetType() },
                                                   new object[] { this, e });
            }
        }

        /// <summary>
        /// Action to inquire an item by code.
        /// </summary>
        /// <param name="itemCode">Item Code</param>
        public void Inquire(string itemCode)
        {
            // Public entry point that acts like typing the code and confirming it. The code goes
            // through the same cached path as user input.
            myItemCodeToInquire = itemCode;
            // Sets the lookup editor's text even when the text box is the visible input, so the
            // lookup always shows the code last inquired.
            luedtItemCode.Text = itemCode;
            this.PerformInquiry();
        }

        /// <summary>
        /// AutoPopup opens the lookup list as the user types into luedtItemCode.
        /// </summary>
        private void CreateLookupEditBuilder()
        {
            myItemLookupEditBuilder = ItemLookupEditBuilder.Create();
            myItemLookupEditBuilder.AutoPopup = true;
        }

        /// <summary>
        /// Shows exactly one of the two item code inputs, based on the database registry setting.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            // Read from the database registry each time, so a change to the setting applies when
            // the window is activated again.
            myUseLookupEditToInputItemCode = reg.GetBoolean(new UseLookupEditToInputItemCode());

            if (myUseLookupEditToInputItemCode)
            {
                this.textEditItemCode.Visible = false;
                this.luedtItemCode.Visible = true;

                // Builds the lookup columns only once. Later activations only refresh its data in
                // FormItemInquiry_Activated.
                if (this.luedtItemCode.Properties.Columns.Count == 0)
                    this.myItemLookupEditBuilder.BuildLookupEdit(this.luedtItemCode.Properties, myDBSetting);
            }
            else
            {
                this.textEditItemCode.Visible = true;
                this.luedtItemCode.Visible = false;
            }
        }

        /// <summary>
        /// Applies stored layouts to both grids and registers which bound fields are quantities and
        /// which are prices. InitControls then applies the matching decimal formats across the
        /// form.
        /// </summary>
        private void InitializeControl()
        {
            CustomizeGridLayout guiCustomGridLayout;

            guiCustomGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvUOM);
            guiCustomGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPricing);

            // For example, Rate and the Qty columns use quantity precision, while FixedPrice and
            // Price1 to Price4 use price precision.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("TotalBalQty", "Quantity");

            formControlUtil.AddField("FixedPrice", "Price");
            formControlUtil.AddField("Price1", "Price");
            formControlUtil.AddField("Qty1", "Quantity");
            formControlUtil.AddField("Price2", "Price");
            formControlUtil.AddField("Qty2", "Quantity");
            formControlUtil.AddField("Price3", "Price");
            formControlUtil.AddField("Qty3", "Quantity");
            formControlUtil.AddField("Price4", "Price");
            formControlUtil.AddField("Qty4", "Quantity");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Walks the whole control tree depth-first and removes every data binding. BindControl
        /// runs on each new item, and WinForms rejects a second binding to the same property of a
        /// control.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.DataBindings.Clear();
                if (ctrl.Controls.Count > 0)
                {
                    this.ClearDataBinding(ctrl.Controls);
                }
            }
        }

        /// <summary>
        /// Rebinds the header fields and memos to the first Item row of the new result set and
        /// fills the UOM grid. The UOM-specific panels then follow from gvUOM focus events.
        /// </summary>
        private void BindControl()
        {
            ClearDataBinding(this.Controls);

            // Bindings use the "Table.Column" form, so each control shows the current row of the
            // Item table in ResultDataSet.
            luedtItemCode.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "Item.ItemCode"));
            txtDesc.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "Item.Description"));
            txtDesc2.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "Item.Desc2"));
            txtItemGroup.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "Item.ItemGroup"));
            txtItemType.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "Item.ItemType"));
            // The memo controls bind their rich text property rather than EditValue.
            memoFurtDesc.DataBindings.Add(new Binding("rtf", myItemInquiry.ResultDataSet, "Item.FurtherDescription"));
            memoNote.DataBindings.Add(new Binding("rtf", myItemInquiry.ResultDataSet, "Item.Note"));


            // Computed after binding because it reads the newly queried Item and ItemUOM tables.
            this.calculateQtyDisplay();

            gctrUOM.DataSource = myItemInquiry.ResultDataSet.Tables["ItemUOM"];

            // Adds user-defined field pages to the master tab control, only for users with the UDF
            // access right.
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_UDF"))
            {
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetupTabControl(tabctrMaster, "Item", myItemInquiry.ResultDataSet.Tables["Item"]);
            }

            for (int i = 4; i < tabctrMaster.TabPages.Count; i++)
            {
                // DisableControls walks the master tab control and makes reachable editors, grids,
                // buttons and memos read-only, including any UDF pages added just above.
                DisableControls(tabctrMaster.Controls);
            }

            // Note and further-description pages follow their own access rights and are re-checked
            // on each inquiry.
            tabNote.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_NOTE");
            tabFurtDesc.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_FURTHER_DESCRIPTION");
        }

        /// <summary>
        /// Builds the balance summary from UOM rows with non-zero balance, largest rate first.
        /// Example: CTN with balance 2 and rate 12, PCS with balance 5 and rate 1, total 29 in base
        /// unit PCS, gives "2 CTN 5 PCS (29 PCS)" with quantities passed through FormatQuantity.
        /// </summary>
        private void calculateQtyDisplay()
        {
            string finalresult = "";
            string BaseUOM = "";
            DataTable dtItemUOM = myItemInquiry.ResultDataSet.Tables["ItemUOM"];
            DataTable dtItem = myItemInquiry.ResultDataSet.Tables["Item"];

            // Only UOMs that hold stock take part, so zero-balance units never appear in the
            // summary.
            DataRow[] DataRowListD = dtItemUOM.Select("BalQty<>0", "Rate Desc");

            // BaseUOM stays empty when the column is missing or no item row was returned.
            if (dtItem.Columns.Contains("BaseUOM") && dtItem.Rows.Count > 0)
            {
                BaseUOM = dtItem.Rows[0]["BaseUOM"].ToString();
            }

            // Two or more stocked UOMs: lists each balance, then the total in the base unit in
            // brackets.
            if (DataRowListD.Length > 1)
            {
                StringBuilder StringAppend = new StringBuilder();
                foreach (DataRow row in DataRowListD)
                {
                    StringAppend.Append(string.Format("{0} {1} ", myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(row["BalQty"])), row["UOM"]));
                }

                finalresult = string.Format("{0}({1} {2})", StringAppend, myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(dtItem.Rows[0]["TotalBalQty"])), BaseUOM);
            }

            // One stocked UOM: if it is the smallest-rate unit, only the total in the base UOM is
            // shown, for example "29 PCS". Otherwise its balance is followed by the total, for
            // example "2 CTN (24 PCS)".
            if (DataRowListD.Length == 1)
            {
                // The minimum rate is taken over every UOM row, including those with zero balance,
                // not just the stocked ones.
                decimal tempRate = (decimal)CYDETOR.Data.Convert.ToDBDecimal(dtItemUOM.Compute("Min(Rate)", ""));

                if ((decimal)CYDETOR.Data.Convert.ToDBDecimal(DataRowListD[0]["Rate"]) == tempRate)
                {
                    finalresult = string.Format("{0} {1}", myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(dtItem.Rows[0]["TotalBalQty"])), BaseUOM);
                }
                else
                {
                    finalresult = string.Format("{0} {1} ({2} {3})", myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(DataRowListD[0]["BalQty"])), DataRowListD[0]["UOM"], myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(dtItem.Rows[0]["TotalBalQty"])), BaseUOM);
                }
            }

            // With no stocked UOM, neither branch runs and the label is cleared.
            this.lblDisplayTotalQty.Text = finalresult.ToString(); ;
        }
        /// <summary>
        /// Makes the given controls read-only. It recurses only into tab controls, tab pages, group
        /// controls and panel controls.
        /// </summary>
        private void DisableControls(IEnumerable controls)
        {
            foreach (Control ctrl in controls)
            {
                // BaseEdit covers the DevExpress editors such as TextEdit and LookUpEdit.
                if (ctrl is BaseEdit)
                {
                    ((BaseEdit)ctrl).Properties.ReadOnly = true;
                }

                // The grid's main view is cast to GridView, so this assumes each grid here uses a
                // GridView.
                if (ctrl is GridControl)
                {
                    ((GridView)((GridControl)ctrl).MainView).OptionsBehavior.Editable = false;
                }

                if (ctrl is SimpleButton)
                {
                    ((SimpleButton)ctrl).Enabled = false;
                }

                // A memo is made read-only and not recursed into. The else branch lets only
                // container types recurse.
                if (ctrl is CYDETOR.Controls.MemoEdit)
                {
                    ((CYDETOR.Controls.MemoEdit)ctrl).ReadOnly = true;
                }
                else if (ctrl is DevExpress.XtraTab.XtraTabControl || ctrl is DevExpress.XtraTab.XtraTabPage || ctrl is DevExpress.XtraEditors.GroupControl || ctrl is DevExpress.XtraEditors.PanelControl)
                {
                    DisableControls(ctrl.Controls);
                }
            }
        }

        /// <summary>
        /// Callback from the price history panel: the first account initializes the aging panel,
        /// and later accounts reload it.
        /// </summary>
        void AccNoChanged(string accNo)
        {
            if (ucInquiryAging1.IsInitialize)
            {
                ucInquiryAging1.Reload("", "", accNo, "");
            }
            else
            {
                ucInquiryAging1.Initialize(myDBSetting, "", "", accNo, "");
            }
        }

        /// <summary>
        /// Image page needs its access right. The panel is initialized on first use and reloaded
        /// after that, the same pattern the other panel loaders follow.
        /// </summary>
        private void StockImage(string itemCode)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_IMAGE"))
            {
                tabStockImage.PageVisible = true;
                if (ucStockImage1.IsInitialize)
                {
                    ucStockImage1.Reload(itemCode);
                }
                else
                {
                    ucStockImage1.Initialize(myDBSetting, itemCode);
                }
            }
            else
            {
                tabStockImage.PageVisible = false;
            }
        }

        /// <summary>
        /// Sets the visibility of the aging panel and splitter from the instant-info right. Price
        /// history itself loads only while both its page and the UOM detail page are selected. The
        /// tab change handlers call this again when they become selected.
        /// </summary>
        private void PriceHistory(string itemCode, string uom)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_INSTANT_INFO"))
            {
                ucInquiryAging1.Visible = true;
                splitterControl1.Visible = true;
            }
            else
            {
                ucInquiryAging1.Visible = false;
                splitterControl1.Visible = false;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_PRICEHISTORY"))
            {
                tabPriceHistory.PageVisible = true;
                if (tabctrMaster.SelectedTabPage == tabUomDetail && tabctrDetail.SelectedTabPage == tabPriceHistory)
                {
                    if (ucPriceHistory1.IsInitialize)
                    {
                        ucPriceHistory1.Reload(itemCode, "", "", uom, null);
                    }
                    else
                    {
                        ucPriceHistory1.Initialize(myDBSetting, itemCode, "", "", uom);
                    }
                }
            }
            else
            {
                tabPriceHistory.PageVisible = false;
            }

            // Re-evaluated here because this method can hide the price history page.
            DetailTabVisibility();
        }

        /// <summary>
        /// Stock level for one item and UOM, called from the UOM grid events whenever the focused
        /// UOM changes.
        /// </summary>
        private void StockLevel(string itemCode, string uom)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_STOCKLEVEL"))
            {
                tabStockLevel.PageVisible = true;
                if (ucStockLevel1.IsInitialize)
                {
                    ucStockLevel1.Reload(itemCode, uom);
                }
                else
                {
                    ucStockLevel1.Initialize(myDBSetting, itemCode, uom);
                }
            }
            else
            {
                tabStockLevel.PageVisible = false;
            }
        }

        /// <summary>
        /// Replacement items depend only on the item, but load from the UOM events together with
        /// the other detail pages.
        /// </summary>
        private void ItemReplacement(string itemCode)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_REPLACEMENT"))
            {
                tabItemReplacement.PageVisible = true;
                if (ucItemReplacement1.IsInitialize)
                {
                    ucItemReplacement1.Reload(itemCode);
                }
                else
                {
                    ucItemReplacement1.Initialize(myDBSetting, itemCode);
                }
            }
            else
            {
                tabItemReplacement.PageVisible = false;
            }
        }

        /// <summary>
        /// Up-to-date cost needs the page right and, in addition, express edition, POS without the
        /// stock module, or the right to view cost. The same condition controls the encoded cost
        /// labels in ItemPrice.
        /// </summary>
        private void UpToDateCost(string itemCode, string uom)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_UTDCOST"))
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
                    (ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable &&
                     !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable) ||
                    myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"))
                {
                    tabUpToDateCost.PageVisible = true;
                    if (ucUtdCost1.IsInitialize)
                    {
                        ucUtdCost1.Reload(itemCode, uom);
                    }
                    else
                    {
                        ucUtdCost1.Initialize(myDBSetting, itemCode, uom);
                    }

                }
                else
                {
                    tabUpToDateCost.PageVisible = false;
                }
            }
            else
            {
                tabUpToDateCost.PageVisible = false;
            }
        }

        /// <summary>
        /// Visibility here depends only on the batch module, not on an access right.
        /// </summary>
        private void ItemBatchBalance(string itemCode)
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
            {
                tabItemBatchBalance.PageVisible = true;
                if (ucItemBatchBalance1.IsInitialize)
                {
                    ucItemBatchBalance1.Reload(itemCode);
                }
                else
                {
                    ucItemBatchBalance1.Initialize(myDBSetting, itemCode);
                }
            }
            else
            {
                tabItemBatchBalance.PageVisible = false;
            }
        }

        private void StockCard(string itemCode)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_STOCKCARD") && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has && (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable))
            {
                tabStockCard.PageVisible = true;
                // Loaded only while the stock card page is selected.
                // tabctrMaster_SelectedIndexChanged loads it when the user opens the page.
                if (tabctrMaster.SelectedTabPage == tabStockCard)
                {
                    if (ucStockCard1.IsInitialize)
                    {
                        ucStockCard1.Reload(itemCode);
                    }
                    else
                    {
                        ucStockCard1.Initialize(myDBSetting, itemCode);
                    }
                }
            }
            else
            {
                tabStockCard.PageVisible = false;
            }
        }

        private void BOM(string itemCode)
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable
                && myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_BOMLIST"))
            {
                tabBOM.PageVisible = true;
                // Loaded on demand like the stock card. Otherwise the panel keeps the previous
                // item until its page is selected.
                if (tabctrMaster.SelectedTabPage == tabBOM)
                {
                    if (ucItemBom1.IsInitialize)
                    {
                        ucItemBom1.Reload(itemCode);
                    }
                    else
                    {
                        ucItemBom1.Initialize(myDBSetting, itemCode);
                    }
                }
            }
            else
            {
                tabBOM.PageVisible = false;
            }
        }

        /// <summary>
        /// Returns an empty string for null or DBNull. Any other value must be a boxed decimal,
        /// because the unboxing cast fails for other numeric types.
        /// </summary>
        private string FormatPrice(object price)
        {
            if (price == null || price == DBNull.Value)
            {
                return "";
            }
            else
            {
                return myDecimalSetting.FormatSalesPrice((decimal)price);
            }
        }

        /// <summary>
        /// Queries the price categories for the item and UOM into the ItemPrice table, binds them
        /// to the pricing grid, and fills the price, cost and sale-limit labels from the UOM row
        /// values passed in.
        /// </summary>
        private void ItemPrice(string itemCode, string uom, object standardPrice, object standardPrice2, object cost, object minPrice, object maxPrice)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_PRICING"))
            {
                tabPricing.PageVisible = true;
                // Must run before the DataSource assignment, because it refills the ItemPrice
                // table that the grid then shows.
                myItemInquiry.QueryItemPrice(itemCode, uom);
                gctrPricing.DataSource = myItemInquiry.ResultDataSet.Tables["ItemPrice"];

                lblStandardPrice.Text = this.FormatPrice(standardPrice);
                lblStandardPrice2.Text = this.FormatPrice(standardPrice2);

                lblEncodedCost.Text = myDecimalSetting.FormatEncodedCost(myDecimalSetting.RoundCost(cost));

                this.lblMinSalePrice.Text = this.FormatPrice(minPrice);
                this.lblMaxSalePrice.Text = this.FormatPrice(maxPrice);


                // Encoded cost is shown under the same condition that enables the up-to-date cost
                // page.
                bool isFormulaSet = (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
                    (ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable &&
                     !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable) ||
                    myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"));

                labelEncodedCost.Visible = isFormulaSet;
                lblEncodedCost.Visible = isFormulaSet;
            }
            else
            {
                tabPricing.PageVisible = false;
            }
        }

        /// <summary>
        /// Shows which UOM the detail pages currently describe.
        /// </summary>
        private void SetUOMLabel(string uom)
        {
            lblUOM.Text = Localizer.GetString(ItemInquiryString.CurrentUOM, uom);
        }

        /// <summary>
        /// Fills the four price-break labels from the focused pricing row. Rows that use a fixed
        /// price ("T" in UseFixedPrice) and the no-row case clear them.
        /// </summary>
        private void SetPriceLabel()
        {
            if (gvPricing.FocusedRowHandle >= 0)
            {
                DataRow dr = gvPricing.GetDataRow(gvPricing.FocusedRowHandle);
                // "F" matches the check editor's unchecked value, meaning the row uses quantity
                // price breaks rather than a fixed price.
                if (dr["UseFixedPrice"].ToString() == "F")
                {
                    lblPriceCategory.Text = dr["PriceCategory"].ToString();

                    if (dr["Price1"] != DBNull.Value)
                    {
                        // Each Price/Qty pair is filled separately. A DBNull break leaves its
                        // label empty, so an item with two breaks shows only lblPrice1/lblQty1 and
                        // lblPrice2/lblQty2.
                        lblPrice1.Text = myDecimalSetting.RoundSalesPrice(dr["Price1"]).ToString();
                    }
                    else
                    {
                        lblPrice1.Text = string.Empty;
                    }

                    if (dr["Qty1"] != DBNull.Value)
                    {
                        lblQty1.Text = myDecimalSetting.RoundQuantity(dr["Qty1"]).ToString();
                    }
                    else
                    {
                        lblQty1.Text = string.Empty;
                    }

                    if (dr["Price2"] != DBNull.Value)
                    {
                        lblPrice2.Text = myDecimalSetting.RoundSalesPrice(dr["Price2"]).ToString();
                    }
                    else
                    {
                        lblPrice2.Text = string.Empty;
                    }

                    if (dr["Qty2"] != DBNull.Value)
                    {
                        lblQty2.Text = myDecimalSetting.RoundQuantity(dr["Qty2"]).ToString();
                    }
                    else
                    {
                        lblQty2.Text = string.Empty;
                    }

                    if (dr["Price3"] != DBNull.Value)
                    {
                        lblPrice3.Text = myDecimalSetting.RoundSalesPrice(dr["Price3"]).ToString();
                    }
                    else
                    {
                        lblPrice3.Text = string.Empty;
                    }

                    if (dr["Qty3"] != DBNull.Value)
                    {
                        lblQty3.Text = myDecimalSetting.RoundQuantity(dr["Qty3"]).ToString();
                    }
                    else
                    {
                        lblQty3.Text = string.Empty;
                    }

                    if (dr["Price4"] != DBNull.Value)
                    {
                        lblPrice4.Text = myDecimalSetting.RoundSalesPrice(dr["Price4"]).ToString();
                    }
                    else
                    {
                        lblPrice4.Text = string.Empty;
                    }

                    if (dr["Qty4"] != DBNull.Value)
                    {
                        lblQty4.Text = myDecimalSetting.RoundQuantity(dr["Qty4"]).ToString();
                    }
                    else
                    {
                        lblQty4.Text = string.Empty;
                    }
                }
                else
                {
                    lblPriceCategory.Text = string.Empty;
                    lblPrice1.Text = string.Empty;
                    lblQty1.Text = string.Empty;
                    lblPrice2.Text = string.Empty;
                    lblQty2.Text = string.Empty;
                    lblPrice3.Text = string.Empty;
                    lblQty3.Text = string.Empty;
                    lblPrice4.Text = string.Empty;
                    lblQty4.Text = string.Empty;
                }
            }
            else
            {
                // A negative handle means no data row is focused, for example an empty grid.
                lblPriceCategory.Text = string.Empty;
                lblPrice1.Text = string.Empty;
                lblQty1.Text = string.Empty;
                lblPrice2.Text = string.Empty;
                lblQty2.Text = string.Empty;
                lblPrice3.Text = string.Empty;
                lblQty3.Text = string.Empty;
                lblPrice4.Text = string.Empty;
                lblQty4.Text = string.Empty;
            }
        }

        /// <summary>
        /// Copies the min, max, normal, reorder-level and reorder-quantity values of the focused
        /// UOM row into the labels under the stock level panel.
        /// </summary>
        private void SetStockLevelLabel()
        {
            if (gvUOM.FocusedRowHandle >= 0)
            {
                DataRow dr = gvUOM.GetDataRow(gvUOM.FocusedRowHandle);
                lblMaxQty.Text = myDecimalSetting.RoundToQuantityDBDecimal(dr["MaxQty"]).ToString();
                lblMinQty.Text = myDecimalSetting.RoundToQuantityDBDecimal(dr["MinQty"]).ToString();
                lblNormLvl.Text = myDecimalSetting.RoundToQuantityDBDecimal(dr["NormalLevel"]).ToString();
                lblReOLvl.Text = myDecimalSetting.RoundToQuantityDBDecimal(dr["ReOLevel"]).ToString();
                lblReOQty.Text = myDecimalSetting.RoundToQuantityDBDecimal(dr["ReOQty"]).ToString();
            }
            else
            {
                lblMaxQty.Text = string.Empty;
                lblMinQty.Text = string.Empty;
                lblNormLvl.Text = string.Empty;
                lblReOLvl.Text = string.Empty;
                lblReOQty.Text = string.Empty;
            }
        }

        /// <summary>
        /// Queries and rebinds only when the requested code differs from the last one. It then
        /// refreshes the item-level panels and runs the OnQueryItem script hook.
        /// </summary>
        private void PerformInquiry()
        {
            // The previous cursor is restored in finally, even when the query throws.
            Cursor tempCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Confirming the same code again, for example through both Closed and Validated of
                // the lookup, does no work.
                if (myItemCode != myItemCodeToInquire)
                {
                    // Updated before the query, so after a DataAccessException the same code is
                    // not queried again until F5 or re-inquiry clears myItemCode.
                    myItemCode = myItemCodeToInquire;
                    myItemInquiry.QueryItem(myItemCodeToInquire);
                    
                    this.BindControl();
                    
                    this.StockImage(myItemCodeToInquire);
                    this.ItemBatchBalance(myItemCodeToInquire);
                    this.StockCard(myItemCodeToInquire);
                    this.BOM(myItemCodeToInquire);

                    // Runs only after a fresh query, so the script sees the bound result for the
                    // new item.
                    myItemInquiry.ScriptObject.RunMethod("OnQueryItem",
                                           new Type[] { typeof(string) },
                                           new object[] { myItemCodeToInquire });
                }
            }
            catch (DataAccessException err)
            {
                // Only data access errors are reported here. Other exceptions propagate to the
                // caller.
                AppMessage.ShowErrorMessage(this, err.Message);
            }
            finally
            {
                Cursor.Current = tempCursor;
            }
        }

        /// <summary>
        /// When pricing, stock level, price history and cost are all hidden, the detail tabs are
        /// removed and the UOM grid fills the page. The replacement page does not count toward this
        /// test.
        /// </summary>
        private void DetailTabVisibility()
        {
            if (!tabPricing.PageVisible && !tabStockLevel.PageVisible && !tabPriceHistory.PageVisible && !tabUpToDateCost.PageVisible)
            {
                tabctrDetail.Visible = false;
                pnUomLeft.Dock = DockStyle.Fill;
            }
            else
            {
                tabctrDetail.Visible = true;
                pnUomLeft.Dock = DockStyle.Left;
            }
        }

        /// <summary>
        /// Re-reads the input mode, refreshes lookup data that may have changed in other windows,
        /// and puts focus on whichever input is visible.
        /// </summary>
        private void FormItemInquiry_Activated(object sender, EventArgs e)
        {
            SetUseLookupEditToInputItemCode();
            if (myUseLookupEditToInputItemCode)
            {
                // Refreshes only a lookup whose columns were already built, so its list reflects
                // current items.
                if (this.luedtItemCode.Properties.Columns.Count > 0)
                    myItemLookupEditBuilder.Refresh(luedtItemCode.Properties);
            }

            this.ucPriceHistory1.RefreshLookupEdit();

            if (myUseLookupEditToInputItemCode)
            {
                this.luedtItemCode.Focus();
            }
            else
            {
                this.textEditItemCode.Focus();
            }
        }

        /// <summary>
        /// Choosing from the lookup list triggers an inquiry straight away. Validated may then fire
        /// with the same code and is skipped by the cache.
        /// </summary>
        private void luedtItemCode_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            myItemCodeToInquire = luedtItemCode.Text;
            PerformInquiry();
        }

        /// <summary>
        /// Loads every UOM-specific page for the focused UOM. It runs again only when the item or
        /// the UOM differs from what was last loaded.
        /// </summary>
        private void gvUOM_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DataRow dr = gvUOM.GetDataRow(gvUOM.FocusedRowHandle);
            if (dr != null)
            {
                // The item check makes a new item with the same UOM name, such as PCS, still
                // reload its pages.
                if ((myUomItemCode != myItemCodeToInquire) || (myUom != dr["UOM"].ToString()))
                {
                    myUomItemCode = myItemCodeToInquire;
                    myUom = dr["UOM"].ToString();
                    this.StockLevel(myUomItemCode, dr["UOM"].ToString());
                    this.UpToDateCost(myUomItemCode, dr["UOM"].ToString());
                    // Price, Price2, Cost and the sale limits come straight from the ItemUOM row.
                    // Only the price categories are queried again.
                    this.ItemPrice(myUomItemCode, dr["UOM"].ToString(), dr["Price"], dr["Price2"], dr["Cost"], dr["MinSalePrice"], dr["MaxSalePrice"]);
                    this.PriceHistory(myUomItemCode, dr["UOM"].ToString());
                    this.ItemReplacement(myUomItemCode);
                    this.SetUOMLabel(dr["UOM"].ToString());
                    this.SetStockLevelLabel();
                }
            }
            else
            {
                // An empty UOM grid clears only the UOM label. The detail pages keep their last
                // content.
                lblUOM.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same loading as gvUOM_FocusedRowChanged, because sorting can leave a different UOM row
        /// under the focused handle.
        /// </summary>
        private void gvUOM_EndSorting(object sender, EventArgs e)
        {
            DataRow dr = gvUOM.GetDataRow(gvUOM.FocusedRowHandle);
            if (dr != null)
            {
                if ((myUomItemCode != myItemCodeToInquire) || (myUom != dr["UOM"].ToString()))
                {
                    myUomItemCode = myItemCodeToInquire;
                    myUom = dr["UOM"].ToString();
                    this.StockLevel(myUomItemCode, dr["UOM"].ToString());
                    this.UpToDateCost(myUomItemCode, dr["UOM"].ToString());
                    this.ItemPrice(myUomItemCode, dr["UOM"].ToString(), dr["Price"], dr["Price2"], dr["Cost"], dr["MinSalePrice"], dr["MaxSalePrice"]);
                    this.PriceHistory(myUomItemCode, dr["UOM"].ToString());
                    this.ItemReplacement(myUomItemCode);
                    this.SetUOMLabel(dr["UOM"].ToString());
                    this.SetStockLevelLabel();
                }
            }
            else
            {
                lblUOM.Text = string.Empty;
            }

        }

        /// <summary>
        /// Sorting or moving the focus in the pricing grid re-reads the price breaks of whichever
        /// row is now focused.
        /// </summary>
        private void gvPricing_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.SetPriceLabel();
        }

        private void gvPricing_EndSorting(object sender, EventArgs e)
        {
            this.SetPriceLabel();
        }


        private void sbtnAdvancedSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opening the price history page loads it lazily, once a UOM has been shown for the
        /// current item.
        /// </summary>
        private void tabctrDetail_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (tabctrDetail.SelectedTabPage == tabPriceHistory)
            {
                if (myUomItemCode.Length > 0 && myUom.Length > 0)
                {
                    this.PriceHistory(myItemCode, myUom);
                }
            }
        }

        /// <summary>
        /// Leaving the lookup editor inquires the code it shows. The cache in PerformInquiry
        /// absorbs repeats.
        /// </summary>
        private void luedtItemCode_Validated(object sender, EventArgs e)
        {
            myItemCodeToInquire = luedtItemCode.Text;
            PerformInquiry();
        }


        /// <summary>
        /// KeyPreview on the form lets these keys work whichever child control has focus.
        /// </summary>
        private void FormItemInquiry_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                sbtnItemSearch.PerformClick();
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 clears all three cache fields, so PerformInquiry and the UOM events reload
                // the same code.
                myItemCode = String.Empty;
                myUomItemCode = String.Empty;
                myUom = String.Empty;
                this.PerformInquiry();
            }
            else if (e.KeyCode == Keys.F11)
            {
                // F11 returns focus to whichever item code input is visible.
                if (myUseLookupEditToInputItemCode)
                {
                    this.luedtItemCode.Focus();
                }
                else
                {
                    this.textEditItemCode.Focus();
                }
            }
        }

        /// <summary>
        /// Loads the panels that are loaded only on demand when their page becomes selected, and
        /// only after a UOM has been loaded for the current item.
        /// </summary>
        private void tabctrMaster_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (tabctrMaster.SelectedTabPage == tabUomDetail)
            {
                if (tabctrDetail.SelectedTabPage == tabPriceHistory)
                {
                    if (myUomItemCode.Length > 0 && myUom.Length > 0)
                    {
                        this.PriceHistory(myItemCode, myUom);
                    }
                }
                else if (tabctrDetail.SelectedTabPage == tabStockCard)
                {
                    if (myUomItemCode.Length > 0)
                    {
                        this.StockCard(myItemCode);
                    }
                }
            }
            else if (tabctrMaster.SelectedTabPage == tabItemBatchBalance)
            {
                if (myUomItemCode.Length > 0)
                {
                    this.ItemBatchBalance(myItemCode);
                }
            }
            else if (tabctrMaster.SelectedTabPage == tabStockCard)
            {
                if (myUomItemCode.Length > 0)
                {
                    this.StockCard(myItemCode);
                }
            }
            else if (tabctrMaster.SelectedTabPage == tabBOM)
            {
                if (myUomItemCode.Length > 0)
                {
                    this.BOM(myItemCode);
                }
            }
        }

        /// <summary>
        /// Initializing price history and stock level with blank filters makes the later loaders
        /// take their Reload path. The script hook then runs once the panels exist.
        /// </summary>
        private void FormItemInquiry_Load(object sender, EventArgs e)
        {
            ucPriceHistory1.Initialize(myDBSetting, "", "", "", "");
            ucStockLevel1.Initialize(myDBSetting, "", "");

            this.FormInitialize();
            if (!myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_PRICEHISTORY"))
            {
                this.tabPriceHistory.PageVisible = false;
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reuses one search dialog. The timer is stopped so the dialog cannot be disposed while it
        /// is open.
        /// </summary>
        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Inquiry);
            }

            // Only an OK result starts an inquiry, using the code chosen in the dialog.
            if (myFormItemSearch.ShowDialog(this) == DialogResult.OK)
            {
                myItemCodeToInquire = myFormItemSearch.ItemCode;
                PerformInquiry();
            }
            // Restarting the timer gives the dialog 300000 ms (5 minutes) of idle time before
            // timer1_Tick disposes it.
            timer1.Start();
        }

        /// <summary>
        /// Forces a full reload of the requested code. It clears the cache fields and blanks every
        /// panel filter before querying again.
        /// </summary>
        private void sbtnReInquiry_Click(object sender, EventArgs e)
        {
            myItemCode = String.Empty;
            myUomItemCode = String.Empty;
            myUom = String.Empty;

            //refresh panels' filter to blank
            ucPriceHistory1.SetFilterToBlank();
            ucStockImage1.ResetFilterToBlank();
            ucStockLevel1.SetFilterToBlank();
            ucItemBatchBalance1.SetFilterToBlank();
            ucStockCard1.SetFilterToBlank();
            ucItemBom1.SetFilterToBlank();
            ucItemReplacement1.SetFilterToBlank();

            // Runs the query again because myItemCode was just cleared.
            PerformInquiry();

            // Price history is loaded directly here, whichever detail page is selected.
            DataRow dr = gvUOM.GetDataRow(gvUOM.FocusedRowHandle);
            if (dr != null)
            {
                this.PriceHistory(myItemCodeToInquire, dr["UOM"].ToString());
            }

            // Reruns the UOM loading for the focused row. Its guard skips the work if a grid event
            // already reloaded the same item and UOM.
            gvUOM_FocusedRowChanged(null, null);
        }

        /// <summary>
        /// Runs the OnFormClosed script hook only when no earlier handler has cancelled the close.
        /// </summary>
        private void FormItemInquiry_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!e.Cancel)
            {
              FormClosedEventArgs evt;
              evt = new FormClosedEventArgs(myItemInquiry, pnTop1, pnTop2, tabctrMaster, tabctrDetail, new InquireItemDelegate(Inquire));

              myItemInquiry.ScriptObject.RunMethod("OnFormClosed",
                                                 new Type[] { typeof(object), evt.GetType() },
                                                 new object[] { this, evt });
            }
        }

        /// <summary>
        /// In text box mode, resolves the typed code: an exact code is taken as it is or replaced
        /// by the stored form, and otherwise partial matches are looked up. No match cancels
        /// validation, one match is filled in, and several matches open a picker.
        /// </summary>
        private void textEditItemCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Skips nested validation while a dialog or a change to Text here is still being
            // handled.
            if (myInValidatingItemCode) return;

            myInValidatingItemCode = true;

            try
            {
                TextEdit txt = (TextEdit)sender;
                string itemCode = txt.Text;

                // Empty input and lookup mode pass validation without any checks.
                if (!myUseLookupEditToInputItemCode && itemCode.Length > 0)
                {
                    string result = FormPartialMatchItemCode.GetOriginalItemCode(myDBSetting, itemCode);

                    // A null result is treated as no exact item, so the partial-match search
                    // follows.
                    if (result == null)
                    {
                        DataTable partialItems = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, itemCode);
                        // Cancelling keeps focus in the box and prevents Validated, so no inquiry
                        // runs for an unknown code.
                        if (partialItems == null || partialItems.Rows.Count == 0)
                        {
                            txt.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.InvalidItem);
                            AppMessage.ShowErrorMessage(txt.ErrorText);
                            e.Cancel = true;
                        }
                        else if (partialItems.Rows.Count == 1)
                        {
                            // A single partial match is accepted without asking the user.
                            txt.Text = partialItems.Rows[0]["ItemCode"].ToString();
                        }
                        else
                        {
                            // The picker is disposed by the using block. Dismissing it without OK
                            // marks the input as an invalid item.
                            using (FormPartialMatchItemCode f = new FormPartialMatchItemCode(myDBSetting, partialItems, itemCode, false))
                            {
                                if (f.ShowDialog() == DialogResult.OK)
                                {
                                    txt.Text = f.SelectedItemCode;
                                }
                                else
                                {
                                    txt.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.InvalidItem);
                                    e.Cancel = true;
                                }                                
                            }
                        }
                    }
                    else if (!result.Equals(itemCode))
                    {
                        // Replaces the typed text with the code returned for it whenever the two
                        // differ.
                        txt.Text = result;
                    }
                }
            }
            finally
            {
                myInValidatingItemCode = false;
            }
        }

        /// <summary>
        /// Raised only after validation succeeded, so the text box holds a resolved code here.
        /// </summary>
        private void textEditItemCode_Validated(object sender, EventArgs e)
        {
            myItemCodeToInquire = this.textEditItemCode.Text;
            PerformInquiry();
        }

        /// <summary>
        /// Fires once: it stops itself and frees the cached search dialog, which the next search
        /// will create again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        /// <summary>
        /// Stops the timer and releases the cached search dialog together with the window.
        /// </summary>
        private void FormItemInquiry_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            if (timer1 != null)
            {
                timer1.Dispose();
            }
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }            
        }
    }
}
