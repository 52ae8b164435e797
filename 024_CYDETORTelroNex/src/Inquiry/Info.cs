/*
 * Collects account, branch and item details for an inquiry through a factory and a set of lookup
 * hooks. Create returns an InfoSql for SQL servers and calls ThrowServerTypeNotSupportedException
 * for any other server type. GetInfo stores the four inputs and then calls only the hooks whose
 * inputs are non-empty. The base hooks do nothing, so the result fields keep their defaults unless
 * a subclass fills them.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Inquiry
{
	public class Info
	{
		#region Fields

		protected DBSetting myDBSetting;

		// input parameters
		protected string myAccNo;
		protected string myCompanyName;

		protected string myBranchCode;
		protected string myBranchName;

		protected string myItemCode;
		protected string myItemDesc;

		protected string myUom;

		protected decimal myUomRate;

		protected bool myIsDebtorType;

		#endregion

		#region Properties

		public string AccNo
		{
			get { return myAccNo; }
		}

		public string CompanyName
		{
			get { return myCompanyName; }
		}

		public string BranchCode
		{
			get { return myBranchCode; }
		}

		public string BranchName
		{
			get { return myBranchName; }
		}

		public string ItemCode
		{
			get { return myItemCode; }
		}

		public string ItemDesc
		{
			get { return myItemDesc; }
		}

		public decimal UomRate
		{
			get { return myUomRate; }
		}

		public bool IsDebtorType
		{
			get { return myIsDebtorType; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The constructor is protected, so instances come from Create, which also sets the
		/// connection setting.
		/// </summary>
		protected Info()
		{
			myIsDebtorType = false;
		}

        public static Info Create(DBSetting aDBSetting)
		{
			Info info = null;
			if (aDBSetting.ServerType == DBServerType.SQL)
				info = new InfoSql();
			else
				aDBSetting.ThrowServerTypeNotSupportedException();

			info.myDBSetting = aDBSetting;
			return info;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Every argument must be non-null because its Length is read. The creditor lookup runs
		/// only when DebtorType left myIsDebtorType false. The UOM lookup needs both an item code
		/// and a UOM.
		/// </summary>
		public void GetInfo(string itemCode, string uom, string accNo, string branchCode)
		{
			myItemCode = itemCode;
			myUom = uom;
			myAccNo = accNo;
			myBranchCode = branchCode;

			if (accNo.Length != 0)
			{
				DebtorType();
				if (!myIsDebtorType)
					CreditorType();
			}
			if (branchCode.Length != 0)
			{
				QueryBranch();
			}
			if (itemCode.Length != 0)
			{
				QueryItemCode();
			}
			if (itemCode.Length != 0 && uom.Length != 0)
			{
				QueryItemUom();
			}
		}


		/// <summary>
		/// Hook for the account lookup. Setting myIsDebtorType to true here is what stops
		/// CreditorType from being called.
		/// </summary>
		protected virtual void DebtorType()
		{
		}

		protected virtual void CreditorType()
		{
		}

		protected virtual void QueryBranch()
		{
		}

		protected virtual void QueryItemCode()
		{
		}

		protected virtual void QueryItemUom()
		{
		}
		#endregion
	}
}
