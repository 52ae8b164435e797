/*
 * Sets shipping method, shipping info, reference, reference document number and four remark
 * columns on every selected row of a grid in one step. RangeSet creates the dialog and caps each
 * text editor at its column's MaxLength. It pre-fills the editors from the focused row and shows
 * how many rows will change. On OK, each field whose check box is ticked is written to every
 * selected row. The optional delegate then receives the row and the list of changed column names,
 * and the row's edit is ended. Grid refreshing is held back by BeginDataUpdate until the whole
 * loop finishes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	/// <summary>
	/// Modal editor whose check boxes choose which fields to apply and whose editors hold the
	/// values to apply.
	/// </summary>
	public class FormEditCashSaleRangeSet : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.TextEdit edtShippingInfo;
		private DevExpress.XtraEditors.CheckEdit ckEdtShipVia;
		private DevExpress.XtraEditors.LookUpEdit lkEdtShipVia;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.CheckEdit ckEdtShippingInfo;
		private DevExpress.XtraEditors.CheckEdit ckEdtRef;
		private DevExpress.XtraEditors.TextEdit edtRef;
		private DevExpress.XtraEditors.CheckEdit ckEdtRefDocNo;
		private DevExpress.XtraEditors.TextEdit edtRefDocNo;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark1;
		private DevExpress.XtraEditors.TextEdit edtRemark1;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark2;
		private DevExpress.XtraEditors.TextEdit edtRemark2;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark3;
		private DevExpress.XtraEditors.TextEdit edtRemark3;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemark4;
		private DevExpress.XtraEditors.TextEdit edtRemark4;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private System.Windows.Forms.Label lblAffectedRows;

		/// <summary>
		/// Kept from the constructor so the Load handler can build the shipping-method lookup.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// The grid's DataSource must be a DataTable or the cast below throws, and the table must
		/// have every column named here or the row indexers throw.
		/// </summary>
		public static void RangeSet(IWin32Window owner, DevExpress.XtraGrid.Views.Grid.GridView gridView, 
			CYDETOR.Data.DBSetting dbSetting, FillRowValueDelegate fillRowValueDelegate)
		{
			using (FormEditCashSaleRangeSet dlg = new FormEditCashSaleRangeSet(dbSetting))
			{
				foreach (DataColumn dc in ((DataTable)gridView.GridControl.DataSource).Columns)
				{
					// A MaxLength of 0 leaves the editor's designer limit in place; any other
					// value, including -1, is copied onto the matching editor.
					if (dc.MaxLength == 0)
						continue;
					// Names are compared case-insensitively. ShipVia is not listed because it is
					// picked from a lookup, not typed.
					if (string.Compare(dc.ColumnName, "ShipInfo", true) == 0)
						dlg.edtShippingInfo.Properties.MaxLength = dc.MaxLength;
					else if (string.Compare(dc.ColumnName, "Ref", true) == 0)
						dlg.edtRef.Properties.MaxLength = dc.MaxLength;
					else if (string.Compare(dc.ColumnName, "RefDocNo", true) == 0)
						dlg.edtRefDocNo.Properties.MaxLength = dc.MaxLength;
					else if (string.Compare(dc.ColumnName, "Remark1", true) == 0)
						dlg.edtRemark1.Properties.MaxLength = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark2", true) == 0)
                        dlg.edtRemark2.Properties.MaxLength = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark3", true) == 0)
                        dlg.edtRemark3.Properties.MaxLength = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark4", true) == 0)
						dlg.edtRemark4.Properties.MaxLength = dc.MaxLength;
				}
				
				// When the focused handle has no data row, GetDataRow returns null and the editors
				// keep their empty defaults.
				DataRow drow = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (drow != null)
				{
					dlg.ShipVia = drow["ShipVia"];
					dlg.ShippingInfo = drow["ShipInfo"];
					dlg.Ref = drow["Ref"];
					dlg.RefDocNo = drow["RefDocNo"];
					dlg.Remark1 = drow["Remark1"];
					dlg.Remark2 = drow["Remark2"];
					dlg.Remark3 = drow["Remark3"];
					dlg.Remark4 = drow["Remark4"];
				}
				// The count shown is the selection at the moment the dialog opens.
				dlg.SetTotalRowsAffected(gridView.SelectedRowsCount);
				if (dlg.ShowDialog(owner) == DialogResult.OK)
				{
					// Selected handles are read only after the dialog closes with OK; Cancel
					// changes nothing.
					int[] selectedRows = gridView.GetSelectedRows();
					// The first pass counts ticked fields so the array below is sized exactly. For
					// example, ticking Ref and Remark2 gives a count of 2.
					int fieldsCount = 0;
					if (dlg.SelectShipVia)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectShippingInfo)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRef)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRefDocNo)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark1)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark2)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark3)
					{
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark4)
					{
						fieldsCount = fieldsCount + 1;
					}
					string[] updatedFields = new string[fieldsCount];
					// The counter is reused as the write index. Names always follow this fixed
					// order whatever order the boxes were ticked in, so Ref and Remark2 give
					// {"Ref", "Remark2"}.
					fieldsCount = 0;
					if (dlg.SelectShipVia)
					{
						updatedFields[fieldsCount] = "ShipVia";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectShippingInfo)
					{
						updatedFields[fieldsCount] = "ShipInfo";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRef)
					{
						updatedFields[fieldsCount] = "Ref";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRefDocNo)
					{
						updatedFields[fieldsCount] = "RefDocNo";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark1)
					{
						updatedFields[fieldsCount] = "Remark1";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark2)
					{
						updatedFields[fieldsCount] = "Remark2";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark3)
					{
						updatedFields[fieldsCount] = "Remark3";
						fieldsCount = fieldsCount + 1;
					}
					if (dlg.SelectRemark4)
					{
						updatedFields[fieldsCount] = "Remark4";
						fieldsCount = fieldsCount + 1;
					}
                    // Suspends grid refreshing while many rows change. EndDataUpdate in the
                    // finally block resumes it once.
                    gridView.BeginDataUpdate();
                    try
					{
						foreach (int selectedRow in selectedRows)
						{
							DataRow row = gridView.GetDataRow(selectedRow);
							// Handles without a data row are skipped.
							if (row != null)
							{
								if (dlg.SelectShipVia)
								{
									row["ShipVia"] = dlg.ShipVia;
								}
								if (dlg.SelectShippingInfo)
								{
									row["ShipInfo"] = dlg.ShippingInfo;
								}
								if (dlg.SelectRef)
								{
									row["Ref"] = dlg.Ref;
								}
								if (dlg.SelectRefDocNo)
								{
									row["RefDocNo"] = dlg.RefDocNo;
								}
								if (dlg.SelectRemark1)
								{
									row["Remark1"] = dlg.Remark1;
								}
                                if (dlg.SelectRemark2)
                                {
                                    row["Remark2"] = dlg.Remark2;
                                }
                                if (dlg.SelectRemark3)
                                {
                                    row["Remark3"] = dlg.Remark3;
                                }
                                if (dlg.SelectRemark4)
                                {
                                    row["Remark4"] = dlg.Remark4;
                                }

								// Called after all ticked columns are assigned, so the delegate
								// sees the new values. Every row gets the same updatedFields
								// array, which is empty if nothing was ticked.
								if (fillRowValueDelegate != null)
								{
									fillRowValueDelegate(row, updatedFields);
								}
								
								// Ends the row's edit after the delegate has had its chance to
								// change further columns.
								row.EndEdit();
							}
						}
					}
					finally
					{
						// Runs even if a column write or the delegate throws, so the grid is never
						// left suspended.
						gridView.EndDataUpdate();
					}
				}
			}

		}

		/// <summary>
		/// The DBSetting is stored but not used until Load, when the lookup is built.
		/// </summary>
		public FormEditCashSaleRangeSet(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Runs during ShowDialog. RangeSet has already assigned ShipVia by then, so the lookup's
		/// list is built around a value already set.
		/// </summary>
		private void FormEditInvoiceRangeSet_Load(object sender, EventArgs e)
		{
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(this.lkEdtShipVia.Properties, myDBSetting);
		}

		/// <summary>
		/// The localized message receives the row count as its argument.
		/// </summary>
		public void SetTotalRowsAffected(int row)
		{
			lblAffectedRows.Text = Localizer.GetString(CashSaleStringId.ErrorMessage_AffectedRows, row.ToString());
		}

		/// <summary>
		/// These flags decide which columns RangeSet writes and which names go into updatedFields.
		/// </summary>
		public bool SelectShipVia
		{
			get
			{
				return ckEdtShipVia.Checked;
			}
		}

		public bool SelectShippingInfo
		{
			get
			{
				return ckEdtShippingInfo.Checked;
			}
		}

		public bool SelectRef
		{
			get
			{
				return ckEdtRef.Checked;
			}
		}

		public bool SelectRefDocNo
		{
			get
			{
				return ckEdtRefDocNo.Checked;
			}
		}

		public bool SelectRemark1
		{
			get
			{
				return ckEdtRemark1.Checked;
			}
		}

        public bool SelectRemark2
        {
            get
            {
                return ckEdtRemark2.Checked;
            }
        }

        public bool SelectRemark3
        {
            get
            {
                return ckEdtRemark3.Checked;
            }
        }

        public bool SelectRemark4
        {
            get
            {
                return ckEdtRemark4.Checked;
            }
        }

		/// <summary>
		/// Values pass through as plain objects with no conversion. A DBNull read from the focused
		/// row is written back as-is if the field is ticked but not edited.
		/// </summary>
		public object ShipVia
		{
			get
			{
				return this.lkEdtShipVia.EditValue;
			}
			set
			{
				this.lkEdtShipVia.EditValue = value;
			}
		}

		public object ShippingInfo
		{
			get
			{
				return this.edtShippingInfo.EditValue;
			}
			set
			{
				this.edtShippingInfo.EditValue = value;
			}
		}

		public object Ref
		{
			get
			{
				return this.edtRef.EditValue;
			}
			set
			{
				this.edtRef.EditValue = value;
			}
		}

		public object RefDocNo
		{
			get
			{
				return this.edtRefDocNo.EditValue;
			}
			set
			{
				this.edtRefDocNo.EditValue = value;
			}
		}

		public object Remark1
		{
			get
			{
				return this.edtRemark1.EditValue;
			}
			set
			{
				this.edtRemark1.EditValue = value;
			}
		}

        public object Remark2
        {
            get
            {
                return this.edtRemark2.EditValue;
            }
            set
            {
                this.edtRemark2.EditValue = value;
            }
        }

        public object Remark3
        {
            get
            {
                return this.edtRemark3.EditValue;
            }
            set
            {
                this.edtRemark3.EditValue = value;
            }
        }

        public object Remark4
        {
            get
            {
                return this.edtRemark4.EditValue;
            }
            set
            {
                this.edtRemark4.EditValue = value;
            }
        }

		/// <summary>
		/// Also disposes the designer components container when the form is disposed explicitly.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
            {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// sbtnOK and sbtnCancel carry DialogResult values, so clicking either one closes the
		/// dialog with the result RangeSet tests.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCashSaleRangeSet));
            this.edtShippingInfo = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtShipVia = new DevExpress.XtraEditors.CheckEdit();
            this.lkEdtShipVia = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ckEdtShippingInfo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtRef = new DevExpress.XtraEditors.CheckEdit();
            this.edtRef = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.edtRefDocNo = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark1 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark1 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark2 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark2 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark3 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark3 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark4 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark4 = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edtShippingInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShipVia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtShipVia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShippingInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // edtShippingInfo
            // 
            resources.ApplyResources(this.edtShippingInfo, "edtShippingInfo");
            this.edtShippingInfo.Name = "edtShippingInfo";
            // 
            // ckEdtShipVia
            // 
            resources.ApplyResources(this.ckEdtShipVia, "ckEdtShipVia");
            this.ckEdtShipVia.Name = "ckEdtShipVia";
            this.ckEdtShipVia.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShipVia.Properties.Appearance.BackColor")));
            this.ckEdtShipVia.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShipVia.Properties.Caption = resources.GetString("ckEdtShipVia.Properties.Caption");
            // 
            // lkEdtShipVia
            // 
            resources.ApplyResources(this.lkEdtShipVia, "lkEdtShipVia");
            this.lkEdtShipVia.Name = "lkEdtShipVia";
            this.lkEdtShipVia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtShipVia.Properties.Buttons"))))});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ckEdtShippingInfo
            // 
            resources.ApplyResources(this.ckEdtShippingInfo, "ckEdtShippingInfo");
            this.ckEdtShippingInfo.Name = "ckEdtShippingInfo";
            this.ckEdtShippingInfo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.BackColor")));
            this.ckEdtShippingInfo.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShippingInfo.Properties.Caption = resources.GetString("ckEdtShippingInfo.Properties.Caption");
            // 
            // ckEdtRef
            // 
            resources.ApplyResources(this.ckEdtRef, "ckEdtRef");
            this.ckEdtRef.Name = "ckEdtRef";
            this.ckEdtRef.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRef.Properties.Appearance.BackColor")));
            this.ckEdtRef.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRef.Properties.Caption = resources.GetString("ckEdtRef.Properties.Caption");
            // 
            // edtRef
            // 
            resources.ApplyResources(this.edtRef, "edtRef");
            this.edtRef.Name = "edtRef";
            // 
            // ckEdtRefDocNo
            // 
            resources.ApplyResources(this.ckEdtRefDocNo, "ckEdtRefDocNo");
            this.ckEdtRefDocNo.Name = "ckEdtRefDocNo";
            this.ckEdtRefDocNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.BackColor")));
            this.ckEdtRefDocNo.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRefDocNo.Properties.Caption = resources.GetString("ckEdtRefDocNo.Properties.Caption");
            // 
            // edtRefDocNo
            // 
            resources.ApplyResources(this.edtRefDocNo, "edtRefDocNo");
            this.edtRefDocNo.Name = "edtRefDocNo";
            // 
            // ckEdtRemark1
            // 
            resources.ApplyResources(this.ckEdtRemark1, "ckEdtRemark1");
            this.ckEdtRemark1.Name = "ckEdtRemark1";
            this.ckEdtRemark1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark1.Properties.Appearance.BackColor")));
            this.ckEdtRemark1.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark1.Properties.Caption = resources.GetString("ckEdtRemark1.Properties.Caption");
            // 
            // edtRemark1
            // 
            resources.ApplyResources(this.edtRemark1, "edtRemark1");
            this.edtRemark1.Name = "edtRemark1";
            // 
            // ckEdtRemark2
            // 
            resources.ApplyResources(this.ckEdtRemark2, "ckEdtRemark2");
            this.ckEdtRemark2.Name = "ckEdtRemark2";
            this.ckEdtRemark2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark2.Properties.Appearance.BackColor")));
            this.ckEdtRemark2.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark2.Properties.Caption = resources.GetString("ckEdtRemark2.Properties.Caption");
            // 
            // edtRemark2
            // 
            resources.ApplyResources(this.edtRemark2, "edtRemark2");
            this.edtRemark2.Name = "edtRemark2";
            // 
            // ckEdtRemark3
            // 
            resources.ApplyResources(this.ckEdtRemark3, "ckEdtRemark3");
            this.ckEdtRemark3.Name = "ckEdtRemark3";
            this.ckEdtRemark3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark3.Properties.Appearance.BackColor")));
            this.ckEdtRemark3.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark3.Properties.Caption = resources.GetString("ckEdtRemark3.Properties.Caption");
            // 
            // edtRemark3
            // 
            resources.ApplyResources(this.edtRemark3, "edtRemark3");
            this.edtRemark3.Name = "edtRemark3";
            // 
            // ckEdtRemark4
            // 
            resources.ApplyResources(this.ckEdtRemark4, "ckEdtRemark4");
            this.ckEdtRemark4.Name = "ckEdtRemark4";
            this.ckEdtRemark4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark4.Properties.Appearance.BackColor")));
            this.ckEdtRemark4.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark4.Properties.Caption = resources.GetString("ckEdtRemark4.Properties.Caption");
            // 
            // edtRemark4
            // 
            resources.ApplyResources(this.edtRemark4, "edtRemark4");
            this.edtRemark4.Name = "edtRemark4";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // FormEditCashSaleRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblAffectedRows);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.ckEdtRemark4);
            this.Controls.Add(this.edtRemark4);
            this.Controls.Add(this.ckEdtRemark3);
            this.Controls.Add(this.edtRemark3);
            this.Controls.Add(this.ckEdtRemark2);
            this.Controls.Add(this.edtRemark2);
            this.Controls.Add(this.ckEdtRemark1);
            this.Controls.Add(this.edtRemark1);
            this.Controls.Add(this.ckEdtRefDocNo);
            this.Controls.Add(this.edtRefDocNo);
            this.Controls.Add(this.ckEdtRef);
            this.Controls.Add(this.edtRef);
            this.Controls.Add(this.ckEdtShippingInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtShippingInfo);
            this.Controls.Add(this.ckEdtShipVia);
            this.Controls.Add(this.lkEdtShipVia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditCashSaleRangeSet";
            this.Load += new System.EventHandler(this.FormEditInvoiceRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtShippingInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShipVia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtShipVia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShippingInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
