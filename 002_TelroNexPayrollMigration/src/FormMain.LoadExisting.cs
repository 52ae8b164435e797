/*
 * Matches each migrated row against records already on the payroll server and marks it as new or
 * existing before binding it to its grid. The four loaders follow the same pattern. Each fetches
 * the company's records through the shared API client and walks the rows in myDataSet, or the
 * PRTrans view-model list. For each row it writes the matched server id into EXISTINGCODE and
 * derives ADDUPDATE, SELECT, IsEditable and a blank ErrorMessage from that id. Leave transactions,
 * leave groups and payroll transactions look up mapped ids through GetNewEmployeeId and
 * GetNewLeaveTypeId.
 */
using TelroNex.Payroll.Migration.Models;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Microsoft;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

using Convert = System.Convert;
namespace TelroNex.Payroll.Migration
{
   public partial class FormMain : Form
   {
      private async Task LoadLeaveTrans()
      {
         // Both lists are fetched for myPayrollYear, so a server record from another year never
         // matches.
         List<LeaveTransSelectionModel> oLeaveTransSelectionModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetLeaveTransList(myPayrollYear, myAspNetLoginUser.CompanyId);
         List<CFLeaveSelectionModel> oCFLeaveSelectionModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetCFLeaveList(myPayrollYear, myAspNetLoginUser.CompanyId);
         DataTable dtLeaveTrans = myDataSet.Tables[MappingModels.LeaveTrans.Name];
         for (int intCurrValue = 0; intCurrValue < dtLeaveTrans.Rows.Count; intCurrValue++)
         {
            var employeeId = GetNewEmployeeId(dtLeaveTrans.Rows[intCurrValue]);
            var leaveTypeId = GetNewLeaveTypeId(dtLeaveTrans.Rows[intCurrValue]);
            var subType = dtLeaveTrans.Rows[intCurrValue]["SUBTYPE"].ToString();
            // BF rows are matched against carried-forward leave by employee and leave type only.
            // EN rows skip both lookups, so their EXISTINGCODE keeps whatever value it already
            // held.
            if (subType == "BF")
               dtLeaveTrans.Rows[intCurrValue]["EXISTINGCODE"] = oCFLeaveSelectionModels?.Where(w => w.EmployeeId == employeeId && w.LeaveTypeId == leaveTypeId).FirstOrDefault()?.CFLeaveId ?? (object)DBNull.Value;
            else
            {
               if (subType != "EN")
               {
                  var leaveDate = Convert.ToDateTime(dtLeaveTrans.Rows[intCurrValue]["TRANSDATE"]);
                  // Other subtypes need an exact date match as well: a row dated one day off from
                  // the server's LeaveDate is treated as NEW.
                  dtLeaveTrans.Rows[intCurrValue]["EXISTINGCODE"] = oLeaveTransSelectionModels?.Where(w => w.EmployeeId == employeeId && w.LeaveTypeId == leaveTypeId && w.LeaveDate == leaveDate).FirstOrDefault()?.LeaveTransId ?? (object)DBNull.Value;
               }
            }
            // An unmatched lookup stores DBNull, whose ToString is "". So only unmatched rows
            // become NEW, stay selected for import and remain editable.
            dtLeaveTrans.Rows[intCurrValue]["ADDUPDATE"] = dtLeaveTrans.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
            dtLeaveTrans.Rows[intCurrValue]["SELECT"] = dtLeaveTrans.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? true : false;
            dtLeaveTrans.Rows[intCurrValue]["IsEditable"] = dtLeaveTrans.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? true : false;
            dtLeaveTrans.Rows[intCurrValue]["ErrorMessage"] = "";
            // EndEdit commits the column changes on the row before the table is bound to the grid
            // below.
            dtLeaveTrans.Rows[intCurrValue].EndEdit();
         }
         grdLeaveTrans.DataSource = dtLeaveTrans;

      }
      private async Task LoadEmployee()
      {
         var oEmployeeSelectionModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetEmployeeList(myAspNetLoginUser.CompanyId);
         // Server values are passed through the same GetCheckingString as the local columns, so
         // both sides of each comparison are prepared the same way.
         var tuples = oEmployeeSelectionModels?.Select(s => new { Id = s.EmployeeId, Code = GetCheckingString(s.Code), Name = GetCheckingString(s.Name), ICNo = GetCheckingString(s.ICNo), PassportNo = GetCheckingString(s.PassportNo) }).ToList();
         DataTable dtEmployee = myDataSet.Tables[MappingModels.Employee.Name];
         for (int intCurrValue = 0; intCurrValue < dtEmployee.Rows.Count; intCurrValue++)
         {
            var code = GetCheckingString(dtEmployee.Rows[intCurrValue]["EMPNO"].ToString());
            var name = GetCheckingString(dtEmployee.Rows[intCurrValue]["NAME"].ToString());
            var icNo = GetCheckingString(dtEmployee.Rows[intCurrValue]["NEWICNO"].ToString());
            var passportNo = GetCheckingString(dtEmployee.Rows[intCurrValue]["PASSPORTNO"].ToString());

            // A server employee is a candidate if its code or name matches, or its IC or passport
            // number matches. Empty IC or passport values are excluded from matching, but empty
            // names are not.
            var tuple = tuples?.Where(w => w.Code == code || w.Name == name || ((w.ICNo == icNo && w.ICNo != "") || (w.PassportNo == passportNo && w.PassportNo != ""))).ToList();

            if (tuple?.Count == 1)
            {
               // A single candidate is taken whatever field it matched on.
               dtEmployee.Rows[intCurrValue]["EXISTINGCODE"] = tuple[0].Id;
            }
            else if (tuple?.Count > 1)
            {
               // With several candidates, only one whose code matches is used. For example, two
               // server employees sharing a name with the local row but neither sharing its EMPNO
               // leave the row unmatched.
               dtEmployee.Rows[intCurrValue]["EXISTINGCODE"] = tuple.Where(w => w.Code == code).FirstOrDefault()?.Id ?? (object)DBNull.Value;
            }
            // When there are no candidates, EXISTINGCODE is not assigned here, so the status
            // reflects its previous value.
            dtEmployee.Rows[intCurrValue]["ADDUPDATE"] = dtEmployee.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
            dtEmployee.Rows[intCurrValue]["SELECT"] = dtEmployee.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? true : false;
            dtEmployee.Rows[intCurrValue]["IsEditable"] = dtEmployee.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? true : false;
            dtEmployee.Rows[intCurrValue]["ErrorMessage"] = "";
            dtEmployee.Rows[intCurrValue].EndEdit();
         }
         grdEmployee.DataSource = dtEmployee;
         GridView employeeView = gvEmployee;
         ((RepositoryItemLookUpEdit)employeeView.Columns["EXISTINGCODE"].ColumnEdit).DataSource = oEmployeeSelectionModels;
         if (employeeView.OptionsView.ColumnAutoWidth)
         {
            // Auto width is switched off before BestFitColumns, and only when it was on, so the
            // fitting is applied once rather than on every reload.
            employeeView.OptionsView.ColumnAutoWidth = false;
            employeeView.BestFitColumns();
         }
      }
      private async Task LoadLeaveGroup()
      {
         var oLeaveGroupSelectionModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetLeaveGroupList(myAspNetLoginUser.CompanyId);
         var employeeGroupLeaves = oLeaveGroupSelectionModels?.Select(s => new { LeaveGroupId = s.EmployeeGroupId, Code = GetCheckingString(s.Title), LeaveGroupDTLs = s.LeaveGroupDTLs }).ToList();
         DataTable dtLeaveGroup = myDataSet.Tables[MappingModels.LeaveGroup.Name];
         for (int intCurrValue = 0; intCurrValue < dtLeaveGroup.Rows.Count; intCurrValue++)
         {
            var code = GetCheckingString(dtLeaveGroup.Rows[intCurrValue]["LEAVEGROUP"].ToString());
            object leaveGroupId = DBNull.Value;
            var isOkay = true;
            // Leave groups are matched by title alone; the first server group with an equal
            // checked title wins.
            var tuple = employeeGroupLeaves?.Where(w => w.Code == code).FirstOrDefault();

            if (tuple != null)
            {
               leaveGroupId = tuple.LeaveGroupId;
               int itemCnt = 0;
               var childRows = dtLeaveGroup.Rows[intCurrValue].GetChildRows("LeaveGroupLeaveGroupDTLRelation");
               // Detail rows are compared only when the local and server groups have the same
               // number of leave-type entries. Otherwise itemCnt stays 0.
               if (childRows.Length == tuple.LeaveGroupDTLs.Count)
               {
                  foreach (var childRow in childRows)
                  {
                     var leaveTypeId = GetNewLeaveTypeId(childRow);
                     var yearFrom = childRow.Field<short>("YearFrom");
                     var yearTo = childRow.Field<short>("YearTo");
                     var entitledDays = childRow.Field<decimal>("DAYSENTITLED");
                     var bfMaxDays = childRow.Field<decimal?>("BFMaxDays");

                     // Only the leave type decides a match. The first local detail whose leave
                     // type the server group lacks stops the loop early, leaving itemCnt short of
                     // the row count.
                     if (tuple.LeaveGroupDTLs.Where(w => w.LeaveTypeId == leaveTypeId).FirstOrDefault() == null)
                        break;
                     else
                     {
                        itemCnt++;
                     }
                  }
               }
               // For example, 3 local details against 3 server details, all leave types present,
               // gives itemCnt 3, so the group is EXISTED and locked. If one type is missing, or
               // the counts differ, it becomes UPDATE and stays selectable.
               if (itemCnt == childRows.Length)
                  isOkay = false;
            }
            dtLeaveGroup.Rows[intCurrValue]["EXISTINGCODE"] = leaveGroupId;
            // Three outcomes: no matched id gives NEW, a matched group that differs gives UPDATE,
            // and an identical one gives EXISTED.
            dtLeaveGroup.Rows[intCurrValue]["ADDUPDATE"] = dtLeaveGroup.Rows[intCurrValue]["EXISTINGCODE"].ToString() == "" ? "NEW" : isOkay ? "UPDATE" : "EXISTED";
            dtLeaveGroup.Rows[intCurrValue]["SELECT"] = isOkay ? true : false;
            dtLeaveGroup.Rows[intCurrValue]["IsEditable"] = isOkay ? true : false;
            dtLeaveGroup.Rows[intCurrValue]["ErrorMessage"] = "";
            dtLeaveGroup.Rows[intCurrValue].EndEdit();
         }
         ((RepositoryItemLookUpEditBase)gvLeaveGroup.Columns["EXISTINGCODE"].ColumnEdit).DataSource = oLeaveGroupSelectionModels;
         grdLeaveGroup.DataSource = dtLeaveGroup;
      }
      private async Task LoadPRTrans()
      {
         List<PRTransSelectionModel> oPRTransSelectionModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetPRTransList(myAspNetLoginUser.CompanyId);
         string fw;
         foreach (PRTransGridViewModel myPRTransGridViewModel in myPRTransGridViewModels)
         {
            // Payroll transactions are plain view models rather than DataRows, so the status
            // fields are set as properties and no EndEdit is needed.
            myPRTransGridViewModel.EmployeeId = GetNewEmployeeId(myPRTransGridViewModel.EmployeeNo);
            // An employee number that maps to no new id yields "" and skips the lookup. Otherwise
            // the first server transaction with the same Period and EmployeeId supplies the id.
            fw = myPRTransGridViewModel.EmployeeId != "" ? oPRTransSelectionModels?.Where(w => w.Period.Equals(myPRTransGridViewModel.Period) && w.EmployeeId.Equals(myPRTransGridViewModel.EmployeeId)).FirstOrDefault()?.PRTransId ?? "" : "";
            myPRTransGridViewModel.EXISTINGCODE = fw;
            myPRTransGridViewModel.ADDUPDATE = myPRTransGridViewModel.EXISTINGCODE == "" ? "NEW" : "EXISTED";
            myPRTransGridViewModel.SELECT = myPRTransGridViewModel.EXISTINGCODE == "" ? true : false;
            myPRTransGridViewModel.IsEditable = myPRTransGridViewModel.EXISTINGCODE == "" ? true : false;
            myPRTransGridViewModel.ErrorMessage = "";
         }
         // The grid is bound to the same list object that was just updated in place.
         grdPRTrans.DataSource = myPRTransGridViewModels;
      }
   }
}
