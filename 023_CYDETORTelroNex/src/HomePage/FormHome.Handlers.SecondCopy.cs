/*
 * Event handlers for the home form, covering the news/tips side panel, four collapsible summary
 * panels, the module links, the timers and the search box. The summary panels show the bank book,
 * overdue AR invoices, overdue AP invoices and reorder advice. Each panel has a state object
 * (myBankBook, myOverdueARINV, myOverdueAPINV, myReorderAdvice) with four flags: iconEnabled gates
 * the toggle, iconIndex records collapsed (0) or expanded (1), hvCalculate records whether data
 * was loaded, and resetCriteria can skip the first load. Each user control must be initialized
 * with myDBSetting before it is queried. Panel sizes are kept in myGridHeightN fields and mirrored
 * into myCriteria, and Dispose calls SaveSetting before releasing components.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.AROverdue;
using CYDETOR.TelroNex.ARAP.APOverdue;
using CYDETOR.TelroNex.GL.BankBookAnalysis2;
using CYDETOR.TelroNex.Stock.ReorderAdvice;
using System.Drawing;
using CYDETOR.Localization;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.XtraUtils;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.MainPageOrganizer;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        #region ShowNews

        /// <summary>
        /// Toggles the news/tips side panel, stops the button blinking driven by timer2, and sizes
        /// the panel from the saved width or from the form width.
        /// </summary>
        private void ShowNews()
        {
            // An enabled timer2 means timer2_Tick is alternating the button between bold and
            // colored styles; disabling it and resetting regular Tahoma 8.25 black undoes that
            // styling.
            if (timer2.Enabled)
            {
                timer2.Enabled = false;

                // Copies the latest news and tips counts into myCriteria once the user opens or
                // closes the panel while it is blinking.
                myCriteria.NewsCount = myLastNewsCount;
                myCriteria.TipsCount = myLastTipsCount;
                sbtnShowNews.Appearance.Font = new Font("Tahoma", 8.25F);
                sbtnShowNews.Appearance.ForeColor = Color.Black;
            }
            // This test runs before the toggle, so !myLeftPanVisible means the panel is about to
            // open. myFirstTimeNavigate makes the LATESTNEWS navigation happen only on the first
            // opening; later openings keep whatever page the browser already shows.
            if (!myLeftPanVisible)
            {
                if (!myFirstTimeNavigate)
                {
                    myFirstTimeNavigate = true;
                    
                    Navigate(LATESTNEWS);
                }
            }
            // The panel and its splitter take the same flag, so the splitter is never shown
            // without the panel.
            myLeftPanVisible = !myLeftPanVisible;
            panMenu.Visible = myLeftPanVisible;
            splitterControl1.Visible = myLeftPanVisible;

            // A saved width above zero wins; zero or a negative value falls back to the computed
            // default. Setting Width here also raises panMenu_SizeChanged, which writes the width
            // back into myCriteria.
            if (myCriteria.HomeNewsTipsPanelWidth > 0)
            {
                panMenu.Width = myCriteria.HomeNewsTipsPanelWidth;
            }
            else
            {
                // Uses one fifth of the form width scaled by AutoScaleDimensions relative to 96.
                // For example, a Width of 1000 at 120 gives 1000*120/96 = 1250, then 1250/5 = 250;
                // at 96 the result is 200.
                panMenu.Width = CYDETOR.Data.Convert.ToInt32(((float)this.Width * this.AutoScaleDimensions.Width / (float)96) / 5);
            }

            // Flips the caption by comparing it with the localized Hide text. Any other caption,
            // including Show, becomes Hide.
            if (sbtnShowNews.Text == Localizer.GetString(MainEntryStringId.Code_HideNewsTips))
                sbtnShowNews.Text = Localizer.GetString(MainEntryStringId.Code_ShowNewsTips);
            else
                sbtnShowNews.Text = Localizer.GetString(MainEntryStringId.Code_HideNewsTips);
        }
        
        #endregion

        #region Refresh

        /// <summary>
        /// Unlike the AR, AP and reorder refreshes, the bank book is always re-initialized for
        /// today before reloading. The panel is then forced open at its grid height. Exceptions are
        /// not caught here, but finally still restores the previous cursor.
        /// </summary>
        private void sBtnRefresh1_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                ucBankBookManager21.Reload(DateTime.Today, true);
                myBankBook.hvCalculate = true;
                myBankBook.iconIndex = 1;
                panHomePoint1.Height = label1.Height + myGridHeight1;
                ResetHeightHomePoint1();
            }
            finally { Cursor.Current = cursor; }
        }

        private void sBtnRefresh2_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Initialize only runs before the first load. After that the control keeps its
                // FormHelper criteria, so Inquiry reuses the currency table chosen in the criteria
                // dialog.
                if (!myOverdueARINV.hvCalculate)
                {
                    ucOverdueARInvoice1.Initialize(myDBSetting);
                }
                ucOverdueARInvoice1.Inquiry(ucOverdueARInvoice1.FormHelper.Criteria.LocalCurrencyTable);
                myOverdueARINV.hvCalculate = true;
                myOverdueARINV.iconIndex = 1;
                panHomePoint2.Height = label2.Height + myGridHeight2;
                ResetHeightHomePoint2();
            }
            finally { Cursor.Current = cursor; }
        }

        private void sBtnRefresh3_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!myOverdueAPINV.hvCalculate)
                {
                    ucOverdueAPInvoice1.Initialize(myDBSetting);
                }
                ucOverdueAPInvoice1.Inquiry(ucOverdueAPInvoice1.FormHelper.Criteria.LocalCurrencyTable);
                myOverdueAPINV.hvCalculate = true;
                myOverdueAPINV.iconIndex = 1;
                panHomePoint3.Height = label3.Height + myGridHeight3;
                ResetHeightHomePoint3();
            }
            finally { Cursor.Current = cursor; }
        }

        private void sBtnRefresh4_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Reorder advice needs DefaultSetting right after Initialize, a pairing repeated
                // in its criteria and grid handlers.
                if (!myReorderAdvice.hvCalculate)
                {
                    ucReorderAdvice1.Initialize(myDBSetting);
                    ucReorderAdvice1.DefaultSetting();
                }
                ucReorderAdvice1.Inquiry();
                myReorderAdvice.hvCalculate = true;
                myReorderAdvice.iconIndex = 1;
                panHomePoint4.Height = label4.Height + myGridHeight4;
                ResetHeightHomePoint4();
            }
            finally { Cursor.Current = cursor; }
        }

        #endregion

        #region splitterPoint SplitterMoved

        /// <summary>
        /// After a drag, the content panel's new height becomes the grid height used on the next
        /// expand. It is also stored in myCriteria.
        /// </summary>
        private void splitterPoint1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            myGridHeight1 = panHomePointContent1.Height;
            myCriteria.HomePoint1PanelHeight = myGridHeight1;
        }

        private void splitterPoint2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            myGridHeight2 = panHomePointContent2.Height;
            myCriteria.HomePoint2PanelHeight = myGridHeight2;
        }

        private void splitterPoint3_SplitterMoved(object sender, SplitterEventArgs e)
        {
            myGridHeight3 = panHomePointContent3.Height;
            myCriteria.HomePoint3PanelHeight = myGridHeight3;
        }

        private void splitterPoint4_SplitterMoved(object sender, SplitterEventArgs e)
        {
            myGridHeight4 = panHomePointContent4.Height;
            myCriteria.HomePoint4PanelHeight = myGridHeight4;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Performs the same steps as sBtnRefresh1_Click: initialize and reload for today, mark the
        /// panel loaded and expand it.
        /// </summary>
        private void picHome1Refresh_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                ucBankBookManager21.Reload(DateTime.Today, true);
                myBankBook.hvCalculate = true;
                myBankBook.iconIndex = 1;
                panHomePoint1.Height = label1.Height + myGridHeight1;
                ResetHeightHomePoint1();
            }
            finally { Cursor.Current = cursor; }
        }

        /// <summary>
        /// Initializing first, when nothing is loaded yet, gives the dialog a prepared FormHelper.
        /// The grid is requeried and expanded only when the dialog reports IsChange, so cancelling
        /// leaves the panel as it was.
        /// </summary>
        private void sBtnOverdueAPINVCriteria_Click(object sender, EventArgs e)
        {
            if (!myOverdueAPINV.hvCalculate)
            {
                ucOverdueAPInvoice1.Initialize(myDBSetting);
            }
            FormOverdueAPInvoiceCriteria formCriteria = new FormOverdueAPInvoiceCriteria(ucOverdueAPInvoice1.FormHelper, myDBSetting);
            formCriteria.ShowDialog();
            formCriteria.Dispose();
            Cursor cursor = Cursor.Current;
            try
            {
                if (formCriteria.IsChange)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ucOverdueAPInvoice1.Inquiry(ucOverdueAPInvoice1.FormHelper.Criteria.LocalCurrencyTable);
                    myOverdueAPINV.hvCalculate = true;
                    myOverdueAPINV.iconIndex = 1;
                    panHomePoint3.Height = label3.Height + myGridHeight3;
                    ResetHeightHomePoint3();
                }
            }
            finally { Cursor.Current = cursor; }
        }

        private void sBtnReorderAdviceCriteria_Click(object sender, EventArgs e)
        {
            if (!myReorderAdvice.hvCalculate)
            {
                ucReorderAdvice1.Initialize(myDBSetting);
                ucReorderAdvice1.DefaultSetting();
            }
            FormReorderAdviceCriteria formCriteria = new FormReorderAdviceCriteria(ucReorderAdvice1.FormHelper, myDBSetting);
            formCriteria.ShowDialog();
            formCriteria.Dispose();
            Cursor cursor = Cursor.Current;
            try
            {
                if (formCriteria.IsChange)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ucReorderAdvice1.Inquiry();
                    myReorderAdvice.hvCalculate = true;
                    myReorderAdvice.iconIndex = 1;
                    panHomePoint4.Height = label4.Height + myGridHeight4;
                    ResetHeightHomePoint4();
                }
            }
            finally { Cursor.Current = cursor; }
        }

        /// <summary>
        /// Selects the whole search text on focus, so typing replaces the previous query.
        /// </summary>
        private void txtSearch_GotFocus(object sender, EventArgs e)
        {
            txtSearch.SelectionLength = txtSearch.Text.Length;
            txtSearch.SelectionStart = 0;
        }

        /// <summary>
        /// Only Enter ('\r') starts a search; other keys reach the text box as usual.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        { 
            if (e.KeyChar == '\r')
            {
                 ExecuteSearch();
            }
        }

        /// <summary>
        /// Any navigation error in the browser control loads latest_new.mht from the startup
        /// folder.
        /// </summary>
        private void webContent_NavigateError(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
        {
            Navigate(PathHelper.GetStartupFile("latest_new.mht"));
        }

        private void picSearch_Click(object sender, EventArgs e)
        {
            ExecuteSearch();
        }

        /// <summary>
        /// Clicking toggles the panel between collapsed (iconIndex 0, label height only) and
        /// expanded (iconIndex 1, label plus grid height). When iconEnabled is false the click does
        /// nothing.
        /// </summary>
        private void picBankBookManagerGrid_Click(object sender, EventArgs e)
        {
            if (!myBankBook.iconEnabled)
                return;
            if (myBankBook.iconIndex == 0)
            {
                // Data is loaded only on the first expand. A DataAccessException is shown to the
                // user, but hvCalculate is still set, so later expands do not retry; only the
                // refresh button reloads.
                if (!myBankBook.hvCalculate)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                        ucBankBookManager21.Reload(DateTime.Today, true);
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                    myBankBook.hvCalculate = true;
                    Cursor.Current = cursor;
                }
                myBankBook.iconIndex = 1;
                // With label height 20 and myGridHeight1 of 180, the expanded panel is 200 high;
                // collapsing below sets it back to 20.
                panHomePoint1.Height = label1.Height + myGridHeight1;
            }
            else
            {
                myBankBook.iconIndex = 0;
                panHomePoint1.Height = label1.Height;
            }
            // Called on both branches so the layout follows the new panel height.
            ResetHeightHomePoint1();
        }

        private void picARInvoiceGrid_Click(object sender, EventArgs e)
        {
            if (!myOverdueARINV.iconEnabled)
                return;
            if (myOverdueARINV.iconIndex == 0)
            {
                if (!myOverdueARINV.hvCalculate)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // When resetCriteria is set, the first expand skips loading altogether but
                    // still marks the panel as calculated, leaving an empty grid until a refresh
                    // or criteria change.
                    if (!myOverdueARINV.resetCriteria)
                    {
                        try
                        {
                            ucOverdueARInvoice1.Initialize(myDBSetting);
                            // The first load passes a null table, while the refresh and criteria
                            // handlers pass the currency table from FormHelper.Criteria.
                            ucOverdueARInvoice1.Inquiry((DataTable)null);
                        }
                        catch (DataAccessException ex)
                        {
                            AppMessage.ShowErrorMessage(this, ex.Message);
                        }
                    }
                    myOverdueARINV.hvCalculate = true;
                    Cursor.Current = cursor;
                }
                myOverdueARINV.iconIndex = 1;
                panHomePoint2.Height = label2.Height + myGridHeight2;
            }
            else
            {
                myOverdueARINV.iconIndex = 0;
                panHomePoint2.Height = label2.Height;
            }
            ResetHeightHomePoint2();
        }

        /// <summary>
        /// Mirrors picARInvoiceGrid_Click for the AP panel: same collapse/expand, one-time load and
        /// resetCriteria skip.
        /// </summary>
        private void picAPInvoiceGrid_Click(object sender, EventArgs e)
        {
            if (!myOverdueAPINV.iconEnabled)
                return;
            if (myOverdueAPINV.iconIndex == 0)
            {
                if (!myOverdueAPINV.hvCalculate)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    if (!myOverdueAPINV.resetCriteria)
                    {
                        try
                        {
                            ucOverdueAPInvoice1.Initialize(myDBSetting);
                            ucOverdueAPInvoice1.Inquiry((DataTable)null);
                        }
                        catch (DataAccessException ex)
                        {
                            AppMessage.ShowErrorMessage(this, ex.Message);
                        }
                    }
                    myOverdueAPINV.hvCalculate = true;
                    Cursor.Current = cursor;
                }
                myOverdueAPINV.iconIndex = 1;
                panHomePoint3.Height = label3.Height + myGridHeight3;
            }
            else
            {
                myOverdueAPINV.iconIndex = 0;
                panHomePoint3.Height = label3.Height;
            }
            ResetHeightHomePoint3();
        }

        /// <summary>
        /// Same toggle pattern for reorder advice; its first load also applies DefaultSetting
        /// between Initialize and Inquiry.
        /// </summary>
        private void picReorderAdviceGrid_Click(object sender, EventArgs e)
        {
            if (!myReorderAdvice.iconEnabled)
                return;
            if (myReorderAdvice.iconIndex == 0)
            {
                if (!myReorderAdvice.hvCalculate)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    if (!myReorderAdvice.resetCriteria)
                    {
                        try
                        {
                            ucReorderAdvice1.Initialize(myDBSetting);
                            ucReorderAdvice1.DefaultSetting();
                            ucReorderAdvice1.Inquiry();
                        }
                        catch (DataAccessException ex)
                        {
                            AppMessage.ShowErrorMessage(this, ex.Message);
                        }
                    }
                    myReorderAdvice.hvCalculate = true;
                    Cursor.Current = cursor;
                }
                myReorderAdvice.iconIndex = 1;
                panHomePoint4.Height = label4.Height + myGridHeight4;
            }
            else
            {
                myReorderAdvice.iconIndex = 0;
                panHomePoint4.Height = label4.Height;
            }
            ResetHeightHomePoint4();
        }

        private void btnLatestNewsTips_Click(object sender, EventArgs e)
        {
            Navigate(LATESTNEWS);
        }

        /// <summary>
        /// Every width change is recorded, including drags of the splitter and the width set in
        /// ShowNews. Any exception raised while storing it is swallowed.
        /// </summary>
        private void panMenu_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                myCriteria.HomeNewsTipsPanelWidth = panMenu.Width;
            }
            catch { }
        }

        /// <summary>
        /// Same flow as sBtnOverdueAPINVCriteria_Click, applied to the AR panel and panHomePoint2.
        /// </summary>
        private void sBtnOverdueARINVCriteria_Click(object sender, EventArgs e)
        {
            if (!myOverdueARINV.hvCalculate)
            {
                ucOverdueARInvoice1.Initialize(myDBSetting);
            }
            FormOverdueARInvoiceCriteria formCriteria = new FormOverdueARInvoiceCriteria(ucOverdueARInvoice1.FormHelper, myDBSetting);
            formCriteria.ShowDialog();
            formCriteria.Dispose();
            Cursor cursor = Cursor.Current;
            try
            {
                if (formCriteria.IsChange)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ucOverdueARInvoice1.Inquiry(ucOverdueARInvoice1.FormHelper.Criteria.LocalCurrencyTable);
                    myOverdueARINV.hvCalculate = true;
                    myOverdueARINV.iconIndex = 1;
                    panHomePoint2.Height = label2.Height + myGridHeight2;
                    ResetHeightHomePoint2();
                }
            }
            finally { Cursor.Current = cursor; }
        }

        #endregion

        #region Module Handlers

        /// <summary>
        /// The module links turn black on hover and white when the pointer leaves; each link has
        /// its own pair of handlers.
        /// </summary>
        private void LinkHome_MouseEnter(object sender, EventArgs e)
        {
            LinkHome.LinkColor = Color.Black;
        }

        private void LinkHome_MouseLeave(object sender, EventArgs e)
        {
            LinkHome.LinkColor = Color.White;
        }

        private void LinkCustomer_MouseEnter(object sender, EventArgs e)
        {
            LinkCustomer.LinkColor = Color.Black;
        }

        private void LinkCustomer_MouseLeave(object sender, EventArgs e)
        {
            LinkCustomer.LinkColor = Color.White;
        }

        private void LinkSupplier_MouseEnter(object sender, EventArgs e)
        {
            LinkSupplier.LinkColor = Color.Black;
        }

        private void LinkSupplier_MouseLeave(object sender, EventArgs e)
        {
            LinkSupplier.LinkColor = Color.White;
        }

        private void LinkStock_MouseLeave(object sender, EventArgs e)
        {
            LinkStock.LinkColor = Color.White;
        }

        private void LinkStock_MouseEnter(object sender, EventArgs e)
        {
            LinkStock.LinkColor = Color.Black;
        }

        private void LinkBanking_MouseEnter(object sender, EventArgs e)
        {
            LinkBanking.LinkColor = Color.Black;
        }

        private void LinkBanking_MouseLeave(object sender, EventArgs e)
        {
            LinkBanking.LinkColor = Color.White;
        }

        private void linkMyFavorite_MouseEnter(object sender, EventArgs e)
        {
            linkMyFavorite.LinkColor = Color.Black;
        }

        private void linkMyFavorite_MouseLeave(object sender, EventArgs e)
        {
            linkMyFavorite.LinkColor = Color.White;
        }

        /// <summary>
        /// In the express edition every child of panHome is hidden, so the Home view shows an empty
        /// panel with only the title.
        /// </summary>
        private void LinkHome_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Home;
            lblContentTitle.Text = Localizer.GetString(MainEntryStringId.Code_Home);
            panHome.BringToFront();

            // ModuleControl.GetOrCreate is asked on every click, so the check follows the current
            // module setup rather than a cached flag.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                foreach (Control ctrl in panHome.Controls)
                {
                    ctrl.Visible = false;
                }
            }
        }

        /// <summary>
        /// The customer module form is built lazily. On the first click formMainFunctions is null,
        /// so the group functions are prepared on myMainPage and then the form is created; later
        /// clicks reuse it through ChangeFunction.
        /// </summary>
        private void LinkCustomer_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Customer;
            if (custModule.formMainFunctions == null)
            {
                myMainPage.CustomerGroupFunctions();
                CreateCustomerModuleNFunctionForm();
            }
            ChangeFunction(custModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Customer));
        }

        /// <summary>
        /// Supplier follows the same lazy pattern: prepare the group functions first, then create
        /// the form, and only when none exists yet.
        /// </summary>
        private void LinkSupplier_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Supplier;
            if (supplierModule.formMainFunctions == null)
            {
                myMainPage.SupplierGroupFunctions();
                CreateSupplierModuleNFunctionForm();
            }
            ChangeFunction(supplierModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Supplier));
        }

        /// <summary>
        /// Stock uses the same lazy creation before ChangeFunction shows it with its localized
        /// title.
        /// </summary>
        private void LinkStock_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Stock;
            if (stockModule.formMainFunctions == null)
            {
                myMainPage.StockGroupFunctions();
                CreateStockModuleNFunctionForm();
            }
            ChangeFunction(stockModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Stock));
        }

        /// <summary>
        /// Banking/GL uses the same lazy creation; SelectedModule is set before the form exists, so
        /// it changes even if creation fails.
        /// </summary>
        private void LinkBanking_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.BankingGL;
            if (bankingGLModule.formMainFunctions == null)
            {
                myMainPage.BankingGLGroupFunctions();
                CreateBankingModuleNFunctionForm();
            }
            ChangeFunction(bankingGLModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_BankingGL));
        }

        #endregion

        #region Timer Handler

        /// <summary>
        /// Each tick refreshes the displayed date and time.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateDateTime();
        }

        /// <summary>
        /// Blinks the news button while myShowNews is set. Each tick applies bold Tahoma and
        /// alternates the fore color between myButtonColor[0] and myButtonColor[1]. ShowNews ends
        /// the blinking by disabling the timer; any exception during a tick is swallowed.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (!myShowNews) return;
            try
            {
                sbtnShowNews.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                sbtnShowNews.Appearance.ForeColor = myButtonColor[myIndex];
                // myIndex only takes the values 0 and 1, keeping the array index inside the two
                // colors used.
                if (myIndex == 0)
                    myIndex = 1;
                else
                    myIndex = 0;
            }
            catch
            { }
        }

        #endregion

        #region Text Box

        /// <summary>
        /// While the pointer is over the search box, the popup menu is detached from panel3 so a
        /// right-click there does not open popupMenu1. The Get check avoids setting it again when
        /// it is already cleared.
        /// </summary>
        private void txtSearch_MouseEnter(object sender, EventArgs e)
        {
            if (barManager1.GetPopupContextMenu(panel3) != null)
            {
                barManager1.SetPopupContextMenu(panel3, null);
            }
        }

        /// <summary>
        /// Reattaches popupMenu1 to panel3 when the pointer leaves, but only if nothing is attached
        /// at that moment.
        /// </summary>
        private void txtSearch_MouseLeave(object sender, EventArgs e)
        {
            if (barManager1.GetPopupContextMenu(panel3) == null)
            {
                barManager1.SetPopupContextMenu(panel3, popupMenu1);
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// SaveSetting runs on every call, whether disposing is true or false, and before the
        /// components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveSetting();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
