/*
 * Wraps the first row of a gift rule DataTable as a typed document. Each column is exposed as a
 * property that reads or writes that row, and the entity tracks whether it is being viewed, edited
 * or created. The GiftRuleCommand and DBSetting passed in are kept so that Edit can check the
 * fiscal-year transaction date. Edit also asks the command whether this is the newest document for
 * its Name before switching to edit mode.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using	CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GiftRule
{
	public class GiftRuleEntity
	{
		/// <summary>
		/// Every column property reads and writes this row. It starts as the table's first row and
		/// can be replaced through Row.
		/// </summary>
		private DataRow myRow = null;
		private DataTable myGiftTable = null;
		private Action myAction;
		private GiftRuleCommand myGiftCommand = null;
		private DBSetting myDBSetting = null;
		private string myDocNoFormatName;
		public event SetDocNoFormatEventHandler SetDocNoFormatEvent = null;
		
		public string DocNoFormatName
		{
			get { return myDocNoFormatName; }
			set
			{
				// Handlers receive the new value before it is stored, so during the event
				// DocNoFormatName still returns the previous value.
				if (SetDocNoFormatEvent != null)
					SetDocNoFormatEvent(value);
				myDocNoFormatName = value;
			}
		}
		public GiftRuleEntity(DBSetting dbSetting, DataTable table, GiftRuleCommand giftCommand, Action action)
		{
			// The table must hold at least one row, because Rows[0] throws on an empty table.
			myRow = table.Rows[0];                                           
			myGiftTable = table;
			myAction = action;  
			myGiftCommand = giftCommand;
			myDBSetting = dbSetting;
		}
		public DBSetting DBSetting
		{
			get {return myDBSetting;}
		}
		public GiftRuleCommand GiftCommand
		{
			get {return myGiftCommand;}
		}
		public DataTable GiftTable
		{
			get {return myGiftTable;}
		}
		
		public DataRow Row
		{
			get {return myRow;}
			set {myRow = value;}
		}

		public Action Action
		{
			get {return myAction;}
		}

		public long DocKey
		{
			get {return CYDETOR.Data.Convert.ToDBInt64(myRow["DocKey"]);}
		}

		public String DocNo
		{
			get {return myRow["DocNo"].ToString();}
			set {myRow["DocNo"] = value;}
		}

		public DateTime DocDate
		{
			get {return CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"]);}
		}

		public String Name
		{
			get {return myRow["Name"].ToString();}
			set {myRow["Name"] = value;}
		}

		public String Address1
		{
			get {return myRow["Address1"].ToString();}
			set {myRow["Address1"] = value;}
		}

		public String Address2
		{
			get {return myRow["Address2"].ToString();}
			set {myRow["Address2"] = value;}
		}

		public String Address3
		{
			get {return myRow["Address3"].ToString();}
			set {myRow["Address3"] = value;}
		}

		public String Address4
		{
			get {return myRow["Address4"].ToString();}
			set {myRow["Address4"] = value;}
		}

		public String Phone
		{
			get {return myRow["Phone"].ToString();}
			set {myRow["Phone"] = value;}
		}

		public String EmailAddress
		{
			get {return myRow["EmailAddress"].ToString();}
			set {myRow["EmailAddress"] = value;}
		}

		public String GiftDescription
		{
			get {return myRow["GiftDescription"].ToString();}
			set {myRow["GiftDescription"] = value;}
		}

		public String CurrencyCode
		{
			get {return myRow["CurrencyCode"].ToString();}
			set {myRow["CurrencyCode"] = value;}
		}

		public Decimal GiftTotalAmount
		{
			get {return CYDETOR.Data.Convert.ToDecimal(myRow["GiftTotalAmount"]);}
			set {myRow["GiftTotalAmount"] = (decimal)value;}
		}

		public Decimal CurrencyRate
		{
			get {return CYDETOR.Data.Convert.ToDecimal(myRow["CurrencyRate"]);}
			set {myRow["CurrencyRate"] = (decimal)value;}
		}

		/// <summary>
		/// The setter works only because the command's loaders clear ReadOnly on this computed
		/// column.
		/// </summary>
		public Decimal GiftTotalHomeAmount
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["GiftTotalHomeAmount"]); }
			set { myRow["GiftTotalHomeAmount"] = (decimal)value; }
		}

		public Decimal ToTaxCurrencyRate
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToTaxCurrencyRate"]); }
			set { myRow["ToTaxCurrencyRate"] = (decimal)value; }
		}

		public Decimal TaxCurrencyGiftTotalAmount
		{
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyGiftTotalAmount"]); }
			set { myRow["TaxCurrencyGiftTotalAmount"] = (decimal)value; }
		}

		public long JEDocKey
		{
			get { return CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]); }
			set { myRow["JEDocKey"] = value; }
		}

		public DateTime CreatedTimeStamp
		{
			get { return CYDETOR.Data.Convert.ToDateTime(myRow["CreatedTimeStamp"]); }
		}

		public DateTime LastModifiedTime
		{
			// Reads the LastModified column.
			get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified"]); }
		}

		public string CreatedUserID
		{
			get { return myRow["CreatedUserID"].ToString(); }
		}

		public string LastModifiedUserID
		{
			get { return myRow["LastModifiedUserID"].ToString(); }
		}

		public bool IsModified()
		{
			// GetChanges returns null when no row has been added, changed or deleted since changes
			// were last accepted.
			if (myGiftTable.GetChanges() != null) return true;
			return false;
		}
		public void Edit()
		{
			// Only a viewed document can enter edit mode. The date check runs first, then the
			// newest-by-creation check, and the mode changes only if both pass.
			if (myAction == Action.View)
			{
				FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(this.DocDate, "Gift", myDBSetting);

				// A later-created document with the same Name blocks editing.
				if (!myGiftCommand.IsLatestDocumentByCreatedTime(this))
					throw new CYDETOR.Application.AppException(Localization.Localizer.GetString(GiftRuleStringId.OnlyLatestDocAllowedEdit, this.Name));

				myAction = Action.Edit;
			}
			else
				throw new InvalidOperationException(Localization.Localizer.GetString(GiftRuleStringId.UnableEditNewEditModeDoc));
		}
	}
}
