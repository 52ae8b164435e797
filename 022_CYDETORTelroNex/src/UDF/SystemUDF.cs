/*
 * Describes a field whose column uses a named database type and refers to a lookup table, both
 * chosen by the CustomDataType text. GetColumnInfo compares that text against SystemType member
 * names in turn and fills CustomType, ForeignKeyTable and ForeignKeyColumn from the first match.
 * With no match those three stay unset, while Type is still Custom. ShowLabel is a stored flag
 * that plays no part in building the column.
 */
using System;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class SystemUDF : BaseUDF
	{
		public string CustomDataType
		{
			get { return GetString("CustomDataType"); }
			set { SetString("CustomDataType", value); }
		}

		public bool ShowLabel
		{
			get { return GetBool("ShowLabel"); }
			set { SetBool("ShowLabel", value); }
		}

		
		internal SystemUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.Custom;
			info.Required = Required;
			info.Unique = Unique;

			// The comparison is exact and case-sensitive, so "account" matches no branch.
			if (CustomDataType == SystemType.Account.ToString())
			{
				// Account, Creditor and Debtor all give d_AccNo columns that refer to
				// GLMast.AccNo.
				info.CustomType = "d_AccNo";
				info.ForeignKeyTable = "GLMast";
				info.ForeignKeyColumn = "AccNo";
			}
			else if (CustomDataType == SystemType.AreaCode.ToString())
			{
				info.CustomType = "d_AreaCode";
				info.ForeignKeyTable = "Area";
				info.ForeignKeyColumn = "AreaCode";
			}
			else if (CustomDataType == SystemType.CNType.ToString())
			{
				info.CustomType = "d_CNType";
				info.ForeignKeyTable = "CNType";
				info.ForeignKeyColumn = "CNType";
			}
			else if (CustomDataType == SystemType.Creditor.ToString())
			{
				info.CustomType = "d_AccNo";
				info.ForeignKeyTable = "GLMast";
				info.ForeignKeyColumn = "AccNo";
			}
			else if (CustomDataType == SystemType.CreditorType.ToString())
			{
				info.CustomType = "d_CreditorType";
				info.ForeignKeyTable = "CreditorType";
				info.ForeignKeyColumn = "CreditorType";
			}
			else if (CustomDataType == SystemType.CreditTerm.ToString())
			{
				// The credit-term column refers to Terms.DisplayTerm rather than to a table named
				// after the type.
				info.CustomType = "d_DisplayTerm";
				info.ForeignKeyTable = "Terms";
				info.ForeignKeyColumn = "DisplayTerm";
			}
			else if (CustomDataType == SystemType.Currency.ToString())
			{
				info.CustomType = "d_CurrencyCode";
				info.ForeignKeyTable = "Currency";
				info.ForeignKeyColumn = "CurrencyCode";
			}
			else if (CustomDataType == SystemType.Debtor.ToString())
			{
				info.CustomType = "d_AccNo";
				info.ForeignKeyTable = "GLMast";
				info.ForeignKeyColumn = "AccNo";
			}
			else if (CustomDataType == SystemType.DebtorType.ToString())
			{
				info.CustomType = "d_DebtorType";
				info.ForeignKeyTable = "DebtorType";
				info.ForeignKeyColumn = "DebtorType";
			}
			else if (CustomDataType == SystemType.Department.ToString())
			{
				// Department and Project refer to key columns named DeptNo and ProjNo rather than
				// to columns named after the table.
				info.CustomType = "d_Dept";
				info.ForeignKeyTable = "Dept";
				info.ForeignKeyColumn = "DeptNo";
			}
			else if (CustomDataType == SystemType.DNType.ToString())
			{
				info.CustomType = "d_DNType";
				info.ForeignKeyTable = "DNType";
				info.ForeignKeyColumn = "DNType";
			}
			else if (CustomDataType == SystemType.ItemCode.ToString())
			{
				info.CustomType = "d_ItemCode";
				info.ForeignKeyTable = "Item";
				info.ForeignKeyColumn = "ItemCode";
			}
            else if (CustomDataType == SystemType.ItemGroup.ToString())
            {
                info.CustomType = "d_ItemGroup";
                info.ForeignKeyTable = "ItemGroup";
                info.ForeignKeyColumn = "ItemGroup";
            }
            else if (CustomDataType == SystemType.ItemType.ToString())
			{
				info.CustomType = "d_ItemType";
				info.ForeignKeyTable = "ItemType";
				info.ForeignKeyColumn = "ItemType";
			}
			else if (CustomDataType == SystemType.Location.ToString())
			{
				info.CustomType = "d_Location";
				info.ForeignKeyTable = "Location";
				info.ForeignKeyColumn = "Location";
			}
			else if (CustomDataType == SystemType.PaymentMethod.ToString())
			{
				info.CustomType = "d_PaymentMethod";
				info.ForeignKeyTable = "PaymentMethod";
				info.ForeignKeyColumn = "PaymentMethod";
			}
			else if (CustomDataType == SystemType.PriceCategory.ToString())
			{
				info.CustomType = "d_PriceCategory";
				info.ForeignKeyTable = "PriceCategory";
				info.ForeignKeyColumn = "PriceCategory";
			}
			else if (CustomDataType == SystemType.Project.ToString())
			{
				info.CustomType = "d_Project";
				info.ForeignKeyTable = "Project";
				info.ForeignKeyColumn = "ProjNo";
			}
			else if (CustomDataType == SystemType.PurchaseAgent.ToString())
			{
				// Purchase and sales agents share the d_Agent type but each refers to its own
				// table.
				info.CustomType = "d_Agent";
				info.ForeignKeyTable = "PurchaseAgent";
				info.ForeignKeyColumn = "PurchaseAgent";
			}
			else if (CustomDataType == SystemType.SalesAgent.ToString())
			{
				info.CustomType = "d_Agent";
				info.ForeignKeyTable = "SalesAgent";
				info.ForeignKeyColumn = "SalesAgent";
			}
			else if (CustomDataType == SystemType.ShippingMethod.ToString())
			{
				info.CustomType = "d_ShippingMethod";
				info.ForeignKeyTable = "ShippingMethod";
				info.ForeignKeyColumn = "ShippingMethod";
			}

			// Required and Unique are always copied, while DefaultValue is never set on this
			// column.
			return info;
		}
	}
}
