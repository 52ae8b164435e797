/*
 * Talks to a remote payroll web API over one shared HttpClient. A static factory hands out a
 * single instance whose client sends the caller's API key and a machine identifier as default
 * headers on every request. Callers are expected to use GetOrCreate, then APIKeyLogin; a
 * successful login sets the static IsConnected flag and pins that instance for later GetOrCreate
 * calls. The Get…List methods pass a CompanyId (and sometimes a year) in the query string, unwrap
 * a ResultModel envelope into typed lists, and return null when the server reports failure. The
 * Import and Edit methods post a body and return the server's ResultModel list, and any
 * non-success HTTP status is raised as an Exception carrying the reason phrase.
 */
using TelroNex.Payroll.Migration.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using TelroNex.Payroll.Migration.Application;
using Newtonsoft.Json.Linq;
using System.Net;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;

namespace TelroNex.Payroll.Migration
{
    /// <summary>
    /// Instances come only from GetOrCreate, since the constructor is private; every request method
    /// is an instance member sharing one HttpClient with a fixed base address and headers.
    /// </summary>
    class HttpClientHelper
    {
        /// <summary>
        /// Static and process-wide. Only APIKeyLogin sets it, and only to true, so after one
        /// successful login it stays true for the life of the process.
        /// </summary>
        internal static bool IsConnected { get; private set; }
        /// <summary>
        /// Read once when the type initializes: the PayrollApiUrl app setting wins, and a missing
        /// setting (null) falls back to LiveServerUrl. Changing it later only affects instances
        /// built afterwards, because the constructor copies it into BaseAddress.
        /// </summary>
        internal static string ServerUrl = System.Configuration.ConfigurationManager.AppSettings["PayrollApiUrl"] ?? LiveServerUrl;
        /// <summary>
        /// Fallback base address used when the app setting is absent; being a const, it is
        /// available to the ServerUrl initializer regardless of declaration order.
        /// </summary>
        internal const string LiveServerUrl = "https://payroll.example/";
        internal const string DemoServerUrl = "http://192.168.3.5/";
        /// <summary>
        /// The one cached instance handed out by GetOrCreate; it is replaced on each GetOrCreate
        /// call while IsConnected is false.
        /// </summary>
        private static HttpClientHelper myHttpClientHelper;
        /// <summary>
        /// Created once per instance in the constructor and reused for every request, so its
        /// default headers and timeout apply to all calls made through this instance.
        /// </summary>
        private HttpClient myHttpClient;

        /// <summary>
        /// Once a login has succeeded, returns the cached instance and ignores the APIKey passed
        /// in; before that, each call builds a fresh instance with the given key. For example,
        /// calling with key A, logging in successfully, then calling with key B still returns the
        /// instance that sends key A.
        /// </summary>
        internal static HttpClientHelper GetOrCreate(string APIKey)
        {
            // The !IsConnected test lets a caller retry with a different key after a failed login
            // instead of being stuck with the first instance.
            if (myHttpClientHelper == null || !IsConnected)
            {
                myHttpClientHelper = new HttpClientHelper(APIKey);
            }
            return myHttpClientHelper;
        }

