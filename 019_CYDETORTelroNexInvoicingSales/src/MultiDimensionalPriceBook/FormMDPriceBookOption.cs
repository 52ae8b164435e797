/*
 * Lets the user view and edit sixteen whole-number weights kept as entries in the database
 * registry, each shown in its own spin editor limited to 1–100. On Load, LoadWeight reads every
 * entry through a DBRegistry built from the DBSetting given to the constructor, then clears the
 * modified flag. Any editor change sets that flag through the shared Modified handler. OK writes
 * all sixteen entries only when the flag is set. Closing with unsaved changes asks whether to
 * save, discard or stay open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    public class FormMDPriceBookOption : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds components owned by the form; Dispose releases it before the base form is
        /// disposed.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Supplied by the constructor. LoadWeight and SaveWeight each build a fresh DBRegistry
        /// from it, so it must be set before Load fires.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Becomes true on any spin editor change. It is cleared after loading and after saving on
        /// OK, and both the OK and Closing handlers read it.
        /// </summary>
        private bool myModified;
        private GroupControl groupControl1;
        private LabelControl labelControl1;
        private SpinEdit spEdtDateWeight;
        private SpinEdit spEdtItemTypeWeight;
        private LabelControl labelControl2;
        private SpinEdit spEdtItemGroupWeight;
        private LabelControl labelControl3;
        private SpinEdit spEdtItemCodeWeight;
        private LabelControl labelControl4;
        private SpinEdit spEdtUOMWeight;
        private LabelControl labelControl7;
        private SpinEdit spEdtLocationWeight;
        private LabelControl labelControl6;
        private SpinEdit spEdtQuantityWeight;
        private LabelControl labelControl5;
        private SpinEdit spEdtProjectWeight;
        private LabelControl labelControl9;
        private SpinEdit spEdtDepartmentWeight;
        private LabelControl labelControl8;
        private SpinEdit spEdtPriceCategoryWeight;
        private LabelControl labelControl12;
        private SpinEdit spEdtDebtorTypeWeight;
        private LabelControl labelControl11;
        private SpinEdit spEdtAreaWeight;
        private LabelControl labelControl10;
        private SpinEdit spEdtSalesAgentWeight;
        private LabelControl labelControl15;
        private SpinEdit spEdtDisplayTermWeight;
        private LabelControl labelControl14;
        private SpinEdit spEdtDebtorWeight;
        private LabelControl labelControl13;
        private SpinEdit spEdtCurrencyWeight;
        private LabelControl labelControl16;
        /// <summary>
        /// Closes the dialog with DialogResult.OK after saving any pending changes.
        /// </summary>
        private SimpleButton sbtnOK;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so it and Escape close the
        /// form; the Closing handler can still stop that close.
        /// </summary>
        private SimpleButton sbtnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their localized layout from resources. Every spin
        /// editor is set to whole numbers from 1 to 100 and its EditValueChanged is wired to
        /// Modified. The Load, Closing and OK click handlers are wired here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMDPriceBookOption));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.spEdtCurrencyWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtDebtorWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtDisplayTermWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtSalesAgentWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtAreaWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtDebtorTypeWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtPriceCategoryWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtDepartmentWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtProjectWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtQuantityWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtLocationWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtUOMWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtItemCodeWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtItemGroupWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtItemTypeWeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spEdtDateWeight = new DevExpress.XtraEditors.SpinEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCurrencyWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDebtorWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDisplayTermWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtSalesAgentWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtAreaWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDebtorTypeWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPriceCategoryWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDepartmentWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtProjectWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtQuantityWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtLocationWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtUOMWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtItemCodeWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtItemGroupWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtItemTypeWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDateWeight.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.spEdtCurrencyWeight);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.spEdtDebtorWeight);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.spEdtDisplayTermWeight);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.spEdtSalesAgentWeight);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.spEdtAreaWeight);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.spEdtDebtorTypeWeight);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.spEdtPriceCategoryWeight);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.spEdtDepartmentWeight);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.spEdtProjectWeight);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.spEdtQuantityWeight);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.spEdtLocationWeight);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.spEdtUOMWeight);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.spEdtItemCodeWeight);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.spEdtItemGroupWeight);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.spEdtItemTypeWeight);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.spEdtDateWeight);
            this.groupControl1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // spEdtCurrencyWeight
            // 
            resources.ApplyResources(this.spEdtCurrencyWeight, "spEdtCurrencyWeight");
            this.spEdtCurrencyWeight.Name = "spEdtCurrencyWeight";
            this.spEdtCurrencyWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtCurrencyWeight.Properties.IsFloatValue = false;
            this.spEdtCurrencyWeight.Properties.Mask.EditMask = resources.GetString("spEdtCurrencyWeight.Properties.Mask.EditMask");
            this.spEdtCurrencyWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtCurrencyWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtCurrencyWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl16
            // 
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.Name = "labelControl16";
            // 
            // spEdtDebtorWeight
            // 
            resources.ApplyResources(this.spEdtDebtorWeight, "spEdtDebtorWeight");
            this.spEdtDebtorWeight.Name = "spEdtDebtorWeight";
            this.spEdtDebtorWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtDebtorWeight.Properties.IsFloatValue = false;
            this.spEdtDebtorWeight.Properties.Mask.EditMask = resources.GetString("spEdtDebtorWeight.Properties.Mask.EditMask");
            this.spEdtDebtorWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtDebtorWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtDebtorWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl13
            // 
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.Name = "labelControl13";
            // 
            // spEdtDisplayTermWeight
            // 
            resources.ApplyResources(this.spEdtDisplayTermWeight, "spEdtDisplayTermWeight");
            this.spEdtDisplayTermWeight.Name = "spEdtDisplayTermWeight";
            this.spEdtDisplayTermWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtDisplayTermWeight.Properties.IsFloatValue = false;
            this.spEdtDisplayTermWeight.Properties.Mask.EditMask = resources.GetString("spEdtDisplayTermWeight.Properties.Mask.EditMask");
            this.spEdtDisplayTermWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtDisplayTermWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtDisplayTermWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl14
            // 
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Name = "labelControl14";
            // 
            // spEdtSalesAgentWeight
            // 
            resources.ApplyResources(this.spEdtSalesAgentWeight, "spEdtSalesAgentWeight");
            this.spEdtSalesAgentWeight.Name = "spEdtSalesAgentWeight";
            this.spEdtSalesAgentWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtSalesAgentWeight.Properties.IsFloatValue = false;
            this.spEdtSalesAgentWeight.Properties.Mask.EditMask = resources.GetString("spEdtSalesAgentWeight.Properties.Mask.EditMask");
            this.spEdtSalesAgentWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtSalesAgentWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtSalesAgentWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl15
            // 
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.Name = "labelControl15";
            // 
            // spEdtAreaWeight
            // 
            resources.ApplyResources(this.spEdtAreaWeight, "spEdtAreaWeight");
            this.spEdtAreaWeight.Name = "spEdtAreaWeight";
            this.spEdtAreaWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtAreaWeight.Properties.IsFloatValue = false;
            this.spEdtAreaWeight.Properties.Mask.EditMask = resources.GetString("spEdtAreaWeight.Properties.Mask.EditMask");
            this.spEdtAreaWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtAreaWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtAreaWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // spEdtDebtorTypeWeight
            // 
            resources.ApplyResources(this.spEdtDebtorTypeWeight, "spEdtDebtorTypeWeight");
            this.spEdtDebtorTypeWeight.Name = "spEdtDebtorTypeWeight";
            this.spEdtDebtorTypeWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtDebtorTypeWeight.Properties.IsFloatValue = false;
            this.spEdtDebtorTypeWeight.Properties.Mask.EditMask = resources.GetString("spEdtDebtorTypeWeight.Properties.Mask.EditMask");
            this.spEdtDebtorTypeWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtDebtorTypeWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtDebtorTypeWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // spEdtPriceCategoryWeight
            // 
            resources.ApplyResources(this.spEdtPriceCategoryWeight, "spEdtPriceCategoryWeight");
            this.spEdtPriceCategoryWeight.Name = "spEdtPriceCategoryWeight";
            this.spEdtPriceCategoryWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtPriceCategoryWeight.Properties.IsFloatValue = false;
            this.spEdtPriceCategoryWeight.Properties.Mask.EditMask = resources.GetString("spEdtPriceCategoryWeight.Properties.Mask.EditMask");
            this.spEdtPriceCategoryWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtPriceCategoryWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtPriceCategoryWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // spEdtDepartmentWeight
            // 
            resources.ApplyResources(this.spEdtDepartmentWeight, "spEdtDepartmentWeight");
            this.spEdtDepartmentWeight.Name = "spEdtDepartmentWeight";
            this.spEdtDepartmentWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtDepartmentWeight.Properties.IsFloatValue = false;
            this.spEdtDepartmentWeight.Properties.Mask.EditMask = resources.GetString("spEdtDepartmentWeight.Properties.Mask.EditMask");
            this.spEdtDepartmentWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtDepartmentWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtDepartmentWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // spEdtProjectWeight
            // 
            resources.ApplyResources(this.spEdtProjectWeight, "spEdtProjectWeight");
            this.spEdtProjectWeight.Name = "spEdtProjectWeight";
            this.spEdtProjectWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtProjectWeight.Properties.IsFloatValue = false;
            this.spEdtProjectWeight.Properties.Mask.EditMask = resources.GetString("spEdtProjectWeight.Properties.Mask.EditMask");
            this.spEdtProjectWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtProjectWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtProjectWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // spEdtQuantityWeight
            // 
            resources.ApplyResources(this.spEdtQuantityWeight, "spEdtQuantityWeight");
            this.spEdtQuantityWeight.Name = "spEdtQuantityWeight";
            this.spEdtQuantityWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtQuantityWeight.Properties.IsFloatValue = false;
            this.spEdtQuantityWeight.Properties.Mask.EditMask = resources.GetString("spEdtQuantityWeight.Properties.Mask.EditMask");
            this.spEdtQuantityWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtQuantityWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtQuantityWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // spEdtLocationWeight
            // 
            resources.ApplyResources(this.spEdtLocationWeight, "spEdtLocationWeight");
            this.spEdtLocationWeight.Name = "spEdtLocationWeight";
            this.spEdtLocationWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtLocationWeight.Properties.IsFloatValue = false;
            this.spEdtLocationWeight.Properties.Mask.EditMask = resources.GetString("spEdtLocationWeight.Properties.Mask.EditMask");
            this.spEdtLocationWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtLocationWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtLocationWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // spEdtUOMWeight
            // 
            resources.ApplyResources(this.spEdtUOMWeight, "spEdtUOMWeight");
            this.spEdtUOMWeight.Name = "spEdtUOMWeight";
            this.spEdtUOMWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtUOMWeight.Properties.IsFloatValue = false;
            this.spEdtUOMWeight.Properties.Mask.EditMask = resources.GetString("spEdtUOMWeight.Properties.Mask.EditMask");
            this.spEdtUOMWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtUOMWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtUOMWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // spEdtItemCodeWeight
            // 
            resources.ApplyResources(this.spEdtItemCodeWeight, "spEdtItemCodeWeight");
            this.spEdtItemCodeWeight.Name = "spEdtItemCodeWeight";
            this.spEdtItemCodeWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtItemCodeWeight.Properties.IsFloatValue = false;
            this.spEdtItemCodeWeight.Properties.Mask.EditMask = resources.GetString("spEdtItemCodeWeight.Properties.Mask.EditMask");
            this.spEdtItemCodeWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtItemCodeWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtItemCodeWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // spEdtItemGroupWeight
            // 
            resources.ApplyResources(this.spEdtItemGroupWeight, "spEdtItemGroupWeight");
            this.spEdtItemGroupWeight.Name = "spEdtItemGroupWeight";
            this.spEdtItemGroupWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtItemGroupWeight.Properties.IsFloatValue = false;
            this.spEdtItemGroupWeight.Properties.Mask.EditMask = resources.GetString("spEdtItemGroupWeight.Properties.Mask.EditMask");
            this.spEdtItemGroupWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtItemGroupWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtItemGroupWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // spEdtItemTypeWeight
            // 
            resources.ApplyResources(this.spEdtItemTypeWeight, "spEdtItemTypeWeight");
            this.spEdtItemTypeWeight.Name = "spEdtItemTypeWeight";
            this.spEdtItemTypeWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtItemTypeWeight.Properties.IsFloatValue = false;
            this.spEdtItemTypeWeight.Properties.Mask.EditMask = resources.GetString("spEdtItemTypeWeight.Properties.Mask.EditMask");
            this.spEdtItemTypeWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtItemTypeWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtItemTypeWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // spEdtDateWeight
            // 
            resources.ApplyResources(this.spEdtDateWeight, "spEdtDateWeight");
            this.spEdtDateWeight.Name = "spEdtDateWeight";
            this.spEdtDateWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtDateWeight.Properties.IsFloatValue = false;
            this.spEdtDateWeight.Properties.Mask.EditMask = resources.GetString("spEdtDateWeight.Properties.Mask.EditMask");
            this.spEdtDateWeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtDateWeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtDateWeight.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // FormMDPriceBookOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMDPriceBookOption";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMDPriceBookOption_Closing);
            this.Load += new System.EventHandler(this.FormMDPriceBookOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCurrencyWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDebtorWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDisplayTermWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtSalesAgentWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtAreaWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDebtorTypeWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtPriceCategoryWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDepartmentWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtProjectWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtQuantityWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtLocationWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtUOMWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtItemCodeWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtItemGroupWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtItemTypeWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtDateWeight.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        public FormMDPriceBookOption(CYDETOR.Data.DBSetting dbSetting)
        {
            // Must run first, since the controls it creates are used by every other method.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
        }

        private void LoadWeight()
        {
            // Assigns each spin editor from its registry entry, in the same order SaveWeight
            // writes them.
            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            spEdtDateWeight.Value = dbReg.GetInt32(new DocDateWeight());
            spEdtProjectWeight.Value = dbReg.GetInt32(new ProjNoWeight());
            spEdtDepartmentWeight.Value = dbReg.GetInt32(new DeptNoWeight());
            spEdtItemTypeWeight.Value = dbReg.GetInt32(new ItemTypeWeight());
            spEdtItemGroupWeight.Value = dbReg.GetInt32(new ItemGroupWeight());
            spEdtItemCodeWeight.Value = dbReg.GetInt32(new ItemCodeWeight());
            spEdtUOMWeight.Value = dbReg.GetInt32(new UOMWeight());
            spEdtLocationWeight.Value = dbReg.GetInt32(new LocationWeight());
            spEdtQuantityWeight.Value = dbReg.GetInt32(new QtyWeight());
            spEdtPriceCategoryWeight.Value = dbReg.GetInt32(new PriceCategoryWeight());
            spEdtDebtorTypeWeight.Value = dbReg.GetInt32(new DebtorTypeWeight());
            spEdtAreaWeight.Value = dbReg.GetInt32(new AreaCodeWeight());
            spEdtSalesAgentWeight.Value = dbReg.GetInt32(new SalesAgentWeight());
            spEdtDisplayTermWeight.Value = dbReg.GetInt32(new DisplayTermWeight());
            spEdtDebtorWeight.Value = dbReg.GetInt32(new DebtorCodeWeight());
            spEdtCurrencyWeight.Value = dbReg.GetInt32(new CurrencyCodeWeight());

            // Setting each Value above raises EditValueChanged, which sets myModified. Resetting
            // it here keeps a freshly loaded, unchanged form from counting as modified.
            myModified = false;
        }

        private void SaveWeight()
        {
            // Writes every entry, not only the changed ones. One regID variable is reused: a new
            // registry id is created, given its NewValue, then passed to SetValue.
            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.Data.BaseRegistryID regID;

            regID = new DocDateWeight();
            // The editors accept only integers, so this cast drops no fraction; a value of 7 is
            // stored as 7.
            regID.NewValue = (int)spEdtDateWeight.Value;
            dbReg.SetValue(regID);
            regID = new ProjNoWeight();
            regID.NewValue = (int)spEdtProjectWeight.Value;
            dbReg.SetValue(regID);
            regID = new DeptNoWeight();
            regID.NewValue = (int)spEdtDepartmentWeight.Value;
            dbReg.SetValue(regID);
            regID = new ItemTypeWeight();
            regID.NewValue = (int)spEdtItemTypeWeight.Value;
            dbReg.SetValue(regID);
            regID = new ItemGroupWeight();
            regID.NewValue = (int)spEdtItemGroupWeight.Value;
            dbReg.SetValue(regID);
            regID = new ItemCodeWeight();
            regID.NewValue = (int)spEdtItemCodeWeight.Value;
            dbReg.SetValue(regID);
            regID = new UOMWeight();
            regID.NewValue = (int)spEdtUOMWeight.Value;
            dbReg.SetValue(regID);
            regID = new LocationWeight();
            regID.NewValue = (int)spEdtLocationWeight.Value;
            dbReg.SetValue(regID);
            regID = new QtyWeight();
            regID.NewValue = (int)spEdtQuantityWeight.Value;
            dbReg.SetValue(regID);
            regID = new PriceCategoryWeight();
            regID.NewValue = (int)spEdtPriceCategoryWeight.Value;
            dbReg.SetValue(regID);
            regID = new DebtorTypeWeight();
            regID.NewValue = (int)spEdtDebtorTypeWeight.Value;
            dbReg.SetValue(regID);
            regID = new AreaCodeWeight();
            regID.NewValue = (int)spEdtAreaWeight.Value;
            dbReg.SetValue(regID);
            regID = new SalesAgentWeight();
            regID.NewValue = (int)spEdtSalesAgentWeight.Value;
            dbReg.SetValue(regID);
            regID = new DisplayTermWeight();
            regID.NewValue = (int)spEdtDisplayTermWeight.Value;
            dbReg.SetValue(regID);
            regID = new DebtorCodeWeight();
            regID.NewValue = (int)spEdtDebtorWeight.Value;
            dbReg.SetValue(regID);
            regID = new CurrencyCodeWeight();
            regID.NewValue = (int)spEdtCurrencyWeight.Value;
            dbReg.SetValue(regID);
        }

        private void FormMDPriceBookOption_Load(object sender, EventArgs e)
        {
            // Loading on Load rather than in the constructor means the editors are filled only
            // when the form is about to be shown.
            this.LoadWeight();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // The flag is cleared after saving because setting DialogResult closes the modal form.
            // Closing then runs and, with the flag false, does not prompt again.
            if (myModified)
            {
                this.SaveWeight();
                myModified = false;
            }

            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Shared by all sixteen spin editors; it records only that something changed, not which
        /// editor.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }

        private void FormMDPriceBookOption_Closing(object sender, CancelEventArgs e)
        {
            if (myModified)
            {
                // Cancel keeps the form open and saves nothing. Yes saves and lets the form close.
                // Any other answer closes without saving.
                System.Windows.Forms.DialogResult confirmResult = AppMessage.ShowConfirmSaveChangesMessage();
                e.Cancel = (confirmResult == System.Windows.Forms.DialogResult.Cancel);

                if (confirmResult == DialogResult.Yes)
                    SaveWeight();
            }
        }
    }
}
