/*
 * Holds the shared state for BOM optional packages: a browse table, the current Action, the
 * DBSetting, the general settings and a stock helper. Create picks the SQL Server subclass and
 * fills in those settings. NewBOMOptional and ViewEditBOMOptional record the action, then call
 * LoadData and wrap the DataSet it returns in a BOMOptionalEntity. The data methods here are
 * virtual and return null or do nothing; the SQL subclass overrides them. Report options are
 * loaded from a per-user setting file on construction and written back by SaveReportOption.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional {
	public class BOMOptionalCommand {
		protected Form myFormOwner;
		protected DataTable myDtblBrowse;
		protected internal DBSetting myDBSetting;
		/// <summary>
		/// Set by NewBOMOptional and ViewEditBOMOptional. SaveData reads it to decide whether to
		/// check for a duplicate code and whether to copy LastUpdate back.
		/// </summary>
		protected internal Action myAction;
		protected internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

		private bool myIsReportBuilder = false;

		private BasicReportOption myReportOption;
		public enum Action {
			New,
			Edit,
			View,
			Delete
		}

		protected delegate void OnDeleteBrowseDelegate(long[] docKeys);
		protected delegate void OnUpdateBrowseDelegate(BOMOptionalEntity entity);
		/// <summary>
		/// Base master query. LoadData appends its WHERE clause to this text, and SaveData uses it
		/// as the save source for the master table.
		/// </summary>
		public const string BOMOPTIONALSQL = "SELECT * FROM BOMOptional";
        public const string DETAILALLSQL = "SELECT d.*, i.Description, i.Desc2 FROM BOMOptionalDtl d LEFT OUTER JOIN Item i ON i.ItemCode=d.SubItemCode";
        public const string LINKDETAILALLSQL = "SELECT l.*, i.Description, i.Desc2 FROM BOMOptionalLink l LEFT OUTER JOIN Item i ON i.ItemCode=l.BOMItemCode";

		protected internal CYDETOR.TelroNex.Stock.StockHelper myHelper;
		internal BOMOptionalCommand() {
			myDtblBrowse = new DataTable();
			myFormOwner = null;

			//Load Report Option
			myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(@"BOMOptionalReportOption.setting");
			// When no saved option is found, a default BasicReportOption is used.
			if (myReportOption == null) {
				myReportOption = new BasicReportOption();
			}
		}

		public static BOMOptionalCommand Create(DBSetting dbSetting) {
			BOMOptionalCommand entity = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				entity = new BOMOptionalCommandSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			entity.myDBSetting = dbSetting;
			entity.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
			entity.myHelper = StockHelper.Create(dbSetting);
			return entity;
		}

		public DataTable DtblBOMOptional {
			get {
				return this.myDtblBrowse;
			}
		}

		public Form FormOwner {
			get { return this.myFormOwner; }
			set { this.myFormOwner = value; }
		}

		public bool IsReportBuilder {
			set {
				this.myIsReportBuilder = value;
			}
		}
		public BasicReportOption ReportOption {
			get { return this.myReportOption; }
		}
		public void SaveReportOption() {
			PersistenceUtil.SaveUserSetting(myReportOption, @"BOMOptionalReportOption.setting");
		}

		public BOMOptionalEntity NewBOMOptional() {
			myAction = Action.New;
			// Key -1 makes LoadData read only the table schemas, which gives empty Master, Detail
			// and LinkDetail tables to start from.
			DataSet dSet = LoadData(-1, String.Empty);
			DataTable dtblMaster = dSet.Tables["Master"];
			InitMasterNewRow(ref dtblMaster);
			return new BOMOptionalEntity(this, dSet);
		}

		public BOMOptionalEntity ViewEditBOMOptional(long docKey, Action action) {
			myAction = action;
			BOMOptionalEntity entity = null;
			DataSet dSet = LoadData(docKey, String.Empty);
			// An unknown key leaves Master empty, and null is returned in place of an entity.
			if (dSet.Tables["Master"].Rows.Count != 0) {
				entity = new BOMOptionalEntity(this, dSet);
			}
			return entity;
		}

		public string ReportBuilderString() {
			if (this.myIsReportBuilder) {
				// The trailing space lets this text sit directly before a column list in a SELECT.
				return "TOP 10 ";
			} else {
				return "";
			}
		}

		public DataTable GetPrintPreviewDoc(long docKey) {
			string sql = String.Format(BOMOPTIONALSQL, "'F' as Tick, t.Name AS TechnicianName,", "");
			return LoadData(docKey,sql).Tables["Master"];
		}

		private void InitMasterNewRow(ref DataTable dtblMaster) {
			DataRow dRow = dtblMaster.NewRow();
			CYDETOR.Data.DBRegistry myReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			// The key comes from an incrementing registry counter rather than from the table, so
			// it is known before the first save.
			dRow["BOMOptionalKey"] = myReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            dRow["BOMOptionalCode"] = string.Empty;
			dRow["IsActive"] = "T";
			// -1 marks an unsaved row. SaveData adds one before writing, so the first stored value
			// is 0.
			dRow["LastUpdate"] = -1;
			dtblMaster.Rows.Add(dRow);
		}
		public virtual void BrowseAll(string sql) {
		}
		public virtual DataSet LoadData(long docKey, string strSQL) {
			return null;
		}
		public virtual void SaveData(BOMOptionalEntity entity) {
		}
		public virtual void DeleteData(long[] docKey) {
		}
		public virtual DataSet BrowseSearchData(SqlCommand cmd, SearchCriteria criteria, string strSQL, string strWhereSQL) {
			return null;
		}
		public virtual DataRow GetItemDtl(object itemCode, object uom) {
			return null;
		}
		public virtual DataTable GetLinkDetailData(DataTable masterTable) {
			return null;
		}
		public virtual DataTable GetDetailData(DataTable masterTable) {
			return null;
		}

		public virtual DataTable GetServiceHistory(long contractKey) {
			return null;
		}
	}

}
