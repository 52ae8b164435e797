/*
 * Builds a modal options dialog that gathers many separate settings pages under one DevExpress
 * tree of categories, each page created with the same DBSetting. The constructor creates every
 * page object up front, and the Load handler fills the tree, hides pages the licensed modules
 * don't cover and focuses a requested page. Each focus change in the tree either opens a category
 * or loads a page and docks its OptionPanel into pnlMain. The page objects live as long as the
 * dialog and are disposed with it. OK first checks a bonus-point precision rule, then each page's
 * IsValid in a fixed order, and calls every page's SaveData only when all pass; Cancel asks before
 * discarding modified pages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Globalization;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Dialog that keeps one object per settings page in fields and routes the tree's selection,
    /// the OK button and the Cancel button to those objects.
    /// </summary>
    public class FormOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            // Page objects are created in the constructor, not in InitializeComponent, so they are
            // not held by components. Each must be disposed here by name, and a page added to the
            // constructor needs its own line here too.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The order here doesn't matter: each page object is disposed independently of the
                // others before the base form releases its own controls.
                myFormOptionGeneral.Dispose();
                myFormOptionDecimal.Dispose();
                myFormOptionAccountCodeFormat.Dispose();
                myFormOptionDefaultAccount.Dispose();
                myFormOptionDefaultJournalType.Dispose();
                myFormOptionGLPosting.Dispose();
                myFormOptionAutoPrice.Dispose();
                myFormOptionLandedCost.Dispose();
                myFormOptionBonusPoint.Dispose();
                myFormOptionCustomizeInvoicing.Dispose();
                myFormOptionCustomizeInvoicing2.Dispose();
                myFormOptionStock.Dispose();
                myFormOptionStockCosting.Dispose();
                myFormOptionMisc.Dispose();
                myFormOptionBarCode.Dispose();
                myFormOptionARAP.Dispose();
                myFormOptionDefaultDebtorCreditor.Dispose();
                myFormOptionDocumentTransfer.Dispose();
                myFormOptionGST.Dispose();
                myFormOptionWithholdingTax.Dispose();
                myFormOptionDocumentControl.Dispose();
                myFormOptionDocumentControl2.Dispose();
                myFormOptionSecurity.Dispose();
                myFormOptionCashSale.Dispose();
                myFormOption5CentsRounding.Dispose();
                myFormOptionHelpFile.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnCancel);
            this.panel1.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.SelectImageList = this.imageList1;
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Description";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.pnlMain);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // FormOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// panel1 holds the OK and Cancel buttons, and panel2 wraps pnlMain, the area that every
        /// page's OptionPanel is reparented into. treeList1 shows a single Description column
        /// holding the localized page and category names built by SetNodes.
        /// </summary>
        private PanelControl panel1;
        private PanelControl panel2;
        private PanelControl pnlMain;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnOK;
        private TreeListColumn treeListColumn1;
        private TreeList treeList1;
        
        /// <summary>
        /// One object per settings page, all built in the constructor from the same DBSetting. This
        /// class uses only LoadData, SaveData, IsValid, IsModified and OptionPanel on them. Adding
        /// a page means touching the constructor, Dispose, SetNodes, the focus handler, the OK
        /// handler and the Cancel handler.
        /// </summary>
        private FormOptionAccountCodeFormat myFormOptionAccountCodeFormat;
        private FormOptionARAP myFormOptionARAP;
        private FormOptionAutoPrice myFormOptionAutoPrice;
        private FormOptionBarCode myFormOptionBarCode;
        private FormOptionBonusPoint myFormOptionBonusPoint;
        private FormOptionCashSale myFormOptionCashSale;
        private FormOption5CentsRounding myFormOption5CentsRounding;
        private FormOptionCustomizeInvoicing myFormOptionCustomizeInvoicing;
        private FormOptionCustomizeInvoicing2 myFormOptionCustomizeInvoicing2;
        private FormOptionDecimal myFormOptionDecimal;
        private FormOptionDefaultAccount myFormOptionDefaultAccount;
        private FormOptionDefaultDebtorCreditor myFormOptionDefaultDebtorCreditor;
        private FormOptionDefaultJournalType myFormOptionDefaultJournalType;
        private FormOptionDocumentControl myFormOptionDocumentControl;
        private FormOptionDocumentControl2 myFormOptionDocumentControl2;
        private FormOptionDocumentTransfer myFormOptionDocumentTransfer;
        private FormOptionGeneral myFormOptionGeneral;
        private FormOptionGLPosting myFormOptionGLPosting;
        private FormOptionGST myFormOptionGST;
        private FormOptionHelpFile myFormOptionHelpFile;
        private FormOptionLandedCost myFormOptionLandedCost;
        private FormOptionMisc myFormOptionMisc;
        private FormOptionSecurity myFormOptionSecurity;
        private FormOptionStock myFormOptionStock;
        private FormOptionStockCosting myFormOptionStockCosting;
        private FormOptionWithholdingTax myFormOptionWithholdingTax;
        private ImageList imageList1;
        /// <summary>
        /// Kept for the Load handler's module and POS lookups and for the OK handler's fallback
        /// read of BonusPointSetting.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Page to open first, read only in the Load handler, so it must be set before the form is
        /// shown. If left unset, both hold their enum's default value, and the requested page opens
        /// only if its parent and child nodes are both found and visible.
        /// </summary>
        private ParentNodesId myInitParentNode;
        private ChildNodesId myInitChildNode;
        public ParentNodesId InitParentNode { get { return myInitParentNode; } set { myInitParentNode = value; } }
        public ChildNodesId InitChildNode { get { return myInitChildNode; } set { myInitChildNode = value; } }

        /// <summary>
        /// One provider shared by the whole dialog; each time a page is shown, SetHelpTopic
        /// retargets it, so the help topic follows the page in pnlMain.
        /// </summary>
        HelpProvider helpProvider = new HelpProvider();

        /// <summary>
        /// Builds the designer controls, sets the application icon and creates every page object
        /// against the given database settings.
        /// </summary>
        public FormOptions(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // Every page is created here rather than when first selected, because the OK and
            // Cancel handlers read IsValid and IsModified on all of them whether or not their node
            // was ever opened.
            myDBSetting = dbSetting;
            myFormOptionGeneral = new FormOptionGeneral(dbSetting);
            myFormOptionDecimal = new FormOptionDecimal(dbSetting);
            myFormOptionAccountCodeFormat = new FormOptionAccountCodeFormat(dbSetting);
            myFormOptionDefaultAccount = new FormOptionDefaultAccount(dbSetting);
            myFormOptionDefaultJournalType = new FormOptionDefaultJournalType(dbSetting);
            myFormOptionGLPosting = new FormOptionGLPosting(dbSetting);
            myFormOptionAutoPrice = new FormOptionAutoPrice(dbSetting);
            myFormOptionLandedCost = new FormOptionLandedCost(dbSetting);
            myFormOptionBonusPoint = new FormOptionBonusPoint(dbSetting);
            myFormOptionCustomizeInvoicing = new FormOptionCustomizeInvoicing(dbSetting);
            myFormOptionCustomizeInvoicing2 = new FormOptionCustomizeInvoicing2(dbSetting);
            myFormOptionStock = new FormOptionStock(dbSetting);
            myFormOptionStockCosting = new FormOptionStockCosting(dbSetting);
            myFormOptionMisc = new FormOptionMisc(dbSetting);
            myFormOptionBarCode = new FormOptionBarCode(dbSetting);
            myFormOptionARAP = new FormOptionARAP(dbSetting);
            myFormOptionDefaultDebtorCreditor = new FormOptionDefaultDebtorCreditor(dbSetting);
            myFormOptionDocumentTransfer = new FormOptionDocumentTransfer(dbSetting);
            myFormOptionGST = new FormOptionGST(dbSetting);
            myFormOptionWithholdingTax = new FormOptionWithholdingTax(dbSetting);
            myFormOptionDocumentControl = new FormOptionDocumentControl(dbSetting);
            myFormOptionDocumentControl2 = new FormOptionDocumentControl2(dbSetting);
            myFormOptionSecurity = new FormOptionSecurity(dbSetting);
            myFormOptionCashSale = new FormOptionCashSale(dbSetting);
            myFormOption5CentsRounding = new FormOption5CentsRounding(dbSetting);
            myFormOptionHelpFile = new FormOptionHelpFile(dbSetting);
        }

        /// <summary>
        /// Fills the tree, shows the first page, hides pages by licensed module and then moves
        /// focus to the page set in InitParentNode and InitChildNode.
        /// </summary>
        private void FormOptions_Load(object sender, EventArgs e)
        {
            // The tree must be filled before the first root node is indexed below and before any
            // FindNodeByFieldValue lookup, or those return nothing.
            SetNodes();

            // Module flags for this database decide which nodes the checks below hide.
            ModuleController ctrl = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Calling the focus handler by hand with the first root, General, makes it expand
            // General and focus its first visible child, Application Settings. That re-enters the
            // handler and docks the general page before the user clicks anything. No check below
            // hides Application Settings, so this first page stays reachable.
            treeList1_FocusedNodeChanged(treeList1, new FocusedNodeChangedEventArgs(treeList1.Nodes[0], treeList1.Nodes[0]));

            TreeListNode getTreeListNode;

            // Nodes are located by their localized text, so each lookup depends on every name
            // being unique in the tree. A null result means the text was not found and the step is
            // skipped.
            if (!ctrl.LandingCost.Enable)
            {
                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ChildNodesId.LandedCost));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;
            }

            // With neither Stock nor POS enabled, the whole Stock root is hidden rather than its
            // three children one by one.
            if (!ctrl.Stock.Enable && !ctrl.POS.Enable)
            {
                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ParentNodesId.StockMaintenance));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;
            }

            // Bonus Point is hidden in the express edition, or when the bonus point module is off
            // and POSHelper.IsPOSTableInstalledAndEnable also returns false. The page stays when
            // either the module or that POS check is on.
            if (ctrl.ExpressEdition.Has || (ctrl.BonusPoint.Enable == false && !POSHelper.IsPOSTableInstalledAndEnable(myDBSetting)))
            {
                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ChildNodesId.BonusPoint));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;
            }

            // In the express edition, or when POS is enabled while IsMainModuleEnable returns
            // false, the same four pages are hidden. They are Auto Price, Security, Document
            // Control 2 and Withholding Tax, which sit under both Invoicing and General.
            if (ctrl.ExpressEdition.Has || ((ctrl.POS.Enable == true) && ctrl.IsMainModuleEnable() == false))
            {
                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ChildNodesId.AutoPrice));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;

                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ChildNodesId.Security));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;

                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ChildNodesId.DocumentControl2));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;

                getTreeListNode = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(ChildNodesId.WithholdingTaxCodeSetting));
                if (getTreeListNode != null)
                    getTreeListNode.Visible = false;
            }

            // The requested parent and child are looked up by their localized names, after the
            // hiding above, so a hidden page cannot be opened this way.
            ParentNodesId parentNodesId = myInitParentNode;
            ChildNodesId childNodesId = myInitChildNode;

            TreeListNode nodeParent = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(parentNodesId));
            TreeListNode nodeChild = treeList1.FindNodeByFieldValue("Description", Localizer.GetString(childNodesId));

            // The parent is focused first, which makes the handler collapse the tree, expand that
            // parent and jump to its first visible child. Focusing the child then moves on to the
            // requested page. If either lookup fails or either node is hidden, the first page
            // shown at start stays in place.
            if (nodeParent != null && nodeChild != null && nodeParent.Visible && nodeChild.Visible)
            {
                treeList1.SetFocusedNode(nodeParent);
                treeList1.SetFocusedNode(nodeChild);
            }
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so the dialog closes after this handler unless
        /// DialogResult is set to None. Every early return below sets it to None to keep the dialog
        /// open with the user's edits.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // The bonus-point precision check runs only when the bonus point page or the decimal
            // page reports a change. The decimal page's LoadData is called before its
            // BonusPointDecimal is read.
            if (myFormOptionBonusPoint.IsModified || myFormOptionDecimal.IsModified)
            {
                myFormOptionDecimal.LoadData();
                decimal nBonusPoint;
                nBonusPoint = 0;

                // An empty entry falls back to the stored BonusPointSetting value, so a stored
                // value is still checked against a newly changed decimal count.
                if (myFormOptionBonusPoint.EntitledBonusPoint.Length == 0)
                {
                    BonusPointSetting bonusPointSetting = BonusPointSetting.GetOrCreate(myDBSetting);
                    nBonusPoint = bonusPointSetting.EntitledBonusPoint;
                }
                else
                {
                    nBonusPoint = CYDETOR.Data.Convert.ToDecimal(myFormOptionBonusPoint.EntitledBonusPoint);
                }

                // Whole numbers pass at once: for example, 5 % 1 is 0, so the digit count is never
                // computed.
                if (nBonusPoint % 1 != 0)
                {
                    // Counts digits after the point in the invariant-culture text, which always
                    // uses '.' whatever the user's locale. For example, 1.255 gives "1.255",
                    // IndexOf returns 1 and the substring "255" has length 3, so with
                    // BonusPointDecimal 2 the error shows. decimal keeps trailing zeros, so 1.50
                    // counts as two digits.
                    if ((nBonusPoint.ToString(CultureInfo.InvariantCulture).Substring(nBonusPoint.ToString(CultureInfo.InvariantCulture).IndexOf(".") + 1)).Length > myFormOptionDecimal.BonusPointDecimal)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_BonusPointDecimalMustSameWithOption));
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            // Pages are checked in this fixed order, and the first page that fails stops the rest.
            // IsValid is read on every page, including pages never opened and pages the Load
            // handler hid.
            if (myFormOptionGeneral.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDecimal.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionAccountCodeFormat.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDefaultAccount.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionGLPosting.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDefaultJournalType.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionAutoPrice.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionLandedCost.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionBonusPoint.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionCustomizeInvoicing.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionCustomizeInvoicing2.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionStock.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionStockCosting.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionMisc.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionBarCode.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionARAP.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDefaultDebtorCreditor.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDocumentTransfer.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionGST.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionWithholdingTax.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDocumentControl.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionDocumentControl2.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionSecurity.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionCashSale.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOption5CentsRounding.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (myFormOptionHelpFile.IsValid == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // Saving starts only once every page has passed validation. Saves run in the same
            // order as the checks, from the general page to the help-file page.
            myFormOptionGeneral.SaveData();
            myFormOptionDecimal.SaveData();
            myFormOptionAccountCodeFormat.SaveData();
            myFormOptionDefaultAccount.SaveData();
            myFormOptionDefaultJournalType.SaveData();
            myFormOptionGLPosting.SaveData();
            myFormOptionAutoPrice.SaveData();
            myFormOptionLandedCost.SaveData();
            myFormOptionBonusPoint.SaveData();
            myFormOptionCustomizeInvoicing.SaveData();
            myFormOptionCustomizeInvoicing2.SaveData();
            myFormOptionStock.SaveData();
            myFormOptionStockCosting.SaveData();
            myFormOptionMisc.SaveData();
            myFormOptionBarCode.SaveData();
            myFormOptionARAP.SaveData();
            myFormOptionDefaultDebtorCreditor.SaveData();
            myFormOptionDocumentTransfer.SaveData();
            myFormOptionGST.SaveData();
            myFormOptionWithholdingTax.SaveData();
            myFormOptionDocumentControl.SaveData();
            myFormOptionDocumentControl2.SaveData();
            myFormOptionSecurity.SaveData();
            myFormOptionCashSale.SaveData();
            myFormOption5CentsRounding.SaveData();
            myFormOptionHelpFile.SaveData();
        }

        /// <summary>
        /// Cancel is also the form's CancelButton, so Escape runs this handler too. Its
        /// DialogResult is Cancel, so the dialog closes unless this handler changes that.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // The prompt appears if any single page reports IsModified; with no changes anywhere,
            // the dialog simply closes with Cancel.
            if (myFormOptionGeneral.IsModified || 
                myFormOptionDecimal.IsModified ||
                myFormOptionAccountCodeFormat.IsModified ||
                myFormOptionDefaultAccount.IsModified ||
                myFormOptionDefaultJournalType.IsModified ||
                myFormOptionGLPosting.IsModified ||
                myFormOptionAutoPrice.IsModified ||
                myFormOptionLandedCost.IsModified ||
                myFormOptionBonusPoint.IsModified ||
                myFormOptionCustomizeInvoicing.IsModified ||
                myFormOptionCustomizeInvoicing2.IsModified ||
                myFormOptionStock.IsModified ||
                myFormOptionStockCosting.IsModified ||
                myFormOptionMisc.IsModified ||
                myFormOptionBarCode.IsModified ||
                myFormOptionARAP.IsModified ||
                myFormOptionDefaultDebtorCreditor.IsModified ||
                myFormOptionDocumentTransfer.IsModified ||
                myFormOptionGST.IsModified ||
                myFormOptionWithholdingTax.IsModified ||
                myFormOptionDocumentControl.IsModified ||
                myFormOptionDocumentControl2.IsModified ||
                myFormOptionSecurity.IsModified ||
                myFormOptionCashSale.IsModified ||
                myFormOption5CentsRounding.IsModified ||
                myFormOptionHelpFile.IsModified
                )
            {
                DialogResult buttonResult;
                // Yes, No and Cancel each lead to a different outcome, handled below.
                buttonResult = XtraMessageBox.Show(this, Localizer.GetString(OptionStringId.ConfirmMessage_DataWasModified), Localizer.GetString(OptionStringId.Code_ConfirmSave), 
                    MessageBoxButtons.YesNoCancel);

                // Cancel keeps the dialog open. Yes runs the OK button's click, which saves when
                // all pages are valid and otherwise sets DialogResult to None, keeping the dialog
                // open. No falls through and the dialog closes without saving.
                if (buttonResult == DialogResult.Cancel)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else if (buttonResult == DialogResult.Yes)
                    sbtnOK.PerformClick();
            }
        }

        /// <summary>
        /// Treats a focused node either as a category, which it expands before moving to the
        /// category's first visible page, or as a page, which it loads and docks into pnlMain. Its
        /// description text is matched against localized enum names to tell which case applies.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Localized text for every ParentNodesId member; a focused node whose text matches one
            // of these is treated as a category, and any other text as a page.
            String[] parentStrings = Localizer.GetEnumStrings(typeof(ParentNodesId));

            // When focus is lost with no new node, focus is restored to the first child of the
            // node that just lost it. BeginInvoke posts that change so it runs after the current
            // focus event has finished, not inside it.
            if (e.Node == null)
            {
                TreeList tList = sender as TreeList;
                this.BeginInvoke(new MethodInvoker(
                    delegate()
                    {
                        tList.FocusedNode = e.OldNode.Nodes.FirstNode;

                    }
                    ));
                return;
            }

            // Description is the tree's only column, holding the localized text that SetNodes gave
            // the node.
            String str = e.Node.GetValue("Description").ToString();

            TreeListNode TempNode;
            foreach (String nodeDesForParent in parentStrings)
            {
                if (str == nodeDesForParent)
                {
                    // Only one category is open at a time: all nodes are collapsed, then the
                    // focused category is expanded.
                    e.Node.TreeList.CollapseAll();
                    e.Node.Expanded = true;
                    // Setting FocusedNode to a child raises this handler again with that child,
                    // and that second call docks the page. Hidden children are skipped, so if Auto
                    // Price is hidden, selecting Invoicing lands on Bonus Point or the next
                    // visible page.
                    if (e.Node.Nodes.Count > 0)
                    {
                        for (int i = 0; i < e.Node.Nodes.Count; i++)
                        {
                            TempNode = e.Node.Nodes[i];
                            if (TempNode.Visible == true)
                            {
                                e.Node.TreeList.FocusedNode = TempNode;
                                return;
                            }
                        }
                    }

                    // A category with no visible child stays focused and pnlMain keeps whatever
                    // page it showed last.
                    return;
                }
            }

            // Every branch follows the same steps: LoadData, reparent the OptionPanel into
            // pnlMain, size it to pnlMain, bring it to the front and point help at the page's
            // topic. Panels stay parented to pnlMain once shown, so BringToFront among the stacked
            // panels decides which one is visible. Text that matches no branch leaves pnlMain
            // unchanged.
            if (str == Localizer.GetString(ChildNodesId.Account))
            {
                myFormOptionDefaultAccount.LoadData();
                myFormOptionDefaultAccount.OptionPanel.Parent = pnlMain;
                // Size is copied once, on each selection, so a panel takes pnlMain's size as it
                // stands at that moment.
                myFormOptionDefaultAccount.OptionPanel.Size = pnlMain.Size;
                myFormOptionDefaultAccount.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"G_L__Default_Accounts.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.Journal))
            {
                myFormOptionDefaultJournalType.LoadData();
                myFormOptionDefaultJournalType.OptionPanel.Parent = pnlMain;
                myFormOptionDefaultJournalType.OptionPanel.Size = pnlMain.Size;
                myFormOptionDefaultJournalType.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"G_L__Default_Journals.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.AccountCodeFormat))
            {
                myFormOptionAccountCodeFormat.LoadData();
                myFormOptionAccountCodeFormat.OptionPanel.Parent = pnlMain;
                myFormOptionAccountCodeFormat.OptionPanel.Size = pnlMain.Size;
                myFormOptionAccountCodeFormat.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Account_Code_Format.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.GLPosting))
            {
                myFormOptionGLPosting.LoadData();
                myFormOptionGLPosting.OptionPanel.Parent = pnlMain;
                myFormOptionGLPosting.OptionPanel.Size = pnlMain.Size;
                myFormOptionGLPosting.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"G_L__G_L_Posting.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.ApplicationSettings))
            {
                // General page, the page shown first when the dialog opens, through the Load
                // handler's first call into this method.
                myFormOptionGeneral.LoadData();
                myFormOptionGeneral.OptionPanel.Parent = pnlMain;
                myFormOptionGeneral.OptionPanel.Size = pnlMain.Size;
                myFormOptionGeneral.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Application_Settings.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.Decimal))
            {
                // Decimal page, whose BonusPointDecimal the OK handler compares against the bonus
                // point entry.
                myFormOptionDecimal.LoadData();
                myFormOptionDecimal.OptionPanel.Parent = pnlMain;
                myFormOptionDecimal.OptionPanel.Size = pnlMain.Size;
                myFormOptionDecimal.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Decimals.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.AutoPrice))
            {
                myFormOptionAutoPrice.LoadData();
                myFormOptionAutoPrice.OptionPanel.Parent = pnlMain;
                myFormOptionAutoPrice.OptionPanel.Size = pnlMain.Size;
                myFormOptionAutoPrice.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Auto_Price.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.LandedCost))
            {
                myFormOptionLandedCost.LoadData();
                myFormOptionLandedCost.OptionPanel.Parent = pnlMain;
                myFormOptionLandedCost.OptionPanel.Size = pnlMain.Size;
                myFormOptionLandedCost.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Landing_Cost.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.BonusPoint))
            {
                // Bonus point page, whose EntitledBonusPoint text the OK handler reads before the
                // regular validation.
                myFormOptionBonusPoint.LoadData();
                myFormOptionBonusPoint.OptionPanel.Parent = pnlMain;
                myFormOptionBonusPoint.OptionPanel.Size = pnlMain.Size;
                myFormOptionBonusPoint.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Bonus_Point.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.CustomizeInvoicing))
            {
                myFormOptionCustomizeInvoicing.LoadData();
                myFormOptionCustomizeInvoicing.OptionPanel.Parent = pnlMain;
                myFormOptionCustomizeInvoicing.OptionPanel.Size = pnlMain.Size;
                myFormOptionCustomizeInvoicing.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Customize_Invoicing.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.CustomizeInvoicing2))
            {
                myFormOptionCustomizeInvoicing2.LoadData();
                myFormOptionCustomizeInvoicing2.OptionPanel.Parent = pnlMain;
                myFormOptionCustomizeInvoicing2.OptionPanel.Size = pnlMain.Size;
                myFormOptionCustomizeInvoicing2.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Customize_Invoicin2.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.GeneralStocksSettings))
            {
                myFormOptionStock.LoadData();
                myFormOptionStock.OptionPanel.Parent = pnlMain;
                myFormOptionStock.OptionPanel.Size = pnlMain.Size;
                myFormOptionStock.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Stock__General_Stock_Setting.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.StockCosting))
            {
                myFormOptionStockCosting.LoadData();
                myFormOptionStockCosting.OptionPanel.Parent = pnlMain;
                myFormOptionStockCosting.OptionPanel.Size = pnlMain.Size;
                myFormOptionStockCosting.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Stock__Stock_Costing.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.Misc))
            {
                myFormOptionMisc.LoadData();
                myFormOptionMisc.OptionPanel.Parent = pnlMain;
                myFormOptionMisc.OptionPanel.Size = pnlMain.Size;
                myFormOptionMisc.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Miscellaneous.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.BarCode))
            {
                myFormOptionBarCode.LoadData();
                myFormOptionBarCode.OptionPanel.Parent = pnlMain;
                myFormOptionBarCode.OptionPanel.Size = pnlMain.Size;
                myFormOptionBarCode.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Stock__Bar_Code.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.ARAPAgingAndStatement))
            {
                myFormOptionARAP.LoadData();
                myFormOptionARAP.OptionPanel.Parent = pnlMain;
                myFormOptionARAP.OptionPanel.Size = pnlMain.Size;
                myFormOptionARAP.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"A_R__A_P__Aging_and_Statement.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.DefaultDebtorCreditor))
            {
                myFormOptionDefaultDebtorCreditor.LoadData();
                myFormOptionDefaultDebtorCreditor.OptionPanel.Parent = pnlMain;
                myFormOptionDefaultDebtorCreditor.OptionPanel.Size = pnlMain.Size;
                myFormOptionDefaultDebtorCreditor.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"A_R__A_P__Default_Debtor__Cred.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.DocumentTransfer))
            {
                myFormOptionDocumentTransfer.LoadData();
                myFormOptionDocumentTransfer.OptionPanel.Parent = pnlMain;
                myFormOptionDocumentTransfer.OptionPanel.Size = pnlMain.Size;
                myFormOptionDocumentTransfer.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Document_Transfer.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.TaxCodeSetting))
            {
                // Tax code page, reached through the TaxCodeSetting node under General.
                myFormOptionGST.LoadData();
                myFormOptionGST.OptionPanel.Parent = pnlMain;
                myFormOptionGST.OptionPanel.Size = pnlMain.Size;
                myFormOptionGST.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Goods_and_Services_Ta.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.WithholdingTaxCodeSetting))
            {
                // Withholding tax page; its node can be hidden by the Load handler under the same
                // condition as Auto Price and Security.
                myFormOptionWithholdingTax.LoadData();
                myFormOptionWithholdingTax.OptionPanel.Parent = pnlMain;
                myFormOptionWithholdingTax.OptionPanel.Size = pnlMain.Size;
                myFormOptionWithholdingTax.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Goods_and_Services_Ta.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.DocumentControl))
            {
                myFormOptionDocumentControl.LoadData();
                myFormOptionDocumentControl.OptionPanel.Parent = pnlMain;
                myFormOptionDocumentControl.OptionPanel.Size = pnlMain.Size;
                myFormOptionDocumentControl.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Document_Control.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.DocumentControl2))
            {
                myFormOptionDocumentControl2.LoadData();
                myFormOptionDocumentControl2.OptionPanel.Parent = pnlMain;
                myFormOptionDocumentControl2.OptionPanel.Size = pnlMain.Size;
                myFormOptionDocumentControl2.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Document_Control2.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.Security))
            {
                myFormOptionSecurity.LoadData();
                myFormOptionSecurity.OptionPanel.Parent = pnlMain;
                myFormOptionSecurity.OptionPanel.Size = pnlMain.Size;
                myFormOptionSecurity.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Security_Policy.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.CashSale))
            {
                myFormOptionCashSale.LoadData();
                myFormOptionCashSale.OptionPanel.Parent = pnlMain;
                myFormOptionCashSale.OptionPanel.Size = pnlMain.Size;
                myFormOptionCashSale.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Cash_Sale.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.HelpFile))
            {
                // Help file page, the last child under General in SetNodes.
                myFormOptionHelpFile.LoadData();
                myFormOptionHelpFile.OptionPanel.Parent = pnlMain;
                myFormOptionHelpFile.OptionPanel.Size = pnlMain.Size;
                myFormOptionHelpFile.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"General__Help_File.htm");
            }
            else if (str == Localizer.GetString(ChildNodesId.Cents5RoundingSettings))
            {
                // Five-cents rounding page, the last child under Invoicing in SetNodes.
                myFormOption5CentsRounding.LoadData();
                myFormOption5CentsRounding.OptionPanel.Parent = pnlMain;
                myFormOption5CentsRounding.OptionPanel.Size = pnlMain.Size;
                myFormOption5CentsRounding.OptionPanel.BringToFront();
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, this, @"Invoicing__Cash_Sale.htm");
            }
        }

        /// <summary>
        /// Appends five root categories, each followed by its pages. The order of appends sets the
        /// display order, and it sets which page is first under each category and so gets focus
        /// when that category is selected.
        /// </summary>
        private void SetNodes()
        {
            // AppendNode takes the node values (the Description column), the parent node id with
            // -1 for a root, an image index, a selected-image index from imageList1 and a state
            // image index of -1 for none. Roots use images 0 and 4, and pages use image 1 for both
            // states.
            TreeListNode categoryTreeListNode;
            //General
            categoryTreeListNode = treeList1.AppendNode(
                new object[] { Localizer.GetString(ParentNodesId.General) }, -1, 0, 4, -1);
            // Application Settings must stay first under General, because the Load handler's
            // initial call depends on General's first visible child to show a page at start.
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.ApplicationSettings) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.Decimal) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.AccountCodeFormat) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.Misc) }, categoryTreeListNode.Id, 1, 1, -1);            
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.TaxCodeSetting) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.WithholdingTaxCodeSetting) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.Security) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.HelpFile) }, categoryTreeListNode.Id, 1, 1, -1);

            //G/L
            categoryTreeListNode = treeList1.AppendNode(
                new object[] { Localizer.GetString(ParentNodesId.GL) }, -1, 0, 4, -1);
            // G/L pages: default accounts, default journal types and G/L posting.
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.Account) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.Journal) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.GLPosting) }, categoryTreeListNode.Id, 1, 1, -1);

            //Invoicing
            categoryTreeListNode = treeList1.AppendNode(
                new object[] { Localizer.GetString(ParentNodesId.Invoicing) }, -1, 0, 4, -1);
            // Auto Price comes first under Invoicing, but the Load handler can hide it, so
            // Invoicing's first visible page depends on the licensed modules.
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.AutoPrice) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.BonusPoint) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.LandedCost) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.CustomizeInvoicing) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.CustomizeInvoicing2) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.DocumentTransfer) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.DocumentControl) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.DocumentControl2) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.CashSale) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.Cents5RoundingSettings)}, categoryTreeListNode.Id, 1, 1, -1);

            //Accounting
            categoryTreeListNode = treeList1.AppendNode(
                new object[] { Localizer.GetString(ParentNodesId.Accounting) }, -1, 0, 4, -1);            
            // Accounting holds the aging-and-statement page and the default debtor and creditor
            // page.
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.ARAPAgingAndStatement) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.DefaultDebtorCreditor) }, categoryTreeListNode.Id, 1, 1, -1);

            //Stock
            categoryTreeListNode = treeList1.AppendNode(
                new object[] { Localizer.GetString(ParentNodesId.StockMaintenance) }, -1);
            // The Stock root above uses the two-argument AppendNode overload, so no image indexes
            // are passed for it, unlike the other roots.
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.GeneralStocksSettings) }, categoryTreeListNode.Id, 1, 1, -1);
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.BarCode) }, categoryTreeListNode.Id, 1, 1, -1);
            // Stock Costing is the last node appended; all three Stock pages drop out of view when
            // the Load handler hides the Stock root.
            treeList1.AppendNode(
                new object[] { Localizer.GetString(ChildNodesId.StockCosting) }, categoryTreeListNode.Id, 1, 1, -1);

        }
    }
}