        /// <summary>
        /// Private so GetOrCreate is the only way in. The three-minute timeout covers every
        /// request; a call that runs longer is cancelled by HttpClient and surfaces as an exception
        /// in the awaiting method.
        /// </summary>
        private HttpClientHelper(string APIKey)
        {
            // Request paths below start with "/", which resolves against the host root of this
            // base address, so any path segment after the host in ServerUrl is not kept in the
            // final request URL.
            myHttpClient = new HttpClient
            {
                BaseAddress = new Uri(ServerUrl),
                Timeout = new TimeSpan(0, 3, 0)  //limit 3mins
            };
            // The key travels only as this default header; nothing else in this class passes it to
            // the server.
            myHttpClient.DefaultRequestHeaders.Add("TokenId", APIKey);
            // Computed once per instance, so every rebuild in GetOrCreate queries the disks again.
            myHttpClient.DefaultRequestHeaders.Add("MachineName", GetHDDSerialNo());
            // Both ServicePointManager settings are process-wide and affect later connections in
            // the whole process, not only this client; SecurityProtocol is replaced outright,
            // leaving TLS 1.2 as the only allowed protocol.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Does not throw on an HTTP error status; it folds that into a LoginResultModel with
        /// Success false and the reason phrase as Message. Only a body whose Success is true marks
        /// the helper connected.
        /// </summary>
        internal async Task<LoginResultModel> APIKeyLogin()
        {
            var result = new LoginResultModel();
            // The relative path is combined with the constructor's BaseAddress, and the TokenId
            // and MachineName headers go along as defaults.
            var response = await myHttpClient.PostAsync("/API/TokenLogin", AppFunction.GetHttpContent(null));
            if (response.IsSuccessStatusCode)
            {
                // PostAsync buffers the whole response body by default before its await completes,
                // so reading it with .Result here does not wait on the network.
                var responseContent = response.Content.ReadAsStringAsync().Result;
                // Parsed dynamically rather than into a typed model, so Success, Message and Name
                // are looked up by name at run time and converted when assigned to the
                // LoginResultModel properties.
                dynamic dynamicData = JsonConvert.DeserializeObject(responseContent);
                result = new LoginResultModel()
                {
                    Success = dynamicData.Success,
                    Message = dynamicData.Message,
                    Name = dynamicData.Name
                };

                // A 2xx reply whose body says Success false leaves IsConnected unchanged, so
                // GetOrCreate keeps building new instances.
                if (result.Success)
                {
                    IsConnected = true;
                }
            }
            else
            {
                // Name keeps its default here, as a failed HTTP call gives no body fields to copy.
                result = new LoginResultModel()
                {
                    Success = false,
                    Message = response.ReasonPhrase
                };
            }

            return result;
        }

        /// <summary>
        /// Unlike the per-company list methods, this one sends no CompanyId and reads the body
        /// straight into the list with no ResultModel envelope, so there is no Success flag to
        /// check.
        /// </summary>
        internal async Task<List<UserCompanyModel>> GetUserCompanyList()
        {
            // Posts null content, whereas APIKeyLogin posts the result of
            // AppFunction.GetHttpContent(null).
            var response = await myHttpClient.PostAsync("/API/UserCompanyList", null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                // A body of JSON null or an empty body makes Json.NET return null, so the caller
                // can receive null instead of a list.
                var data = JsonConvert.DeserializeObject<List<UserCompanyModel>>(responseContent);
                return data;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Sets the pattern shared by every per-company list method below. An HTTP error throws
        /// Exception(reason phrase); a 2xx reply is read as a ResultModel whose Success flag
        /// decides between returning null and converting Message to a list. Callers must therefore
        /// tell null (server declined) apart from an empty list (no rows).
        /// </summary>
        internal async Task<List<CompanyBank>> GetCompanyBankList(string CompanyId)
        {
            // CompanyId is appended as given, so it must already be valid inside a query string;
            // no content body is sent.
            var response = await myHttpClient.PostAsync("/API/CompanyBankList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    // The cast throws InvalidCastException when Message holds anything other than
                    // a JArray, for example a JValue carrying text.
                    var list = ((JArray)data.Message).ToObject<List<CompanyBank>>();
                    return list;
                }
                else
                {
                    // Null here means the server answered but declined the request; it is not the
                    // same as an empty list.
                    return null;
                }
            }
            else
            {
                // The thrown Exception carries only the reason phrase; the status code and
                // response body are not included.
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same request and unwrap rules as GetCompanyBankList, against the DepartmentList
        /// endpoint.
        /// </summary>
        internal async Task<List<DepartmentSelectionModel>> GetDepartmentList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/DepartmentList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<DepartmentSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, but rows are read as BankSelectionModel, a different
        /// type from the CompanyBank rows returned there.
        /// </summary>
        internal async Task<List<BankSelectionModel>> GetBankList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/BankList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<BankSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, against the EPFList endpoint.
        /// </summary>
        internal async Task<List<EPFSelectionModel>> GetEPFList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/EPFList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<EPFSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, against the AllowanceList endpoint.
        /// </summary>
        internal async Task<List<AllowanceSelectionModel>> GetAllowanceList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/AllowanceList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<AllowanceSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, against the DeductionList endpoint.
        /// </summary>
        internal async Task<List<DeductionSelectionModel>> GetDeductionList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/DeductionList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<DeductionSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// The endpoint is VOLAList but rows are read as BIKSelectionModel, so the JSON field names
        /// it returns must match that model for the properties to fill.
        /// </summary>
        internal async Task<List<BIKSelectionModel>> GetVOLAList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/VOLAList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<BIKSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, against the EmployeeList endpoint.
        /// </summary>
        internal async Task<List<EmployeeSelectionModel>> GetEmployeeList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/EmployeeList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<EmployeeSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, against the LeaveTypeList endpoint.
        /// </summary>
        internal async Task<List<LeaveTypeSelectionModel>> GetLeaveTypeList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/LeaveTypeList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<LeaveTypeSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Calls the EmployeeGroupList endpoint rather than one named for leave groups, and maps
        /// its rows to LeaveGroupSelectionModel.
        /// </summary>
        internal async Task<List<LeaveGroupSelectionModel>> GetLeaveGroupList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/EmployeeGroupList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<LeaveGroupSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Places both the payroll year and CompanyId in the query string through interpolation;
        /// the null-versus-throw rules are the same as in GetCompanyBankList.
        /// </summary>
        internal async Task<List<LeaveTransSelectionModel>> GetLeaveTransList(int PayrollYear, string CompanyId)
        {
            var response = await myHttpClient.PostAsync($"/API/LeaveTransList?Year={PayrollYear}&&CompanyId={CompanyId}", null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<LeaveTransSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same query shape as GetLeaveTransList, against the CFLeaveList endpoint, with rows read
        /// as CFLeaveSelectionModel.
        /// </summary>
        internal async Task<List<CFLeaveSelectionModel>> GetCFLeaveList(int PayrollYear, string CompanyId)
        {
            var response = await myHttpClient.PostAsync($"/API/CFLeaveList?Year={PayrollYear}&&CompanyId={CompanyId}", null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<CFLeaveSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same pattern as GetCompanyBankList, against the LoanList endpoint.
        /// </summary>
        internal async Task<List<LoanSelectionModel>> GetLoanList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/LoanList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<LoanSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Calls the YTDPRTransList endpoint and returns the same row type as
        /// GetPreviousPRTransList, so one piece of code can handle both results.
        /// </summary>
        internal async Task<List<PRTransSelectionModel>> GetPRTransList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/YTDPRTransList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<PRTransSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same row type and rules as GetPRTransList, but read from the PreviousPRTransList
        /// endpoint.
        /// </summary>
        internal async Task<List<PRTransSelectionModel>> GetPreviousPRTransList(string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/PreviousPRTransList?CompanyId=" + CompanyId, null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<PRTransSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Interpolates three query values as given (Year, ReceiptType and CompanyId), so
        /// ReceiptType, like CompanyId, must already be valid in a query string.
        /// </summary>
        internal async Task<List<ReceiptSelectionModel>> GetReceiptList(int Year, string ReceiptType, string CompanyId)
        {
            var response = await myHttpClient.PostAsync($"/API/ReceiptList?Year={Year}&&ReceiptType={ReceiptType}&&CompanyId={CompanyId}", null);
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var data = JsonConvert.DeserializeObject<ResultModel>(responseContent);
                if (data.Success)
                {
                    var list = ((JArray)data.Message).ToObject<List<ReceiptSelectionModel>>();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Posts a single CompanyDetailViewModel, yet reads the reply as a list of ResultModel like
        /// the Import methods; its entries are returned without checking their Success flags.
        /// </summary>
        internal async Task<List<ResultModel>> EditCompanyDetail(CompanyDetailViewModel data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/EditCompanyDetail?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Sets the pattern of every Import method: AppFunction.GetHttpContent turns the list into
        /// request content, and the reply is deserialized straight into List&lt;ResultModel&gt; and
        /// returned unchecked. Per-entry failures must be read by the caller, and only a non-2xx
        /// status throws.
        /// </summary>
        internal async Task<List<ResultModel>> ImportDepartment(List<ImportDepartmentModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportDepartment?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, posting EPF rows to the ImportEPF endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportEPF(List<ImportEPFModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportEPF?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, posting to the ImportAllowance endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportAllowance(List<ImportAllowanceModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportAllowance?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, posting to the ImportDeduction endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportDeduction(List<ImportDeductionModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportDeduction?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, posting employee rows to the ImportEmployee endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportEmployee(List<ImportEmployeeModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportEmployee?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Same as ImportDepartment, posting to the ImportLeaveType endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportLeaveType(List<ImportLeaveTypeModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportLeaveType?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Same as ImportDepartment, posting to the ImportLeaveGroup endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportLeaveGroup(List<ImportLeaveGroupModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportLeaveGroup?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, but its items are NewLeaveRequesViewModel rather than an
        /// Import…Model type.
        /// </summary>
        internal async Task<List<ResultModel>> ImportLeaveTrans(List<NewLeaveRequesViewModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportLeaveTrans?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Same as ImportDepartment, but it posts CFLeave items directly rather than an
        /// Import…Model type.
        /// </summary>
        internal async Task<List<ResultModel>> ImportCFLeave(List<CFLeave> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportCFLeave?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Same as ImportDepartment, posting to the ImportLoan endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportLoan(List<ImportLoanModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportLoan?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, posting ImportPRTransViewModel rows to the ImportPRTrans
        /// endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportPRTrans(List<ImportPRTransViewModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportPRTrans?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as ImportDepartment, posting to the ImportReceipt endpoint.
        /// </summary>
        internal async Task<List<ResultModel>> ImportReceipt(List<ImportReceiptModel> data, string CompanyId)
        {
            var response = await myHttpClient.PostAsync("/API/ImportReceipt?CompanyId=" + CompanyId, AppFunction.GetHttpContent(data));
            if (response.IsSuccessStatusCode)
            {
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var resultData = JsonConvert.DeserializeObject<List<ResultModel>>(responseContent);
                return resultData;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Builds the MachineName header value from the disk serial numbers that WMI reports, and
        /// falls back to the host name where WMI cannot be queried.
        /// </summary>
        private static string GetHDDSerialNo()
        {
            // Win32_PhysicalMedia lists physical storage media; building the searcher runs
            // nothing, and the query runs only when Get is called.
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            // Stays empty when WMI returns no media, in which case the header is sent with an
            // empty value.
            string result = "";
            // Without WMI (Mono on Linux: searcher.Get() is not implemented) the machine is named by its host name.
            try { searcher.Get(); } catch (NotImplementedException) { return Environment.MachineName; } catch (PlatformNotSupportedException) { return Environment.MachineName; }
            // Get runs the query again here after the probe above, and serials are joined with no
            // separator in enumeration order: serials "AB" and "CD" give "ABCD".
            foreach (System.Management.ManagementObject wmi_HD in searcher.Get())
            {
                // A media entry without a serial replaces everything collected so far with "None",
                // and later serials are appended after it: serials A, none, B give "NoneB".
                if (wmi_HD["SerialNumber"] == null)
                    result = "None"; // No physical media where a serial number should be
                else
                    result += wmi_HD["SerialNumber"].ToString();
            }
            return result;
        }
    }
}
