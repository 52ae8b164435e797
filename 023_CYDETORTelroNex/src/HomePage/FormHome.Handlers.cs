/*
 * Drives the home form's interactive parts: a news/tips side panel shown and hidden by a toggle
 * button, four collapsible dashboard sections (bank book, overdue AR invoices, overdue AP
 * invoices, reorder advice), navigation links that switch modules, and timers for the clock and a
 * flashing news button. Each section keeps a state object whose iconEnabled, iconIndex (0
 * collapsed, 1 expanded), hvCalculate (data already loaded) and resetCriteria flags decide whether
 * a click loads data, expands or collapses. Section heights come from myGridHeightN, which the
 * splitter handlers update and copy into myCriteria. Layout values are given at 96 DPI and scaled
 * through CalcNewX/CalcNewY. A section's control is always initialized with myDBSetting before its
 * first Inquiry or Reload.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : System.Windows.Forms.Form
    {
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // SaveSetting runs on every call, whether disposing is true or not, and before the
            // designer components are released.
            SaveSetting();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        //**********************************************************************
        #region ShowNews
        private void ShowNews()
        {
            // Runs on every toggle, whether the panel is being shown or hidden. It puts the News
            // tab back in front, clears both panels and zeroes the loop counters.
            RefreshNewsTipsVariables();

            // An enabled timer2 means the button is flashing (see timer2_Tick). The first toggle
            // stops the flashing, writes the last news and tips counts back into myCriteria, and
            // restores the plain black 8.25 pt font that timer2_Tick replaced with bold.
            if (timer2.Enabled == true)
            {
                timer2.Enabled = false;

                myCriteria.NewsCount = myLastNewsCount;
                myCriteria.TipsCount = myLastTipsCount;

                sbtnShowNews.Appearance.Font = new Font("Tahoma", 8.25f);
                sbtnShowNews.Appearance.ForeColor = Color.Black;
            }

            // myLeftPanVisible still holds the state from before this click. A hidden panel gets a
            // fresh Navigate thread. A visible one aborts the running thread and drops the
            // reference, so the next show always starts a new thread.
            if (!myLeftPanVisible)
            {
                myNavigateThread = new Thread(new ThreadStart(Navigate));
                myNavigateThread.Start();
            }
            else
            {
                myNavigateThread.Abort();
                myNavigateThread = null;
            }
            // The flag is flipped first, and the panel and its splitter then follow the new value
            // together.
            myLeftPanVisible = !myLeftPanVisible;
            this.panMenu.Visible = myLeftPanVisible;
            this.splitterControl1.Visible = myLeftPanVisible;

            // A positive saved width wins. Otherwise the panel takes one fifth of the form width,
            // scaled by AutoScaleDimensions.Width/96. Example: form width 1000 at 96 gives 200,
            // and at 120 gives 1000*120/96/5 = 250. Setting Width raises panMenu_SizeChanged,
            // which stores the width back into myCriteria.
            if (myCriteria.HomeNewsTipsPanelWidth > 0)
                panMenu.Width = myCriteria.HomeNewsTipsPanelWidth;
            else
                panMenu.Width = CYDETOR.Data.Convert.ToInt32(((this.Width * this.AutoScaleDimensions.Width) / 96) / 5);

            // The caption is matched against the current localized Hide text, so it alternates
            // between Hide and Show on each call.
            if (sbtnShowNews.Text == Localizer.GetString(MainEntryStringId.Code_HideNewsTips))
            {
                sbtnShowNews.Text = Localizer.GetString(MainEntryStringId.Code_ShowNewsTips);
            }
            else
            {
                sbtnShowNews.Text = Localizer.GetString(MainEntryStringId.Code_HideNewsTips);
            }
        }

        /// <summary>
        /// The panel changes are marshalled through Invoke when this is called from a thread other
        /// than the one that created the panels. On the UI thread they run directly.
        /// </summary>
        private void RefreshNewsTipsVariables()
        {
            //reset
            this.roundRectangleButton1.Location = new Point(roundRectangleButton1.Location.X, CalcNewY(6));
            // The same geometry as roundRectangleButton1_Click: the News button is taller (37) and
            // raised (6) against Tips (30 at 13), which marks News as the active tab.
            this.roundRectangleButton1.Height = CalcNewY(37);

            this.roundRectangleButton2.Location = new Point(roundRectangleButton2.Location.X, CalcNewY(13));
            this.roundRectangleButton2.Height = CalcNewY(30);

            if(panelNews.InvokeRequired == true)
                panelNews.Invoke(new Action(() => { panelNews.Visible = true; panelNews.Controls.Clear(); }));
            else
            {
                panelNews.Visible = true;
                panelNews.Controls.Clear();
            }
                          
            if(panelTips.InvokeRequired == true)
                panelTips.Invoke(new Action (()=>{panelTips.Visible = false; panelTips.Controls.Clear(); }));
            else
            {
                panelTips.Visible = false;
                panelTips.Controls.Clear();
            }
            // Zeroed on every reset, so the news and tips loops start again from the beginning.
            myNewsCurrentLoop = 0;
            myTipsCurrentLoop = 0;
        }
        #endregion

        //**********************************************************************
        #region Private Procedures
        private void sBtnRefresh1_Click(object sender, System.EventArgs e)
        {
            // Unlike the other refresh handlers, this one re-initializes the bank book control on
            // every click, not just the first. The wait cursor is restored in finally even if
            // loading throws.
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Initialize is called before Reload, both for today's date, so the grid always
                // reflects the current day.
                ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                ucBankBookManager21.Reload(DateTime.Today, true);

                // After a refresh the section counts as loaded and expanded, so the next grid-icon
                // click collapses it instead of loading again.
                myBankBook.hvCalculate = true;
                myBankBook.iconIndex = 1;

                // An expanded section is its header label plus the stored grid height. A collapsed
                // one is the label alone (see picBankBookManagerGrid_Click).
                panHomePoint1.Height = label1.Height + myGridHeight1;
                ResetHeightHomePoint1();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sBtnRefresh2_Click(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Initialize runs only when nothing has been loaded yet. Later refreshes keep the
                // control's existing criteria and just query again with the criteria's local
                // currency table.
                if (!myOverdueARINV.hvCalculate)
                    ucOverdueARInvoice1.Initialize(myDBSetting);

                ucOverdueARInvoice1.Inquiry(ucOverdueARInvoice1.FormHelper.Criteria.LocalCurrencyTable);

                myOverdueARINV.hvCalculate = true;
                myOverdueARINV.iconIndex = 1;

                panHomePoint2.Height = label2.Height + myGridHeight2;
                ResetHeightHomePoint2();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sBtnRefresh3_Click(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (!myOverdueAPINV.hvCalculate)
                    ucOverdueAPInvoice1.Initialize(myDBSetting);

                ucOverdueAPInvoice1.Inquiry(ucOverdueAPInvoice1.FormHelper.Criteria.LocalCurrencyTable);

                myOverdueAPINV.hvCalculate = true;
                myOverdueAPINV.iconIndex = 1;

                panHomePoint3.Height = label3.Height + myGridHeight3;
                ResetHeightHomePoint3();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sBtnRefresh4_Click(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The first load of reorder advice also applies DefaultSetting after Initialize.
                // Later refreshes keep whatever criteria are already set.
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
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void splitterPoint1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // The content panel's new height becomes the grid height for later expands and is
            // copied into myCriteria so it can be persisted.
            myGridHeight1 = panHomePointContent1.Height;
            myCriteria.HomePoint1PanelHeight = myGridHeight1;
        }

        private void splitterPoint2_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            myGridHeight2 = panHomePointContent2.Height;
            myCriteria.HomePoint2PanelHeight = myGridHeight2;
        }

        private void splitterPoint3_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            myGridHeight3 = panHomePointContent3.Height;
            myCriteria.HomePoint3PanelHeight = myGridHeight3;
        }

        private void splitterPoint4_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            myGridHeight4 = panHomePointContent4.Height;
            myCriteria.HomePoint4PanelHeight = myGridHeight4;
        }

        private void picHome1Refresh_Click(object sender, System.EventArgs e)
        {
            // Does the same work as sBtnRefresh1_Click: re-initializes and reloads today's bank
            // book and expands the section.
            Cursor oldCursor = Cursor.Current;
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
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sBtnOverdueAPINVCriteria_Click(object sender, System.EventArgs e)
        {
            // The control must be initialized before its FormHelper is handed to the criteria
            // dialog. It is skipped once data has been loaded, so the existing criteria are what
            // get edited.
            if (!myOverdueAPINV.hvCalculate)
                ucOverdueAPInvoice1.Initialize(myDBSetting);

            FormOverdueAPInvoiceCriteria frm = new FormOverdueAPInvoiceCriteria(ucOverdueAPInvoice1.FormHelper, myDBSetting);
            frm.ShowDialog();
            frm.Dispose();

            Cursor oldCursor = Cursor.Current;
            try
            {
                // The query runs again only when the dialog reports a change, and it then forces
                // the section to loaded and expanded. Closing the dialog without changes leaves
                // the section untouched.
                if (frm.IsChange)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    ucOverdueAPInvoice1.Inquiry(ucOverdueAPInvoice1.FormHelper.Criteria.LocalCurrencyTable);

                    myOverdueAPINV.hvCalculate = true;
                    myOverdueAPINV.iconIndex = 1;

                    panHomePoint3.Height = label3.Height + myGridHeight3;
                    ResetHeightHomePoint3();
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sBtnReorderAdviceCriteria_Click(object sender, System.EventArgs e)
        {
            // DefaultSetting is applied on first use, so the criteria dialog opens with default
            // values.
            if (!myReorderAdvice.hvCalculate)
            {
                ucReorderAdvice1.Initialize(myDBSetting);
                ucReorderAdvice1.DefaultSetting();
            }

            FormReorderAdviceCriteria frm = new FormReorderAdviceCriteria(ucReorderAdvice1.FormHelper, myDBSetting);
            frm.ShowDialog();
            frm.Dispose();

            Cursor oldCursor = Cursor.Current;
            try
            {
                if (frm.IsChange)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    ucReorderAdvice1.Inquiry();

                    myReorderAdvice.hvCalculate = true;
                    myReorderAdvice.iconIndex = 1;

                    panHomePoint4.Height = label4.Height + myGridHeight4;
                    ResetHeightHomePoint4();
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void txtSearch_GotFocus(object sender, System.EventArgs e)
        {
            // Selects the whole text on focus: the length is set to the text length and the start
            // to 0.
            txtSearch.SelectionLength = this.txtSearch.Text.Length;
            txtSearch.SelectionStart = 0;
        }

        private void txtSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only Enter ('\r') starts a search. Every other key is left for normal typing.
            if (e.KeyChar == '\r')
                this.ExecuteSearch();
        }

        private void picSearch_Click(object sender, System.EventArgs e)
        {
            this.ExecuteSearch();
        }

        private void picBankBookManagerGrid_Click(object sender, System.EventArgs e)
        {
            // A disabled icon ignores clicks entirely. Otherwise iconIndex 0 expands (loading data
            // the first time) and 1 collapses.
            if (!myBankBook.iconEnabled)
                return;

            if (myBankBook.iconIndex == 0)
            {
                if (!myBankBook.hvCalculate)
                {
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                        ucBankBookManager21.Reload(DateTime.Today, true);
                    }
                    catch (DataAccessException ex) { AppMessage.ShowErrorMessage(this, ex.Message);  }
                    myBankBook.hvCalculate = true;
                    Cursor.Current = oldCursor;
                }

                myBankBook.iconIndex = 1;
                panHomePoint1.Height = label1.Height + myGridHeight1;
            }
            else
            {
                myBankBook.iconIndex = 0;
                // Collapsing keeps the data loaded and only shrinks the panel to its header label.
                panHomePoint1.Height = label1.Height;
            }

            ResetHeightHomePoint1();
        }

        private void picARInvoiceGrid_Click(object sender, System.EventArgs e)
        {
            if (!myOverdueARINV.iconEnabled)
                return;

            if (myOverdueARINV.iconIndex == 0)
            {
                if (!myOverdueARINV.hvCalculate)
                {
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    // When the criteria form has reset the criteria, the default Initialize and
                    // Inquiry(null) are skipped. The section is still marked as calculated and
                    // expands without loading.
                    if (!myOverdueARINV.resetCriteria)  // Not Reset in the criteria form
                    {
                        try
                        {
                            ucOverdueARInvoice1.Initialize(myDBSetting);
                            // The lazy first load passes null, while the refresh and criteria
                            // handlers pass the criteria's local currency table.
                            ucOverdueARInvoice1.Inquiry(null);
                        }
                        catch (DataAccessException ex) { AppMessage.ShowErrorMessage(this, ex.Message);  }
                    }
                    myOverdueARINV.hvCalculate = true;
                    Cursor.Current = oldCursor;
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

        private void picAPInvoiceGrid_Click(object sender, System.EventArgs e)
        {
            if (!myOverdueAPINV.iconEnabled)
                return;

            if (myOverdueAPINV.iconIndex == 0)
            {
                if (!myOverdueAPINV.hvCalculate)
                {
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    // Same rule as the AR section: a reset in the criteria form suppresses the
                    // default load, yet the section is still marked as calculated.
                    if (!myOverdueAPINV.resetCriteria)  // Not Reset in the criteria
                    {
                        try
                        {
                            ucOverdueAPInvoice1.Initialize(myDBSetting);
                            ucOverdueAPInvoice1.Inquiry(null);
                        }
                        catch (DataAccessException ex) { AppMessage.ShowErrorMessage(this, ex.Message);  }
                    }

                    myOverdueAPINV.hvCalculate = true;
                    Cursor.Current = oldCursor;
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

        private void picReorderAdviceGrid_Click(object sender, System.EventArgs e)
        {
            if (!myReorderAdvice.iconEnabled)
                return;

            if (myReorderAdvice.iconIndex == 0)
            {
                if (!myReorderAdvice.hvCalculate)
                {
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    if (!myReorderAdvice.resetCriteria)  // Not Reset in the criteria
                    {
                        try
                        {
                            // The first load here sets up the control, applies default criteria
                            // and then queries, mirroring sBtnRefresh4_Click.
                            ucReorderAdvice1.Initialize(myDBSetting);
                            ucReorderAdvice1.DefaultSetting();
                            ucReorderAdvice1.Inquiry();
                        }
                        catch (DataAccessException ex) { AppMessage.ShowErrorMessage(this, ex.Message);  }
                    }

                    myReorderAdvice.hvCalculate = true;
                    Cursor.Current = oldCursor;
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

        private void panMenu_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the saved news/tips width in step with the panel, including when ShowNews
                // sets it. Any exception from the assignment is ignored.
                myCriteria.HomeNewsTipsPanelWidth = panMenu.Width;
            }
            catch { }
        }

        private void roundRectangleButton1_Click(object sender, EventArgs e)
        {
            // Selecting News makes its button taller and raises it (37 at 6), shrinks Tips to 30
            // at 13, and shows only the news panel. roundRectangleButton2_Click mirrors this for
            // Tips.
            roundRectangleButton1.Height = CalcNewY(37);
            roundRectangleButton2.Height = CalcNewY(30);
            roundRectangleButton1.Location = new System.Drawing.Point(roundRectangleButton1.Location.X, CalcNewY(6));
            roundRectangleButton2.Location = new System.Drawing.Point(roundRectangleButton2.Location.X, CalcNewY(13));
            panelNews.Visible = true;
            panelTips.Visible = false;
        }

        private void roundRectangleButton2_Click(object sender, EventArgs e)
        {
            roundRectangleButton1.Height = CalcNewY(30);
            roundRectangleButton2.Height = CalcNewY(37);
            roundRectangleButton1.Location = new System.Drawing.Point(roundRectangleButton1.Location.X, CalcNewY(13));
            roundRectangleButton2.Location = new System.Drawing.Point(roundRectangleButton2.Location.X, CalcNewY(6));
            panelNews.Visible = false;
            panelTips.Visible = true;
        }

        private int CalcNewX(int x)
        {
            // Scales a 96-DPI horizontal value by AutoScaleDimensions.Width. Example: at 120, 37
            // gives 46.25, which rounds to 46. Math.Round rounds halves to even, so 55.5 at 144
            // gives 56.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96));
        }

        private int CalcNewY(int y)
        {
            // The vertical counterpart, using AutoScaleDimensions.Height. Example: CalcNewY(6) at
            // 120 gives 7.5, which rounds to 8.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
        }

        private void panHint_SizeChanged(object sender, EventArgs e)
        {
            // Each tab button takes half its panel's width, and the Tips button is placed right
            // after the News button with a one-pixel scaled gap.
            roundRectangleButton1.Width = panelNews.Width / 2;
            roundRectangleButton2.Width = panelTips.Width / 2;
            roundRectangleButton2.Location = new System.Drawing.Point(roundRectangleButton1.Location.X + roundRectangleButton1.Width + CalcNewX(1), roundRectangleButton2.Location.Y);
        }

        private void sBtnOverdueARINVCriteria_Click(object sender, System.EventArgs e)
        {
            // Initializes on first use so the AR criteria dialog receives a ready FormHelper. It
            // then re-queries only when the dialog reports a change, just as the AP handler does.
            if (!myOverdueARINV.hvCalculate)
                ucOverdueARInvoice1.Initialize(myDBSetting);

            FormOverdueARInvoiceCriteria frm = new FormOverdueARInvoiceCriteria(ucOverdueARInvoice1.FormHelper, myDBSetting);
            frm.ShowDialog();
            frm.Dispose();

            Cursor oldCursor = Cursor.Current;
            try
            {
                if (frm.IsChange)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    ucOverdueARInvoice1.Inquiry(ucOverdueARInvoice1.FormHelper.Criteria.LocalCurrencyTable);

                    myOverdueARINV.hvCalculate = true;
                    myOverdueARINV.iconIndex = 1;

                    panHomePoint2.Height = label2.Height + myGridHeight2;
                    ResetHeightHomePoint2();
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void LinkHome_MouseEnter(object sender, EventArgs e)
        {
            // The link turns black while the pointer is over it and returns to white on leave. The
            // other link handlers below follow the same pattern.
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

        private void LinkHome_Click(object sender, EventArgs e)
        {
            // Records Home as the selected module and brings the home panel to the front. If the
            // license reports the Express edition, every child control of that panel is hidden.
            myCriteria.SelectedModule = MainGroup.Home;
            lblContentTitle.Text = Localizer.GetString(MainEntryStringId.Code_Home);
            this.panHome.BringToFront();
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                foreach (Control c in panHome.Controls)
                {
                    c.Visible = false;
                }
            }
        }

        private void LinkCustomer_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Customer;
            // The customer module's function list and form are built only on the first visit,
            // while formMainFunctions is still null. Later clicks reuse the existing form through
            // ChangeFunction.
            if (custModule.formMainFunctions == null)
            {
                myMainPage.CustomerGroupFunctions();
                CreateCustomerModuleNFunctionForm();
            }

            ChangeFunction(custModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Customer));
        }

        private void LinkSupplier_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Supplier;
            // Same lazy creation as the customer link: the supplier group functions and their form
            // are built once and then reused.
            if (supplierModule.formMainFunctions == null)
            {
                myMainPage.SupplierGroupFunctions();
                CreateSupplierModuleNFunctionForm();
            }
            ChangeFunction(supplierModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Supplier));
        }

        private void LinkStock_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.Stock;
            // The stock module's functions and form are built on the first visit only.
            if (stockModule.formMainFunctions == null)
            {
                myMainPage.StockGroupFunctions();
                CreateStockModuleNFunctionForm();
            }
            ChangeFunction(stockModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Stock));
        }

        private void LinkBanking_Click(object sender, EventArgs e)
        {
            myCriteria.SelectedModule = MainGroup.BankingGL;
            // The banking/GL functions and form are built on the first visit only, then shown
            // through ChangeFunction.
            if (bankingGLModule.formMainFunctions == null)
            {
                myMainPage.BankingGLGroupFunctions();
                CreateBankingModuleNFunctionForm();
            }
            ChangeFunction(bankingGLModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_BankingGL));
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Each tick refreshes the displayed date and time.
            UpdateDateTime();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // While myShowNews is set, each tick shows the button in bold and alternates its color
            // between myButtonColor[0] and myButtonColor[1] by flipping myIndex. Any exception is
            // ignored. ShowNews stops the timer and restores the plain font.
            if (myShowNews)
            {
                try
                {
                    sbtnShowNews.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                    sbtnShowNews.Appearance.ForeColor = myButtonColor[myIndex];
                    if (myIndex == 0)
                    {
                        myIndex = 1;
                    }
                    else
                    {
                        myIndex = 0;
                    }
                }
                catch { }
            }
        }

        private void txtSearch_MouseEnter(object sender, EventArgs e)
        {
            // While the pointer is over the search box, panel3's popup menu is detached so a
            // right-click there does not open popupMenu1. txtSearch_MouseLeave attaches it again.
            // The null checks avoid setting a value that is already in place.
            if (barManager1.GetPopupContextMenu(panel3) != null)
            {
                barManager1.SetPopupContextMenu(panel3, null);
            }
        }

        private void txtSearch_MouseLeave(object sender, EventArgs e)
        {
            if (barManager1.GetPopupContextMenu(panel3) == null)
            {
                barManager1.SetPopupContextMenu(panel3, popupMenu1);
            }
        }
        #endregion
    }
}
