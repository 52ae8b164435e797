/*
 * Presents a search dialog that lists A/P invoice detail rows so the user can tick the ones to
 * import as imported goods into a cash book entry. It also collects a purchase account, a tax type
 * and a custom charge derived from a percentage of the ticked rows' local subtotal. The
 * constructor records which source details the cash book already holds, and Load runs Init once to
 * arrange the grid columns. Each search goes through SearchRecord to FillGrid or AppendGrid, and
 * both of those call LoadData, which queries and then drops already-imported rows. Ticking rows
 * reaches ChangeLocalSubTotal, which writes txtLocalSubTotal, whose change event runs
 * CalcCustomCharge. On OK the account and tax type are stored back as GST settings, and the public
 * Selected properties rescan the grid's Select column each time they are read.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.IO.Compression;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.Settings;
using RegID = CYDETOR.TelroNex.RegistryID;
using CYDETOR.XtraUtils;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.GL.CashBook
{
	/// <summary>
	/// Keeps no separate list of chosen rows: the bound DataTable's boolean Select column is the
	/// only selection state, and every Selected property, subtotal and merge reads it directly.
	/// </summary>
	public class FormCashBookImportedGoodsSearch : DevExpress.XtraEditors.XtraForm
	{
		#region private variable
		private CashBookCommand myCashBookCmd;
		private DBSetting myDBSetting;
		/// <summary>
		/// Set at the end of the first Load so that a later Load only rebinds the grid instead of
		/// running Init and adding listeners again.
		/// </summary>
		private bool myInitialized = false;
		private MouseDownHelper myMouseDown;
		/// <summary>
		/// Starts at 1 and is replaced only by a nonzero cash book rate, so the divisions in
		/// CalcCustomCharge never divide by zero.
		/// </summary>
		private decimal myPaymentCurrRate = 1m;
		private APInvoiceAdvancedSearchCriteria myAdvancedSearchCriteria;
		private ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// These visible indices remember each optional column's position so SetModuleFeature can
		/// put a column back after hiding it with -1.
		/// </summary>
		private int myCurrencyCodeVisibleIndex;
		private int myCurrencyRateVisibleIndex;
		private int myLocalTotalVisibleIndex;
		private int myLocalTaxVisibleIndex;
		private int myLocalNetTotalVisibleIndex;
		private int myLocalPaymentVisibleIndex;
		private int myProjNoVisibleIndex;
		private int myDeptNoVisibleIndex;
		private int myToAccountRateVisibleIndex;
		/// <summary>
		/// Sum of LocalSubTotal over ticked rows, rebuilt from zero by ChangeLocalSubTotal each
		/// time.
		/// </summary>
		private decimal myLocalSubTotal;
		/// <summary>
		/// Amount in the cash book's currency; set either by CalcCustomCharge or by a value typed
		/// into txtCharge.
		/// </summary>
		private decimal myCustomCharge;
		private string myAccNo = "";
		private string myTaxType = "";
		private GSTSettingCommand myGSTSettingCommand;
		private DecimalSetting myDecimalSetting;
		/// <summary>
		/// Passed to LoadAPInvoiceMasterDetailData as the current cash book document key.
		/// </summary>
		private long myCurrentDocKey = 0L;
		/// <summary>
		/// Each entry is an object[3] of SourceType, SourceDtlKey and SourceDtlType, read back by
		/// position in LoadData.
		/// </summary>
		private ArrayList myCurrentSourceInfo;
		#endregion private variable

		/// <summary>
		/// Gives one entry per ticked row, keyed by a two-element array of the source detail key
		/// and source detail type, with LocalSubTotal as the value; returns null when the grid is
		/// unbound or nothing is ticked.
		/// </summary>
		public Hashtable SelectedPITable
		{
			get
			{
				if (myGridControl.DataSource == null)
					return null;
				Hashtable htb = new Hashtable();
				object[] key = null;
				object value = null;
				DataTable dataTable = (DataTable)myGridControl.DataSource;
				DataColumn colCheck = dataTable.Columns["Select"];
				DataColumn colDtlKey = dataTable.Columns["DtlKey"];
				DataColumn colSourceDtlKey = dataTable.Columns["SourceDtlKey"];
				DataColumn colSourceDtlType = dataTable.Columns["SourceDtlType"];
				DataColumn colLocalSubTotal = dataTable.Columns["LocalSubTotal"];

				foreach (DataRow dr in dataTable.Rows)
				{
					if (((bool)dr[colCheck]) == true)
					{
                        key = new object[2];
                        key[0] = dr[colSourceDtlKey] == DBNull.Value ? dr[colDtlKey] : dr[colSourceDtlKey]; //set the key to the ori source key if it's a copy row
                        key[1] = dr[colSourceDtlType]; 
						value = dr[colLocalSubTotal];
						if (htb.ContainsKey(key) == false)
						{
							htb.Add(key, value);
						}
					}
				}
				// Returning null instead of an empty table is what simpleButtonOK_Click checks to
				// refuse closing with no selection.
				if (htb.Keys.Count == 0)
					return null;
				return htb;
			}
		}

        /// <summary>
        /// Builds a table with one row per distinct SourceDtlKey and SourceDtlType pair among
        /// ticked rows, carrying DocKey and Seq along; returns null when nothing is ticked.
        /// </summary>
        public DataTable SelectedPIDataTable
        {
            get
            {
                if (myGridControl.DataSource == null)
                    return null;
                DataTable dt = new DataTable();
                DataTable dataTable = (DataTable)myGridControl.DataSource;
                DataColumn colCheck = dataTable.Columns["Select"];
                DataColumn colDtlKey = dataTable.Columns["DtlKey"];
                DataColumn colSourceDtlKey = dataTable.Columns["SourceDtlKey"];
                DataColumn colSourceDtlType = dataTable.Columns["SourceDtlType"];
                DataColumn colLocalSubTotal = dataTable.Columns["LocalSubTotal"];
                DataColumn colDocKey = dataTable.Columns["DocKey"];
                DataColumn colSeq = dataTable.Columns["Seq"];
                long SourceDtlKey, DocKey;
                int Seq;
                string SourceDtlType;
                decimal LocalSubTotal;
                dt.Columns.Add("SourceDtlKey", typeof(long));
                dt.Columns.Add("SourceDtlType", typeof(String));
                dt.Columns.Add("LocalSubTotal", typeof(decimal));
                dt.Columns.Add("DocKey", typeof(long));
                dt.Columns.Add("Seq", typeof(int));
                // The composite primary key lets Rows.Find below detect a pair that has already
                // been added.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["SourceDtlKey"], dt.Columns["SourceDtlType"] };

                foreach (DataRow dr in dataTable.Rows)
                {
                    if (((bool)dr[colCheck]) == true)
                    {
                        //get the Ori Source key from the the SourceDtlKey
                        //some A/P document might contains the brought forward data , for them to be appeared after check,  only get the DtlKey for them
                        SourceDtlKey = (dr[colSourceDtlKey] == DBNull.Value ? CYDETOR.Data.Convert.ToInt64(dr[colDtlKey]) : CYDETOR.Data.Convert.ToInt64(dr[colSourceDtlKey]));
                        SourceDtlType = dr[colSourceDtlType].ToString();
                        LocalSubTotal = CYDETOR.Data.Convert.ToDecimal(dr[colLocalSubTotal]);
                        DocKey = CYDETOR.Data.Convert.ToInt64(dr[colDocKey]);
                        Seq = CYDETOR.Data.Convert.ToInt32(dr[colSeq]);
                        // Only the first ticked row for a key pair is kept; later rows with the
                        // same pair are skipped, so their subtotals are not added twice.
                        if (!(dt.Rows.Find(new object[] { SourceDtlKey, SourceDtlType }) != null))
                        {
                            DataRow newDr = dt.NewRow();
                            newDr["SourceDtlKey"] = SourceDtlKey;
                            newDr["SourceDtlType"] = SourceDtlType;
                            // Converts the local amount into the payment currency, e.g.
                            // LocalSubTotal 430 at rate 4.3 gives 100; a zero rate leaves the
                            // amount unchanged.
                            newDr["LocalSubTotal"] = myPaymentCurrRate == 0m ? LocalSubTotal : LocalSubTotal / myPaymentCurrRate;
                            newDr["DocKey"] = DocKey;
                            newDr["Seq"] = Seq;
                            dt.Rows.Add(newDr);
                        }

                    }
                }
                if (dt.Rows.Count == 0)
                    return null;
                return dt;
            }
        }

		/// <summary>
		/// Collects the distinct DocKey values of ticked rows as Hashtable keys, each with a null
		/// value; boxed keys compare by value, so two details of one invoice give one entry.
		/// </summary>
		public Hashtable SelectedPIDocKeyTable
		{
			get
			{
				if (myGridControl.DataSource == null)
					return null;
				Hashtable htb = new Hashtable();
				object key = null;
				object value = null;
				DataTable dataTable = (DataTable)myGridControl.DataSource;
				DataColumn colCheck = dataTable.Columns["Select"];
				DataColumn colDocKey = dataTable.Columns["DocKey"];


				foreach (DataRow dr in dataTable.Rows)
				{
					if (((bool)dr[colCheck]) == true)
					{
						key = dr[colDocKey];
						if (htb.ContainsKey(key) == false)
						{
							htb.Add(key, value);
						}
					}
				}
				if (htb.Keys.Count == 0)
					return null;
				return htb;
			}
		}

		/// <summary>
		/// The setter both stores the value and reformats txtCharge, so CalcCustomCharge assigns
		/// through it to refresh the text box.
		/// </summary>
		public decimal CustomCharge
		{
			get
			{
				return myCustomCharge;
			}
			set
			{
				myCustomCharge = value;
				txtCharge.Text = myDecimalSetting.FormatCurrency(myCustomCharge);
			}
		}

		public string AccNo
		{
			get
			{
				return myAccNo;
			}
		}

		public string TaxType
		{
			get
			{
				return myTaxType;
			}
		}




		/// <summary>
		/// Field and control setup must follow InitializeComponent, because the lookup builders and
		/// labels below work on controls that it creates.
		/// </summary>
		public FormCashBookImportedGoodsSearch(CashBook cashBook)
		{
			myCurrentDocKey = cashBook.DocKey;
			//record imported DtlTable To know which row to delete for existing record
            DataRow[] drs = cashBook.DataTableImportedGoodsDetail.Select("", "", DataViewRowState.CurrentRows);
			myCurrentSourceInfo = new ArrayList();
			for (int i = 0; i < drs.Length; i++)
			{
                myCurrentSourceInfo.Add(new object[] { drs[i]["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(drs[i]["SourceDtlKey"]), drs[i]["SourceDtlType"].ToString() });
			}

			myCashBookCmd = cashBook.Command;
			myDBSetting = myCashBookCmd.DBSetting;
			this.Icon = Application.Icon;
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myGSTSettingCommand = GSTSettingCommand.Create(myDBSetting);
			myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myFormatInfo = DecimalSetting.GetOrCreate(myDBSetting).GetCurrencyDisplayFormatInfo();

			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder.BuildLookupEdit(
				lookUpEditAccNo.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(
				lookUpEditTaxCode.Properties, myDBSetting);
			// A zero cash book rate keeps the default of 1.
			if (cashBook.CurrencyRate != 0m) myPaymentCurrRate = cashBook.CurrencyRate;
			// The account and tax type shown start from the stored GST settings;
			// simpleButtonOK_Click writes the user's choices back to those same settings.
			myAccNo = myGSTSettingCommand.GetGSTSettingInString(GSTSettingName.CashBookEntry_ImportedGoods_PurchaseAccNo);
			myTaxType = myGSTSettingCommand.GetGSTSettingInString(GSTSettingName.CashBookEntry_ImportedGoods_PurchaseTaxType);
			lookUpEditAccNo.EditValue = myAccNo;
			lookUpEditTaxCode.EditValue = myTaxType;
			lblLocalSubTotal.Text = string.Format("Purchase Amount ({0}):", GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode);
			lblCharge.Text = string.Format("Custom Charges ({0}):", cashBook.CurrencyCode.ToString());
		}

		/// <summary>
		/// Detaches the handlers that the lookup builders attached in the constructor; Dispose
		/// calls it once, guarded by myHasUnlinkLookupEditEventHandlers.
		/// </summary>
		private void UnlinkLookupEdit()
		{
			if (myDBSetting == null)
				return;
			if (lookUpEditAccNo != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder.UnlinkEventHandlers(
					lookUpEditAccNo.Properties);
			}
			if (lookUpEditTaxCode != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(
					lookUpEditTaxCode.Properties);
			}
		}

		/// <summary>
		/// Runs on every activation so both lookup lists are reloaded; a DataAccessException is
		/// shown as a message rather than thrown.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder.Refresh(
					lookUpEditAccNo.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(
					lookUpEditTaxCode.Properties);
			}
			catch (DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Called once from the first Load. It configures user-defined fields, saved layout,
		/// formats, module-dependent columns and tax captions, in that order.
		/// </summary>
		public void Init(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;

			new UDFUtil(myDBSetting).SetupGrid(myGridView, "APInvoice", false);
			CustomizeGridLayout layout = new CustomizeGridLayout(dbSetting, this.Name, myGridView);

			// Positions are taken before SetModuleFeature runs, because hiding a column sets its
			// VisibleIndex to -1 and the original slot would be lost.
			myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
			myCurrencyRateVisibleIndex = gridColumnCurrencyRate.VisibleIndex;
			myLocalTotalVisibleIndex = gridColumnLocalTotal.VisibleIndex;
			myLocalTaxVisibleIndex = gridColumnLocalTax.VisibleIndex;
			myLocalNetTotalVisibleIndex = gridColumnLocalNetTotal.VisibleIndex;
			myLocalPaymentVisibleIndex = gridColumnLocalPaymentAmt.VisibleIndex;
			myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
			myDeptNoVisibleIndex = gridColumnDetailDeptNo.VisibleIndex;
            myToAccountRateVisibleIndex = gridColumnDetailToAccountRate.VisibleIndex;

			// Each AddField pairs a data field name with a display format type before InitControls
			// applies them to the form.
			FormControlUtil util = new FormControlUtil(dbSetting, false);

			util.AddField("Total2", "Currency");
			util.AddField("Tax", "Currency");
			util.AddField("NetTotal", "Currency");
			util.AddField("PaymentAmt", "Currency");
			util.AddField("Outstanding", "Currency");
			util.AddField("LocalTotal2", "Currency");
			util.AddField("LocalTax", "Currency");
			util.AddField("LocalNetTotal", "Currency");
			util.AddField("LocalPaymentAmt", "Currency");
			util.AddField("CurrencyRate", "CurrencyRate");
			util.AddField("ToAccountRate", "CurrencyRate");
			
			util.AddField("DocDate", "Date");
			util.AddField("DueDate", "Date");
			util.AddField("CreatedTimeStamp", "DateTime");
			util.AddField("LastModified", "DateTime");
			util.AddField("Amount", "Currency");
			util.AddField("Tax2", "Currency");
			util.AddField("SubTotal", "Currency");
			util.AddField("LocalSubTotal", "Currency");
			util.AddField("LocalTax2", "Currency");
			util.InitControls(this);

			myGridControl.ForceInitialize();
			SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			// The same method is registered as a listener so columns are shown or hidden again
			// when modules change; Dispose removes this listener.
			myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

			DBRegistry reg = DBRegistry.Create(dbSetting);
			gridColumnTax.Caption = reg.GetString(new RegID.Misc.TaxTypeDisplayName());
			gridColumnLocalTax.Caption = Localizer.GetString(CommonStringId.LocalTax, new object[]{ gridColumnTax.Caption });
			gridColumnDetailTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, new object[]{ gridColumnTax.Caption });

			// Whether tax columns can be shown at all comes from the UseTaxType registry flag;
			// when it is off they are also forced hidden.
			gridColumnTax.OptionsColumn.ShowInCustomizationForm 
				= gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm
				= reg.GetBoolean(new RegID.Misc.UseTaxType());
			if (!gridColumnTax.OptionsColumn.ShowInCustomizationForm)
			{
				gridColumnTax.Visible = false;
			}
			if (!gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm)
			{
				gridColumnLocalTax.Visible = false;
			}
			gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm
				= reg.GetBoolean(new RegID.Misc.UseTaxType());
			if (!gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm)
			{
				gridColumnDetailTaxType.Visible = false;
			}

		}

		/// <summary>
		/// For each module that is off, the column's current position is saved, the column is
		/// hidden with -1 and removed from the customization form. When the module is on, the saved
		/// position is restored, e.g. a currency code column at index 7 returns to index 7.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			if (!controller.MultiCurrency.Enable)
			{
				myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
				myCurrencyRateVisibleIndex = gridColumnCurrencyRate.VisibleIndex;
				myLocalTotalVisibleIndex = gridColumnLocalTotal.VisibleIndex;
				myLocalTaxVisibleIndex = gridColumnLocalTax.VisibleIndex;
				myLocalNetTotalVisibleIndex = gridColumnLocalNetTotal.VisibleIndex;
				myLocalPaymentVisibleIndex = gridColumnLocalPaymentAmt.VisibleIndex;
                myToAccountRateVisibleIndex = gridColumnDetailToAccountRate.VisibleIndex;

				gridColumnCurrencyCode.VisibleIndex = -1;
				gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnCurrencyRate.VisibleIndex = -1;
				gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalTotal.VisibleIndex = -1;
				gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalTax.VisibleIndex = -1;
				gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalNetTotal.VisibleIndex = -1;
				gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalPaymentAmt.VisibleIndex = -1;
				gridColumnLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnDetailToAccountRate.VisibleIndex = -1;
                gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
				gridColumnCurrencyRate.VisibleIndex = myCurrencyRateVisibleIndex;
				gridColumnLocalTotal.VisibleIndex = myLocalTotalVisibleIndex;
				gridColumnLocalTax.VisibleIndex = myLocalTaxVisibleIndex;
				gridColumnLocalNetTotal.VisibleIndex = myLocalNetTotalVisibleIndex;
				gridColumnLocalPaymentAmt.VisibleIndex = myLocalPaymentVisibleIndex;
                gridColumnDetailToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;

				gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
			}
			// Project and department columns follow the same save, hide and restore pattern, each
			// controlled by its own module flag.
			if (!controller.Project.Enable)
			{
				myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
				gridColumnDetailProjNo.VisibleIndex = -1;
				gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				gridColumnDetailProjNo.VisibleIndex = myProjNoVisibleIndex;
				gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = true;
			}
			if (!controller.Department.Enable)
			{
				myDeptNoVisibleIndex = gridColumnDetailDeptNo.VisibleIndex;
				gridColumnDetailDeptNo.VisibleIndex = -1;
				gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;

			}
			else
			{
				gridColumnDetailDeptNo.VisibleIndex = myDeptNoVisibleIndex;
				gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = true;
			}
		}


		/// <summary>
		/// Replaces the grid's data with a fresh result; any failure, including from the query, is
		/// shown as a message to the parent form.
		/// </summary>
		public void FillGrid(SearchCriteria criteria)
		{
			try
			{
				myGridControl.DataSource = LoadData(criteria);
			}
			catch (Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
			}
		}

		/// <summary>
		/// Queries only what the grid shows: each visible, customizable column becomes a select
		/// field. Names that exist on both tables are qualified or aliased to the master alias A or
		/// the detail alias B.
		/// </summary>
		private DataTable LoadData(SearchCriteria criteria)
		{
			bool ContainDueDateField = false;
			bool ContainOutstandingField = false;
			ArrayList fieldList = new ArrayList();
			foreach (GridColumn col in myGridView.Columns)
			{
				// The Select column is excluded here because the designer sets its
				// ShowInCustomizationForm to false; LoadData adds it separately further down.
				if (col.VisibleIndex != -1 && col.OptionsColumn.ShowInCustomizationForm)
				{
					if (col.FieldName == "Description")
					{
						fieldList.Add("A.Description");
					}
					else if (col.FieldName == "Description2")
					{
						fieldList.Add("B.Description AS Description2");
					}
					else if (col.FieldName == "Tax2")
					{
						fieldList.Add("B.Tax AS Tax2");
					}
					else if (col.FieldName == "LocalTax2")
					{
						fieldList.Add("B.LocalTax AS LocalTax2");
					}
					else if(col.FieldName=="YearMonth")
					{
						// SQL Server style 102 formats a date as yyyy.mm.dd, and truncating to
						// nvarchar(7) keeps yyyy.mm for the YearMonth column.
						fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
					}
					else if (col.FieldName == "Tax")
					{
						fieldList.Add("A.Tax");
					}
					else if (col.FieldName == "LocalTax")
					{
						fieldList.Add("A.LocalTax");
					}
					else if (!fieldList.Contains(col.FieldName))
					{
						fieldList.Add(col.FieldName);
					}
					if (col.FieldName == "DueDate")
					{
						ContainDueDateField = true;
					}
					else if (col.FieldName == "Outstanding")
					{
						ContainOutstandingField = true;
					}
				}
			}
			// DueDate and Outstanding are always fetched, even when their columns are hidden.
			if (!ContainDueDateField)
			{
				fieldList.Add("DueDate");
			}
			if (!ContainOutstandingField)
			{
				fieldList.Add("Outstanding");
			}
			
			// These key fields are always requested because the Selected properties and the
			// removal loop below read them.
			fieldList.Add("SourceType");
			fieldList.Add("SourceKey");
			fieldList.Add("A.DocKey");
			fieldList.Add("DtlKey");
			fieldList.Add("SourceDtlKey");
			fieldList.Add("SourceDtlType");
			fieldList.Add("Seq");
			// LocalSubTotal is always requested because ChangeLocalSubTotal and the Selected
			// properties sum or copy it.
			if (!fieldList.Contains("LocalSubTotal"))
				fieldList.Add("LocalSubTotal");
			
			DataTable dataTable = myCashBookCmd.LoadAPInvoiceMasterDetailData((string[])fieldList.ToArray(typeof(string)), "A", "B", myCurrentDocKey, criteria);
			//first remove those record must be imported
			foreach (object[] item in myCurrentSourceInfo)
			{
				if (item.Length > 2)
				{
					string type = item[0].ToString();
					long sourceKey = CYDETOR.Data.Convert.ToInt64(item[1]);
					string sourceType = item[2].ToString();
					// For source type PB the row is located by primary key with the stored source
					// key. Other types match every row with the same SourceDtlKey and
					// SourceDtlType, treating a null type as an empty string.
					if (type == "PB")
					{
						DataRow dr = dataTable.Rows.Find(sourceKey);
						if (dr != null)
						{
							dr.Delete();
						}
					}
					else
					{
                        DataRow[] drs = dataTable.Select(string.Format("SourceDtlKey = {0} And ISNULL(SourceDtlType, '') = '{1}'", CYDETOR.Data.Convert.ToInt64(CYDETOR.Data.Convert.ToInt64(sourceKey)), sourceType));
						foreach (DataRow dr in drs)
						{
							dr.Delete();
						}
					}
				}
			}
			// Committing the deletions removes those rows from the table; otherwise they would
			// stay as Deleted rows, and reading their values in later loops would throw.
			dataTable.AcceptChanges();

			//for later append grid use
			if (dataTable != null && dataTable.Columns["Select"] == null)
			{
				DataColumn column = dataTable.Columns.Add("Select", typeof(bool));
				// DefaultValue applies only to rows added later, so the loop sets false on the
				// rows already loaded.
				column.DefaultValue = false;
				foreach (DataRow dataRow in dataTable.Rows)
				{
					dataRow[column] = false;
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Used when keep-search-result is on: new results are merged into the current table, and
		/// rows that were already ticked stay ticked.
		/// </summary>
		public void AppendGrid(SearchCriteria criteria)
		{
			if (myGridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle
				&& myGridView.RowCount > 0)
			{//To End the grid editing first
				// Ends the pending edit on the focused row so a checkbox change just made is in
				// the DataRow before ticked keys are read.
				myGridView.GetDataRow(myGridView.FocusedRowHandle).EndEdit();
			}
			try
			{
				DataTable dt = LoadData(criteria);//get another table from db
				if (dt != null)
				{
					DataTable dtOri = (DataTable)myGridControl.DataSource;//get current table
					// The new table replaces the old one when there is nothing to merge into or
					// the two tables are keyed on different columns.
					if (dtOri == null || dtOri.Rows.Count == 0 || dtOri.PrimaryKey[0].ColumnName != dt.PrimaryKey[0].ColumnName)
					{
						myGridControl.DataSource = dt;
					}
					else if (dt.Rows.Count > 0)
					{
						// Ticked keys are recorded first because Merge overwrites matching rows
						// with the incoming values, whose Select is false.
						ArrayList markedKey = null;
						DataColumn check = dtOri.Columns["Select"];
						markedKey = new ArrayList();
						foreach (DataRow dr in dtOri.Rows)
						{
							if ((bool)dr[check] == true)
							{
								markedKey.Add(dr[dtOri.PrimaryKey[0]]);
							}
						}
						myGridControl.DataSource = null;
						DataSet set = new DataSet();
						// Merge needs the existing table inside a DataSet; a DataTable can belong
						// to only one DataSet, so it is removed again before being rebound.
						set.Tables.Add(dtOri);
						set.Merge(dt);

						for (int i = 0; i < markedKey.Count; i++)
						{
							// Re-ticks each recorded row, looked up by the same primary key value
							// after the merge.
							dtOri.Rows.Find(markedKey[i])[check] = true;
						}
						set.AcceptChanges();
						set.Tables.Remove(dtOri);

						myGridControl.DataSource = dtOri;
					}
				}
			}
			catch (Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
			}
		}

		/// <summary>
		/// Focus moves to the grid only when the search returned rows.
		/// </summary>
		public void SearchRecord(SearchCriteria criteria)
		{
			if (criteria.KeepSearchResult == true)
			{
				AppendGrid(criteria);
			}
			else
			{
				FillGrid(criteria);
			}
			if (myGridView.RowCount > 0)
				myGridControl.Focus();
		}

		private void FormCashBookImportedGoodsSearch_Load(object sender, EventArgs e)
		{
			// A repeat Load only unbinds and rebinds the grid, which re-raises DataSourceChanged
			// and so recalculates the subtotal.
			if (myInitialized == true)
			{
				DataTable dt = (DataTable)myGridControl.DataSource;
				myGridControl.DataSource = null;
				myGridControl.DataSource = dt;
				return;
			}
			this.ucSearchResult1.Initialize(myGridView, "Select");
			this.Init(myDBSetting);

			myMouseDown = new MouseDownHelper();
			myMouseDown.Init(myGridView);
			this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
			// The settings file name is the form title with any slash removed; FormClosed saves
			// under the same name.
			FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);
			myInitialized = true;
		}

		private void FormCashBookImportedGoodsSearch_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Saves the ticked search fields and the keep-search-result choice so the next Load
			// restores them.
			FormUtils.FormSettings formSettings = new FormUtils.FormSettings(this);
			formSettings.Add(this.checkEditDocNo, "Checked");
			formSettings.Add(this.checkEditCreditorCode, "Checked");
			formSettings.Add(this.checkEditDescription, "Checked");
			formSettings.Add(this.checkEditNote, "Checked");
			formSettings.Add(this.checkEditCompanyName, "Checked");
			formSettings.Add(this.checkEditUDF, "Checked");
			formSettings.Add(this.ucSearchResult1, "KeepSearchResult");
			string fileName = this.Text;
			fileName = fileName.Replace("/", "") + ".setting";
			formSettings.Save(fileName);
		}

		private void searchButton_Click(object sender, EventArgs e)
		{
			// At least one search field must be ticked before a search runs.
			if (this.checkEditDocNo.Checked == false &&
				this.checkEditCreditorCode.Checked == false &&
				this.checkEditDescription.Checked == false &&
				this.checkEditNote.Checked == false &&
				this.checkEditCompanyName.Checked == false &&
				this.checkEditUDF.Checked == false
				)
			{
				CYDETOR.Application.AppMessage.ShowMessage(this, "Please tick a search criteria.");
				return;
			}
			APInvoiceSearchCriteria criteria = new APInvoiceSearchCriteria(myDBSetting);
			if (checkEditDocNo.Checked)
				criteria.DocNo = criteria.SupplierInvoiceNo = textEditKeyword.Text;
			if (checkEditCreditorCode.Checked)
				criteria.CreditorCode = textEditKeyword.Text;
			if (checkEditDescription.Checked)
				criteria.Description = textEditKeyword.Text;
			if (checkEditNote.Checked)
				criteria.Note = textEditKeyword.Text;
			if (checkEditCompanyName.Checked)
				criteria.CompanyName = textEditKeyword.Text;
			if (checkEditUDF.Checked)
				criteria.UDF = textEditKeyword.Text;
			criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			SearchRecord(criteria);
		}

		private void clearButton_Click(object sender, EventArgs e)
		{
			textEditKeyword.Text = "";
			// Restores the default set of ticked search fields and unbinds the grid, which also
			// resets the subtotal through DataSourceChanged.
			checkEditDocNo.Checked = true;
			checkEditCreditorCode.Checked = true;
			checkEditDescription.Checked = true;
			checkEditNote.Checked = false;
			checkEditCompanyName.Checked = true;
			checkEditUDF.Checked = false;
			myGridControl.DataSource = null;
			textEditKeyword.Focus();
			myGridView.SelectRow(0);
			myGridView.FocusedRowHandle = 0;
		}

		private void advancedSearchButton_Click(object sender, EventArgs e)
		{
			// One advanced criteria object is kept for the form's lifetime, so filters from the
			// previous advanced search reappear in the dialog.
			if (myAdvancedSearchCriteria == null)
			{
				myAdvancedSearchCriteria = new APInvoiceAdvancedSearchCriteria();
			}
			myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FilterUI.FormAdvancedSearch formAdvancedSearch = new FilterUI.FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
			{
				if (formAdvancedSearch.ShowDialog(this) == DialogResult.OK)
				{
					// The keep-search-result choice is copied both into and back out of the
					// advanced dialog so the two settings stay in step.
					ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
					SearchRecord(myAdvancedSearchCriteria);
				}
			}
		}

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			
			// The designer sets this button's DialogResult to OK; setting None here is what keeps
			// the form open when nothing is ticked.
			if (SelectedPITable == null)
			{
				CYDETOR.Application.AppMessage.ShowMessage(this, "No A/P invoice record is selected.");
				this.DialogResult = DialogResult.None;
				return;
			}
			// A null lookup value becomes an empty string before it is exposed through AccNo and
			// TaxType and saved as the new default.
			myAccNo = (lookUpEditAccNo.EditValue == null ? "" : lookUpEditAccNo.EditValue.ToString());
			myTaxType = (lookUpEditTaxCode.EditValue == null ? "" : lookUpEditTaxCode.EditValue.ToString());
			myGSTSettingCommand.SetGSTSetting(GSTSettingName.CashBookEntry_ImportedGoods_PurchaseAccNo, myAccNo);
			myGSTSettingCommand.SetGSTSetting(GSTSettingName.CashBookEntry_ImportedGoods_PurchaseTaxType, myTaxType);

		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void myGridView_Layout(object sender, EventArgs e)
		{
			if (myGridControl.DataSource == null)
				return;
			DataTable dt = (DataTable)myGridControl.DataSource;
			foreach (GridColumn gridColumn in myGridView.Columns)
			{
				if (gridColumn.VisibleIndex != -1)
				{
					if (gridColumn.FieldName == "Select")
						continue;
					bool found = false;
					foreach (System.Data.DataColumn dtColumn in dt.Columns)
					{
						if (gridColumn.FieldName == dtColumn.ColumnName)
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						myGridControl.DataSource = null;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Lookup lists are refreshed each time the form gains focus, not only when it is first
		/// shown.
		/// </summary>
		private void FormCashBookImportedGoodsSearch_Activated(object sender, EventArgs e)
		{
			RefreshLookupEdit();
		}

		private void myGridView_DataSourceChanged(object sender, EventArgs e)
		{
			ChangeLocalSubTotal();
		}

		/// <summary>
		/// Fires for each checkbox edit in the Select column, so the subtotal follows every tick
		/// and untick.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			ChangeLocalSubTotal();
		}

		/// <summary>
		/// Starts from zero and adds LocalSubTotal for each ticked row, e.g. ticked rows of 1,000
		/// and 250 give 1,250. The formatted total goes into txtLocalSubTotal, whose change event
		/// recalculates the custom charge.
		/// </summary>
		private void ChangeLocalSubTotal()
		{
			GridViewUtils.UpdateData(this.myGridView);
			myLocalSubTotal = 0m;
			DataTable dt = (DataTable)myGridControl.DataSource;
			if (dt != null)
			{
				DataColumn colCheck = dt.Columns["Select"];
				foreach (DataRow dr in dt.Rows)
				{
					if ((bool)dr[colCheck] == true)
					{
						myLocalSubTotal += CYDETOR.Data.Convert.ToDecimal(dr["LocalSubTotal"]);
					}
				}
			}
			txtLocalSubTotal.EditValue = myDecimalSetting.FormatCurrency(myLocalSubTotal);
		}

		private void txtLocalSubTotal_EditValueChanged(object sender, EventArgs e)
		{
			CalcCustomCharge();
		}

		private void txtPercent_EditValueChanged(object sender, EventArgs e)
		{
			CalcCustomCharge();
		}

		/// <summary>
		/// The charge is the percentage of the local subtotal, converted into the cash book
		/// currency. For example, subtotal 1,000 at 5 percent is 50 in local currency; at rate 4
		/// that gives 12.5. The subtotal is read back from the formatted text of txtLocalSubTotal.
		/// </summary>
		private void CalcCustomCharge()
		{
			decimal localSubTotal = CYDETOR.Data.Convert.ToDecimal(txtLocalSubTotal.EditValue);
			decimal percent = CYDETOR.Data.Convert.ToDecimal(txtPercent.EditValue);
			myCustomCharge = ((localSubTotal * percent) / 100m) / myPaymentCurrRate;
			CustomCharge = myCustomCharge;
		}

		/// <summary>
		/// Parses txtCharge with the currency display format, allowing thousands separators,
		/// surrounding white space, leading or trailing signs and parentheses; returns null when
		/// the text does not parse.
		/// </summary>
		private decimal? GetCustomCharge()
		{
			decimal result;
			if (System.Decimal.TryParse(txtCharge.Text, System.Globalization.NumberStyles.AllowLeadingWhite
				| System.Globalization.NumberStyles.AllowTrailingWhite
				| System.Globalization.NumberStyles.AllowLeadingSign
				| System.Globalization.NumberStyles.AllowTrailingSign
				| System.Globalization.NumberStyles.AllowParentheses
				| System.Globalization.NumberStyles.AllowDecimalPoint
				| System.Globalization.NumberStyles.AllowThousands, myFormatInfo, out result))
			{
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Blank input keeps the previous charge, and valid input replaces it. Invalid input shows
		/// an error, restores the previous value and cancels the focus change; in every path that
		/// does not cancel, the text is reformatted.
		/// </summary>
		private void txtCharge_Validating(object sender, CancelEventArgs e)
		{
			if (txtCharge.Text.Trim() != "")
			{
				decimal? charge = GetCustomCharge();
				if (charge == null)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, "Invalid input type");
					txtCharge.Text = myDecimalSetting.FormatCurrency(myCustomCharge);
					txtCharge.Focus();
					e.Cancel = true;
					return;
				}
				else
				{
					myCustomCharge = charge.Value;
                }
			}
			txtCharge.Text = this.myDecimalSetting.FormatCurrency(myCustomCharge);
		}

		/// <summary>
		/// Check-all and uncheck-all change many rows without individual edit events, so these
		/// handlers recalculate the subtotal themselves.
		/// </summary>
		private void ucSearchResult1_AfterCheckAllEvent(object sender, EventArgs e)
		{
			ChangeLocalSubTotal();
		}

		private void ucSearchResult1_AfterUncheckAllEvent(object sender, EventArgs e)
		{
			ChangeLocalSubTotal();
		}

		private void ucSearchResult1_AfterUncheckAllInSelectionEvent(object sender, EventArgs e)
		{
			ChangeLocalSubTotal();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			// The flag makes the unlink run only once even if Dispose is called more than once.
			if (!myHasUnlinkLookupEditEventHandlers)
			{
				UnlinkLookupEdit();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			// Removes the module listener registered in Init so the module controller stops
			// calling SetModuleFeature on a disposed form.
			if (myModuleDelegate != null && myDBSetting != null)
			{
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				myModuleDelegate = null;
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Set after UnlinkLookupEdit has run in Dispose.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton advancedSearchButton;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
        private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorCode;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.SimpleButton searchButton;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit textEditKeyword;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditTerm;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPurchaseAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailLocalSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefNo2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
        private FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.TextEdit txtLocalSubTotal;
        private DevExpress.XtraEditors.LabelControl lblLocalSubTotal;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxCode;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccNo;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtCharge;
        private DevExpress.XtraEditors.LabelControl lblCharge;
        private DevExpress.XtraEditors.TextEdit txtPercent;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Assigned once in the constructor and used by GetCustomCharge to parse amounts in the
        /// configured currency display format.
        /// </summary>
        private readonly DecimalNumberFormatInfo myFormatInfo;

	    /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashBookImportedGoodsSearch));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
			this.clearButton = new DevExpress.XtraEditors.SimpleButton();
			this.searchButton = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.lookUpEditTaxCode = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditAccNo = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.txtCharge = new DevExpress.XtraEditors.TextEdit();
			this.lblCharge = new DevExpress.XtraEditors.LabelControl();
			this.txtPercent = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.txtLocalSubTotal = new DevExpress.XtraEditors.TextEdit();
			this.lblLocalSubTotal = new DevExpress.XtraEditors.LabelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreditTerm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailPurchaseAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailLocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCharge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPercent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLocalSubTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.simpleButtonCancel);
			this.panelControl1.Controls.Add(this.simpleButtonOK);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// simpleButtonOK
			// 
			resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
			this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButtonOK.Name = "simpleButtonOK";
			this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.advancedSearchButton);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.clearButton);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textEditKeyword);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// advancedSearchButton
			// 
			resources.ApplyResources(this.advancedSearchButton, "advancedSearchButton");
			this.advancedSearchButton.Name = "advancedSearchButton";
			this.advancedSearchButton.Click += new System.EventHandler(this.advancedSearchButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkEditUDF);
			this.groupBox1.Controls.Add(this.checkEditCompanyName);
			this.groupBox1.Controls.Add(this.checkEditDocNo);
			this.groupBox1.Controls.Add(this.checkEditCreditorCode);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditNote);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditUDF
			// 
			resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
			this.checkEditUDF.Name = "checkEditUDF";
			this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
			// 
			// checkEditCompanyName
			// 
			resources.ApplyResources(this.checkEditCompanyName, "checkEditCompanyName");
			this.checkEditCompanyName.Name = "checkEditCompanyName";
			this.checkEditCompanyName.Properties.Caption = resources.GetString("checkEditCompanyName.Properties.Caption");
			// 
			// checkEditDocNo
			// 
			resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
			this.checkEditDocNo.Name = "checkEditDocNo";
			this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
			// 
			// checkEditCreditorCode
			// 
			resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
			this.checkEditCreditorCode.Name = "checkEditCreditorCode";
			this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			// 
			// checkEditNote
			// 
			resources.ApplyResources(this.checkEditNote, "checkEditNote");
			this.checkEditNote.Name = "checkEditNote";
			this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
			// 
			// clearButton
			// 
			resources.ApplyResources(this.clearButton, "clearButton");
			this.clearButton.Name = "clearButton";
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			// 
			// searchButton
			// 
			resources.ApplyResources(this.searchButton, "searchButton");
			this.searchButton.Name = "searchButton";
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textEditKeyword
			// 
			resources.ApplyResources(this.textEditKeyword, "textEditKeyword");
			this.textEditKeyword.Name = "textEditKeyword";
			this.textEditKeyword.Properties.MaxLength = 80;
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.lookUpEditTaxCode);
			this.panelControl3.Controls.Add(this.labelControl5);
			this.panelControl3.Controls.Add(this.lookUpEditAccNo);
			this.panelControl3.Controls.Add(this.labelControl4);
			this.panelControl3.Controls.Add(this.txtCharge);
			this.panelControl3.Controls.Add(this.lblCharge);
			this.panelControl3.Controls.Add(this.txtPercent);
			this.panelControl3.Controls.Add(this.labelControl2);
			this.panelControl3.Controls.Add(this.txtLocalSubTotal);
			this.panelControl3.Controls.Add(this.lblLocalSubTotal);
			resources.ApplyResources(this.panelControl3, "panelControl3");
			this.panelControl3.Name = "panelControl3";
			// 
			// lookUpEditTaxCode
			// 
			resources.ApplyResources(this.lookUpEditTaxCode, "lookUpEditTaxCode");
			this.lookUpEditTaxCode.Name = "lookUpEditTaxCode";
			this.lookUpEditTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxCode.Properties.Buttons")))),
			});
			// 
			// labelControl5
			// 
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Name = "labelControl5";
			// 
			// lookUpEditAccNo
			// 
			resources.ApplyResources(this.lookUpEditAccNo, "lookUpEditAccNo");
			this.lookUpEditAccNo.Name = "lookUpEditAccNo";
			this.lookUpEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccNo.Properties.Buttons")))),
			});
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			// 
			// txtCharge
			// 
			resources.ApplyResources(this.txtCharge, "txtCharge");
			this.txtCharge.Name = "txtCharge";
			this.txtCharge.Validating += new System.ComponentModel.CancelEventHandler(this.txtCharge_Validating);
			// 
			// lblCharge
			// 
			resources.ApplyResources(this.lblCharge, "lblCharge");
			this.lblCharge.Name = "lblCharge";
			// 
			// txtPercent
			// 
			resources.ApplyResources(this.txtPercent, "txtPercent");
			this.txtPercent.Name = "txtPercent";
			this.txtPercent.Properties.Mask.EditMask = resources.GetString("txtPercent.Properties.Mask.EditMask");
			this.txtPercent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtPercent.Properties.Mask.MaskType")));
			this.txtPercent.EditValueChanged += new System.EventHandler(this.txtPercent_EditValueChanged);
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// txtLocalSubTotal
			// 
			resources.ApplyResources(this.txtLocalSubTotal, "txtLocalSubTotal");
			this.txtLocalSubTotal.Name = "txtLocalSubTotal";
			this.txtLocalSubTotal.Properties.ReadOnly = true;
			this.txtLocalSubTotal.EditValueChanged += new System.EventHandler(this.txtLocalSubTotal_EditValueChanged);
			// 
			// lblLocalSubTotal
			// 
			resources.ApplyResources(this.lblLocalSubTotal, "lblLocalSubTotal");
			this.lblLocalSubTotal.Name = "lblLocalSubTotal";
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.myGridControl);
			this.panelControl2.Controls.Add(this.ucSearchResult1);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// myGridControl
			// 
			resources.ApplyResources(this.myGridControl, "myGridControl");
			// 
			// 
			// 
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.MainView = this.myGridView;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBoolean,
            this.repositoryItemCheckEdit1});
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGridView});
			// 
			// myGridView
			// 
			this.myGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect,
            this.gridColumnAgent,
            this.gridColumnCompanyName,
            this.gridColumnCreditor,
            this.gridColumnCreditTerm,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCurrencyCode,
            this.gridColumnCurrencyRate,
            this.gridColumnDate,
            this.gridColumnDescription,
            this.gridColumnDueDate,
            this.gridColumnInvoiceNo,
            this.gridColumnJournalType,
            this.gridColumnLastModified,
            this.gridColumnLastModifiedUserID,
            this.gridColumnLocalNetTotal,
            this.gridColumnLocalPaymentAmt,
            this.gridColumnLocalTax,
            this.gridColumnLocalTotal,
            this.gridColumnNetTotal,
            this.gridColumnOutstanding,
            this.gridColumnPaymentAmt,
            this.gridColumnTax,
            this.gridColumnTotal,
            this.gridColumnYearMonth,
            this.gridColumnSupplierInvoiceNo,
            this.gridColumnDetailPurchaseAccNo,
            this.gridColumnDetailToAccountRate,
            this.gridColumnDetailDescription,
            this.gridColumnDetailProjNo,
            this.gridColumnDetailDeptNo,
            this.gridColumnDetailAmount,
            this.gridColumnDetailTaxType,
            this.gridColumnDetailTax,
            this.gridColumnDetailLocalTax,
            this.gridColumnDetailSubTotal,
            this.gridColumnDetailLocalSubTotal,
            this.gridColumnDetailTaxPermitNo,
            this.gridColumnRefNo2});
			this.myGridView.GridControl = this.myGridControl;
			resources.ApplyResources(this.myGridView, "myGridView");
			this.myGridView.Name = "myGridView";
			this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.myGridView.OptionsView.ShowFooter = true;
			this.myGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDate, DevExpress.Data.ColumnSortOrder.Descending)});
			this.myGridView.DataSourceChanged += new System.EventHandler(this.myGridView_DataSourceChanged);
			// 
			// gridColumnSelect
			// 
			this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumnSelect.FieldName = "Select";
			this.gridColumnSelect.Name = "gridColumnSelect";
			this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumnSelect.OptionsColumn.AllowMove = false;
			this.gridColumnSelect.OptionsColumn.AllowSize = false;
			this.gridColumnSelect.OptionsColumn.FixedWidth = true;
			this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnSelect.OptionsFilter.AllowFilter = false;
			resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
			// 
			// gridColumnAgent
			// 
			resources.ApplyResources(this.gridColumnAgent, "gridColumnAgent");
			this.gridColumnAgent.FieldName = "PurchaseAgent";
			this.gridColumnAgent.Name = "gridColumnAgent";
			this.gridColumnAgent.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCompanyName
			// 
			resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
			this.gridColumnCompanyName.FieldName = "CompanyName";
			this.gridColumnCompanyName.Name = "gridColumnCompanyName";
			this.gridColumnCompanyName.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCreditor
			// 
			resources.ApplyResources(this.gridColumnCreditor, "gridColumnCreditor");
			this.gridColumnCreditor.FieldName = "CreditorCode";
			this.gridColumnCreditor.Name = "gridColumnCreditor";
			this.gridColumnCreditor.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCreditTerm
			// 
			resources.ApplyResources(this.gridColumnCreditTerm, "gridColumnCreditTerm");
			this.gridColumnCreditTerm.FieldName = "DisplayTerm";
			this.gridColumnCreditTerm.Name = "gridColumnCreditTerm";
			this.gridColumnCreditTerm.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCreatedTimeStamp
			// 
			resources.ApplyResources(this.gridColumnCreatedTimeStamp, "gridColumnCreatedTimeStamp");
			this.gridColumnCreatedTimeStamp.FieldName = "CreatedTimeStamp";
			this.gridColumnCreatedTimeStamp.Name = "gridColumnCreatedTimeStamp";
			this.gridColumnCreatedTimeStamp.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCreatedUserID
			// 
			resources.ApplyResources(this.gridColumnCreatedUserID, "gridColumnCreatedUserID");
			this.gridColumnCreatedUserID.FieldName = "CreatedUserID";
			this.gridColumnCreatedUserID.Name = "gridColumnCreatedUserID";
			this.gridColumnCreatedUserID.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCurrencyCode
			// 
			resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
			this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
			this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
			this.gridColumnCurrencyCode.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCurrencyRate
			// 
			resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
			this.gridColumnCurrencyRate.FieldName = "CurrencyRate";
			this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
			this.gridColumnCurrencyRate.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDate
			// 
			resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
			this.gridColumnDate.FieldName = "DocDate";
			this.gridColumnDate.Name = "gridColumnDate";
			this.gridColumnDate.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDescription
			// 
			resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
			this.gridColumnDescription.FieldName = "Description";
			this.gridColumnDescription.Name = "gridColumnDescription";
			this.gridColumnDescription.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDueDate
			// 
			resources.ApplyResources(this.gridColumnDueDate, "gridColumnDueDate");
			this.gridColumnDueDate.FieldName = "DueDate";
			this.gridColumnDueDate.Name = "gridColumnDueDate";
			this.gridColumnDueDate.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnInvoiceNo
			// 
			resources.ApplyResources(this.gridColumnInvoiceNo, "gridColumnInvoiceNo");
			this.gridColumnInvoiceNo.FieldName = "DocNo";
			this.gridColumnInvoiceNo.Name = "gridColumnInvoiceNo";
			this.gridColumnInvoiceNo.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnJournalType
			// 
			resources.ApplyResources(this.gridColumnJournalType, "gridColumnJournalType");
			this.gridColumnJournalType.FieldName = "JournalType";
			this.gridColumnJournalType.Name = "gridColumnJournalType";
			this.gridColumnJournalType.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnLastModified
			// 
			resources.ApplyResources(this.gridColumnLastModified, "gridColumnLastModified");
			this.gridColumnLastModified.FieldName = "LastModified";
			this.gridColumnLastModified.Name = "gridColumnLastModified";
			this.gridColumnLastModified.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnLastModifiedUserID
			// 
			resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
			this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
			this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
			this.gridColumnLastModifiedUserID.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnLocalNetTotal
			// 
			resources.ApplyResources(this.gridColumnLocalNetTotal, "gridColumnLocalNetTotal");
			this.gridColumnLocalNetTotal.FieldName = "LocalNetTotal";
			this.gridColumnLocalNetTotal.Name = "gridColumnLocalNetTotal";
			this.gridColumnLocalNetTotal.OptionsColumn.AllowEdit = false;
			this.gridColumnLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalNetTotal.Summary"))))});
			// 
			// gridColumnLocalPaymentAmt
			// 
			resources.ApplyResources(this.gridColumnLocalPaymentAmt, "gridColumnLocalPaymentAmt");
			this.gridColumnLocalPaymentAmt.FieldName = "LocalPaymentAmt";
			this.gridColumnLocalPaymentAmt.Name = "gridColumnLocalPaymentAmt";
			this.gridColumnLocalPaymentAmt.OptionsColumn.AllowEdit = false;
			this.gridColumnLocalPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalPaymentAmt.Summary"))))});
			// 
			// gridColumnLocalTax
			// 
			resources.ApplyResources(this.gridColumnLocalTax, "gridColumnLocalTax");
			this.gridColumnLocalTax.FieldName = "LocalTax";
			this.gridColumnLocalTax.Name = "gridColumnLocalTax";
			this.gridColumnLocalTax.OptionsColumn.AllowEdit = false;
			this.gridColumnLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTax.Summary"))))});
			// 
			// gridColumnLocalTotal
			// 
			resources.ApplyResources(this.gridColumnLocalTotal, "gridColumnLocalTotal");
			this.gridColumnLocalTotal.FieldName = "LocalTotal2";
			this.gridColumnLocalTotal.Name = "gridColumnLocalTotal";
			this.gridColumnLocalTotal.OptionsColumn.AllowEdit = false;
			this.gridColumnLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTotal.Summary"))))});
			// 
			// gridColumnNetTotal
			// 
			resources.ApplyResources(this.gridColumnNetTotal, "gridColumnNetTotal");
			this.gridColumnNetTotal.FieldName = "NetTotal";
			this.gridColumnNetTotal.Name = "gridColumnNetTotal";
			this.gridColumnNetTotal.OptionsColumn.AllowEdit = false;
			this.gridColumnNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnNetTotal.Summary"))))});
			// 
			// gridColumnOutstanding
			// 
			resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
			this.gridColumnOutstanding.FieldName = "Outstanding";
			this.gridColumnOutstanding.Name = "gridColumnOutstanding";
			this.gridColumnOutstanding.OptionsColumn.AllowEdit = false;
			this.gridColumnOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnOutstanding.Summary"))))});
			// 
			// gridColumnPaymentAmt
			// 
			resources.ApplyResources(this.gridColumnPaymentAmt, "gridColumnPaymentAmt");
			this.gridColumnPaymentAmt.FieldName = "PaymentAmt";
			this.gridColumnPaymentAmt.Name = "gridColumnPaymentAmt";
			this.gridColumnPaymentAmt.OptionsColumn.AllowEdit = false;
			this.gridColumnPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnPaymentAmt.Summary"))))});
			// 
			// gridColumnTax
			// 
			resources.ApplyResources(this.gridColumnTax, "gridColumnTax");
			this.gridColumnTax.FieldName = "Tax";
			this.gridColumnTax.Name = "gridColumnTax";
			this.gridColumnTax.OptionsColumn.AllowEdit = false;
			this.gridColumnTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTax.Summary"))))});
			// 
			// gridColumnTotal
			// 
			resources.ApplyResources(this.gridColumnTotal, "gridColumnTotal");
			this.gridColumnTotal.FieldName = "Total2";
			this.gridColumnTotal.Name = "gridColumnTotal";
			this.gridColumnTotal.OptionsColumn.AllowEdit = false;
			this.gridColumnTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTotal.Summary"))))});
			// 
			// gridColumnYearMonth
			// 
			resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
			this.gridColumnYearMonth.FieldName = "YearMonth";
			this.gridColumnYearMonth.Name = "gridColumnYearMonth";
			this.gridColumnYearMonth.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnSupplierInvoiceNo
			// 
			resources.ApplyResources(this.gridColumnSupplierInvoiceNo, "gridColumnSupplierInvoiceNo");
			this.gridColumnSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
			this.gridColumnSupplierInvoiceNo.Name = "gridColumnSupplierInvoiceNo";
			this.gridColumnSupplierInvoiceNo.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailPurchaseAccNo
			// 
			resources.ApplyResources(this.gridColumnDetailPurchaseAccNo, "gridColumnDetailPurchaseAccNo");
			this.gridColumnDetailPurchaseAccNo.FieldName = "AccNo";
			this.gridColumnDetailPurchaseAccNo.Name = "gridColumnDetailPurchaseAccNo";
			this.gridColumnDetailPurchaseAccNo.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnDetailToAccountRate
            // 
			resources.ApplyResources(this.gridColumnDetailToAccountRate, "gridColumnDetailToAccountRate");
            this.gridColumnDetailToAccountRate.FieldName = "ToAccountRate";
            this.gridColumnDetailToAccountRate.Name = "gridColumnDetailToAccountRate";
			this.gridColumnDetailToAccountRate.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailDescription
			// 
			resources.ApplyResources(this.gridColumnDetailDescription, "gridColumnDetailDescription");
			this.gridColumnDetailDescription.FieldName = "Description2";
			this.gridColumnDetailDescription.Name = "gridColumnDetailDescription";
			this.gridColumnDetailDescription.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailProjNo
			// 
			resources.ApplyResources(this.gridColumnDetailProjNo, "gridColumnDetailProjNo");
			this.gridColumnDetailProjNo.FieldName = "ProjNo";
			this.gridColumnDetailProjNo.Name = "gridColumnDetailProjNo";
			this.gridColumnDetailProjNo.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailDeptNo
			// 
			resources.ApplyResources(this.gridColumnDetailDeptNo, "gridColumnDetailDeptNo");
			this.gridColumnDetailDeptNo.FieldName = "DeptNo";
			this.gridColumnDetailDeptNo.Name = "gridColumnDetailDeptNo";
			this.gridColumnDetailDeptNo.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailAmount
			// 
			resources.ApplyResources(this.gridColumnDetailAmount, "gridColumnDetailAmount");
			this.gridColumnDetailAmount.FieldName = "Amount";
			this.gridColumnDetailAmount.Name = "gridColumnDetailAmount";
			this.gridColumnDetailAmount.OptionsColumn.AllowEdit = false;
			this.gridColumnDetailAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailAmount.Summary"))))});
			// 
			// gridColumnDetailTaxType
			// 
			resources.ApplyResources(this.gridColumnDetailTaxType, "gridColumnDetailTaxType");
			this.gridColumnDetailTaxType.FieldName = "TaxType";
			this.gridColumnDetailTaxType.Name = "gridColumnDetailTaxType";
			this.gridColumnDetailTaxType.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailTax
			// 
			resources.ApplyResources(this.gridColumnDetailTax, "gridColumnDetailTax");
			this.gridColumnDetailTax.FieldName = "Tax2";
			this.gridColumnDetailTax.Name = "gridColumnDetailTax";
			this.gridColumnDetailTax.OptionsColumn.AllowEdit = false;
			this.gridColumnDetailTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailTax.Summary"))))});
			// 
			// gridColumnDetailLocalTax
			// 
			resources.ApplyResources(this.gridColumnDetailLocalTax, "gridColumnDetailLocalTax");
			this.gridColumnDetailLocalTax.FieldName = "LocalTax2";
			this.gridColumnDetailLocalTax.Name = "gridColumnDetailLocalTax";
			this.gridColumnDetailLocalTax.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailSubTotal
			// 
			resources.ApplyResources(this.gridColumnDetailSubTotal, "gridColumnDetailSubTotal");
			this.gridColumnDetailSubTotal.FieldName = "SubTotal";
			this.gridColumnDetailSubTotal.Name = "gridColumnDetailSubTotal";
			this.gridColumnDetailSubTotal.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailLocalSubTotal
			// 
			resources.ApplyResources(this.gridColumnDetailLocalSubTotal, "gridColumnDetailLocalSubTotal");
			this.gridColumnDetailLocalSubTotal.FieldName = "LocalSubTotal";
			this.gridColumnDetailLocalSubTotal.Name = "gridColumnDetailLocalSubTotal";
			this.gridColumnDetailLocalSubTotal.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnDetailTaxPermitNo
			// 
			resources.ApplyResources(this.gridColumnDetailTaxPermitNo, "gridColumnDetailTaxPermitNo");
			this.gridColumnDetailTaxPermitNo.FieldName = "TaxPermitNo";
			this.gridColumnDetailTaxPermitNo.Name = "gridColumnDetailTaxPermitNo";
			this.gridColumnDetailTaxPermitNo.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnRefNo2
			// 
			resources.ApplyResources(this.gridColumnRefNo2, "gridColumnRefNo2");
			this.gridColumnRefNo2.FieldName = "RefNo2";
			this.gridColumnRefNo2.Name = "gridColumnRefNo2";
			this.gridColumnRefNo2.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemBoolean
			// 
			resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
			this.repositoryItemBoolean.Name = "repositoryItemBoolean";
			this.repositoryItemBoolean.ValueChecked = "T";
			this.repositoryItemBoolean.ValueUnchecked = "F";
			// 
			// ucSearchResult1
			// 
			this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			this.ucSearchResult1.AfterCheckAllEvent += new System.EventHandler(this.ucSearchResult1_AfterCheckAllEvent);
			this.ucSearchResult1.AfterUncheckAllEvent += new System.EventHandler(this.ucSearchResult1_AfterUncheckAllEvent);
			this.ucSearchResult1.AfterUncheckAllInSelectionEvent += new System.EventHandler(this.ucSearchResult1_AfterUncheckAllInSelectionEvent);
			// 
			// FormCashBookImportedGoodsSearch
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl3);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.Name = "FormCashBookImportedGoodsSearch";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.FormCashBookImportedGoodsSearch_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCashBookImportedGoodsSearch_FormClosed);
			this.Load += new System.EventHandler(this.FormCashBookImportedGoodsSearch_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCharge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPercent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLocalSubTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
