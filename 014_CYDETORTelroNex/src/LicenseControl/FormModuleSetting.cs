/*
 * Shows which licensed modules are switched on for one database and saves the user's changes. The
 * constructor gets the shared ModuleController for the DBSetting and sets the header and
 * registration label. On Load, each checkbox takes its module's Enable as its state and its Has as
 * whether it can be edited; a snapshot of ModuleMask is kept, and ArrangeModuleCheckbox lays the
 * checkboxes out in columns for the current edition. On OK, a throwaway controller built from the
 * checkboxes is compared with that snapshot; only when the mask differs are the flags copied onto
 * the shared controller, written to the database registry and sent to listeners.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;


namespace CYDETOR.TelroNex.LicenseControl
{
    public partial class FormModuleSetting : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Database the controller, the POS table check, edition module lists and registry writes
        /// all work against.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// ModuleMask taken from the shared controller when the form loads; btnOK_Click compares a
        /// freshly built mask with it to decide whether anything needs saving.
        /// </summary>
        private ulong myModuleMask;
        /// <summary>
        /// Edition used for layout, picked in Load from RegisteredEdition when the database is
        /// registered and from Edition otherwise; ArrangeModuleCheckbox reads it, so it must be set
        /// before that call.
        /// </summary>
        private ApplicationEdition myEdition;
        /// <summary>
        /// Shared controller from ModuleControl, not a copy made for this form, so the writes in
        /// btnOK_Click change the state other code sees.
        /// </summary>
        private ModuleController myModuleController;

        /// <summary>
        /// Sets up the static parts of the form; checkbox values and layout wait for the Load
        /// event.
        /// </summary>
        public FormModuleSetting(CYDETOR.Data.DBSetting dbSetting)
        {
            // InitializeComponent must run first so that panelHeader and lblRegisteredStatus exist
            // before they are written below.
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // The controller is fetched once and kept; Load and btnOK_Click both go through this
            // instance.
            myModuleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;

            // Registered databases show the RegisteredEdition in blue text; unregistered ones show
            // Edition in red, with the text chosen by the localizer.
            ApplicationEdition edition;
            if (myModuleController.IsRegistered)
            {
                lblRegisteredStatus.Text = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.ShowMessage_AccBookRegistered);
                lblRegisteredStatus.ForeColor = Color.RoyalBlue;
                edition = CurrentApplicationEdition.RegisteredEdition;
            }
            else
            {
                lblRegisteredStatus.Text = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.ShowMessage_AccBookNotRegistered);
                lblRegisteredStatus.ForeColor = Color.Red;
                edition = CurrentApplicationEdition.Edition;
            }

            // Picks the localized header title for the eight editions listed; any other edition
            // value leaves the title as the designer resources set it.
            if (edition == ApplicationEdition.FreeCustomizedModuleEdition)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.FreeCusModuleEdition);
            }
            else if (edition == ApplicationEdition.Express)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.ExpressEdition);
            }
            else if (edition == ApplicationEdition.Account)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.AccountEdition);
            }
            else if (edition == ApplicationEdition.Basic)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.BasicEdition);
            }
            else if (edition == ApplicationEdition.Pro)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.ProEdition);
            }
            else if (edition == ApplicationEdition.Premium)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.PremiumEdition);
            }
            else if (edition == ApplicationEdition.Ultimate)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.UltimateEdition);
            }
            else if (edition == ApplicationEdition.Enterprise)
            {
                panelHeader.Title = CYDETOR.Localization.Localizer.GetString(ModuleSettingStringId.EnterpriseEdition);
            }

            // Links the Help key on this form to the module setting help page.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Module_Setting.htm");
        }

        /// <summary>
        /// Copies the controller's state into the controls, then lays them out.
        /// </summary>
        private void FormModuleSetting_Load(object sender, EventArgs e)
        {
            // Snapshot taken before any control is touched, so it reflects the stored state rather
            // than anything the user changed.
            myModuleMask = myModuleController.ModuleMask;

            // Each pair follows one pattern: Checked shows whether the module is on now, Enabled
            // shows whether the licence includes it, so a module outside the licence is still
            // shown but can't be toggled. Checkboxes that ArrangeModuleCheckbox later hides keep
            // these loaded values, so btnOK_Click writes their current state back unchanged.
            ckGL.Checked = myModuleController.GL.Enable;
            ckGL.Enabled = myModuleController.GL.Has;

            ckAR.Checked = myModuleController.AR.Enable;
            ckAR.Enabled = myModuleController.AR.Has;

            ckAP.Checked = myModuleController.AP.Enable;
            ckAP.Enabled = myModuleController.AP.Has;

            ckSales.Checked = myModuleController.Sales.Enable;
            ckSales.Enabled = myModuleController.Sales.Has;

            ckPurchase.Checked = myModuleController.Purchase.Enable;
            ckPurchase.Enabled = myModuleController.Purchase.Has;

            ckStock.Checked = myModuleController.Stock.Enable;
            ckStock.Enabled = myModuleController.Stock.Has;

            ckAdvancedFinancialReport.Checked = myModuleController.AdvancedFinancialReport.Enable;
            ckAdvancedFinancialReport.Enabled = myModuleController.AdvancedFinancialReport.Has;

            ckProject.Checked = myModuleController.Project.Enable;
            ckProject.Enabled = myModuleController.Project.Has;

            ckDepartment.Checked = myModuleController.Department.Enable;
            ckDepartment.Enabled = myModuleController.Department.Has;

            ckMultiCurrency.Checked = myModuleController.MultiCurrency.Enable;
            ckMultiCurrency.Enabled = myModuleController.MultiCurrency.Has;

            ckMultiLocationStock.Checked = myModuleController.MultiLocationStock.Enable;
            ckMultiLocationStock.Enabled = myModuleController.MultiLocationStock.Has;

            ckBasicMultiUOM.Checked = myModuleController.BasicMultiUOM.Enable;
            ckBasicMultiUOM.Enabled = myModuleController.BasicMultiUOM.Has;

            ckAdvancedMultiUOM.Checked = myModuleController.AdvancedMultiUOM.Enable;
            ckAdvancedMultiUOM.Enabled = myModuleController.AdvancedMultiUOM.Has;

            ckBatchNo.Checked = myModuleController.BatchNo.Enable;
            ckBatchNo.Enabled = myModuleController.BatchNo.Has;

            ckBonusPoint.Checked = myModuleController.BonusPoint.Enable;
            ckBonusPoint.Enabled = myModuleController.BonusPoint.Has;

            ckFOC.Checked = myModuleController.FOC.Enable;
            ckFOC.Enabled = myModuleController.FOC.Has;

            ckConsignment.Checked = myModuleController.Consignment.Enable;
            ckConsignment.Enabled = myModuleController.Consignment.Has;

            ckFilterByAgent.Checked = myModuleController.FilterByAgent.Enable;
            ckFilterByAgent.Enabled = myModuleController.FilterByAgent.Has;

            ckFilterByAccount.Checked = myModuleController.FilterByAccount.Enable;
            ckFilterByAccount.Enabled = myModuleController.FilterByAccount.Has;

            ckGSTPartialExemption.Checked = myModuleController.GSTPartialExemption.Enable;
            ckGSTPartialExemption.Enabled = myModuleController.GSTPartialExemption.Has;

            ckGSTCapitalGoodsAdjustment.Checked = myModuleController.GSTCapitalGoodsAdjustment.Enable;
            ckGSTCapitalGoodsAdjustment.Enabled = myModuleController.GSTCapitalGoodsAdjustment.Has;

            ckBOM.Checked = myModuleController.BOM.Enable;
            ckBOM.Enabled = myModuleController.BOM.Has;

            ckMultiLevelAssembly.Checked = myModuleController.MultiLevelAssembly.Enable;
            ckMultiLevelAssembly.Enabled = myModuleController.MultiLevelAssembly.Has;

            ckRemoteCreditControl.Checked = myModuleController.RemoteCreditControl.Enable;
            ckRemoteCreditControl.Enabled = myModuleController.RemoteCreditControl.Has;

            ckLandingCost.Checked = myModuleController.LandingCost.Enable;
            ckLandingCost.Enabled = myModuleController.LandingCost.Has;

            ckMultiDimensionalAnalysis.Checked = myModuleController.MultiDimensionalAnalysis.Enable;
            ckMultiDimensionalAnalysis.Enabled = myModuleController.MultiDimensionalAnalysis.Has;

            ckMultiDimensionalPriceBook.Checked = myModuleController.MultiDimensionalPriceBook.Enable;
            ckMultiDimensionalPriceBook.Enabled = myModuleController.MultiDimensionalPriceBook.Has;

            ckSerialNo.Checked = myModuleController.SerialNo.Enable;
            ckSerialNo.Enabled = myModuleController.SerialNo.Has;

            ckItemPackage.Checked = myModuleController.ItemPackage.Enable;
            ckItemPackage.Enabled = myModuleController.ItemPackage.Has;

            ckBudget.Checked = myModuleController.Budget.Enable;
            ckBudget.Enabled = myModuleController.Budget.Has;

            ckUnrealizedGainLoss.Checked = myModuleController.UnrealizedGainLoss.Enable;
            ckUnrealizedGainLoss.Enabled = myModuleController.UnrealizedGainLoss.Has;

            ckAdvancedCurrency.Checked = myModuleController.AdvancedCurrency.Enable;
            ckAdvancedCurrency.Enabled = myModuleController.AdvancedCurrency.Has;

            ckSalesOrderProcessing.Checked = myModuleController.SalesOrderProcessing.Enable;
            ckSalesOrderProcessing.Enabled = myModuleController.SalesOrderProcessing.Has;

            ckAssemblyOrderProcessing.Checked = myModuleController.AssemblyOrderProcessing.Enable;
            ckAssemblyOrderProcessing.Enabled = myModuleController.AssemblyOrderProcessing.Has;

            ckExportAccount.Checked = myModuleController.ExportGLARAP.Enable;
            ckExportAccount.Enabled = myModuleController.ExportGLARAP.Has;

            ckImportThirdPartyXml.Checked = myModuleController.ImportThirdPartyXml.Enable;
            ckImportThirdPartyXml.Enabled = myModuleController.ImportThirdPartyXml.Has;

            ckExportStock.Checked = myModuleController.ExportSalesPurchaseStock.Enable;
            ckExportStock.Enabled = myModuleController.ExportSalesPurchaseStock.Has;

            ckActivityStream.Checked = myModuleController.ActivityStream.Enable;
            ckActivityStream.Enabled = myModuleController.ActivityStream.Has;

            // User counts are display only; nothing in btnOK_Click reads these labels back.
            lblNetUsers.Text = myModuleController.NetworkUsers.ToString();
            lblNetUsersForAccount.Text = myModuleController.AccountOnlyNetworkUsers.ToString();
            lblNetUsersForStock.Text = myModuleController.StockOnlyNetworkUsers.ToString();
            lblInternetUsers.Text = myModuleController.InternetUsers.ToString();

            // The POS group is shown only when the POS tables exist in the database; its
            // visibility is what btnOK_Click later checks before touching the POS flags.
            if (POSHelper.IsPOSTableInstalled(myDBSetting))
            {
                gcPOSModules.Visible = true;

                ckEdtPOS.Checked = myModuleController.POS.Enable;
                ckEdtPOS.Enabled = myModuleController.POS.Has;

                ckEdtPOSAccount.Checked = myModuleController.POSAccount.Enable;
                ckEdtPOSAccount.Enabled = myModuleController.POSAccount.Has;

                ckEdtPOSStock.Checked = myModuleController.POSStock.Enable;
                ckEdtPOSStock.Enabled = myModuleController.POSStock.Has;
            }
            else
            {
                gcPOSModules.Visible = false;
            }

            // Same edition choice as the constructor, stored in a field because
            // ArrangeModuleCheckbox needs it.
            if (myModuleController.IsRegistered)
            {
                myEdition = CurrentApplicationEdition.RegisteredEdition;
            }
            else
            {
                myEdition = CurrentApplicationEdition.Edition;
            }

            // Runs last so the checkboxes already carry their values when they are moved and
            // shown.
            ArrangeModuleCheckbox();
        }

        /// <summary>
        /// Places the module checkboxes in top-to-bottom columns inside the two group boxes, sizes
        /// both boxes, and moves panelControl3 below whichever box ends lowest. For
        /// FreeCustomizedModuleEdition it lays out the Ultimate edition's modules in one box and
        /// hides the additional box.
        /// </summary>
        private void ArrangeModuleCheckbox()
        {
            // All offsets are design-time pixels scaled by CalcNewX and CalcNewY; the first three
            // values are for the additional box and the next three for the edition box.
            int nStartX = CalcNewX(15), nStartY = CalcNewY(5), nMaxWidthInRow = 0;
            int nEditionStartX = CalcNewX(15), nEditionStartY = CalcNewY(5), nEditionMaxWidthInRow = 0;
            // Vertical step between checkboxes: each one goes 24 scaled pixels below the previous,
            // starting from a Y of 5.
            int nRowHeight = CalcNewY(24);
            int nLine = 0, nEditionHeight = 0;
            List<Module> modulesToDisplayInEdition = new List<Module>();
            List<Module> modulesToDisplayInAdditional = new List<Module>();
            // Every CheckEdit in the edition box is hidden first, so only modules returned by
            // GetEditionModules become visible again below.
            foreach (Control c in gCtlEditionModule.Controls)
            {
                if (c is CheckEdit)
                {
                    c.Visible = false;
                }
            }

            // For normal editions the box height comes from the edition list alone; the additional
            // list is sized separately further down.
            if (myEdition !=  ApplicationEdition.FreeCustomizedModuleEdition) //free customized
            {
                myModuleController.GetEditionModules(myDBSetting, myEdition, out modulesToDisplayInEdition, out modulesToDisplayInAdditional);
                GetMaxLineHeight(modulesToDisplayInEdition.Count, out nLine, out nEditionHeight);
            }
            else
            {
                // The free customized edition uses Ultimate's module lists, and the box is sized
                // for both lists together because they are merged into it below.
                myModuleController.GetEditionModules(myDBSetting, ApplicationEdition.Ultimate, out modulesToDisplayInEdition, out modulesToDisplayInAdditional);
                GetMaxLineHeight(modulesToDisplayInEdition.Count + modulesToDisplayInAdditional.Count, out nLine, out nEditionHeight);
            }
            // Adds 50 scaled pixels to the column height to leave room for the group caption and
            // margins.
            gCtlEditionModule.Height = nEditionHeight + CalcNewY(50);
            // The additional box is moved to sit 6 scaled pixels below the resized edition box,
            // keeping its X.
            gCtlAdditionModules.Location = new Point(gCtlAdditionModules.Location.X, gCtlEditionModule.Location.Y + gCtlEditionModule.Height + CalcNewY(6));
            int nAdditionLine = 0, nAdditionGCtlHeight = 0;
            // nAdditionGCtlHeight stays 0 in the free customized case, which is harmless because
            // the additional list is emptied there before its loop runs.
            if (myEdition != ApplicationEdition.FreeCustomizedModuleEdition)
            {
                GetMaxLineHeight(modulesToDisplayInAdditional.Count, out nAdditionLine, out nAdditionGCtlHeight);
                gCtlAdditionModules.Height = nAdditionGCtlHeight + CalcNewY(50);
            }
            else
            {
                // The box is hidden and every additional module is appended to the edition list,
                // so the loop below places them all in the edition box.
                gCtlAdditionModules.Visible = false;
                foreach (Module mod in modulesToDisplayInAdditional)
                {
                    modulesToDisplayInEdition.Add(mod);
                }
                modulesToDisplayInAdditional.Clear();
            }

            // Column layout: Y is checked against the box height before stepping, so a column may
            // run one row past it. With 12 modules and a scale of 1, height is 82; checkboxes land
            // at Y 29, 53, 77 and 101, and the fifth finds 101 > 82, so Y resets to 5 and X moves
            // right.
            foreach (Module module in modulesToDisplayInEdition)
            {
                // Modules without a checkbox whose name matches are skipped and take no layout
                // slot.
                object o = ExistInList(gCtlEditionModule, module.Name);
                if (o != null)
                {
                    CheckEdit chkEdit = (CheckEdit)o;
                    // On wrap, the next column starts at the previous X plus the widest checkbox
                    // placed since the last wrap plus 10 scaled pixels, so columns never overlap.
                    if (nEditionStartY > nEditionHeight)
                    {
                        nEditionStartY = CalcNewY(5);
                        nEditionStartX = nEditionStartX + nEditionMaxWidthInRow + CalcNewX(10);
                        nEditionMaxWidthInRow = 0;
                    }
                    // Y is increased before placing, so the first checkbox in a column sits at 5 +
                    // 24 = 29 scaled pixels, below the group caption.
                    nEditionStartY += nRowHeight;
                    chkEdit.Location = new Point(nEditionStartX, nEditionStartY);
                    chkEdit.Visible = true;
                    // Tracks the widest checkbox in the current column for the next wrap's X
                    // offset.
                    if (chkEdit.Width > nEditionMaxWidthInRow)
                    {
                        nEditionMaxWidthInRow = chkEdit.Width;
                    }
                }
            }

            // Same column logic as the edition loop, with its own counters and the additional
            // box's height as the wrap limit.
            foreach (Module module in modulesToDisplayInAdditional)
            {
                // The checkbox is searched in the edition box because all checkboxes start there
                // in the designer layout.
                object o = ExistInList(gCtlEditionModule, module.Name);
                if (o != null)
                {
                    CheckEdit chkEdit = (CheckEdit)o;
                    // Adding a control to another parent's Controls collection removes it from its
                    // old parent in Windows Forms, so the checkbox now belongs only to the
                    // additional box.
                    gCtlAdditionModules.Controls.Add(chkEdit);
                    if (nStartY > nAdditionGCtlHeight)
                    {
                        nStartY = CalcNewY(5);
                        nStartX = nStartX + nMaxWidthInRow + CalcNewX(10);
                        nMaxWidthInRow = 0;
                    }
                    nStartY += nRowHeight;
                    chkEdit.Location = new Point(nStartX, nStartY);
                    chkEdit.Visible = true;
                    if (chkEdit.Width > nMaxWidthInRow)
                    {
                        nMaxWidthInRow = chkEdit.Width;
                    }
                }
            }
            // panelControl3, which holds the user counts and the POS group, goes 6 scaled pixels
            // below whichever box is the lowest visible one.
            if (gCtlAdditionModules.Visible)
            {
                panelControl3.Top = gCtlAdditionModules.Top + gCtlAdditionModules.Height + CalcNewY(6);
            }
            else
            {
                panelControl3.Top = gCtlEditionModule.Top + gCtlEditionModule.Height + CalcNewY(6);
            }
        }

        /// <summary>
        /// Finds a CheckEdit in the given group whose name, with its first two characters dropped,
        /// equals the module name ignoring case; ckBOM matches module BOM. The first match is
        /// returned, or null when none matches.
        /// </summary>
        private object ExistInList(GroupControl gCtl, string moduleName)
        {
            foreach (Control c in gCtl.Controls)
            {
                if (c is CheckEdit)
                {
                    CheckEdit chk = (CheckEdit)c;
                    // Only direct children are checked; checkboxes nested in other containers are
                    // not searched.
                    if (string.Compare(chk.Name.Substring(2, chk.Name.Length - 2), moduleName, true)== 0)
                    {
                        return chk;
                    }
                }
            }
            // Callers treat null as a module with no checkbox on this form and skip it.
            return null;
        }

        /// <summary>
        /// Works out the number of lines and the scaled column height for a given module count.
        /// </summary>
        private void GetMaxLineHeight(int totalModules, out int maxLine, out int gCtlHeight)
        {
            // Integer division plus one, so 0 to 4 modules give 1 line, 5 to 9 give 2, 12 gives 3.
            // With the wrap test in the layout loops, a column can still hold one more checkbox
            // than maxLine.
            maxLine = totalModules / 5 + 1;
            gCtlHeight = CalcNewY(24 * maxLine + 10);
        }
        /// <summary>
        /// Saves the checkbox states only when they change the module mask, then closes the dialog
        /// with OK either way.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A separate controller is filled from the checkboxes only to compute its ModuleMask,
            // so the comparison leaves the shared controller untouched.
            ModuleController newController = new ModuleController();
            newController.GL.Enable = ckGL.Checked;
            newController.AR.Enable = ckAR.Checked;
            newController.AP.Enable = ckAP.Checked;
            newController.Sales.Enable = ckSales.Checked;
            newController.Purchase.Enable = ckPurchase.Checked;
            newController.Stock.Enable = ckStock.Checked;
            newController.AdvancedFinancialReport.Enable = ckAdvancedFinancialReport.Checked;
            newController.Project.Enable = ckProject.Checked;
            newController.Department.Enable = ckDepartment.Checked;
            newController.MultiCurrency.Enable = ckMultiCurrency.Checked;
            newController.AdvancedCurrency.Enable = ckAdvancedCurrency.Checked;
            newController.MultiLocationStock.Enable = ckMultiLocationStock.Checked;
            newController.AdvancedMultiUOM.Enable = ckAdvancedMultiUOM.Checked;
            newController.BasicMultiUOM.Enable = ckBasicMultiUOM.Checked;
            newController.BatchNo.Enable = ckBatchNo.Checked;
            newController.BonusPoint.Enable = ckBonusPoint.Checked;
            newController.FOC.Enable = ckFOC.Checked;
            newController.Consignment.Enable = ckConsignment.Checked;
            newController.FilterByAgent.Enable = ckFilterByAgent.Checked;
            newController.FilterByAccount.Enable = ckFilterByAccount.Checked;
            newController.GSTPartialExemption.Enable = ckGSTPartialExemption.Checked;
            newController.GSTCapitalGoodsAdjustment.Enable = ckGSTCapitalGoodsAdjustment.Checked;
            newController.BOM.Enable = ckBOM.Checked;
            newController.MultiLevelAssembly.Enable = ckMultiLevelAssembly.Checked;
            newController.RemoteCreditControl.Enable = ckRemoteCreditControl.Checked;
            newController.LandingCost.Enable = ckLandingCost.Checked;
            newController.MultiDimensionalAnalysis.Enable = ckMultiDimensionalAnalysis.Checked;
            newController.MultiDimensionalPriceBook.Enable = ckMultiDimensionalPriceBook.Checked;
            newController.SerialNo.Enable = ckSerialNo.Checked;
            newController.ItemPackage.Enable = ckItemPackage.Checked;
            newController.SalesOrderProcessing.Enable = ckSalesOrderProcessing.Checked;
            newController.AssemblyOrderProcessing.Enable = ckAssemblyOrderProcessing.Checked;
            newController.Budget.Enable = ckBudget.Checked;
            newController.ExportGLARAP.Enable = ckExportAccount.Checked;
            newController.ImportThirdPartyXml.Enable = ckImportThirdPartyXml.Checked;
            newController.ExportSalesPurchaseStock.Enable = ckExportStock.Checked;
            newController.ActivityStream.Enable = ckActivityStream.Checked;
            newController.UnrealizedGainLoss.Enable = ckUnrealizedGainLoss.Checked;

            // POS flags are read only while the POS group is shown; otherwise they keep the values
            // the new controller starts with.
            if (gcPOSModules.Visible)
            {
                newController.POS.Enable = ckEdtPOS.Checked;
                newController.POSAccount.Enable = ckEdtPOSAccount.Checked;
                newController.POSStock.Enable = ckEdtPOSStock.Checked;
            }

            // Nothing is written to the database when the mask equals the one taken in Load, even
            // if the user toggled checkboxes and then set them back.
            if (newController.ModuleMask != myModuleMask)
            {
                // The same flags are copied onto the shared controller so its ModuleMask now
                // matches the one just compared.
                myModuleController.GL.Enable = ckGL.Checked;
                myModuleController.AR.Enable = ckAR.Checked;
                myModuleController.AP.Enable = ckAP.Checked;
                myModuleController.Sales.Enable = ckSales.Checked;
                myModuleController.Purchase.Enable = ckPurchase.Checked;
                myModuleController.Stock.Enable = ckStock.Checked;
                myModuleController.AdvancedFinancialReport.Enable = ckAdvancedFinancialReport.Checked;
                myModuleController.Project.Enable = ckProject.Checked;
                myModuleController.Department.Enable = ckDepartment.Checked;
                myModuleController.MultiCurrency.Enable = ckMultiCurrency.Checked;
                myModuleController.AdvancedCurrency.Enable = ckAdvancedCurrency.Checked;
                myModuleController.MultiLocationStock.Enable = ckMultiLocationStock.Checked;
                myModuleController.AdvancedMultiUOM.Enable = ckAdvancedMultiUOM.Checked;
                myModuleController.BasicMultiUOM.Enable = ckBasicMultiUOM.Checked;
                myModuleController.BatchNo.Enable = ckBatchNo.Checked;
                myModuleController.BonusPoint.Enable = ckBonusPoint.Checked;
                myModuleController.FOC.Enable = ckFOC.Checked;
                myModuleController.Consignment.Enable = ckConsignment.Checked;
                myModuleController.FilterByAgent.Enable = ckFilterByAgent.Checked;
                myModuleController.FilterByAccount.Enable = ckFilterByAccount.Checked;
                myModuleController.GSTPartialExemption.Enable = ckGSTPartialExemption.Checked;
                myModuleController.GSTCapitalGoodsAdjustment.Enable = ckGSTCapitalGoodsAdjustment.Checked;
                myModuleController.BOM.Enable = ckBOM.Checked;
                myModuleController.MultiLevelAssembly.Enable = ckMultiLevelAssembly.Checked;
                myModuleController.RemoteCreditControl.Enable = ckRemoteCreditControl.Checked;
                myModuleController.LandingCost.Enable = ckLandingCost.Checked;
                myModuleController.MultiDimensionalAnalysis.Enable = ckMultiDimensionalAnalysis.Checked;
                myModuleController.MultiDimensionalPriceBook.Enable = ckMultiDimensionalPriceBook.Checked;
                myModuleController.SerialNo.Enable = ckSerialNo.Checked;
                myModuleController.ItemPackage.Enable = ckItemPackage.Checked;
                myModuleController.SalesOrderProcessing.Enable = ckSalesOrderProcessing.Checked;
                myModuleController.AssemblyOrderProcessing.Enable = ckAssemblyOrderProcessing.Checked;
                myModuleController.Budget.Enable = ckBudget.Checked;
                myModuleController.ExportGLARAP.Enable = ckExportAccount.Checked;
                myModuleController.ImportThirdPartyXml.Enable = ckImportThirdPartyXml.Checked;
                myModuleController.ExportSalesPurchaseStock.Enable = ckExportStock.Checked;
                myModuleController.ActivityStream.Enable = ckActivityStream.Checked;
                myModuleController.UnrealizedGainLoss.Enable = ckUnrealizedGainLoss.Checked;
                if (gcPOSModules.Visible)
                {
                    myModuleController.POS.Enable = ckEdtPOS.Checked;
                    myModuleController.POSAccount.Enable = ckEdtPOSAccount.Checked;
                    myModuleController.POSStock.Enable = ckEdtPOSStock.Checked;
                }

                // The new mask is stored under the ModuleID registry entry for this database.
                CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                registry.SetValue(new CYDETOR.TelroNex.RegistryID.Misc.ModuleID() { NewValue = myModuleController.ModuleMask });
                // ModuleLastUpdate gets the value returned by IncOne on the GlobalUniqueKey entry,
                // so every saved change records a new number from that counter.
                registry.SetValue(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate()
                {
                    NewValue = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey())
                });
                // Called after the registry writes, so listeners see the new flags and the stored
                // values together.
                myModuleController.NotifyListener();
            }

            // Setting DialogResult closes a form shown with ShowDialog, and the caller gets OK
            // whether or not anything was saved.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Scales a design-time X offset by the form's AutoScaleDimensions width over 96; with a
        /// width of 120, CalcNewX(15) is 120 × 15 / 96 = 18.75, rounded to 19.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((float)(base.AutoScaleDimensions.Width * x) / 96f));
        }

        /// <summary>
        /// Same scaling as CalcNewX, using the AutoScaleDimensions height; with a height of 96 it
        /// returns its input unchanged.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((float)(base.AutoScaleDimensions.Height * y) / 96f));
        }

    }
}
