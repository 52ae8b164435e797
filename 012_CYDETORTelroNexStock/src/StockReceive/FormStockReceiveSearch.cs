/*
 * Runs a modal search dialog for stock receive documents. The keyword box and its four check
 * boxes, or the advanced criteria dialog, build a criteria object that SearchMaster passes to the
 * stock receive command, which refills one shared DataTable bound to the grid. In single-select
 * mode OK returns the focused row's DocKey; in multi-select mode it collects every row whose
 * boolean "Delete" column is true and also builds a quoted, comma-separated DocNo list. A
 * "StockReceiveSearch" script object is called once at the end of construction and again after
 * each successful search. The check-box choices are loaded from a user setting at construction and
 * saved back in Dispose.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.Stock.StockReceive {
	public class FormStockReceiveSearch : DevExpress.XtraEditors.XtraForm {
		private System.ComponentModel.IContainer components;

		private StockReceiveCommand myStockReceiveCmd;
		/// <summary>
		/// The one table reused by every search: the grid stays bound to it, SearchMaster refills
		/// it, DeleteDocKeys removes rows from it, and scripts receive it.
		/// </summary>
		private DataTable mySearchDataTable;
		/// <summary>
		/// Assigned only by btnOK_Click, so it stays null until OK succeeds.
		/// </summary>
		private long[] mySelectedDocKeys;
		/// <summary>
		/// Filled only in multi-select mode; single-select OK leaves it untouched.
		/// </summary>
		private string mySelectedDocNos;
		/// <summary>
		/// Guard that makes Search and SearchMaster return at once if a search is already in
		/// progress.
		/// </summary>
		private bool myInSearch;
		/// <summary>
		/// Created on first advanced search and kept, so later advanced searches reuse the same
		/// criteria object.
		/// </summary>
		private AdvancedStockReceiveCriteria myCriteria;
		private bool myMultiSelect;
		private DBSetting myDBSetting;
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

		#region Windows Form Designer generated code

		public DataTable SearchDataTable { get { return mySearchDataTable; } }

		private DevExpress.XtraEditors.PanelControl panel1;


		private System.Windows.Forms.Label labelKeyWord;
		private DevExpress.XtraEditors.SimpleButton sbtnClear;
		private DevExpress.XtraEditors.SimpleButton sbtnSearch;
		private DevExpress.XtraEditors.TextEdit textEditKeyWord;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
		private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
		private DevExpress.XtraEditors.PanelControl panel3;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.CheckEdit checkEditSRNo;
		private StockReceiveGrid stockReceiveGrid1;

		public FormStockReceiveSearch(StockReceiveCommand stockReceiveCmd, DBSetting dbSetting, string caption, bool multiSelect) {
			InitializeComponent();
			this.AfterInitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			myInSearch = false;
			mySearchDataTable = new DataTable();
			myStockReceiveCmd = stockReceiveCmd;
			myDBSetting = dbSetting;
			myMultiSelect = multiSelect;

			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "StockReceiveSearch");

			// On a first run no setting exists, so the check boxes keep their designer states.
			StockReceiveUICriteria setting =
				(StockReceiveUICriteria)TelroNex.PersistenceUtil.LoadUserSetting("StockReceiveCmd.setting");
			if (setting != null) {
				this.checkEditDescription.Checked = setting.Description;
				this.checkEditSRNo.Checked = setting.DocNo;
				this.checkEditDocDate.Checked = setting.DocDate;
				this.checkEditRefDocNo.Checked = setting.RefDocNo;
			}
			base.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
			stockReceiveGrid1.Initialize(myDBSetting);
			stockReceiveGrid1.GridView.DoubleClick += new EventHandler(gridViewStockReceive_DoubleClick);
			ucSearchResult1.Initialize(stockReceiveGrid1.GridView, "Delete");

			stockReceiveGrid1.DataSource = mySearchDataTable;
			ucSearchResult1.ShowButtons = myMultiSelect;
			// A VisibleIndex of -1 hides the tick column in single-select mode, and the next step
			// keeps the user from restoring it through column customization.
			stockReceiveGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = myMultiSelect ? 0 : -1;
			if (!myMultiSelect) {
				stockReceiveGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;
			}
			this.Text = caption;
			// Runs last so the OnFormInitialize script sees a fully configured form.
			FormInitialize();
		}

		private void FormInitialize() {
			FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		public long[] SelectedDocKeys {
			get { return mySelectedDocKeys; }
		}

		public string SelectedDocNos {
			get { return mySelectedDocNos; }
		}

		/// <summary>
		/// btnOK's DialogResult is OK, so the dialog closes after this handler unless a branch
		/// resets DialogResult to None.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			if (!myMultiSelect) {
				if (stockReceiveGrid1.GridView.FocusedRowHandle >= 0) {
					DataRow sr = stockReceiveGrid1.GridView.GetDataRow
						(stockReceiveGrid1.GridView.FocusedRowHandle);
					mySelectedDocKeys = new long[1];
					mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(sr["DocKey"]);
				} else {
					AppMessage.ShowMessage(this,
						Localizer.GetString(StockReceiveStringId.ShowMessage_StockReceiveNotSelected));
					this.DialogResult = DialogResult.None;
					textEditKeyWord.Focus();
				}
				return;
			}
            // Called before Select so the filter runs against the grid's current values.
            GridViewUtils.UpdateData(stockReceiveGrid1.GridView);
			DataRow[] drs = mySearchDataTable.Select("Delete = True");
			
			if (drs.Length == 0) {
				AppMessage.ShowMessage(this,
					Localizer.GetString(StockReceiveStringId.ShowMessage_StockReceiveNotSelected));
				this.DialogResult = DialogResult.None;
				return;
			}

			int i = 0;
			mySelectedDocKeys = new long[drs.Length];
			// For ticked rows with DocNo SR-1 and SR-2 the loop yields "'SR-1', 'SR-2'"; the
			// separator is added only once the string is non-empty.
			mySelectedDocNos = "";
			foreach (DataRow dr in drs) {
				mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
				if (mySelectedDocNos.Length != 0) {
					mySelectedDocNos += ", ";
				}
				mySelectedDocNos += "'" + dr["DocNo"].ToString() + "'";
			}
		}

		/// <summary>
		/// Rows.Find looks up rows by the table's primary key; keys with no matching row are
		/// skipped, and matching rows are marked deleted.
		/// </summary>
		public void DeleteDocKeys(long[] docKeys) {
			foreach (long key in docKeys) {
				DataRow dr = mySearchDataTable.Rows.Find(key);
				if (dr != null) {
					dr.Delete();
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Unbinds the grid while the command fills the table. The finally block rebinds it,
		/// restores the cursor and clears the guard even when the fill fails.
		/// </summary>
		private void SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL) {
			if (myInSearch)
				return;
			myInSearch = true;
			Cursor saveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
                GridViewUtils.UpdateData(stockReceiveGrid1.GridView);
				stockReceiveGrid1.DataSource = null;
				myStockReceiveCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
			} catch (DataAccessException error) {
				AppMessage.ShowErrorMessage(this, error.Message);
				// This return runs after finally, so after a data access error no tick column is
				// added and OnFormLoadData is not called.
				return;
			} finally {
				stockReceiveGrid1.DataSource = mySearchDataTable;
				Cursor.Current = saveCursor;
				myInSearch = false;
			}

			// Adds the tick column only when the fill did not supply it. Its DefaultValue of false
			// also fills the rows already loaded, so Select("Delete = True") in btnOK_Click finds
			// a value in every row.
			if (myMultiSelect && mySearchDataTable.Columns.IndexOf("Delete") < 0) {
				DataColumn column = new DataColumn();
				column.DataType = typeof(Boolean);
				column.AllowDBNull = true;
				column.Caption = "Delete";
				column.ColumnName = "Delete";
				column.DefaultValue = false;
				mySearchDataTable.Columns.Add(column);
			}

			FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, mySearchDataTable);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		/// <summary>
		/// Copies the same keyword into each checked field, with MatchAll false. For example, with
		/// Description and DocNo checked and "ABC" typed, both fields become "ABC". If nothing is
		/// checked, no field is set.
		/// </summary>
		private void Search(bool allColumns) {
			if (myInSearch)
				return;

			StockReceiveCriteria criteria = new StockReceiveCriteria();
			criteria.MatchAll = false;
			criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			if (checkEditDescription.Checked) criteria.Description = textEditKeyWord.Text;
			if (checkEditSRNo.Checked) criteria.DocNo = textEditKeyWord.Text;
			if (checkEditDocDate.Checked) criteria.DocDate = textEditKeyWord.Text;
			if (checkEditRefDocNo.Checked) criteria.RefDocNo = textEditKeyWord.Text ;

			SearchMaster(criteria, stockReceiveGrid1.BuildSQLColumns(allColumns));
		}

		private void sbtnSearch_Click(object sender, EventArgs e) {
			Search(false);
		}

		private void btnAdvSearch_Click(object sender, EventArgs e) {
			if (myCriteria == null) {
				myCriteria = new AdvancedStockReceiveCriteria(myDBSetting);
			}
			// KeepSearchResult is copied into the criteria before the dialog and back to
			// ucSearchResult1 after it, so both search paths share the setting.
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch formSearch = new FormAdvancedSearch(myCriteria, myDBSetting)) {
				if (formSearch.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					SearchMaster(myCriteria, stockReceiveGrid1.BuildSQLColumns(false));
				}
			}
		}

		/// <summary>
		/// Restores the defaults: the first three fields are checked and RefDocNo is unchecked.
		/// </summary>
		private void sbtnClear_Click(object sender, EventArgs e) {
			textEditKeyWord.Text = String.Empty;
			checkEditDescription.Checked = true;
			checkEditSRNo.Checked = true;
			checkEditDocDate.Checked = true;
			checkEditRefDocNo.Checked = false;
		}

		private void gridViewStockReceive_DoubleClick(object sender, EventArgs e) {
			// Goes through the same OK handler and DialogResult handling as the button.
			btnOK.PerformClick();
		}

		/// <summary>
		/// Same keyword search, but BuildSQLColumns(true) requests all grid columns instead of the
		/// default set.
		/// </summary>
		private void ReloadAllColumns(object sender, System.EventArgs e) {
			Search(true);
		}

		private void FormStockReceiveSearch_Activated(object sender, EventArgs e) {
			// The empty BeginUpdate/EndUpdate pair forces the grid to refresh each time the form
			// is activated.
			stockReceiveGrid1.GridControl.BeginUpdate();
			stockReceiveGrid1.GridControl.EndUpdate();
		}

		private void stockReceiveGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}

		/// <summary>
		/// Gives scripts access to the form's private filter panel, button panel, grid and
		/// DBSetting.
		/// </summary>
		public class FormEventArgs {
			private FormStockReceiveSearch myForm;

			public FormEventArgs(FormStockReceiveSearch form) {
				myForm = form;
			}

			public PanelControl PanelFilter { get { return myForm.panel1; } }
			public PanelControl PanelButton { get { return myForm.panel3; } }
			public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.stockReceiveGrid1.GridControl; } }
			public FormStockReceiveSearch Form { get { return myForm; } }
			public DBSetting DBSetting { get { return myForm.myDBSetting; } }
		}

		public class FormInitializeEventArgs : FormEventArgs {
			public FormInitializeEventArgs(FormStockReceiveSearch form)
				: base(form) { }
		}

		public class FormLoadDataEventArgs : FormEventArgs {
			private DataTable myGridDataTable;

			public FormLoadDataEventArgs(FormStockReceiveSearch form, DataTable gridDataTable)
				: base(form) {
				myGridDataTable = gridDataTable;
			}

			public DataTable GridDataTable { get { return myGridDataTable; } }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The check-box states are saved on every Dispose call, before the components are
			// released.
			TelroNex.PersistenceUtil.SaveUserSetting(new StockReceiveUICriteria() {
				Description = checkEditDescription.Checked,
				DocNo = checkEditSRNo.Checked,
				DocDate = checkEditDocDate.Checked,
				RefDocNo = checkEditRefDocNo.Checked

			}, "StockReceiveCmd.setting");

			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockReceiveSearch));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditSRNo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
			this.labelKeyWord = new System.Windows.Forms.Label();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.stockReceiveGrid1 = new CYDETOR.TelroNex.Stock.StockReceive.StockReceiveGrid();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSRNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.btnAdvSearch);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.sbtnClear);
			this.panel1.Controls.Add(this.sbtnSearch);
			this.panel1.Controls.Add(this.textEditKeyWord);
			this.panel1.Controls.Add(this.labelKeyWord);
			this.panel1.Name = "panel1";
			// 
			// btnAdvSearch
			// 
			resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
			this.btnAdvSearch.Name = "btnAdvSearch";
			this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkEditSRNo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Controls.Add(this.checkEditRefDocNo);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditSRNo
			// 
			resources.ApplyResources(this.checkEditSRNo, "checkEditSRNo");
			this.checkEditSRNo.Name = "checkEditSRNo";
			this.checkEditSRNo.Properties.AccessibleDescription = resources.GetString("checkEditSRNo.Properties.AccessibleDescription");
			this.checkEditSRNo.Properties.AccessibleName = resources.GetString("checkEditSRNo.Properties.AccessibleName");
			this.checkEditSRNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSRNo.Properties.AutoHeight")));
			this.checkEditSRNo.Properties.Caption = resources.GetString("checkEditSRNo.Properties.Caption");
			this.checkEditSRNo.Properties.DisplayValueChecked = resources.GetString("checkEditSRNo.Properties.DisplayValueChecked");
			this.checkEditSRNo.Properties.DisplayValueGrayed = resources.GetString("checkEditSRNo.Properties.DisplayValueGrayed");
			this.checkEditSRNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditSRNo.Properties.DisplayValueUnchecked");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
			this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
			this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
			this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
			this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
			// 
			// checkEditDocDate
			// 
			resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
			this.checkEditDocDate.Name = "checkEditDocDate";
			this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
			this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
			this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
			this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
			this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
			this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
			this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
			// 
			// checkEditRefDocNo
			// 
			resources.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
			this.checkEditRefDocNo.Name = "checkEditRefDocNo";
			this.checkEditRefDocNo.Properties.AccessibleDescription = resources.GetString("checkEditRefDocNo.Properties.AccessibleDescription");
			this.checkEditRefDocNo.Properties.AccessibleName = resources.GetString("checkEditRefDocNo.Properties.AccessibleName");
			this.checkEditRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRefDocNo.Properties.AutoHeight")));
			this.checkEditRefDocNo.Properties.Caption = resources.GetString("checkEditRefDocNo.Properties.Caption");
			this.checkEditRefDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueChecked");
			this.checkEditRefDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditRefDocNo.Properties.DisplayValueGrayed");
			this.checkEditRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueUnchecked");
			// 
			// sbtnClear
			// 
			resources.ApplyResources(this.sbtnClear, "sbtnClear");
			this.sbtnClear.Name = "sbtnClear";
			this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
			// 
			// sbtnSearch
			// 
			resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
			this.sbtnSearch.Name = "sbtnSearch";
			this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
			// 
			// textEditKeyWord
			// 
			resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
			this.textEditKeyWord.Name = "textEditKeyWord";
			this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
			this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
			this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
			this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
			this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
			this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
			this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
			this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
			this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
			this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
			this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
			this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
			this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// labelKeyWord
			// 
			resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
			this.labelKeyWord.Name = "labelKeyWord";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Name = "panel3";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ucSearchResult1
			// 
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// stockReceiveGrid1
			// 
			resources.ApplyResources(this.stockReceiveGrid1, "stockReceiveGrid1");
			this.stockReceiveGrid1.Name = "stockReceiveGrid1";
			this.stockReceiveGrid1.ShowTickColumn = true;
			this.stockReceiveGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockReceiveGrid_DrawGroupPanelEvent);
			this.stockReceiveGrid1.DoubleClick += new System.EventHandler(this.gridViewStockReceive_DoubleClick);
			// 
			// FormStockReceiveSearch
			// 
			this.AcceptButton = this.sbtnSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.stockReceiveGrid1);
			this.Controls.Add(this.ucSearchResult1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "FormStockReceiveSearch";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormStockReceiveSearch_Activated);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditSRNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}

	/// <summary>
	/// Serializable so the four check-box flags can be saved and loaded as the
	/// "StockReceiveCmd.setting" user setting.
	/// </summary>
	[Serializable()]
	public class StockReceiveUICriteria {
		public bool Description;
		public bool DocNo;
		public bool DocDate;
		public bool RefDocNo;
	}
}
