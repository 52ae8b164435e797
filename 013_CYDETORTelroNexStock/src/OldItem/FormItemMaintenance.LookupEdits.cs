/*
 * Sets up the item maintenance form's controls around the data held in myItemMaint, using the
 * connection settings in myDBSetting. SetModuleFeature shows or hides panels, tabs, grid columns
 * and check boxes according to which modules the licence enables. InitFormControls assigns a
 * format category to each named field. The other methods load the item image, restore grid
 * layouts, bind grids and lookup editors to myItemMaint's tables and views, and build, refresh or
 * unlink the lookup editors. RefreshLookUpEdit calls methods on builder fields that
 * SetupLookUpEdit assigns, so SetupLookUpEdit has to run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;


namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
    {
		// <summary>
        // 增强功能模块的控制显示
        // </summary>
        private void SetModuleFeature()
        {
            // The controller is fetched once, and every block below reads one or two of its Enable
            // flags to set a group of controls. Nothing here is undone later, so running the
            // method again simply reapplies the current flags.
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // 辅助计量
            this.chkedtAutoUOMConversion.Visible = moduleController.AdvancedMultiUOM.Enable;

            // Project
            this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;

            // Department
            this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
            
            // Exactly one of the single-UOM panel (pnUOM) and the multi-UOM panels is visible at a
            // time. The copy-from-other-UOM bar button appears only in multi-UOM mode, where more
            // than one UOM exists to copy from.
            if (!moduleController.MultiUOM.Enable)
            {
                pnMultiUOM.Visible = false;
                pnlblUOMStatus.Visible = false;
                pnUOM.Visible = true;
                barbtnCopyFromOtherUOM.Visibility = BarItemVisibility.Never;
            }
            else
            {
                pnMultiUOM.Visible = true;
                pnlblUOMStatus.Visible = true;
                pnUOM.Visible = false;
                barbtnCopyFromOtherUOM.Visibility = BarItemVisibility.Always;
            }

            // Batch TabPage
            if (moduleController.BatchNo.Enable)
            {
                // Setting ShowInCustomizationForm to false, along with hiding the tab, keeps the
                // batch column out of the column chooser, so users cannot bring it back in a grid
                // layout.
                this.tabItemBatch.PageVisible = true;
                this.gridColumnBatchNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                this.tabItemBatch.PageVisible = false;
                this.gridColumnBatchNo.OptionsColumn.ShowInCustomizationForm = false;
            }

            // BOM
            if (moduleController.BOM.Enable)
            {
                this.tabBOM.PageVisible = true;
            }
            else
            {
                this.tabBOM.PageVisible = false;                
            }

            // Location
            if (moduleController.MultiLocationStock.Enable)
            {
                // The location column is both hidden and removed from the column chooser when
                // multi-location stock is off, so a saved layout cannot show it.
                this.gridColumnLocation.Visible = true;
                this.gridColumnLocation.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                this.gridColumnLocation.Visible = false;
                this.gridColumnLocation.OptionsColumn.ShowInCustomizationForm = false;
            }

            // Calculate Bonus Point
            chkedtIsCalcBonusPoint.Visible = moduleController.BonusPoint.Enable || moduleController.POS.Enable;

            // Each of the four combinations of batch and serial support has its own branch. The
            // serial-number check box is moved in the two branches where it is visible, because
            // its position depends on whether the batch check box sits beside it.
            if (moduleController.BatchNo.Enable && moduleController.SerialNo.Enable)
            {
                // Batch and Serial No Status
                chkedtHasBatchNo.Visible = true;
                chkedtHasSerialNo.Visible = true;

                // Move positon to opposite
                int x = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Width / 96f * 488f)));
                // Design-time pixel positions are scaled by AutoScaleDimensions relative to 96.
                // For example, at a width and height of 120 the factor is 1.25, so x is 488 × 1.25
                // = 610 and y is 22 × 1.25 = 27.5. Math.Round rounds halves to even, so y becomes
                // 28.
                int y = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Height / 96f * 22f)));

                chkedtHasSerialNo.Location = new Point(x, y);

                // The opening-balance serial number button follows the serial flag alone. It is
                // visible in both branches where SerialNo is enabled.
                sbtnOBalSerialNo.Visible = true;
            }
            else if (moduleController.BatchNo.Enable && !moduleController.SerialNo.Enable)
            {
                chkedtHasBatchNo.Visible = true;
                chkedtHasSerialNo.Visible = false;
                sbtnOBalSerialNo.Visible = false;
            }
            else if (!moduleController.BatchNo.Enable && moduleController.SerialNo.Enable)
            {
                chkedtHasBatchNo.Visible = false;
                chkedtHasSerialNo.Visible = true;

                // Move position to middle
                int x = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Width / 96f * 342f)));
                // With batch off, the serial check box takes the middle slot at 342 design pixels,
                // instead of 488 as in the first branch. At a scale of 96 these values are used
                // unchanged.
                int y = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(base.AutoScaleDimensions.Height / 96f * 22f)));

                chkedtHasSerialNo.Location = new Point(x, y);

                sbtnOBalSerialNo.Visible = true;
            }
            else
            {
                // With neither module enabled, both check boxes and the serial button are hidden,
                // and the check box keeps whatever location it already had.
                chkedtHasBatchNo.Visible = false;
                chkedtHasSerialNo.Visible = false;
                sbtnOBalSerialNo.Visible = false;
            }

            // FOC
            if (moduleController.FOC.Enable)
            {
                // The FOC panels on the item, UOM, customer and supplier pages are switched
                // together, so they always share the same visibility.
                pnFOC.Visible = true;
                pnUOMFOC.Visible = true;
                pnCustFOC.Visible = true;
                pnSuppFOC.Visible = true;                
            }
            else
            {
                pnFOC.Visible = false;
                pnUOMFOC.Visible = false;
                pnCustFOC.Visible = false;
                pnSuppFOC.Visible = false;
            }

            // Bonus Point
            if (moduleController.BonusPoint.Enable || moduleController.POS.Enable)
            {
                // This condition matches the one used for chkedtIsCalcBonusPoint above, so the
                // bonus-point panels and that check box appear and disappear together.
                pnBonusPoint.Visible = true;
                pnUOMBonusPoint.Visible = true;
                pnCustBonusPoint.Visible = true;
                pnSuppBonusPoint.Visible = true;
            }
            else
            {
                pnBonusPoint.Visible = false;
                pnUOMBonusPoint.Visible = false;
                pnCustBonusPoint.Visible = false;
                pnSuppBonusPoint.Visible = false;
            }
        }

        /// <summary>
        /// Registers each data field name with a format category such as Quantity, Cost, Price,
        /// Percent or Date, then applies the registered formats to this form's controls.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("Cost", "Cost");
            formControlUtil.AddField("AssemblyCost", "Cost");
            formControlUtil.AddField("Price", "Price");
            formControlUtil.AddField("Price2", "Price");
            formControlUtil.AddField("RealCost", "Cost");
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.AddField("TotalBalQty", "Quantity");
            formControlUtil.AddField("MinQty", "Quantity");
            formControlUtil.AddField("MaxQty", "Quantity");
            formControlUtil.AddField("NormalLevel", "Quantity");
            formControlUtil.AddField("ReOLevel", "Quantity");
            formControlUtil.AddField("ReOQty", "Quantity");
            formControlUtil.AddField("Weight", "Weight");
            formControlUtil.AddField("Volume", "Volume");
            formControlUtil.AddField("FOCLevel", "Quantity");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("RedeemBonusPoint", "MemberPoint");
            formControlUtil.AddField("BonusPointQty", "Quantity");
            formControlUtil.AddField("BonusPoint", "MemberPoint");
            formControlUtil.AddField("FixedPrice", "Price");
            formControlUtil.AddField("Price1", "Price");
            formControlUtil.AddField("Qty1", "Quantity");
            formControlUtil.AddField("Price2", "Price");
            formControlUtil.AddField("Qty2", "Quantity");
            formControlUtil.AddField("Price3", "Price");
            formControlUtil.AddField("Qty3", "Quantity");
            formControlUtil.AddField("Price4", "Price");
            formControlUtil.AddField("Qty4", "Quantity");
            formControlUtil.AddField("ReplacementDegree", "Percent");
            formControlUtil.AddField("DutyRate", "Percent");
            formControlUtil.AddField("OverheadCost", "Cost");
            formControlUtil.AddField("MinSalePrice", "Price");
            formControlUtil.AddField("MaxSalePrice", "Price");
            formControlUtil.AddField("MinPurchasePrice", "PurchasePrice");
            formControlUtil.AddField("MaxPurchasePrice", "PurchasePrice");
            formControlUtil.AddField("ManufacturedDate", "Date");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.AddField("LastSaleDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            // Called last, once every field has been registered, and given the form itself as the
            // root of the controls to format.
            formControlUtil.InitControls(this);

        }

        /// <summary>
        /// Shows the image whose path is stored in the first item row. If myItemMaint is null or
        /// the table has no rows, the picture is left unchanged. If the path is DBNull or empty,
        /// the picture is cleared.
        /// </summary>
        private void LoadImg()
        {
            if (myItemMaint == null)
                return;

            if (myItemMaint.ItemTable.Rows.Count > 0)
            {
                DataRow dr = myItemMaint.ItemTable.Rows[0];

                if (dr["ImageFileName"] != DBNull.Value && !dr["ImageFileName"].ToString().Equals(""))
                {
                    try
                    {
                        // The path is read as a file path. Any failure to load it clears the
                        // picture and reports a localized error, instead of letting the exception
                        // leave the form.
                        Image objImage = Image.FromFile(dr["ImageFileName"].ToString());
                        picedtImg.Image = objImage;
                    }
                    catch (FileNotFoundException exc)
                    {
                        picedtImg.Image = null;
                        AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFileNotFound, exc.Message));
                    }
                    catch (BadImageFormatException exc)
                    {
                        picedtImg.Image = null;
                        AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFormatIncorect, exc.Message));
                    }
                    catch (Exception exc)
                    {
                        picedtImg.Image = null;
                        AppMessage.ShowErrorMessage(exc.Message + Localizer.GetString(OldItemStringId.ErrorMessage_ErrorLoadingImageFile));
                    }
                }
                else
                {
                    picedtImg.Image = null;
                }
            }
        }

        /// <summary>
        /// Each grid view is passed to a new CustomizeGridLayout together with the form's Name. The
        /// instances are not kept, so the constructor call is the only effect. The same form name
        /// is used for all nine views.
        /// </summary>
        private void SetCustomizeGridLayout()
        {
            new CustomizeGridLayout(myDBSetting, Name, gvItemPrice);
            new CustomizeGridLayout(myDBSetting, Name, gvOBal);
            new CustomizeGridLayout(myDBSetting, Name, gvSupplier);
            new CustomizeGridLayout(myDBSetting, Name, gvCust);
            new CustomizeGridLayout(myDBSetting, Name, gvItemUOM);
            new CustomizeGridLayout(myDBSetting, Name, gvItemBatch);
            new CustomizeGridLayout(myDBSetting, Name, gvReplacement);
            new CustomizeGridLayout(myDBSetting, Name, gvSubCode);
            new CustomizeGridLayout(myDBSetting, Name, gvItemBOM);
        }

        /// <summary>
        /// Each grid is bound either to a view from myItemMaint (opening balance, price book,
        /// supplier and customer prices) or directly to a table. Whatever those views filter or
        /// sort is therefore what the grids show.
        /// </summary>
        private void BindGridCtr()
        {
            // GridControl Part
            this.gridctrOBal.DataSource = myItemMaint.ItemOpeningView;
            this.gridctrPriceBook.DataSource = myItemMaint.ItemPriceView;
            this.gridctrSupplier.DataSource = myItemMaint.ItemPriceSuppView;
            this.gridctrCust.DataSource = myItemMaint.ItemPriceCustView;
            this.gridctrItemUOM.DataSource = myItemMaint.ItemUOMTable;
            this.grdctrItemBatch.DataSource = myItemMaint.ItemBatchTable;
            this.grdctrReplacementItem.DataSource = myItemMaint.ItemReplacementTable;
            this.gridctrSubCode.DataSource = myItemMaint.ItemSubCodeTable;
            this.grdctrItemBOM.DataSource = myItemMaint.ItemBOMTable;

            // The opening balance grid is sorted by Seq ascending on the grid view. Rows then
            // appear in sequence order whatever their order in ItemOpeningView.
            this.gvOBal.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        /// <summary>
        /// The shared lists (group, type, creditor, debtor, location, batch, project, department
        /// and price category) use builders from DefaultLookupEditBuilder.GetOrCreate for
        /// myDBSetting. The BOM, serial format, tax type and replacement editors use builders that
        /// the form keeps in its own fields.
        /// </summary>
        private void SetupLookUpEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(lUEdtGrp.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.BuildLookupEdit(lUEdtItemType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(luedtSuppAccNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(luedtCustAccNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(rluedLocation, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(rluedItemBatch, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(rluedItemProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(rluedItemDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.BuildLookupEdit(luEdtPriceCategory.Properties, myDBSetting);
            // The price category, creditor and debtor builders are each applied twice: once to a
            // standalone editor's Properties and once to a grid repository item.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPriceCategory, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditorCode, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtorCode, myDBSetting);

            // BOM Item 
            this.myItemBOMLookupEdit = BOMSubItemLookupEditBuilder.Create();
            this.myItemBOMLookupEdit.BuildLookupEdit(repositoryluedtBOMItemCode, myDBSetting);

            //SN Format
            this.mySNDocNoFormatLookupEdit = new DocNoFormatLookupEditBuilder("S#");
            // The serial number format builder is constructed with the fixed argument "S#" and
            // kept in mySNDocNoFormatLookupEdit so that RefreshLookUpEdit can reload it.
            mySNDocNoFormatLookupEdit.BuildLookupEdit(this.luedtSNFormat.Properties, myDBSetting);

            // Tax Type
            myTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Sales);
            // Two separate tax type builders are kept, one for Sales and one for Purchase. Each
            // fills its own editor, and each is refreshed on its own later.
            myTaxTypeLookupEdit.BuildLookupEdit(lUEdtTaxType.Properties, myDBSetting);

            myPurchaseTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Purchase);
            myPurchaseTaxTypeLookupEdit.BuildLookupEdit(lUEdtPurchaseTaxType.Properties, myDBSetting);

            myItemReplacementLookupEdit = new ReplacementItemLookupEditBuilder();
            myItemReplacementLookupEdit.BuildLookupEdit(repositoryItemLookUpEditReplacementItem, myDBSetting);
        }

        /// <summary>
        /// Detaches the builders' event handlers from the editors. The standalone editors are
        /// checked for null before their Properties are read. The repository items are passed in
        /// directly.
        /// </summary>
        private void UnlinkLookUpEdit()
        {
            if (lUEdtGrp != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.UnlinkEventHandlers(lUEdtGrp.Properties);
            if (lUEdtItemType != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.UnlinkEventHandlers(lUEdtItemType.Properties);
            if (luedtSuppAccNo != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(luedtSuppAccNo.Properties);
            if (luedtCustAccNo != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.UnlinkEventHandlers(luedtCustAccNo.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(rluedLocation);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(rluedItemBatch);
            if (luEdtPriceCategory != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.UnlinkEventHandlers(luEdtPriceCategory.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditPriceCategory);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditCreditorCode);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditDebtorCode);

        }

        /// <summary>
        /// Reloads the lists behind the lookup editors. mySNDocNoFormatLookupEdit and the two tax
        /// type builder fields are dereferenced without a check, so SetupLookUpEdit must have
        /// assigned them beforehand.
        /// </summary>
        private void RefreshLookUpEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.Refresh(lUEdtGrp.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.Refresh(lUEdtItemType.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(luedtSuppAccNo.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(luedtCustAccNo.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(rluedLocation);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(rluedItemBatch);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(rluedItemProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(rluedItemDeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.Refresh(luEdtPriceCategory.Properties);
            mySNDocNoFormatLookupEdit.Refresh(luedtSNFormat.Properties);
            myTaxTypeLookupEdit.Refresh(lUEdtTaxType.Properties);
            myPurchaseTaxTypeLookupEdit.Refresh(lUEdtPurchaseTaxType.Properties);      
        }

        /// <summary>
        /// Binds each editor's EditValue to a column of myItemMaint's data. The supplier and
        /// customer AccNo editors bind to the price views rather than ItemTable, so their values
        /// follow the current row of those views.
        /// </summary>
        private void BindLookUpEdit()
        {
            // SN Format
            this.luedtSNFormat.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "SNFormatName"));

            // Item Group
            this.lUEdtGrp.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "ItemGroup"));

            // Item Type
            this.lUEdtItemType.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "ItemType"));

            // Supplier Account No
            this.luedtSuppAccNo.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemPriceSuppView, "AccNo"));

            // Customer Account No
            this.luedtCustAccNo.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemPriceCustView, "AccNo"));

            // Tax Type
            this.lUEdtTaxType.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "TaxType"));

            // PurchaseTax Type
            this.lUEdtPurchaseTaxType.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "PurchaseTaxType"));

            // Price Category
            this.luEdtPriceCategory.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "PriceCategory");

            // UOM
            SetupUOMLookupEdit(this.luEdtBaseUOM.Properties);
            // All four UOM editors get their list from ItemUOMTable before their bindings are
            // added. Each editor therefore already has its data source when the binding supplies
            // the item's current UOM value.
            SetupUOMLookupEdit(this.luEdtSalesUOM.Properties);
            SetupUOMLookupEdit(this.luEdtPurchaseUOM.Properties);
            SetupUOMLookupEdit(this.luEdtReportUOM.Properties);

            // The base, sales, purchase and report UOM columns of ItemTable can only be chosen
            // from the UOM values listed in the item's own UOM table.
            this.luEdtBaseUOM.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "BaseUOM"));
            this.luEdtSalesUOM.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "SalesUOM"));
            this.luEdtPurchaseUOM.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "PurchaseUOM"));
            this.luEdtReportUOM.DataBindings.Add(new Binding("EditValue", myItemMaint.ItemTable, "ReportUOM"));
        }

        /// <summary>
        /// Turns a repository lookup editor into a picker over ItemUOMTable's UOM column.
        /// DisplayMember and ValueMember are both UOM, so the stored value is the same text that
        /// the user sees.
        /// </summary>
        private void SetupUOMLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            lookupEdit.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            // NullText is empty so that a null UOM shows as a blank box.
            lookupEdit.NullText = String.Empty;
            lookupEdit.DataSource = myItemMaint.ItemUOMTable;
            lookupEdit.DisplayMember = "UOM";
            lookupEdit.ValueMember = "UOM";
            DevExpress.XtraEditors.Controls.LookUpColumnInfo uomColumnInfo = new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UOM", Localizer.GetString(OldItemStringId.UOM), 60);
            // The UOM column is added only when the editor has no columns yet, so calling this
            // twice on the same editor does not add a second UOM column.
            if (lookupEdit.Columns.Count == 0)
                lookupEdit.Columns.Add(uomColumnInfo);
            // The Standard style lets the user type into the box, which AutoComplete search mode
            // needs in order to match the typed UOM.
            lookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        }
    }
}
