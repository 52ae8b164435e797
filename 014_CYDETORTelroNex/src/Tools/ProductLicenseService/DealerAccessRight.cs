#region Using Clause
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ProductLicenseService
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name="DealerAccessRight", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.LicenseService")]
	public enum DealerAccessRight
	{
		[EnumMember()]
		AllowOnlineLicenseRequest = 0,
		[EnumMember()]
		AllowOnlineInquiryProductStatus = 1,
		[EnumMember()]
		AllowAllocateNewProductID = 2,
		[EnumMember()]
		AllowSubmitGSTeVoucherRedemption = 3,
		[EnumMember()]
		AllowInquiryGSTeVoucherRedemption = 4,
		[EnumMember()]
		AllowToInquiryDebtorStatement = 5,
		[EnumMember()]
		AllowEditDealerInformation = 6,
		[EnumMember()]
		AllowInquiryDealerStaffList = 7,
		[EnumMember()]
		AllowEditDealerStaffList = 8,
	}
}
