/*
 * Defines the data kinds the migration can move and the small result shapes it exchanges. Each
 * MappingModel names a kind, its group, its local table name and its label. MappingModels holds
 * one shared instance per kind plus an All list in a fixed order. MappingType lists the group
 * strings that Type takes, and the login, user and generic result models complete the file.
 */
using System;
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration.Models
{
    /// <summary>
    /// A mutable description of one migratable kind; Type holds one of the MappingType strings by
    /// value.
    /// </summary>
    public class MappingModel
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string LocalTableName { get; set; }
        public string DisplayText { get; set; }
        /// <summary>Picked for "Migrate All"; every kind is, unless cleared.</summary>
        public bool IsSelect { get; set; } = true;
    }

    /// <summary>
    /// Every field is a single static instance, so setting IsSelect on MappingModels.Loan is seen
    /// through All and by every other holder of that reference for the rest of the process.
    /// </summary>
    public class MappingModels
    {
        #region MasterData

        public static readonly MappingModel CompanyProfile = new MappingModel() { Name = "CompanyProfile", Type = "MasterData", LocalTableName = "PROFILE", DisplayText = "Company Profile" };
        public static readonly MappingModel Department = new MappingModel() { Name = "Department", Type = "MasterData", LocalTableName = "DEPT", DisplayText = "Department" };
        public static readonly MappingModel Race = new MappingModel() { Name = "Race", Type = "MasterData", LocalTableName = "RACE", DisplayText = "RACE" };
        public static readonly MappingModel Bank = new MappingModel() { Name = "Bank", Type = "MasterData", LocalTableName = "BANK", DisplayText = "BANK" };
        public static readonly MappingModel EPF = new MappingModel() { Name = "EPF", Type = "MasterData", LocalTableName = "EPF", DisplayText = "EPF" };
        public static readonly MappingModel Allowance = new MappingModel() { Name = "Allowance", Type = "MasterData", LocalTableName = "ALLOWANCE", DisplayText = "ALLOWANCE" };
        public static readonly MappingModel Deduction = new MappingModel() { Name = "Deduction", Type = "MasterData", LocalTableName = "DEDUCTION", DisplayText = "DEDUCTION" };
        public static readonly MappingModel LeaveType = new MappingModel() { Name = "LeaveType", Type = "MasterData", LocalTableName = "LEAVETYPE", DisplayText = "Leave Type" };
        public static readonly MappingModel LeaveGroup = new MappingModel() { Name = "LeaveGroup", Type = "MasterData", LocalTableName = "LEAVEGROUP", DisplayText = "Leave Group" };

        public static readonly MappingModel Employee = new MappingModel() { Name = "Employee", Type = "MasterData", LocalTableName = "EMPLOYEE", DisplayText = "Employee" };
        #endregion

        #region Transaction
        public static readonly MappingModel PRTrans = new MappingModel() { Name = "PRTrans", Type = "Transaction", LocalTableName = "PRTRANS", DisplayText = "PRTrans" };
        public static readonly MappingModel PreviousPRTrans = new MappingModel() { Name = "PreviousPRTrans", Type = "Transaction", LocalTableName = "PREV_PRTRANS", DisplayText = "Previous PRTrans" };
        /// <summary>
        /// TaxExemptedTrans, like LoanDTL, sets no DisplayText, so its label stays null.
        /// </summary>
        public static readonly MappingModel TaxExemptedTrans = new MappingModel() { Name = "TaxExemptedTrans", Type = "Transaction", LocalTableName = "TAXEXEMPTEDTRANS" };
        public static readonly MappingModel Loan = new MappingModel() { Name = "Loan", Type = "Transaction", LocalTableName = "LOAN", DisplayText = "Loan" };
        public static readonly MappingModel LoanDTL = new MappingModel() { Name = "LoanDTL", Type = "Transaction", LocalTableName = "LOANDTL" };
        public static readonly MappingModel LeaveTrans = new MappingModel() { Name = "LeaveTrans", Type = "Transaction", LocalTableName = "LEAVETRANS", DisplayText = "Leave Transaction" };
        #endregion

        #region Others
        public static readonly MappingModel PCBReceipt = new MappingModel() { Name = "PCBReceipt", Type = "Others", LocalTableName = "PCBRECEIPT", DisplayText = "PCB Receipt" };
        public static readonly MappingModel CP38Receipt = new MappingModel() { Name = "CP38Receipt", Type = "Others", LocalTableName = "CP38RECEIPT", DisplayText = "CP38 Receipt" };
        #endregion

        /// <summary>
        /// Static fields initialize in textual order, so All must stay below the fields it lists or
        /// it would hold nulls. It holds all 18 kinds, but not in declaration order: Employee comes
        /// before LeaveType and LeaveGroup, and the two receipt kinds come before LeaveTrans, Loan
        /// and LoanDTL.
        /// </summary>
        public static readonly List<MappingModel> All = new List<MappingModel>
        {
            CompanyProfile,Department,Race,Bank,EPF,Allowance,Deduction,Employee,LeaveType,LeaveGroup,PRTrans,PreviousPRTrans,TaxExemptedTrans,
            PCBReceipt,CP38Receipt,LeaveTrans,Loan,LoanDTL
        };
    }

    /// <summary>
    /// Group names that match the Type strings set in MappingModels; compare against these rather
    /// than retyping the literals.
    /// </summary>
    public class MappingType
    {
        public const string MasterData = "MasterData";
        public const string Transaction = "Transaction";
        public const string Others = "Others";
    }


    public class LoginResultModel
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
    }

    public class AspNetUserModel
    {
        /// <summary>
        /// Every string starts empty rather than null, so a user that was never filled in reads as
        /// blanks.
        /// </summary>
        public AspNetUserModel()
        {
            Name = "";
            CompanyId = "";
            CompanyName = "";
            CompanyRegistrationNo = "";
            APIKey = "";
        }
        public string Name { get; set; }

        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyRegistrationNo { get; set; }
        public string APIKey { get; set; }
    }


    public class ResultModel
    {
        public bool Success { get; set; }
        /// <summary>
        /// Typed as object, so it may hold text or a structured value depending on what was
        /// deserialized into it; callers must check its runtime type.
        /// </summary>
        public object Message { get; set; }
    }
}
