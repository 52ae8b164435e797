/*
 * Builds the home form's control tree: a header with search and navigation links, footer status
 * labels, four dashboard panels that each host a report control with a refresh button, a news
 * panel, a popup menu, timers and image collections, mostly sized from resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Application;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.HomePage;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.ARAP.APOverdue;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.AROverdue;
using CYDETOR.TelroNex.Stock.ReorderAdvice;
using CYDETOR.TelroNex.Stock;

using DevExpress.XtraBars;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.BankBookAnalysis2;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        /// <summary>
        /// Containers are suspended, and their initialization begun, before any settings are
        /// applied, then ended and resumed in matching order. timer1 starts enabled at 1000 ms,
        /// while timer2 stays off until other code enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHome));
            this.panHeader = new DevExpress.XtraEditors.PanelControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.picSearch = new DevExpress.XtraEditors.PictureEdit();
            this.comboBoxSearch = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.lblSearch = new System.Windows.Forms.Label();
            this.panHeaderLeft = new System.Windows.Forms.Panel();
            this.pictEdition = new DevExpress.XtraEditors.PictureEdit();
            this.pictEdtAccounting = new DevExpress.XtraEditors.PictureEdit();
            this.linkMyFavorite = new System.Windows.Forms.LinkLabel();
            this.pictEdtProductName = new DevExpress.XtraEditors.PictureEdit();
            this.LinkBanking = new System.Windows.Forms.LinkLabel();
            this.LinkStock = new System.Windows.Forms.LinkLabel();
            this.LinkSupplier = new System.Windows.Forms.LinkLabel();
            this.LinkHome = new System.Windows.Forms.LinkLabel();
            this.LinkCustomer = new System.Windows.Forms.LinkLabel();
            this.panFooter = new DevExpress.XtraEditors.PanelControl();
            this.lblSQLVersion = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barShowNews = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barOrganizeIcons = new DevExpress.XtraBars.BarButtonItem();
            this.barDefaultDisplay = new DevExpress.XtraBars.BarButtonItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panMain = new System.Windows.Forms.Panel();
            this.panWholeContent = new DevExpress.XtraEditors.PanelControl();
            this.panContent = new DevExpress.XtraEditors.PanelControl();
            this.panFunctions = new System.Windows.Forms.Panel();
            this.panHome = new System.Windows.Forms.Panel();
            this.panSpace4 = new System.Windows.Forms.Panel();
            this.splitterPoint4 = new DevExpress.XtraEditors.SplitterControl();
            this.panHomePoint4 = new System.Windows.Forms.Panel();
            this.sBtnRefresh4 = new DevExpress.XtraEditors.SimpleButton();
            this.panHomePointContent4 = new System.Windows.Forms.Panel();
            this.ucReorderAdvice1 = new CYDETOR.TelroNex.Stock.ReorderAdvice.UCReorderAdvice();
            this.picReorderAdviceGrid = new DevExpress.XtraEditors.PictureEdit();
            this.sBtnReorderAdviceCriteria = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panSpace3 = new System.Windows.Forms.Panel();
            this.splitterPoint3 = new DevExpress.XtraEditors.SplitterControl();
            this.panHomePoint3 = new System.Windows.Forms.Panel();
            this.sBtnRefresh3 = new DevExpress.XtraEditors.SimpleButton();
            this.panHomePointContent3 = new System.Windows.Forms.Panel();
            this.ucOverdueAPInvoice1 = new CYDETOR.TelroNex.ARAP.APOverdue.UCOverdueAPInvoice();
            this.picAPInvoiceGrid = new DevExpress.XtraEditors.PictureEdit();
            this.sBtnOverdueAPINVCriteria = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panSpace2 = new System.Windows.Forms.Panel();
            this.splitterPoint2 = new DevExpress.XtraEditors.SplitterControl();
            this.panHomePoint2 = new System.Windows.Forms.Panel();
            this.sBtnRefresh2 = new DevExpress.XtraEditors.SimpleButton();
            this.panHomePointContent2 = new System.Windows.Forms.Panel();
            this.ucOverdueARInvoice1 = new CYDETOR.TelroNex.ARAP.AROverdue.UCOverdueARInvoice();
            this.picARInvoiceGrid = new DevExpress.XtraEditors.PictureEdit();
            this.sBtnOverdueARINVCriteria = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panSpace1 = new System.Windows.Forms.Panel();
            this.splitterPoint1 = new DevExpress.XtraEditors.SplitterControl();
            this.panHomePoint1 = new System.Windows.Forms.Panel();
            this.sBtnRefresh1 = new DevExpress.XtraEditors.SimpleButton();
            this.picBankBookManagerGrid = new DevExpress.XtraEditors.PictureEdit();
            this.panHomePointContent1 = new System.Windows.Forms.Panel();
            this.ucBankBookManager21 = new CYDETOR.TelroNex.GL.BankBookAnalysis2.UCBankBookManager2();
            this.label1 = new System.Windows.Forms.Label();
            this.panHomeLeft = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panContentTitle = new System.Windows.Forms.Panel();
            this.sbtnShowNews = new DevExpress.XtraEditors.SimpleButton();
            this.panContentTitleBar = new System.Windows.Forms.Panel();
            this.lblContentTitle = new System.Windows.Forms.Label();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panMenu = new DevExpress.XtraEditors.PanelControl();
            this.panHint = new DevExpress.XtraEditors.PanelControl();
            this.panHintTitle = new System.Windows.Forms.Panel();
            this.btnLatestNewsTips = new DevExpress.XtraEditors.SimpleButton();
            this.panHorizontal = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionNew2 = new System.Windows.Forms.ImageList(this.components);
            this.imageCollectionNew1 = new System.Windows.Forms.ImageList(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.ImageCollectionNewIcon = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionEdition = new DevExpress.Utils.ImageCollection(this.components);
            this.webContent = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.panHeader)).BeginInit();
            this.panHeader.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            this.panHeaderLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictEdition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEdtAccounting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEdtProductName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFooter)).BeginInit();
            this.panFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panWholeContent)).BeginInit();
            this.panWholeContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panContent)).BeginInit();
            this.panContent.SuspendLayout();
            this.panFunctions.SuspendLayout();
            this.panHome.SuspendLayout();
            this.panHomePoint4.SuspendLayout();
            this.panHomePointContent4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReorderAdviceGrid.Properties)).BeginInit();
            this.panHomePoint3.SuspendLayout();
            this.panHomePointContent3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAPInvoiceGrid.Properties)).BeginInit();
            this.panHomePoint2.SuspendLayout();
            this.panHomePointContent2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picARInvoiceGrid.Properties)).BeginInit();
            this.panHomePoint1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBankBookManagerGrid.Properties)).BeginInit();
            this.panHomePointContent1.SuspendLayout();
            this.panContentTitle.SuspendLayout();
            this.panContentTitleBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMenu)).BeginInit();
            this.panMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panHint)).BeginInit();
            this.panHint.SuspendLayout();
            this.panHintTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panHorizontal)).BeginInit();
            this.panHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollectionNewIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionEdition)).BeginInit();
            this.SuspendLayout();
            // 
            // panHeader
            // 
            this.panHeader.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panHeader.Appearance.BackColor")));
            this.panHeader.Appearance.Options.UseBackColor = true;
            this.panHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHeader.Controls.Add(this.panel4);
            this.panHeader.Controls.Add(this.panel3);
            this.panHeader.Controls.Add(this.panHeaderLeft);
            resources.ApplyResources(this.panHeader, "panHeader");
            this.panHeader.Name = "panHeader";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.picSearch);
            this.panel3.Controls.Add(this.comboBoxSearch);
            this.panel3.Controls.Add(this.txtSearch);
            this.panel3.Controls.Add(this.lblSearch);
            this.panel3.Name = "panel3";
            this.barManager1.SetPopupContextMenu(this.panel3, this.popupMenu1);
            // 
            // picSearch
            // 
            this.picSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picSearch, "picSearch");
            this.picSearch.Name = "picSearch";
            this.picSearch.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("picSearch.Properties.Appearance.BackColor")));
            this.picSearch.Properties.Appearance.Options.UseBackColor = true;
            this.picSearch.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picSearch.Properties.ReadOnly = true;
            this.picSearch.Properties.ShowMenu = false;
            this.picSearch.Click += new System.EventHandler(this.picSearch_Click);
            // 
            // comboBoxSearch
            // 
            resources.ApplyResources(this.comboBoxSearch, "comboBoxSearch");
            this.comboBoxSearch.Name = "comboBoxSearch";
            this.comboBoxSearch.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxSearch.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.comboBoxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSearch.Properties.Buttons"))))});
            this.comboBoxSearch.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxSearch.Properties.Items"),
            resources.GetString("comboBoxSearch.Properties.Items1")});
            this.comboBoxSearch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.GotFocus += new System.EventHandler(this.txtSearch_GotFocus);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            this.txtSearch.MouseEnter += new System.EventHandler(this.txtSearch_MouseEnter);
            this.txtSearch.MouseLeave += new System.EventHandler(this.txtSearch_MouseLeave);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Name = "lblSearch";
            // 
            // panHeaderLeft
            // 
            resources.ApplyResources(this.panHeaderLeft, "panHeaderLeft");
            this.panHeaderLeft.Controls.Add(this.pictEdition);
            this.panHeaderLeft.Controls.Add(this.pictEdtAccounting);
            this.panHeaderLeft.Controls.Add(this.linkMyFavorite);
            this.panHeaderLeft.Controls.Add(this.pictEdtProductName);
            this.panHeaderLeft.Controls.Add(this.LinkBanking);
            this.panHeaderLeft.Controls.Add(this.LinkStock);
            this.panHeaderLeft.Controls.Add(this.LinkSupplier);
            this.panHeaderLeft.Controls.Add(this.LinkHome);
            this.panHeaderLeft.Controls.Add(this.LinkCustomer);
            this.panHeaderLeft.Name = "panHeaderLeft";
            this.barManager1.SetPopupContextMenu(this.panHeaderLeft, this.popupMenu1);
            // 
            // pictEdition
            // 
            resources.ApplyResources(this.pictEdition, "pictEdition");
            this.pictEdition.Name = "pictEdition";
            this.pictEdition.Properties.AllowFocused = false;
            this.pictEdition.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictEdition.Properties.Appearance.BackColor")));
            this.pictEdition.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pictEdition.Properties.Appearance.ForeColor")));
            this.pictEdition.Properties.Appearance.Options.UseBackColor = true;
            this.pictEdition.Properties.Appearance.Options.UseForeColor = true;
            this.pictEdition.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictEdition.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.pictEdition.Properties.ReadOnly = true;
            this.pictEdition.Properties.ShowMenu = false;
            this.pictEdition.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // pictEdtAccounting
            // 
            resources.ApplyResources(this.pictEdtAccounting, "pictEdtAccounting");
            this.pictEdtAccounting.Name = "pictEdtAccounting";
            this.pictEdtAccounting.Properties.AllowFocused = false;
            this.pictEdtAccounting.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictEdtAccounting.Properties.Appearance.BackColor")));
            this.pictEdtAccounting.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pictEdtAccounting.Properties.Appearance.ForeColor")));
            this.pictEdtAccounting.Properties.Appearance.Options.UseBackColor = true;
            this.pictEdtAccounting.Properties.Appearance.Options.UseForeColor = true;
            this.pictEdtAccounting.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictEdtAccounting.Properties.ReadOnly = true;
            this.pictEdtAccounting.Properties.ShowMenu = false;
            this.pictEdtAccounting.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // linkMyFavorite
            // 
            this.linkMyFavorite.ActiveLinkColor = System.Drawing.Color.Black;
            this.linkMyFavorite.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linkMyFavorite, "linkMyFavorite");
            this.linkMyFavorite.ForeColor = System.Drawing.Color.White;
            this.linkMyFavorite.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkMyFavorite.LinkColor = System.Drawing.Color.White;
            this.linkMyFavorite.Name = "linkMyFavorite";
            this.linkMyFavorite.TabStop = true;
            this.linkMyFavorite.UseMnemonic = false;
            this.linkMyFavorite.VisitedLinkColor = System.Drawing.Color.White;
            this.linkMyFavorite.Click += new System.EventHandler(this.linkMyFavorite_Click);
            this.linkMyFavorite.MouseEnter += new System.EventHandler(this.linkMyFavorite_MouseEnter);
            this.linkMyFavorite.MouseLeave += new System.EventHandler(this.linkMyFavorite_MouseLeave);
            // 
            // pictEdtProductName
            // 
            resources.ApplyResources(this.pictEdtProductName, "pictEdtProductName");
            this.pictEdtProductName.Name = "pictEdtProductName";
            this.pictEdtProductName.Properties.AllowFocused = false;
            this.pictEdtProductName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictEdtProductName.Properties.Appearance.BackColor")));
            this.pictEdtProductName.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pictEdtProductName.Properties.Appearance.ForeColor")));
            this.pictEdtProductName.Properties.Appearance.Options.UseBackColor = true;
            this.pictEdtProductName.Properties.Appearance.Options.UseForeColor = true;
            this.pictEdtProductName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictEdtProductName.Properties.ReadOnly = true;
            this.pictEdtProductName.Properties.ShowMenu = false;
            // 
            // LinkBanking
            // 
            this.LinkBanking.ActiveLinkColor = System.Drawing.Color.Black;
            this.LinkBanking.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LinkBanking, "LinkBanking");
            this.LinkBanking.ForeColor = System.Drawing.Color.White;
            this.LinkBanking.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.LinkBanking.LinkColor = System.Drawing.Color.White;
            this.LinkBanking.Name = "LinkBanking";
            this.LinkBanking.TabStop = true;
            this.LinkBanking.UseMnemonic = false;
            this.LinkBanking.VisitedLinkColor = System.Drawing.Color.White;
            this.LinkBanking.Click += new System.EventHandler(this.LinkBanking_Click);
            this.LinkBanking.MouseEnter += new System.EventHandler(this.LinkBanking_MouseEnter);
            this.LinkBanking.MouseLeave += new System.EventHandler(this.LinkBanking_MouseLeave);
            // 
            // LinkStock
            // 
            this.LinkStock.ActiveLinkColor = System.Drawing.Color.Black;
            this.LinkStock.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LinkStock, "LinkStock");
            this.LinkStock.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.LinkStock.LinkColor = System.Drawing.Color.White;
            this.LinkStock.Name = "LinkStock";
            this.LinkStock.TabStop = true;
            this.LinkStock.UseMnemonic = false;
            this.LinkStock.VisitedLinkColor = System.Drawing.Color.White;
            this.LinkStock.Click += new System.EventHandler(this.LinkStock_Click);
            this.LinkStock.MouseEnter += new System.EventHandler(this.LinkStock_MouseEnter);
            this.LinkStock.MouseLeave += new System.EventHandler(this.LinkStock_MouseLeave);
            // 
            // LinkSupplier
            // 
            this.LinkSupplier.ActiveLinkColor = System.Drawing.Color.Black;
            this.LinkSupplier.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LinkSupplier, "LinkSupplier");
            this.LinkSupplier.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.LinkSupplier.LinkColor = System.Drawing.Color.White;
            this.LinkSupplier.Name = "LinkSupplier";
            this.LinkSupplier.TabStop = true;
            this.LinkSupplier.UseMnemonic = false;
            this.LinkSupplier.VisitedLinkColor = System.Drawing.Color.White;
            this.LinkSupplier.Click += new System.EventHandler(this.LinkSupplier_Click);
            this.LinkSupplier.MouseEnter += new System.EventHandler(this.LinkSupplier_MouseEnter);
            this.LinkSupplier.MouseLeave += new System.EventHandler(this.LinkSupplier_MouseLeave);
            // 
            // LinkHome
            // 
            this.LinkHome.ActiveLinkColor = System.Drawing.Color.Black;
            this.LinkHome.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LinkHome, "LinkHome");
            this.LinkHome.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.LinkHome.LinkColor = System.Drawing.Color.White;
            this.LinkHome.Name = "LinkHome";
            this.LinkHome.TabStop = true;
            this.LinkHome.UseMnemonic = false;
            this.LinkHome.VisitedLinkColor = System.Drawing.Color.White;
            this.LinkHome.Click += new System.EventHandler(this.LinkHome_Click);
            this.LinkHome.MouseEnter += new System.EventHandler(this.LinkHome_MouseEnter);
            this.LinkHome.MouseLeave += new System.EventHandler(this.LinkHome_MouseLeave);
            // 
            // LinkCustomer
            // 
            this.LinkCustomer.ActiveLinkColor = System.Drawing.Color.Black;
            this.LinkCustomer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LinkCustomer, "LinkCustomer");
            this.LinkCustomer.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.LinkCustomer.LinkColor = System.Drawing.Color.White;
            this.LinkCustomer.Name = "LinkCustomer";
            this.LinkCustomer.TabStop = true;
            this.LinkCustomer.UseMnemonic = false;
            this.LinkCustomer.VisitedLinkColor = System.Drawing.Color.White;
            this.LinkCustomer.Click += new System.EventHandler(this.LinkCustomer_Click);
            this.LinkCustomer.MouseEnter += new System.EventHandler(this.LinkCustomer_MouseEnter);
            this.LinkCustomer.MouseLeave += new System.EventHandler(this.LinkCustomer_MouseLeave);
            // 
            // panFooter
            // 
            this.panFooter.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panFooter.Appearance.BackColor")));
            this.panFooter.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panFooter.Appearance.BackColor2")));
            this.panFooter.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panFooter.Appearance.GradientMode")));
            this.panFooter.Appearance.Options.UseBackColor = true;
            this.panFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.panFooter.Controls.Add(this.lblSQLVersion);
            this.panFooter.Controls.Add(this.lblDateTime);
            this.panFooter.Controls.Add(this.lblUser);
            resources.ApplyResources(this.panFooter, "panFooter");
            this.panFooter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panFooter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panFooter.Name = "panFooter";
            // 
            // lblSQLVersion
            // 
            resources.ApplyResources(this.lblSQLVersion, "lblSQLVersion");
            this.lblSQLVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblSQLVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.lblSQLVersion.Name = "lblSQLVersion";
            this.lblSQLVersion.DoubleClick += new System.EventHandler(this.lblSQLVersion_DoubleClick);
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.BackColor = System.Drawing.Color.Transparent;
            this.lblDateTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.lblDateTime.Name = "lblDateTime";
            // 
            // lblUser
            // 
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.lblUser.Name = "lblUser";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barSubItem3,
            this.barSubItem4,
            this.barOrganizeIcons,
            this.barDefaultDisplay,
            this.barShowNews});
            this.barManager1.MaxItemId = 8;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barShowNews, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
            // 
            // barShowNews
            // 
            resources.ApplyResources(this.barShowNews, "barShowNews");
            this.barShowNews.Id = 7;
            this.barShowNews.Name = "barShowNews";
            this.barShowNews.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShowNews_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 2;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 3;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barOrganizeIcons
            // 
            resources.ApplyResources(this.barOrganizeIcons, "barOrganizeIcons");
            this.barOrganizeIcons.Id = 4;
            this.barOrganizeIcons.Name = "barOrganizeIcons";
            // 
            // barDefaultDisplay
            // 
            resources.ApplyResources(this.barDefaultDisplay, "barDefaultDisplay");
            this.barDefaultDisplay.Id = 5;
            this.barDefaultDisplay.Name = "barDefaultDisplay";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panWholeContent);
            this.panMain.Controls.Add(this.panFooter);
            this.panMain.Controls.Add(this.panHeader);
            resources.ApplyResources(this.panMain, "panMain");
            this.panMain.Name = "panMain";
            // 
            // panWholeContent
            // 
            this.panWholeContent.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panWholeContent.Appearance.BackColor")));
            this.panWholeContent.Appearance.Options.UseBackColor = true;
            this.panWholeContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panWholeContent.Controls.Add(this.panContent);
            this.panWholeContent.Controls.Add(this.splitterControl1);
            this.panWholeContent.Controls.Add(this.panMenu);
            resources.ApplyResources(this.panWholeContent, "panWholeContent");
            this.panWholeContent.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panWholeContent.LookAndFeel.UseWindowsXPTheme = true;
            this.panWholeContent.Name = "panWholeContent";
            // 
            // panContent
            // 
            this.panContent.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panContent.Appearance.BackColor")));
            this.panContent.Appearance.Options.UseBackColor = true;
            this.panContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panContent.Controls.Add(this.panFunctions);
            this.panContent.Controls.Add(this.panRight);
            this.panContent.Controls.Add(this.panContentTitle);
            resources.ApplyResources(this.panContent, "panContent");
            this.panContent.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panContent.Name = "panContent";
            // 
            // panFunctions
            // 
            this.panFunctions.BackColor = System.Drawing.Color.White;
            this.panFunctions.Controls.Add(this.panHome);
            this.panFunctions.Controls.Add(this.panHomeLeft);
            resources.ApplyResources(this.panFunctions, "panFunctions");
            this.panFunctions.Name = "panFunctions";
            // 
            // panHome
            // 
            resources.ApplyResources(this.panHome, "panHome");
            this.panHome.Controls.Add(this.panSpace4);
            this.panHome.Controls.Add(this.splitterPoint4);
            this.panHome.Controls.Add(this.panHomePoint4);
            this.panHome.Controls.Add(this.panSpace3);
            this.panHome.Controls.Add(this.splitterPoint3);
            this.panHome.Controls.Add(this.panHomePoint3);
            this.panHome.Controls.Add(this.panSpace2);
            this.panHome.Controls.Add(this.splitterPoint2);
            this.panHome.Controls.Add(this.panHomePoint2);
            this.panHome.Controls.Add(this.panSpace1);
            this.panHome.Controls.Add(this.splitterPoint1);
            this.panHome.Controls.Add(this.panHomePoint1);
            this.panHome.Name = "panHome";
            // 
            // panSpace4
            // 
            resources.ApplyResources(this.panSpace4, "panSpace4");
            this.panSpace4.Name = "panSpace4";
            // 
            // splitterPoint4
            // 
            this.splitterPoint4.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.splitterPoint4, "splitterPoint4");
            this.splitterPoint4.Name = "splitterPoint4";
            this.splitterPoint4.TabStop = false;
            this.splitterPoint4.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterPoint4_SplitterMoved);
            // 
            // panHomePoint4
            // 
            this.panHomePoint4.Controls.Add(this.sBtnRefresh4);
            this.panHomePoint4.Controls.Add(this.panHomePointContent4);
            this.panHomePoint4.Controls.Add(this.picReorderAdviceGrid);
            this.panHomePoint4.Controls.Add(this.sBtnReorderAdviceCriteria);
            this.panHomePoint4.Controls.Add(this.label4);
            resources.ApplyResources(this.panHomePoint4, "panHomePoint4");
            this.panHomePoint4.Name = "panHomePoint4";
            // 
            // sBtnRefresh4
            // 
            this.sBtnRefresh4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sBtnRefresh4.Appearance.Font")));
            this.sBtnRefresh4.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sBtnRefresh4, "sBtnRefresh4");
            this.sBtnRefresh4.Name = "sBtnRefresh4";
            this.sBtnRefresh4.Click += new System.EventHandler(this.sBtnRefresh4_Click);
            // 
            // panHomePointContent4
            // 
            this.panHomePointContent4.Controls.Add(this.ucReorderAdvice1);
            resources.ApplyResources(this.panHomePointContent4, "panHomePointContent4");
            this.panHomePointContent4.Name = "panHomePointContent4";
            // 
            // ucReorderAdvice1
            // 
            resources.ApplyResources(this.ucReorderAdvice1, "ucReorderAdvice1");
            this.ucReorderAdvice1.Name = "ucReorderAdvice1";
            // 
            // picReorderAdviceGrid
            // 
            this.picReorderAdviceGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picReorderAdviceGrid, "picReorderAdviceGrid");
            this.picReorderAdviceGrid.Name = "picReorderAdviceGrid";
            this.picReorderAdviceGrid.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.ListItem;
            this.picReorderAdviceGrid.Properties.AllowFocused = false;
            this.picReorderAdviceGrid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picReorderAdviceGrid.Properties.ReadOnly = true;
            this.picReorderAdviceGrid.Properties.ShowMenu = false;
            this.picReorderAdviceGrid.Click += new System.EventHandler(this.picReorderAdviceGrid_Click);
            // 
            // sBtnReorderAdviceCriteria
            // 
            resources.ApplyResources(this.sBtnReorderAdviceCriteria, "sBtnReorderAdviceCriteria");
            this.sBtnReorderAdviceCriteria.Name = "sBtnReorderAdviceCriteria";
            this.sBtnReorderAdviceCriteria.Click += new System.EventHandler(this.sBtnReorderAdviceCriteria_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Name = "label4";
            // 
            // panSpace3
            // 
            resources.ApplyResources(this.panSpace3, "panSpace3");
            this.panSpace3.Name = "panSpace3";
            // 
            // splitterPoint3
            // 
            this.splitterPoint3.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.splitterPoint3, "splitterPoint3");
            this.splitterPoint3.Name = "splitterPoint3";
            this.splitterPoint3.TabStop = false;
            this.splitterPoint3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterPoint3_SplitterMoved);
            // 
            // panHomePoint3
            // 
            this.panHomePoint3.Controls.Add(this.sBtnRefresh3);
            this.panHomePoint3.Controls.Add(this.panHomePointContent3);
            this.panHomePoint3.Controls.Add(this.picAPInvoiceGrid);
            this.panHomePoint3.Controls.Add(this.sBtnOverdueAPINVCriteria);
            this.panHomePoint3.Controls.Add(this.label3);
            resources.ApplyResources(this.panHomePoint3, "panHomePoint3");
            this.panHomePoint3.Name = "panHomePoint3";
            // 
            // sBtnRefresh3
            // 
            this.sBtnRefresh3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sBtnRefresh3.Appearance.Font")));
            this.sBtnRefresh3.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sBtnRefresh3, "sBtnRefresh3");
            this.sBtnRefresh3.Name = "sBtnRefresh3";
            this.sBtnRefresh3.Click += new System.EventHandler(this.sBtnRefresh3_Click);
            // 
            // panHomePointContent3
            // 
            this.panHomePointContent3.Controls.Add(this.ucOverdueAPInvoice1);
            resources.ApplyResources(this.panHomePointContent3, "panHomePointContent3");
            this.panHomePointContent3.Name = "panHomePointContent3";
            // 
            // ucOverdueAPInvoice1
            // 
            this.ucOverdueAPInvoice1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucOverdueAPInvoice1.Appearance.BackColor")));
            this.ucOverdueAPInvoice1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucOverdueAPInvoice1, "ucOverdueAPInvoice1");
            this.ucOverdueAPInvoice1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucOverdueAPInvoice1.Name = "ucOverdueAPInvoice1";
            // 
            // picAPInvoiceGrid
            // 
            this.picAPInvoiceGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picAPInvoiceGrid, "picAPInvoiceGrid");
            this.picAPInvoiceGrid.Name = "picAPInvoiceGrid";
            this.picAPInvoiceGrid.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.ListItem;
            this.picAPInvoiceGrid.Properties.AllowFocused = false;
            this.picAPInvoiceGrid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picAPInvoiceGrid.Properties.ReadOnly = true;
            this.picAPInvoiceGrid.Properties.ShowMenu = false;
            this.picAPInvoiceGrid.Click += new System.EventHandler(this.picAPInvoiceGrid_Click);
            // 
            // sBtnOverdueAPINVCriteria
            // 
            resources.ApplyResources(this.sBtnOverdueAPINVCriteria, "sBtnOverdueAPINVCriteria");
            this.sBtnOverdueAPINVCriteria.Name = "sBtnOverdueAPINVCriteria";
            this.sBtnOverdueAPINVCriteria.Click += new System.EventHandler(this.sBtnOverdueAPINVCriteria_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // panSpace2
            // 
            resources.ApplyResources(this.panSpace2, "panSpace2");
            this.panSpace2.Name = "panSpace2";
            // 
            // splitterPoint2
            // 
            this.splitterPoint2.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.splitterPoint2, "splitterPoint2");
            this.splitterPoint2.Name = "splitterPoint2";
            this.splitterPoint2.TabStop = false;
            this.splitterPoint2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterPoint2_SplitterMoved);
            // 
            // panHomePoint2
            // 
            this.panHomePoint2.Controls.Add(this.sBtnRefresh2);
            this.panHomePoint2.Controls.Add(this.panHomePointContent2);
            this.panHomePoint2.Controls.Add(this.picARInvoiceGrid);
            this.panHomePoint2.Controls.Add(this.sBtnOverdueARINVCriteria);
            this.panHomePoint2.Controls.Add(this.label2);
            resources.ApplyResources(this.panHomePoint2, "panHomePoint2");
            this.panHomePoint2.Name = "panHomePoint2";
            // 
            // sBtnRefresh2
            // 
            this.sBtnRefresh2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sBtnRefresh2.Appearance.Font")));
            this.sBtnRefresh2.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sBtnRefresh2, "sBtnRefresh2");
            this.sBtnRefresh2.Name = "sBtnRefresh2";
            this.sBtnRefresh2.Click += new System.EventHandler(this.sBtnRefresh2_Click);
            // 
            // panHomePointContent2
            // 
            this.panHomePointContent2.BackColor = System.Drawing.Color.Transparent;
            this.panHomePointContent2.Controls.Add(this.ucOverdueARInvoice1);
            resources.ApplyResources(this.panHomePointContent2, "panHomePointContent2");
            this.panHomePointContent2.Name = "panHomePointContent2";
            // 
            // ucOverdueARInvoice1
            // 
            this.ucOverdueARInvoice1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucOverdueARInvoice1.Appearance.BackColor")));
            this.ucOverdueARInvoice1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucOverdueARInvoice1, "ucOverdueARInvoice1");
            this.ucOverdueARInvoice1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucOverdueARInvoice1.Name = "ucOverdueARInvoice1";
            // 
            // picARInvoiceGrid
            // 
            this.picARInvoiceGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picARInvoiceGrid, "picARInvoiceGrid");
            this.picARInvoiceGrid.Name = "picARInvoiceGrid";
            this.picARInvoiceGrid.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.ListItem;
            this.picARInvoiceGrid.Properties.AllowFocused = false;
            this.picARInvoiceGrid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picARInvoiceGrid.Properties.ReadOnly = true;
            this.picARInvoiceGrid.Properties.ShowMenu = false;
            this.picARInvoiceGrid.Click += new System.EventHandler(this.picARInvoiceGrid_Click);
            // 
            // sBtnOverdueARINVCriteria
            // 
            resources.ApplyResources(this.sBtnOverdueARINVCriteria, "sBtnOverdueARINVCriteria");
            this.sBtnOverdueARINVCriteria.Name = "sBtnOverdueARINVCriteria";
            this.sBtnOverdueARINVCriteria.Click += new System.EventHandler(this.sBtnOverdueARINVCriteria_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Name = "label2";
            // 
            // panSpace1
            // 
            resources.ApplyResources(this.panSpace1, "panSpace1");
            this.panSpace1.Name = "panSpace1";
            // 
            // splitterPoint1
            // 
            this.splitterPoint1.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.splitterPoint1, "splitterPoint1");
            this.splitterPoint1.Name = "splitterPoint1";
            this.splitterPoint1.TabStop = false;
            this.splitterPoint1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterPoint1_SplitterMoved);
            // 
            // panHomePoint1
            // 
            this.panHomePoint1.Controls.Add(this.sBtnRefresh1);
            this.panHomePoint1.Controls.Add(this.picBankBookManagerGrid);
            this.panHomePoint1.Controls.Add(this.panHomePointContent1);
            this.panHomePoint1.Controls.Add(this.label1);
            resources.ApplyResources(this.panHomePoint1, "panHomePoint1");
            this.panHomePoint1.Name = "panHomePoint1";
            // 
            // sBtnRefresh1
            // 
            this.sBtnRefresh1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sBtnRefresh1.Appearance.Font")));
            this.sBtnRefresh1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sBtnRefresh1, "sBtnRefresh1");
            this.sBtnRefresh1.Name = "sBtnRefresh1";
            this.sBtnRefresh1.Click += new System.EventHandler(this.sBtnRefresh1_Click);
            // 
            // picBankBookManagerGrid
            // 
            this.picBankBookManagerGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picBankBookManagerGrid, "picBankBookManagerGrid");
            this.picBankBookManagerGrid.Name = "picBankBookManagerGrid";
            this.picBankBookManagerGrid.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.ListItem;
            this.picBankBookManagerGrid.Properties.AllowFocused = false;
            this.picBankBookManagerGrid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picBankBookManagerGrid.Properties.ReadOnly = true;
            this.picBankBookManagerGrid.Properties.ShowMenu = false;
            this.picBankBookManagerGrid.Click += new System.EventHandler(this.picBankBookManagerGrid_Click);
            // 
            // panHomePointContent1
            // 
            this.panHomePointContent1.Controls.Add(this.ucBankBookManager21);
            resources.ApplyResources(this.panHomePointContent1, "panHomePointContent1");
            this.panHomePointContent1.Name = "panHomePointContent1";
            // 
            // ucBankBookManager21
            // 
            resources.ApplyResources(this.ucBankBookManager21, "ucBankBookManager21");
            this.ucBankBookManager21.Name = "ucBankBookManager21";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            // 
            // panHomeLeft
            // 
            resources.ApplyResources(this.panHomeLeft, "panHomeLeft");
            this.panHomeLeft.Name = "panHomeLeft";
            // 
            // panRight
            // 
            this.panRight.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panContentTitle
            // 
            this.panContentTitle.BackColor = System.Drawing.Color.White;
            this.panContentTitle.Controls.Add(this.sbtnShowNews);
            this.panContentTitle.Controls.Add(this.panContentTitleBar);
            resources.ApplyResources(this.panContentTitle, "panContentTitle");
            this.panContentTitle.Name = "panContentTitle";
            // 
            // sbtnShowNews
            // 
            resources.ApplyResources(this.sbtnShowNews, "sbtnShowNews");
            this.sbtnShowNews.Name = "sbtnShowNews";
            this.sbtnShowNews.Click += new System.EventHandler(this.sbtnShowNews_Click);
            // 
            // panContentTitleBar
            // 
            resources.ApplyResources(this.panContentTitleBar, "panContentTitleBar");
            this.panContentTitleBar.Controls.Add(this.lblContentTitle);
            this.panContentTitleBar.Name = "panContentTitleBar";
            // 
            // lblContentTitle
            // 
            this.lblContentTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblContentTitle, "lblContentTitle");
            this.lblContentTitle.ForeColor = System.Drawing.Color.White;
            this.lblContentTitle.Name = "lblContentTitle";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panMenu
            // 
            this.panMenu.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panMenu.Appearance.BackColor")));
            this.panMenu.Appearance.Options.UseBackColor = true;
            this.panMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panMenu.Controls.Add(this.panHint);
            this.panMenu.Controls.Add(this.panHorizontal);
            resources.ApplyResources(this.panMenu, "panMenu");
            this.panMenu.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panMenu.LookAndFeel.UseWindowsXPTheme = true;
            this.panMenu.Name = "panMenu";
            this.panMenu.SizeChanged += new System.EventHandler(this.panMenu_SizeChanged);
            // 
            // panHint
            // 
            this.panHint.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panHint.Appearance.BackColor")));
            this.panHint.Appearance.Options.UseBackColor = true;
            this.panHint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHint.Controls.Add(this.webContent);
            this.panHint.Controls.Add(this.panHintTitle);
            resources.ApplyResources(this.panHint, "panHint");
            this.panHint.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panHint.Name = "panHint";
            // 
            // panHintTitle
            // 
            this.panHintTitle.BackColor = System.Drawing.Color.White;
            this.panHintTitle.Controls.Add(this.btnLatestNewsTips);
            resources.ApplyResources(this.panHintTitle, "panHintTitle");
            this.panHintTitle.Name = "panHintTitle";
            // 
            // btnLatestNewsTips
            // 
            this.btnLatestNewsTips.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnLatestNewsTips.Appearance.BackColor")));
            this.btnLatestNewsTips.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnLatestNewsTips.Appearance.Font")));
            this.btnLatestNewsTips.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnLatestNewsTips.Appearance.ForeColor")));
            this.btnLatestNewsTips.Appearance.Options.UseBackColor = true;
            this.btnLatestNewsTips.Appearance.Options.UseFont = true;
            this.btnLatestNewsTips.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnLatestNewsTips, "btnLatestNewsTips");
            this.btnLatestNewsTips.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnLatestNewsTips.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnLatestNewsTips.Name = "btnLatestNewsTips";
            this.btnLatestNewsTips.Click += new System.EventHandler(this.btnLatestNewsTips_Click);
            // 
            // panHorizontal
            // 
            this.panHorizontal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panHorizontal.Appearance.BackColor")));
            this.panHorizontal.Appearance.Options.UseBackColor = true;
            this.panHorizontal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHorizontal.Controls.Add(this.pictureEdit2);
            this.panHorizontal.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panHorizontal, "panHorizontal");
            this.panHorizontal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panHorizontal.LookAndFeel.UseWindowsXPTheme = true;
            this.panHorizontal.Name = "panHorizontal";
            // 
            // pictureEdit2
            // 
            resources.ApplyResources(this.pictureEdit2, "pictureEdit2");
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit2.Properties.Appearance.BackColor")));
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // imageCollection2
            // 
            resources.ApplyResources(this.imageCollection2, "imageCollection2");
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "AccountMaintenance");
            this.imageCollection2.Images.SetKeyName(1, "APCreditNote");
            this.imageCollection2.Images.SetKeyName(2, "APDebitNote");
            this.imageCollection2.Images.SetKeyName(3, "APDeposit");
            this.imageCollection2.Images.SetKeyName(4, "APInvoice");
            this.imageCollection2.Images.SetKeyName(5, "APPayment");
            this.imageCollection2.Images.SetKeyName(6, "APRefund");
            this.imageCollection2.Images.SetKeyName(7, "ARAndAPContra");
            this.imageCollection2.Images.SetKeyName(8, "ARCreditNote");
            this.imageCollection2.Images.SetKeyName(9, "ARDebitNote");
            this.imageCollection2.Images.SetKeyName(10, "ARDeposit");
            this.imageCollection2.Images.SetKeyName(11, "ARInvoice");
            this.imageCollection2.Images.SetKeyName(12, "ARPayment");
            this.imageCollection2.Images.SetKeyName(13, "ARRefund");
            this.imageCollection2.Images.SetKeyName(14, "BankReconciliation");
            this.imageCollection2.Images.SetKeyName(15, "CancelPO");
            this.imageCollection2.Images.SetKeyName(16, "CancelSO");
            this.imageCollection2.Images.SetKeyName(17, "CashPayment");
            this.imageCollection2.Images.SetKeyName(18, "CashPurchase");
            this.imageCollection2.Images.SetKeyName(19, "CashReceipt");
            this.imageCollection2.Images.SetKeyName(20, "CashSale");
            this.imageCollection2.Images.SetKeyName(21, "CreditNote");
            this.imageCollection2.Images.SetKeyName(22, "Creditor");
            this.imageCollection2.Images.SetKeyName(23, "DebitNote");
            this.imageCollection2.Images.SetKeyName(24, "Debtor");
            this.imageCollection2.Images.SetKeyName(25, "DeliveryOrder");
            this.imageCollection2.Images.SetKeyName(26, "DeliveryReturn");
            this.imageCollection2.Images.SetKeyName(27, "GoodsReceivedNote");
            this.imageCollection2.Images.SetKeyName(28, "GoodsReturn");
            this.imageCollection2.Images.SetKeyName(29, "Invoice");
            this.imageCollection2.Images.SetKeyName(30, "Item");
            this.imageCollection2.Images.SetKeyName(31, "JournalEntry");
            this.imageCollection2.Images.SetKeyName(32, "PurchaseInvoice");
            this.imageCollection2.Images.SetKeyName(33, "PurchaseOrder");
            this.imageCollection2.Images.SetKeyName(34, "PurchaseReturn");
            this.imageCollection2.Images.SetKeyName(35, "Quotation");
            this.imageCollection2.Images.SetKeyName(36, "RequestQuotation");
            this.imageCollection2.Images.SetKeyName(37, "SalesOrder");
            this.imageCollection2.Images.SetKeyName(38, "StockAdjustment");
            this.imageCollection2.Images.SetKeyName(39, "StockAssembly");
            this.imageCollection2.Images.SetKeyName(40, "StockIssue");
            this.imageCollection2.Images.SetKeyName(41, "StockReceive");
            this.imageCollection2.Images.SetKeyName(42, "StockTransfer");
            this.imageCollection2.Images.SetKeyName(43, "StockUOMConversion");
            this.imageCollection2.Images.SetKeyName(44, "StockUpdateCost");
            this.imageCollection2.Images.SetKeyName(45, "StockWriteOff");
            this.imageCollection2.Images.SetKeyName(46, "Consignment");
            this.imageCollection2.Images.SetKeyName(47, "SupplierConsignment");
            this.imageCollection2.Images.SetKeyName(48, "CYDETOR");
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // imageCollectionNew2
            // 
            this.imageCollectionNew2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageCollectionNew2.ImageStream")));
            this.imageCollectionNew2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageCollectionNew2.Images.SetKeyName(0, "");
            this.imageCollectionNew2.Images.SetKeyName(1, "");
            this.imageCollectionNew2.Images.SetKeyName(2, "");
            this.imageCollectionNew2.Images.SetKeyName(3, "");
            this.imageCollectionNew2.Images.SetKeyName(4, "");
            this.imageCollectionNew2.Images.SetKeyName(5, "");
            this.imageCollectionNew2.Images.SetKeyName(6, "");
            this.imageCollectionNew2.Images.SetKeyName(7, "");
            this.imageCollectionNew2.Images.SetKeyName(8, "");
            this.imageCollectionNew2.Images.SetKeyName(9, "");
            this.imageCollectionNew2.Images.SetKeyName(10, "");
            this.imageCollectionNew2.Images.SetKeyName(11, "");
            this.imageCollectionNew2.Images.SetKeyName(12, "");
            this.imageCollectionNew2.Images.SetKeyName(13, "");
            this.imageCollectionNew2.Images.SetKeyName(14, "");
            this.imageCollectionNew2.Images.SetKeyName(15, "");
            this.imageCollectionNew2.Images.SetKeyName(16, "");
            this.imageCollectionNew2.Images.SetKeyName(17, "");
            this.imageCollectionNew2.Images.SetKeyName(18, "");
            this.imageCollectionNew2.Images.SetKeyName(19, "");
            this.imageCollectionNew2.Images.SetKeyName(20, "");
            this.imageCollectionNew2.Images.SetKeyName(21, "");
            this.imageCollectionNew2.Images.SetKeyName(22, "");
            this.imageCollectionNew2.Images.SetKeyName(23, "");
            this.imageCollectionNew2.Images.SetKeyName(24, "");
            this.imageCollectionNew2.Images.SetKeyName(25, "");
            this.imageCollectionNew2.Images.SetKeyName(26, "");
            this.imageCollectionNew2.Images.SetKeyName(27, "");
            this.imageCollectionNew2.Images.SetKeyName(28, "");
            this.imageCollectionNew2.Images.SetKeyName(29, "");
            this.imageCollectionNew2.Images.SetKeyName(30, "");
            this.imageCollectionNew2.Images.SetKeyName(31, "");
            this.imageCollectionNew2.Images.SetKeyName(32, "");
            this.imageCollectionNew2.Images.SetKeyName(33, "");
            this.imageCollectionNew2.Images.SetKeyName(34, "");
            this.imageCollectionNew2.Images.SetKeyName(35, "");
            this.imageCollectionNew2.Images.SetKeyName(36, "");
            this.imageCollectionNew2.Images.SetKeyName(37, "");
            this.imageCollectionNew2.Images.SetKeyName(38, "");
            this.imageCollectionNew2.Images.SetKeyName(39, "");
            this.imageCollectionNew2.Images.SetKeyName(40, "");
            this.imageCollectionNew2.Images.SetKeyName(41, "");
            this.imageCollectionNew2.Images.SetKeyName(42, "");
            this.imageCollectionNew2.Images.SetKeyName(43, "");
            this.imageCollectionNew2.Images.SetKeyName(44, "");
            this.imageCollectionNew2.Images.SetKeyName(45, "");
            this.imageCollectionNew2.Images.SetKeyName(46, "");
            this.imageCollectionNew2.Images.SetKeyName(47, "");
            this.imageCollectionNew2.Images.SetKeyName(48, "");
            // 
            // imageCollectionNew1
            // 
            this.imageCollectionNew1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageCollectionNew1.ImageStream")));
            this.imageCollectionNew1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageCollectionNew1.Images.SetKeyName(0, "");
            this.imageCollectionNew1.Images.SetKeyName(1, "");
            this.imageCollectionNew1.Images.SetKeyName(2, "");
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ImageCollectionNewIcon
            // 
            resources.ApplyResources(this.ImageCollectionNewIcon, "ImageCollectionNewIcon");
            this.ImageCollectionNewIcon.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollectionNewIcon.ImageStream")));
            // 
            // imageCollectionEdition
            // 
            resources.ApplyResources(this.imageCollectionEdition, "imageCollectionEdition");
            this.imageCollectionEdition.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionEdition.ImageStream")));
            // 
            // webContent
            // 
            resources.ApplyResources(this.webContent, "webContent");
            this.webContent.Name = "webContent";
            // 
            // FormHome
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormHome";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.panHeader)).EndInit();
            this.panHeader.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            this.panHeaderLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictEdition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEdtAccounting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEdtProductName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFooter)).EndInit();
            this.panFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panWholeContent)).EndInit();
            this.panWholeContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panContent)).EndInit();
            this.panContent.ResumeLayout(false);
            this.panFunctions.ResumeLayout(false);
            this.panHome.ResumeLayout(false);
            this.panHomePoint4.ResumeLayout(false);
            this.panHomePointContent4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picReorderAdviceGrid.Properties)).EndInit();
            this.panHomePoint3.ResumeLayout(false);
            this.panHomePointContent3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAPInvoiceGrid.Properties)).EndInit();
            this.panHomePoint2.ResumeLayout(false);
            this.panHomePointContent2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picARInvoiceGrid.Properties)).EndInit();
            this.panHomePoint1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBankBookManagerGrid.Properties)).EndInit();
            this.panHomePointContent1.ResumeLayout(false);
            this.panContentTitle.ResumeLayout(false);
            this.panContentTitleBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMenu)).EndInit();
            this.panMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panHint)).EndInit();
            this.panHint.ResumeLayout(false);
            this.panHintTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panHorizontal)).EndInit();
            this.panHorizontal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollectionNewIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionEdition)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
