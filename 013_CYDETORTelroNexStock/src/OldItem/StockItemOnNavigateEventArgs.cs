using System;
using CYDETOR.Data;
using CYDETOR.Controls;

namespace CYDETOR.TelroNex.Stock.OldItem
{
	/// <summary>
	/// Event args for stock item navigation
	/// </summary>
	public class StockItemOnNavigateEventArgs
	{
		private NavigatorButtonType myButtonType;
		private string myCurrentItemCode;
		private string myNextItemCode;
		private DBSetting myDBSetting;

		/// <summary>
		/// Only code in the same assembly can create these args, so handlers receive them and never
		/// build their own. Every value is stored as given, with no null check.
		/// </summary>
		internal StockItemOnNavigateEventArgs(NavigatorButtonType buttonType, string currentItemCode, string nextItemCode, DBSetting dbSetting)
		{
			myButtonType = buttonType;
			myCurrentItemCode = currentItemCode;
			myNextItemCode = nextItemCode;
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Type of NavigatorButton component user clicked.
		/// </summary>
		public NavigatorButtonType ButtonType { get { return myButtonType; } }
		/// <summary>
		/// The ItemCode of the current StockItem.
		/// </summary>
		public string CurrentItemCode { get { return myCurrentItemCode;	} }
		/// <summary>
		/// The ItemCode of StockItem that the navigator will navigate to.
		/// </summary>
		public string NextItemCode 
		{ 
			// This is the only settable member, so a handler can redirect the navigation by
			// assigning a different item code before the navigator moves.
			get { return myNextItemCode; }
			set { myNextItemCode = value; }
		}
		/// <summary>
		/// The DBSetting of current form (logged in database)
		/// </summary>
		public DBSetting DBSetting { get { return myDBSetting; } }
	}
}
