/*
 * Shows a stock item's picture beside its code, description and tariff code, and, unless the
 * control was opened as a stock-only inquiry, its last sales and purchase prices. Initialize loads
 * per-database settings, a script object and the StockImage query object, then calls Reload.
 * Reload queries the item's image table, lets the script's OnLoadData hook rewrite the item code,
 * UOM and account, loads the picture and fills the price panel. SetLastPriceInfo and the
 * local-currency checkbox share the showInLocalCurrency flag, so ticking the box reruns
 * SetLastPriceInfo. The two combo boxes and the double-click handler act only on the picture
 * editor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    public partial class UCStockImage : DevExpress.XtraEditors.XtraUserControl
	{
        /// <summary>
        /// Query object whose ImageTable is read by LoadImage, SetLastPriceInfo and the
        /// double-click handler; it stays null until Initialize runs, and IsInitialize tests
        /// exactly that.
        /// </summary>
        private StockImage myStockImage;
        /// <summary>
        /// Connection settings passed in by Initialize; every query and every GetOrCreate lookup in
        /// this control goes through them.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The current item code, UOM and account number start empty; Reload compares new arguments
        /// against them and skips the whole load when all three match.
        /// </summary>
        private String myItemCode = String.Empty;
        private String myUOM = string.Empty;
        private String myAccNo = String.Empty;
        /// <summary>
        /// Decides which currency table is joined for the account (Debtor for Sales, Creditor
        /// otherwise) and which price lookups ignore the account.
        /// </summary>
        private InquiryType myInquiryType;
        /// <summary>
        /// Set only by the two-argument Initialize overload; while true, Reload loads the picture
        /// but never touches the item info or last-price panels.
        /// </summary>
        private bool myIsStockItemInquiry = false;

        /// <summary>
        /// Filled in Initialize for the current database; the script object receives the OnLoadData
        /// call on each Reload.
        /// </summary>
        protected CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        
        /// <summary>
        /// False until Initialize has created myStockImage; Reload and the double-click handler
        /// return early while it is false.
        /// </summary>
        public bool IsInitialize { get { return myStockImage != null; } }
        public String ToolTipInfo 
        {
            get
            {
                // Uses the generic message unless an item code or account is set; an empty UOM
                // alone does not switch to the detailed message.
                String result = CYDETOR.Localization.Localizer.GetString(UserControlsStringId.ShowMessage_NoAccNo_ItemCode_UOM);
                if (myItemCode.Length > 0 || myAccNo.Length > 0) 
                {
                    result = CYDETOR.Localization.Localizer.GetString(UserControlsStringId.ShowMessage_AccNo_ItemCode_UOM, myAccNo, myItemCode, myUOM);                        
                }
                return result;
            }
        }	
                	
				
		/// <summary>
		/// Only builds the designer layout; Initialize must be called before the control loads any
		/// data.
		/// </summary>
		public UCStockImage()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Stock-only entry point: the flag is set before delegating, because the five-argument
        /// overload calls Reload, which reads it. Passing an empty item code here matches the
        /// initial empty keys, so Reload returns without querying.
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting, String itemcode)
        {
            myIsStockItemInquiry = true;
            this.Initialize(dbSetting, itemcode, "", "", InquiryType.Stock);
        }

        /// <summary>
        /// Shared between SetLastPriceInfo and the checkbox handler; when true, each price is
        /// multiplied by its document's rate instead of being shown as stored.
        /// </summary>
        private bool showInLocalCurrency;

        /// <summary>
        /// Settings, the script object and myStockImage must all exist before Reload, since Reload
        /// returns at once while myStockImage is null.
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting, String itemcode, string uom, String accNo, InquiryType inquiryType)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            myInquiryType = inquiryType;
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "StockImageInfo");
            myStockImage = StockImage.Create(myDBSetting);
            Reload(itemcode, uom, accNo);
            // Makes the picture panel square, its side equal to its current height; if the middle
            // panel is then narrower than 200 pixels, the side becomes the control height minus
            // 200, e.g. a 500-pixel-high control gives a 300 by 300 panel.
            pnLeft.Size = new System.Drawing.Size(pnLeft.Height, pnLeft.Height);
            if (pnMiddle.Width < 200)
            {
                pnLeft.Size = new System.Drawing.Size(this.Height - 200, this.Height - 200);
            }
        }

        /// <summary>
        /// Clears the stored keys without clearing the display, so the next Reload call is never
        /// skipped as a repeat, even with the same item.
        /// </summary>
        public void SetFilterToBlank() {
            myItemCode = string.Empty;
            myUOM = string.Empty;
            myAccNo = string.Empty;
        }

        /// <summary>
        /// Shortcut that reloads with an empty UOM and account.
        /// </summary>
        public void Reload(String itemcode) {
            Reload(itemcode, "", "");
        }

        public void Reload(String itemcode, string uom, String accNo)
        {
            if (!IsInitialize)
                return;

            // Repeat calls with unchanged keys do nothing, so the image and prices are not queried
            // again.
            if (itemcode == myItemCode && uom == myUOM && accNo == myAccNo)
                return;


            // Keys are stored before the query; if a DataAccessException follows, only the item
            // code is cleared, so a later call for the same item will not be skipped.
            myItemCode = itemcode;
            myUOM = uom;
            myAccNo = accNo;
            
            try
            {
                myStockImage.QueryStockImage(myItemCode);
                StockImageInfoEventArgs args = new StockImageInfoEventArgs(myStockImage.ImageTable, myItemCode, myUOM, myAccNo, myDBSetting);
                // The script hook may change ItemCode, UOM and AccNo on the event args; the lines
                // below copy them back, so the later price lookups use the script's values.
                myScriptObject.RunMethod("OnLoadData", new Type[] { args.GetType() }, new object[] { args });
                myItemCode = args.ItemCode;
                myUOM = args.UOM;
                myAccNo = args.AccNo;
                // Clears the previous picture first, so a failed load does not leave the last
                // item's image showing.
                picedtImage.Image = null;
                LoadImage();
                if (this.myIsStockItemInquiry == false) {
                    bool showSalesPrice = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_SALES_PRICE");
                    // Purchase prices need their own access right plus one of three grants: the
                    // express edition, an enabled POS module or the right to view cost.
                    bool showPurchasePrice = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_PURCHASE_PRICE")
                        && (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                        || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable
                        || myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"));
            
                    SetLastPriceInfo(showSalesPrice, showPurchasePrice);
                    pnItemInfo.Visible = true;
                    // The price group is shown when either price kind is allowed, and each
                    // sub-panel follows its own right; the item info panel stays visible either
                    // way.
                    if (showSalesPrice || showPurchasePrice) {
                        grpctrLastPrice.Visible = true;
                        pnSales.Visible = showSalesPrice;
                        pnPurchase.Visible = showPurchasePrice;
                        // Moves the item info panel to the back of the z-order once the price
                        // group is shown.
                        pnItemInfo.SendToBack();
                    }
                    else { 
                        grpctrLastPrice.Visible = false;
                    }
                }
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                // Database errors are reported against the parent form rather than thrown to the
                // caller.
                CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);            
                myItemCode = String.Empty;
            }
        }

        /// <summary>
        /// Fills the item fields and the five last-price boxes. Price kinds that are not allowed
        /// are blanked, and a price with no history record is shown as empty.
        /// </summary>
        private void SetLastPriceInfo(bool showSalesPrice, bool showPurchasePrice)
        {
            txtItemCode.Text = myItemCode;
            // Description and tariff code come from the first row of the image table; with no rows
            // both boxes are blanked.
            if (myStockImage.ImageTable.Rows.Count > 0)
            {
                txtDesc.Text = myStockImage.ImageTable.Rows[0]["Description"].ToString();
                txtTariffCode.Text = myStockImage.ImageTable.Rows[0]["TariffCode"].ToString();
            }
            else
            {
                txtDesc.Text = String.Empty;
                txtTariffCode.Text = string.Empty;
            }

            CYDETOR.TelroNex.Common.StockPrice stockPrice = CYDETOR.TelroNex.Common.StockPrice.Create(myDBSetting);
            CYDETOR.TelroNex.Common.LastPriceInfo priceInfo;

            //for currency
            DataRow currRow = null;
            // With no account, currRow stays null: the symbol label and checkbox are left as they
            // were, and both bank rates below stay at 1.
            if (myAccNo.Length > 0)
            {
                if (myInquiryType == InquiryType.Sales)
                {
                    currRow = myDBSetting.GetFirstDataRow("Select A.CurrencyCode, A.CurrencySymbol, A.BankBuyRate, A.BankSellRate From Currency A Left Outer Join Debtor B ON A.CurrencyCode = B.CurrencyCode Where AccNo =?", myAccNo);
                }
                else
                {
                    currRow = myDBSetting.GetFirstDataRow("Select A.CurrencyCode, A.CurrencySymbol, A.BankBuyRate, A.BankSellRate From Currency A Left Outer Join Creditor B ON A.CurrencyCode = B.CurrencyCode Where AccNo =?", myAccNo);
                }

                // For an account already in local currency, the checkbox is hidden and unticked.
                // If it had been ticked, unticking raises CheckedChanged, which clears
                // showInLocalCurrency and reruns this method before this call goes on.
                if (currRow["CurrencySymbol"].ToString() == myGeneralSetting.LocalCurrencySymbol)
                {
                    chkEditShowInLocalCurrency.Visible = false;
                    chkEditShowInLocalCurrency.Checked = false;
                }
                else
                {
                    chkEditShowInLocalCurrency.Visible = true;
                }
                if (showInLocalCurrency)
                {
                    lblCurrencySymbol.Text = "(" + myGeneralSetting.LocalCurrencySymbol + ")";
                }
                else
                {
                    lblCurrencySymbol.Text = "(" + currRow["CurrencySymbol"].ToString() + ")";
                }
            }



            // bankSellRate is read here but not used in this sales block.
            if (showSalesPrice)
            {
                decimal bankBuyRate = 1, bankSellRate = 1;
                if (currRow != null)
                {
                    bankBuyRate = CYDETOR.Data.Convert.ToDecimal(currRow["BankBuyRate"]);
                    bankSellRate = CYDETOR.Data.Convert.ToDecimal(currRow["BankSellRate"]);
                }
                
                // In a purchase inquiry the account is a creditor, so sales-side prices are looked
                // up with an empty account instead of myAccNo.
                if (myInquiryType == InquiryType.Purchase)
                {
                    priceInfo = stockPrice.GetLastSalesPrice(String.Empty, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            // GetCurrencyRate returns the rate stored on the price's own document,
                            // so this yields the local-currency amount, e.g. 100 at rate 4.0 shows
                            // 400.
                            txtLastSalePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else if (GetCurrencyRate(priceInfo.DtlKey) == bankBuyRate || myAccNo.Length == 0)
                        {
                            txtLastSalePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                        else
                        {
                            // Otherwise it is first converted to local currency and then into the
                            // account's currency, e.g. unit price 100, document rate 4.0, bank buy
                            // rate 2.0 gives 100 * 4.0 / 2.0 = 200.
                            txtLastSalePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey) / bankBuyRate).ToString();
                        }
                    }
                    else
                    {
                        txtLastSalePrice.Text = String.Empty;
                    }
                    priceInfo = stockPrice.GetLastQuotationPrice(String.Empty, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastQuotationPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else if (GetCurrencyRate(priceInfo.DtlKey) == bankBuyRate || myAccNo.Length == 0)
                        {
                            txtLastQuotationPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                        else
                        {
                            txtLastQuotationPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey) / bankBuyRate).ToString();
                        }
                    }
                    else
                    {
                        txtLastQuotationPrice.Text = String.Empty;
                    }
                    priceInfo = stockPrice.GetLastSalesOrderPrice(String.Empty, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastSaleOrderPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else if (GetCurrencyRate(priceInfo.DtlKey) == bankBuyRate || myAccNo.Length == 0)
                        {
                            txtLastSaleOrderPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                        else
                        {
                            txtLastSaleOrderPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey) / bankBuyRate).ToString();
                        }
                    }
                    else
                    {
                        txtLastSaleOrderPrice.Text = String.Empty;
                    }
                }
                else
                {
                    // For Sales and other inquiry types the lookups use myAccNo, and prices are
                    // shown as stored unless the local-currency box is ticked.
                    priceInfo = stockPrice.GetLastSalesPrice(myAccNo, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastSalePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else
                        {
                            txtLastSalePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                    }
                    else
                    {
                        txtLastSalePrice.Text = String.Empty;
                    }
                    priceInfo = stockPrice.GetLastQuotationPrice(myAccNo, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastQuotationPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else
                        {
                            txtLastQuotationPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                    }
                    else
                    {
                        txtLastQuotationPrice.Text = String.Empty;
                    }
                    priceInfo = stockPrice.GetLastSalesOrderPrice(myAccNo, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastSaleOrderPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else
                        {
                            txtLastSaleOrderPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                    }
                    else
                    {
                        txtLastSaleOrderPrice.Text = string.Empty;
                    }
                }
            }
            else
            {
                txtLastSalePrice.Text = String.Empty;
                txtLastQuotationPrice.Text = String.Empty;
                txtLastSaleOrderPrice.Text = String.Empty;
            }


            // Purchase prices mirror the sales block above, with the roles swapped: in a Sales
            // inquiry the account is a debtor, so these lookups get an empty account and use the
            // bank sell rate.
            if (showPurchasePrice)
            {
                decimal bankBuyRate = 1, bankSellRate = 1;
                if (currRow != null)
                {
                    bankBuyRate = CYDETOR.Data.Convert.ToDecimal(currRow["BankBuyRate"]);
                    bankSellRate = CYDETOR.Data.Convert.ToDecimal(currRow["BankSellRate"]);
                }

                // In a Sales inquiry, purchase prices are looked up with an empty account, and
                // bankSellRate takes the place that bankBuyRate has in the sales block.
                if (myInquiryType == InquiryType.Sales)
                {
                    priceInfo = stockPrice.GetLastPurchasePrice(String.Empty, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastPurchasePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else if (GetCurrencyRate(priceInfo.DtlKey) == bankSellRate || myAccNo.Length == 0)
                        {
                            txtLastPurchasePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                        else
                        {
                            // For example, unit price 50, document rate 3.0 and bank sell rate 1.5
                            // give 50 * 3.0 / 1.5 = 100 in the account's currency.
                            txtLastPurchasePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey) / bankSellRate).ToString();
                        }
                    }
                    else
                    {
                        txtLastPurchasePrice.Text = String.Empty;
                    }
                    priceInfo = stockPrice.GetLastPurchaseOrderPrice(String.Empty, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastPOPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else if (GetCurrencyRate(priceInfo.DtlKey) == bankSellRate || myAccNo.Length == 0)
                        {
                            txtLastPOPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                        else
                        {
                            txtLastPOPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey) / bankSellRate).ToString();
                        }

                    }
                    else
                    {
                        txtLastPOPrice.Text = String.Empty;
                    }
                }
                else
                {
                    // For every other inquiry type, purchase prices are filtered by myAccNo and
                    // shown as stored unless converted to local currency.
                    priceInfo = stockPrice.GetLastPurchasePrice(myAccNo, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastPurchasePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else
                        {
                            txtLastPurchasePrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                    }
                    else
                    {
                        txtLastPurchasePrice.Text = String.Empty;
                    }
                    priceInfo = stockPrice.GetLastPurchaseOrderPrice(myAccNo, myItemCode, myUOM);
                    if (priceInfo != null)
                    {
                        if (showInLocalCurrency)
                        {
                            txtLastPOPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice * GetCurrencyRate(priceInfo.DtlKey)).ToString();
                        }
                        else
                        {
                            txtLastPOPrice.Text = this.myDecimalSetting.RoundSalesPrice(priceInfo.UnitPrice).ToString();
                        }
                    }
                    else
                    {
                        txtLastPOPrice.Text = String.Empty;
                    }
                } //if (myInquiryType == InquiryType.Sales)
            }
            else
            {
                txtLastPurchasePrice.Text = String.Empty;
                txtLastPOPrice.Text = String.Empty;
            }
        } //SetLastPriceInfo

        /// <summary>
        /// Reads the rate stored on the history line for this detail key; each call runs its own
        /// query, and the price blocks above call it up to twice per price.
        /// </summary>
        private Decimal GetCurrencyRate(Int64 dtlKey)
        {
            return CYDETOR.Data.Convert.ToDecimal(myDBSetting.ExecuteScalar("Select CurrencyRate From IPHIST Where DtlKey=?", dtlKey));
        }

        /// <summary>
        /// Loads the picture only when the first row has a non-null, non-empty ImageFileName;
        /// otherwise the picture and message are cleared.
        /// </summary>
        private void LoadImage()
        {
            if (myStockImage.ImageTable.Rows.Count > 0 && myStockImage.ImageTable.Rows[0]["ImageFileName"] != DBNull.Value 
                && Convert.ToString(myStockImage.ImageTable.Rows[0]["ImageFileName"]).Length > 0)
            {
                try
                {
                    // The path is read as stored in the row and opened from disk directly.
                    Image img = Image.FromFile(myStockImage.ImageTable.Rows[0]["ImageFileName"].ToString());
                    picedtImage.Image = img;
                    lblImageMsg.Text = myStockImage.ImageTable.Rows[0]["ImageFileName"].ToString();
                    lblImageMsg.ForeColor = Color.Green;
                    // Index 2 maps to Squeeze and index 4 to MiddleCenter in the handlers below;
                    // setting a new index raises SelectedIndexChanged, which applies the mode to
                    // the picture.
                    cbSizeMode.SelectedIndex = 2;
                    cbAlignment.SelectedIndex = 4;
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    // A failed load leaves the picture empty, since Reload cleared it, and shows
                    // the reason in red where the file path would be.
                    lblImageMsg.Text = CYDETOR.Localization.Localizer.GetString(UserControlsStringId.ErrorMessage_ImageNotFound, ex.Message);
                    lblImageMsg.ForeColor = Color.Red;
                }
                catch (System.BadImageFormatException ex)
                {
                    lblImageMsg.Text = CYDETOR.Localization.Localizer.GetString(UserControlsStringId.ErrorMessage_ImageFormatIncorrect, ex.Message);
                    lblImageMsg.ForeColor = Color.Red;
                }
                catch (Exception ex)
                {
                    // Any other failure shows the exception text followed by a generic localized
                    // message.
                    lblImageMsg.Text = ex.Message + CYDETOR.Localization.Localizer.GetString(UserControlsStringId.ErrorMessage_ErrorLoadingImage);
                    lblImageMsg.ForeColor = Color.Red;
                }
            }
            else
            {
                picedtImage.Image = null;
                lblImageMsg.Text = String.Empty;
            }
        }

        /// <summary>
        /// Maps the list position to a size mode, so the resource item order must stay Normal,
        /// Clip, Squeeze, Stretch, Tile, Zoom. An index of -1 or above 5 leaves the current mode
        /// unchanged.
        /// </summary>
        private void cbSizeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSizeMode.SelectedIndex == 0)
            {
                picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Normal;
            }
            else if (cbSizeMode.SelectedIndex == 1)
            {
                picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
            }
            else if (cbSizeMode.SelectedIndex == 2)
            {
                picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            }
            else if (cbSizeMode.SelectedIndex == 3)
            {
                picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            }
            else if (cbSizeMode.SelectedIndex == 4)
            {
                picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Tile;
            }
            else if (cbSizeMode.SelectedIndex == 5)
            {
                picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            }
        }

        /// <summary>
        /// Maps the nine list positions to content alignments in row order, top-left through
        /// bottom-right; any other index leaves the alignment unchanged.
        /// </summary>
        private void cbAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbAlignment.SelectedIndex == 0)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            }
            else if (cbAlignment.SelectedIndex == 1)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopCenter;
            }
            else if (cbAlignment.SelectedIndex == 2)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopRight;
            }
            else if (cbAlignment.SelectedIndex == 3)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            }
            else if (cbAlignment.SelectedIndex == 4)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            }
            else if (cbAlignment.SelectedIndex == 5)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            }
            else if (cbAlignment.SelectedIndex == 6)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomLeft;
            }
            else if (cbAlignment.SelectedIndex == 7)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
            }
            else if (cbAlignment.SelectedIndex == 8)
            {
                picedtImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomRight;
            }
        }

        /// <summary>
        /// Opens the same file in a modal FormStockImage owned by this control; the form is
        /// disposed when the dialog closes. Nothing happens before Initialize or when no file name
        /// is stored.
        /// </summary>
        private void picedtImage_DoubleClick(object sender, EventArgs e)
        {
            if (!IsInitialize)
                return;

            if (myStockImage.ImageTable.Rows.Count > 0 && myStockImage.ImageTable.Rows[0]["ImageFileName"] != DBNull.Value
                && Convert.ToString(myStockImage.ImageTable.Rows[0]["ImageFileName"]).Length > 0)
            {
                using (FormStockImage frmStockImage = new FormStockImage())
                {
                    frmStockImage.Initialize(myStockImage.ImageTable.Rows[0]["ImageFileName"].ToString());
                    frmStockImage.ShowInTaskbar = false;
                    frmStockImage.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Rights are checked again here, using the same rules as Reload, because they are not
        /// cached. The new flag is stored before SetLastPriceInfo runs, since that method reads the
        /// field and not the checkbox.
        /// </summary>
        private void chkEditShowInLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            bool showSalesPrice = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_SALES_PRICE");
            bool showPurchasePrice = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_PURCHASE_PRICE")
                && (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable
                || myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"));

            this.showInLocalCurrency = chkEditShowInLocalCurrency.Checked;
            SetLastPriceInfo(showSalesPrice, showPurchasePrice);    
        }
	}
}
