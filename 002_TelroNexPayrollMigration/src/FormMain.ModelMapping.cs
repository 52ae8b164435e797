/*
 * Turns source payroll records, either DataRow objects or selection and grid models, into the
 * objects that the form's migration steps work with, and handles API key login. The Select methods
 * project selection models into anonymous objects, cleaning text fields with GetCheckingString.
 * The To methods read named columns from a row and map old codes to new ids through the form's
 * GetNew helpers. Some To methods also walk child rows through named DataSet relations. Multi-part
 * addresses are joined with single spaces. LoginWithAPIKey checks the key box and contacts the API
 * only when the key differs from the current user's key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CYDETOR.Application;
using TelroNex.Payroll.Migration.Models;
using TelroNex.Payroll.Migration.Application;

namespace TelroNex.Payroll.Migration
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Builds an anonymous object, so callers see only object. The id is copied unchanged, and
		/// Code and Description both pass through GetCheckingString.
		/// </summary>
		private object SelectDepartment(DepartmentSelectionModel bo)
		{
			return new
			{
				DepartmentId = bo.DepartmentId,
				Code = GetCheckingString(bo.Code),
				Description = GetCheckingString(bo.Description)
			};
		}

		/// <summary>
		/// Only AccountNo is cleaned with GetCheckingString. Id and BankId are copied unchanged.
		/// </summary>
		private object SelectCompanyBank(CompanyBank bo)
		{
			return new
			{
				Id = bo.Id,
				BankId = bo.BankId,
				AccountNo = GetCheckingString(bo.AccountNo)
			};
		}

		private object SelectEPF(EPFSelectionModel bo)
		{
			return new
			{
				EPFId = bo.EPFId,
				Code = GetCheckingString(bo.Code),
				Description = GetCheckingString(bo.Description)
			};
		}

		/// <summary>
		/// Unlike Code, Description skips GetCheckingString: a null becomes an empty string, and
		/// any other text is kept exactly as it is. The pay flags and TaxExemptedRule are copied
		/// unchanged.
		/// </summary>
		private object SelectAllowance(AllowanceSelectionModel bo)
		{
			return new
			{
				AllowanceId = bo.AllowanceId,
				Code = GetCheckingString(bo.Code),
				Description = bo.Description ?? "",
				PayEPF = bo.PayEPF,
				PaySOCSO = bo.PaySOCSO,
				PayTax = bo.PayTax,
				TaxExemptedRule = bo.TaxExemptedRule
			};
		}

		/// <summary>
		/// Handles Description the same way SelectAllowance does, but has no TaxExemptedRule
		/// member.
		/// </summary>
		private object SelectDeduction(DeductionSelectionModel bo)
		{
			return new
			{
				DeductionId = bo.DeductionId,
				Code = GetCheckingString(bo.Code),
				Description = bo.Description ?? "",
				PayEPF = bo.PayEPF,
				PaySOCSO = bo.PaySOCSO,
				PayTax = bo.PayTax
			};
		}

		private object SelectLeaveType(LeaveTypeSelectionModel bo)
		{
			return new
			{
				LeaveTypeId = bo.LeaveTypeId,
				Code = GetCheckingString(bo.Code),
				Description = GetCheckingString(bo.Description)
			};
		}

		private object SelectLeaveGroup(LeaveGroupSelectionModel bo)
		{
			// LeaveGroupDTLs is assigned by reference, so the anonymous object and bo share the
			// same detail collection.
			return new
			{
				EmployeeGroupId = bo.EmployeeGroupId,
				Title = GetCheckingString(bo.Title),
				LeaveGroupDTLs = bo.LeaveGroupDTLs
			};
		}

		private object SelectEmployee(EmployeeSelectionModel bo)
		{
			return new
			{
				EmployeeId = bo.EmployeeId,
				Code = GetCheckingString(bo.Code),
				Name = GetCheckingString(bo.Name),
				ICNo = GetCheckingString(bo.ICNo),
				PassportNo = GetCheckingString(bo.PassportNo)
			};
		}

		/// <summary>
		/// Only EmployeeCode is cleaned. StartDate and LoanAmt keep their types and values.
		/// </summary>
		private object SelectLoan(LoanSelectionModel bo)
		{
			return new
			{
				LoanId = bo.LoanId,
				EmployeeCode = GetCheckingString(bo.EmployeeCode),
				StartDate = bo.StartDate,
				LoanAmt = bo.LoanAmt
			};
		}

		/// <summary>
		/// CompanyName and RegistrationNo come from the logged-in user, not from the row. Every
		/// other field is read from a named column, and Field returns null when a column holds
		/// DBNull. Address, TaxAddress, EPFAddress and SOCSOAddress join four columns with spaces,
		/// and string concatenation treats null as empty. For example, ADDRESS1 "1 Jalan" with the
		/// other three null gives "1 Jalan" followed by three spaces. LeaveCutOffDate is read from
		/// the DAYOFSERVICE column.
		/// </summary>
		private CompanyProfileViewModel ToCompanyProfile(DataRow dataRow)
		{
			return new CompanyProfileViewModel
			{
				CompanyName = (myAspNetLoginUser.CompanyName),
				RegistrationNo = (myAspNetLoginUser.CompanyRegistrationNo),
				Address = (DataRowExtensions.Field<string>(dataRow, "ADDRESS1") + " " + DataRowExtensions.Field<string>(dataRow, "ADDRESS2") + " " + DataRowExtensions.Field<string>(dataRow, "ADDRESS3") + " " + DataRowExtensions.Field<string>(dataRow, "ADDRESS4")),
				CountryId = (GetNewCountryId(dataRow)),
				Phone1 = (DataRowExtensions.Field<string>(dataRow, "PHONE1")),
				Phone2 = (DataRowExtensions.Field<string>(dataRow, "PHONE2")),
				Fax1 = (DataRowExtensions.Field<string>(dataRow, "FAX1")),
				ContactPerson = (DataRowExtensions.Field<string>(dataRow, "CONTACTPERSON")),
				ContactIcno = (DataRowExtensions.Field<string>(dataRow, "CONTACTICNO")),
				ContactDepartment = (DataRowExtensions.Field<string>(dataRow, "CONTACTDEPARTMENT")),
				ContactPosition = (DataRowExtensions.Field<string>(dataRow, "CONTACTPOSITION")),
				Remark = (DataRowExtensions.Field<string>(dataRow, "REMARK")),
				NatureOfBusiness = (DataRowExtensions.Field<string>(dataRow, "BIZNATURE")),
				Epfno = (DataRowExtensions.Field<string>(dataRow, "EPFNO")),
				CurrencyCode = (DataRowExtensions.Field<string>(dataRow, "CURRENCYCODE")),
				Socsono = (DataRowExtensions.Field<string>(dataRow, "SOCSONO")),
				TaxNo = (DataRowExtensions.Field<string>(dataRow, "TAXNO")),
				EmployerFileNo = (DataRowExtensions.Field<string>(dataRow, "EMPLOYERFILENO")),
				TaxBranch = (DataRowExtensions.Field<string>(dataRow, "TAXBRANCH")),
				TaxAddress = (DataRowExtensions.Field<string>(dataRow, "TAXADDR1") + " " + DataRowExtensions.Field<string>(dataRow, "TAXADDR2") + " " + DataRowExtensions.Field<string>(dataRow, "TAXADDR3") + " " + DataRowExtensions.Field<string>(dataRow, "TAXADDR4")),
				EPFAddress = (DataRowExtensions.Field<string>(dataRow, "EPFADDR1") + " " + DataRowExtensions.Field<string>(dataRow, "EPFADDR2") + " " + DataRowExtensions.Field<string>(dataRow, "EPFADDR3") + " " + DataRowExtensions.Field<string>(dataRow, "EPFADDR4")),
				SOCSOAddress = (DataRowExtensions.Field<string>(dataRow, "SOCSOADDR1") + " " + DataRowExtensions.Field<string>(dataRow, "SOCSOADDR2") + " " + DataRowExtensions.Field<string>(dataRow, "SOCSOADDR3") + " " + DataRowExtensions.Field<string>(dataRow, "SOCSOADDR4")),
				YearOfServiceFrom = (DataRowExtensions.Field<short?>(dataRow, "YEAROFSERVICEFROM")),
				RoundUpEntitleTo = (DataRowExtensions.Field<decimal?>(dataRow, "ROUNDUPENTITLETO")),
				LeaveCalcMethod = (DataRowExtensions.Field<short?>(dataRow, "LEAVECALCMETHOD")),
				Hrdfrate = (DataRowExtensions.Field<decimal?>(dataRow, "HRDF")),
				LeaveCutOffDate = (DataRowExtensions.Field<short?>(dataRow, "DAYOFSERVICE"))
			};
		}

		/// <summary>
		/// Each flag compares the column's text with "true" while ignoring case. "True" and "TRUE"
		/// give true. DBNull turns into an empty string and gives false, as does any other text
		/// such as "T".
		/// </summary>
		private CompanyContributionSetting ToContributionSetting(DataRow dataRow)
		{
			return new CompanyContributionSetting
			{
				ContributionSettingId = (GetNewContributionSettingId(dataRow)),
				PayEPF = (dataRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower()),
				PaySOCSO = (dataRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower()),
				PayTax = (dataRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower())
			};
		}

		/// <summary>
		/// Unlike ToContributionSetting, a flag here is true only for the exact string "T". "t",
		/// "True" and null all give false. AllowanceId is read from the EXISTINGCODE column.
		/// </summary>
		private ImportAllowanceModel ToImportAllowance(DataRow dataRow)
		{
			return new ImportAllowanceModel
			{
				AllowanceId = (DataRowExtensions.Field<string>(dataRow, "EXISTINGCODE")),
				Code = (DataRowExtensions.Field<string>(dataRow, "CODE")),
				Description = (DataRowExtensions.Field<string>(dataRow, "DESCRIPTION")),
				PayEPF = (DataRowExtensions.Field<string>(dataRow, "EPF") == "T"),
				PaySOCSO = (DataRowExtensions.Field<string>(dataRow, "SOCSO") == "T"),
				PayTax = (DataRowExtensions.Field<string>(dataRow, "TAX") == "T"),
				TaxExemptedRule = (GetNewTaxExemptedRuleId(dataRow))
			};
		}

		/// <summary>
		/// The row must belong to a DataSet that has the "LeaveGroupLeaveGroupDTLRelation"
		/// relation, or GetChildRows throws. A row with no children gives an empty list.
		/// </summary>
		private ImportLeaveGroupModel ToImportLeaveGroup(DataRow dataRow)
		{
			// The group is always marked active. YearFrom, YearTo and DAYSENTITLED are read as
			// non-nullable types, so a DBNull in any of them makes Field throw. BFMaxDays may be
			// null.
			return new ImportLeaveGroupModel
			{
				EmployeeGroup = new EmployeeGroup
				{
					EmployeeGroupId = (DataRowExtensions.Field<string>(dataRow, "EXISTINGCODE")),
					Title = (DataRowExtensions.Field<string>(dataRow, "LEAVEGROUP")),
					IsActive = new bool?(true)
				},
				LeaveGroupDTLs = (dataRow.GetChildRows("LeaveGroupLeaveGroupDTLRelation").Select((DataRow detailRow) => new EmployeeGroupLeaves
				{
					LeaveTypeId = GetNewLeaveTypeId(detailRow),
					YearFrom = new short?(DataRowExtensions.Field<short>(detailRow, "YearFrom")),
					YearTo = new short?(DataRowExtensions.Field<short>(detailRow, "YearTo")),
					EntitledDays = DataRowExtensions.Field<decimal>(detailRow, "DAYSENTITLED"),
					BFMaxDays = DataRowExtensions.Field<decimal?>(detailRow, "BFMaxDays")
				})).ToList<EmployeeGroupLeaves>()
			};
		}

		/// <summary>
		/// Dates pass through GetSqlDateTime, and ids and codes come from the GetNew helpers. Each
		/// text flag is true only for an exact "T". IsForeigner is true only when EMPTYPE equals 1;
		/// a null EMPTYPE compares as false. The home and spouse addresses join four columns with
		/// spaces, the same way as in ToCompanyProfile.
		/// </summary>
		private ImportEmployeeModel ToImportEmployee(DataRow dataRow)
		{
			// Recurring payroll items come from the "EmployeeRecurringPayrollItemRelation" child
			// rows. A DBNull Amount becomes 0, and any other value goes through Convert.ToDecimal.
			// The flags here use the case-insensitive "true" test, unlike the "T" test used on the
			// parent row. Every item is marked IsFixed.
			return new ImportEmployeeModel
			{
				Code = (DataRowExtensions.Field<string>(dataRow, "EMPNO")),
				Name = (DataRowExtensions.Field<string>(dataRow, "NAME")),
				JobTitle = (DataRowExtensions.Field<string>(dataRow, "JOBTITLE")),
				Gender = (DataRowExtensions.Field<string>(dataRow, "SEX")),
				MaritalStatus = (GetNewMaritalStatusCode(dataRow)),
				Icno = (DataRowExtensions.Field<string>(dataRow, "NEWICNO")),
				PassportNo = (DataRowExtensions.Field<string>(dataRow, "PASSPORTNO")),
				ImmigrationNo = (DataRowExtensions.Field<string>(dataRow, "IMMIGRATIONNO")),
				IsDisable = new bool?(DataRowExtensions.Field<string>(dataRow, "EMPLOYEEDISABLED") == "T"),
				Address = (DataRowExtensions.Field<string>(dataRow, "ADDR1") + " " + DataRowExtensions.Field<string>(dataRow, "ADDR2") + " " + DataRowExtensions.Field<string>(dataRow, "ADDR3") + " " + DataRowExtensions.Field<string>(dataRow, "ADDR4")),
				PhoneNo = (DataRowExtensions.Field<string>(dataRow, "PHONENO")),
				MobileNo = (DataRowExtensions.Field<string>(dataRow, "MOBILENO")),
				JoinDate = (GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "JOINDATE"))),
				ConfirmDate = (GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "CONFIRMDATE"))),
				ResignDate = (GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "RESIGNDATE"))),
				PaymentBy = (GetNewPaymentBy(dataRow)),
				Dob = (GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "DOB"))),
				EASerialNo = (DataRowExtensions.Field<string>(dataRow, "EASERIALNO")),
				TaxNo = (DataRowExtensions.Field<string>(dataRow, "TAXNO")),
				TaxBranch = (DataRowExtensions.Field<string>(dataRow, "TAXBRANCH")),
				SOCSONo = (DataRowExtensions.Field<string>(dataRow, "SOCSONO")),
				EPFNo = (DataRowExtensions.Field<string>(dataRow, "EPFNO")),
				NK = (DataRowExtensions.Field<string>(dataRow, "NK")),
				EPFInitial = (DataRowExtensions.Field<string>(dataRow, "INITIAL")),
				SpouseName = (DataRowExtensions.Field<string>(dataRow, "SPOUSENAME")),
				IsSpouseWorking = new bool?(DataRowExtensions.Field<string>(dataRow, "WIFEWORKING") == "T"),
				SpouseAddress = (DataRowExtensions.Field<string>(dataRow, "SPOUSEADDRESS1") + " " + DataRowExtensions.Field<string>(dataRow, "SPOUSEADDRESS2") + " " + DataRowExtensions.Field<string>(dataRow, "SPOUSEADDRESS3") + " " + DataRowExtensions.Field<string>(dataRow, "SPOUSEADDRESS4")),
				SpousePhoneNo = (DataRowExtensions.Field<string>(dataRow, "SPOUSEPHONENO")),
				SpouseTaxNo = (DataRowExtensions.Field<string>(dataRow, "SPOUSETAXNO")),
				SpouseIcno = (DataRowExtensions.Field<string>(dataRow, "SPOUSEICNO")),
				IsSpouseDisable = new bool?(DataRowExtensions.Field<string>(dataRow, "SPOUSEDISABLED") == "T"),
				DeductibleChildNo = (GetNewDeductibleChildNo(dataRow)),
				DeductibleChildReliefPoint = (DataRowExtensions.Field<decimal?>(dataRow, "TAXDEDUCTCHILD")),
				Note = (DataRowExtensions.Field<string>(dataRow, "NOTE")),
				DepartmentId = (GetNewDepartmentId(dataRow)),
				RaceId = (GetNewRaceId(dataRow)),
				CountryId = (GetNewCountryId(dataRow)),
				EmployeeGroupId = (GetNewEmployeeGroupId(dataRow)),
				WagesType = (GetNewWagesType(dataRow)),
				WagesAmt = (DataRowExtensions.Field<decimal?>(dataRow, "BASICSALARY")),
				PayFrequency = (GetNewPayFrequency(dataRow)),
				PayHRDF = new bool?(DataRowExtensions.Field<string>(dataRow, "PAYHRDF") == "T"),
				EPFId = (GetNewEPFId(dataRow)),
				SOCSOId = (GetNewSOCSOId(dataRow)),
				DirectorFee = (DataRowExtensions.Field<decimal?>(dataRow, "DIRECTORFEE")),
				ASNAmt = (DataRowExtensions.Field<decimal?>(dataRow, "ASN")),
				TabungHajiAmt = (DataRowExtensions.Field<decimal?>(dataRow, "TABUNGHAJI")),
				ZakatAmt = (DataRowExtensions.Field<decimal?>(dataRow, "ZAKAT")),
				IsCompanyPartner = new bool?(DataRowExtensions.Field<string>(dataRow, "DIRECTOR") == "T"),
				PayEIS = new bool?(DataRowExtensions.Field<string>(dataRow, "PAYEIS") == "T"),
				TaxStatus = (GetNewTaxStatus(dataRow)),
				IsForeigner = new bool?(DataRowExtensions.Field<short?>(dataRow, "EMPTYPE") == 1),
				SOCSOEmploymentStatus = (DataRowExtensions.Field<string>(dataRow, "SOCSO_EMPSTATUS")),
				IsActive = new bool?(DataRowExtensions.Field<string>(dataRow, "EMPLOYED") == "T"),
				Photo = (DataRowExtensions.Field<byte[]>(dataRow, "Photo")),
				RecurringPayrollItem = (dataRow.GetChildRows("EmployeeRecurringPayrollItemRelation").Select((DataRow dtlRow) => new PayrollItem
				{
					PayrollItemType = (DataRowExtensions.Field<string>(dtlRow, "PayrollItemType")),
					PayrollItemTypeId = (GetNewPayrollItemTypeId(dtlRow)),
					Amount = ((dtlRow["Amount"] == DBNull.Value) ? 0m : Convert.ToDecimal(dtlRow["Amount"])),
					PayEPF = new bool?(dtlRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower()),
					PaySOCSO = new bool?(dtlRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower()),
					PayTax = new bool?(dtlRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower()),
					PayHRDF = new bool?(dtlRow["HRDF"].ToString().ToLower() == bool.TrueString.ToLower()),
					TaxExemptedRule = (GetNewTaxExemptedRuleId(dtlRow)),
					IsFixed = new bool?(true)
				})).ToList<PayrollItem>(),
				EmployeeBankItem = (GetNewEmployeeBankItem(dataRow))
			};
		}

		/// <summary>
		/// HourlyDate is null when SUBTYPE is exactly "FD". Any other subtype, including null,
		/// takes TRANSDATE through GetSqlDateTime. Full days and hours come from GetFullDays,
		/// GetNewFromHr and GetNewToHr.
		/// </summary>
		private NewLeaveRequesViewModel ToLeaveRequest(DataRow dataRow)
		{
			return new NewLeaveRequesViewModel
			{
				EmployeeId = (GetNewEmployeeId(dataRow)),
				LeaveTypeId = (GetNewLeaveTypeId(dataRow)),
				FullDays = (GetFullDays(dataRow)),
				HourlyDate = ((DataRowExtensions.Field<string>(dataRow, "SUBTYPE") == "FD") ? null : GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "TRANSDATE"))),
				FromHr = (GetNewFromHr(dataRow)),
				ToHr = (GetNewToHr(dataRow)),
				Reason = (DataRowExtensions.Field<string>(dataRow, "NOTE"))
			};
		}

		/// <summary>
		/// CFDays becomes 0 when DAYS is null.
		/// </summary>
		private CFLeave ToCFLeave(DataRow dataRow)
		{
			// TRANSDATE is read here for the year and read again inside the Period expression for
			// the month.
			DateTime? dateTime = DataRowExtensions.Field<DateTime?>(dataRow, "TRANSDATE");
			// When TRANSDATE is null, the year falls back to myPayrollYear and the month to 1, so
			// Period becomes ConvertYearMonthToPeriod(myPayrollYear, 1). Otherwise both parts come
			// from TRANSDATE.
			return new CFLeave
			{
				EmployeeId = (GetNewEmployeeId(dataRow)),
				LeaveTypeId = (GetNewLeaveTypeId(dataRow)),
				Period = (AppFunction.ConvertYearMonthToPeriod((dateTime != null) ? dateTime.GetValueOrDefault().Year : myPayrollYear, ((dateTime = DataRowExtensions.Field<DateTime?>(dataRow, "TRANSDATE")) != null) ? dateTime.GetValueOrDefault().Month : 1)),
				CFDays = (DataRowExtensions.Field<decimal?>(dataRow, "DAYS")).GetValueOrDefault()
			};
		}

		/// <summary>
		/// Works on a grid model, not a DataRow, and maps the employee through EmployeeNo. Null
		/// collections stay null. PROptionalDeductions is copied into a new list that holds the
		/// same elements. Each tax exemption is rebuilt with its TaxExemptedRule mapped by
		/// GetNewTaxExemptedRuleId, keeping Amount and EffectiveAmount.
		/// </summary>
		private ImportPRTransViewModel ToImportPRTrans(PRTransGridViewModel prTransGridViewMode)
		{
			return new ImportPRTransViewModel
			{
				EmployeeId = (GetNewEmployeeId(prTransGridViewMode.EmployeeNo)),
				Period = prTransGridViewMode.Period,
				Date = prTransGridViewMode.Date,
				PayrollType = prTransGridViewMode.PayrollType,
				EmployeeEPF = prTransGridViewMode.EmployeeEPF,
				PCBChargeableAmt = prTransGridViewMode.PCBChargeableAmt,
				PCB = prTransGridViewMode.PCB,
				Zakat = prTransGridViewMode.Zakat,
				EmployeePaidZakat = prTransGridViewMode.EmployeePaidZakat,
				IsCalculated = prTransGridViewMode.IsCalculated,
				IsPreviousValue = prTransGridViewMode.IsPreviousValue,
				IsYTDValue = prTransGridViewMode.IsYTDValue,
				PROptionalDeduction = ((prTransGridViewMode.PROptionalDeductions != null) ? prTransGridViewMode.PROptionalDeductions.ToList<PROptionalDeduction>() : null),
				PRTaxExempt = ((prTransGridViewMode.PRTaxExempts != null) ? prTransGridViewMode.PRTaxExempts.Select((PRTaxExempt se) => new PRTaxExempt
				{
					TaxExemptedRule = GetNewTaxExemptedRuleId(se.TaxExemptedRule),
					Amount = se.Amount,
					EffectiveAmount = se.EffectiveAmount
				}).ToList<PRTaxExempt>() : null)
			};
		}

		/// <summary>
		/// Tagged with ReceiptType "PCB". PRPERIOD is read as a non-nullable int, so a DBNull
		/// period makes Field throw. A null RECEIPTDATE goes through GetSqlDateTime, and AMOUNT may
		/// be null.
		/// </summary>
		private ImportReceiptModel ToPCBReceipt(DataRow dataRow)
		{
			return new ImportReceiptModel
			{
				ReceiptType = "PCB",
				Period = (DataRowExtensions.Field<int>(dataRow, "PRPERIOD")),
				ReceiptNo = (DataRowExtensions.Field<string>(dataRow, "RECEIPTNO")),
				ReceiptDate = (GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "RECEIPTDATE"))),
				Amount = (DataRowExtensions.Field<decimal?>(dataRow, "AMOUNT"))
			};
		}

		/// <summary>
		/// Matches ToPCBReceipt in every field except ReceiptType, which is "CP38".
		/// </summary>
		private ImportReceiptModel ToCP38Receipt(DataRow dataRow)
		{
			return new ImportReceiptModel
			{
				ReceiptType = "CP38",
				Period = (DataRowExtensions.Field<int>(dataRow, "PRPERIOD")),
				ReceiptNo = (DataRowExtensions.Field<string>(dataRow, "RECEIPTNO")),
				ReceiptDate = (GetSqlDateTime(DataRowExtensions.Field<DateTime?>(dataRow, "RECEIPTDATE"))),
				Amount = (DataRowExtensions.Field<decimal?>(dataRow, "AMOUNT"))
			};
		}

		/// <summary>
		/// Calls AssignLookupEdit first and then BuildControl.
		/// </summary>
		private void SetupControls()
		{
			AssignLookupEdit();
			BuildControl();
		}

		/// <summary>
		/// Returns true when the key is usable and false when it is empty or the API rejects it. A
		/// warning is shown and focus returns to the key box on either failure.
		/// </summary>
		private async Task<bool> LoginWithAPIKey()
		{
			// The key is trimmed, so a box holding only spaces counts as empty and returns false
			// without any API call.
			string apiKey = this.txtAPIKey.Text.Trim();
			if (apiKey == "")
			{
				AppMessage.ShowWarningMessage("API Key is required for login.");
				this.txtAPIKey.Focus();
				return false;
			}
			bool success = true;
			// The API is called only when the stored key is empty or differs from the entered key
			// ignoring case. When the keys match, the method returns true and leaves the group
			// text unchanged.
			if (this.myAspNetLoginUser.APIKey == "" || apiKey.ToLower() != this.myAspNetLoginUser.APIKey.ToLower())
			{
				// The helper is fetched for the entered key, and its APIKeyLogin result supplies
				// Success, Message and Name.
				LoginResultModel loginResult = await HttpClientHelper.GetOrCreate(apiKey).APIKeyLogin();
				if (!loginResult.Success)
				{
					AppMessage.ShowWarningMessage(loginResult.Message);
					this.txtAPIKey.Focus();
					success = false;
				}
				// A successful login shows the returned Name and Message. A failed one clears both
				// texts, so no previous user stays on display.
				if (success)
				{
					this.SetGroupAspNetUserText(loginResult.Name, loginResult.Message);
				}
				else
				{
					this.SetGroupAspNetUserText("", "");
				}
			}
			return success;
		}
	}
}
