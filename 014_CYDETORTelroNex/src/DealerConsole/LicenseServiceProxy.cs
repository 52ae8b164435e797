/*
 * Wraps a generated SOAP client for a license service and fails over between two servers. Each
 * public method passes a service method name and its arguments to GeneralProxyMethod. That method
 * pings both endpoints in parallel, picks one that reports alive, and calls the named method on it
 * by reflection through TryInvoke, with up to three attempts. Both clients are built once in the
 * constructor on one BasicHttpBinding and kept for the proxy's lifetime. Results come back as
 * object, and each wrapper casts them or turns null into an empty string, null or an error object.
 * List methods receive a zipped payload, which the two static helpers unpack into a DataTable from
 * JSON or from XML.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Services.Protocols;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using CYDETOR.TelroNex.Tools.ProductLicenseService;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;


namespace DealerConsole
{
    public class LicenseServiceProxy
    {
        /// <summary>
        /// Clients for the first and second server. Both are always created, and GeneralProxyMethod
        /// chooses between them on each call.
        /// </summary>
        LicenseServiceClient myLicenseService1;
        LicenseServiceClient myLicenseService2;

        /// <summary>
        /// Fallback host:port values, replaced by the constructor arguments when those are
        /// non-empty. The port belongs in the string because the value goes straight into the
        /// endpoint URL.
        /// </summary>
        string myLCPServer1 = "license1.example:3311";
        string myLCPServer2 = "license2.example:3311";

        public LicenseServiceProxy(string server1, string server2)
        {
            if (server1.Length > 0)
            {
                myLCPServer1 = server1;
            }

            if (server2.Length > 0)
            {
                myLCPServer2 = server2;
            }

            // One three-minute limit covers sending, receiving, opening and closing, so a single
            // attempt on a slow server can block the caller for up to that long.
            TimeSpan timeOut = TimeSpan.FromMinutes(3);

            var basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.SendTimeout = timeOut;
            basicHttpBinding.ReceiveTimeout = timeOut;
            basicHttpBinding.OpenTimeout = timeOut;
            basicHttpBinding.CloseTimeout = timeOut;
            // Requests go straight to the server instead of through the system's default web
            // proxy.
            basicHttpBinding.UseDefaultWebProxy = false;
            basicHttpBinding.BypassProxyOnLocal = true;
            // Raises the message size limit to the largest int so that large compressed list
            // payloads are not rejected by the binding.
            basicHttpBinding.MaxReceivedMessageSize = Int32.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxArrayLength = 1048576; // 1MB

            myLicenseService1 = new LicenseServiceClient(basicHttpBinding, new EndpointAddress(String.Format("http://{0}/LicenseService/", myLCPServer1)));

            myLicenseService2 = new LicenseServiceClient(basicHttpBinding, new EndpointAddress(String.Format("http://{0}/LicenseService/", myLCPServer2)));
        }

        /// <summary>
        /// Looks up methodName on LicenseServiceClient by reflection, so the string must match a
        /// public method there, and paramValue must match its parameters in number, order and type.
        /// Returns the service result, null for void service methods, or null when neither server
        /// reported alive in time.
        /// </summary>
        private object GeneralProxyMethod(string methodName, params object[] paramValue)
        {
            try
            {
                MethodInfo invokeMethodInfo = typeof(LicenseServiceClient).GetMethod(methodName);

                // Both delegates capture these flags and write them from worker threads while this
                // thread polls them. Each flag is set at most once, by its own thread.
                bool isService1Alive = false;
                bool isService2Alive = false;
                // Each probe runs on a background thread, so a hung IsAlive call does not keep the
                // process running. An exception in a probe is swallowed and leaves that flag
                // false.
                Thread thrd1 = new Thread(new ThreadStart(delegate()
                {
                    try
                    {
                        isService1Alive = myLicenseService1.IsAlive();
                    }
                    catch { }
                }));
                thrd1.IsBackground = true;

                Thread thrd2 = new Thread(new ThreadStart(delegate()
                {
                    try
                    {
                        isService2Alive = myLicenseService2.IsAlive();
                    }
                    catch { }
                }));
                thrd2.IsBackground = true;

                thrd1.Start();
                thrd2.Start();
                // The loop stops as soon as any one of these holds: either flag is true, either
                // probe thread has finished (even with a false result), or waitCount reaches 3000.
                // Each Sleep(1) lasts at least a millisecond, so the cap is at least about three
                // seconds. Example: if server 1 fails fast, thread 1 ends first and the loop
                // exits; server 2 is then used only if its flag is already true at the checks
                // below.
                int waitCount = 0;
                //Wait one of the service status to be availalbe or wait longer than 3 seconds (timeout)
                while (!isService1Alive && thrd1.IsAlive && !isService2Alive && thrd2.IsAlive && waitCount < 3000)
                {
                    System.Threading.Thread.Sleep(1);
                    waitCount++;
                }
                // Server 1 wins whenever both report alive. The probe still running against the
                // other server is aborted before the call is made.
                if (isService1Alive)
                {
                    if (thrd2.IsAlive)
                    {
                        thrd2.Abort();
                    }
                    // TryInvoke runs on the calling thread, so this method blocks for the whole
                    // call, retries included.
                    return TryInvoke(myLicenseService1, invokeMethodInfo, paramValue);
                }
                else if (isService2Alive)
                {
                    if (thrd1.IsAlive)
                    {
                        thrd1.Abort();
                    }
                    return TryInvoke(myLicenseService2, invokeMethodInfo, paramValue);
                }
                else 
                {
                    // No server confirmed alive. Null goes back to the wrapper, which decides how
                    // to present it.
                    return null;
                }
            }
            catch (TargetInvocationException ex)
            {
                // TryInvoke rethrows the TargetInvocationException that reflection raises.
                // Unwrapping it here hands callers the actual service error, such as a
                // FaultException or a communication exception.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Calls methodInfo on the given client up to three times. A FaultException means the
        /// server answered with an error, so it is rethrown at once. Any other failure is retried
        /// after a 100 ms pause, and the third failure is rethrown. Example: two timeouts followed
        /// by a success return the third result after two pauses.
        /// </summary>
        private object TryInvoke(LicenseServiceClient licenseService, MethodInfo methodInfo, object[] paramValue)
        {
            object result = null;
            for (Int32 i = 0; i < 3; i++)
            {
                try
                {
                    result = methodInfo.Invoke(licenseService, paramValue);
                }
                catch (TargetInvocationException ex)
                {
                    if (ex.InnerException is FaultException)
                    {
                        throw;
                    }

                    if (i == 2)
                    {
                        throw;
                    }

                    Thread.Sleep(100);

                    continue;
                }

                // Reached only after a successful Invoke, and leaves the loop with that result.
                break;
            }

            return result;
        }


        /// <summary>
        /// Null from an unreachable server becomes an empty string.
        /// </summary>
        public string RequestLicense(byte[] regInfoBytes, string userID, string password)
        {
            object result = GeneralProxyMethod("RequestLicense", regInfoBytes, userID, password);
            if (result == null) return "";
            return result.ToString();
        }

        /// <summary>
        /// Casting null gives null, so here and in the other casting wrappers the caller gets null
        /// when no server was alive.
        /// </summary>
        public LicenseStatusResponse GetLicenseStatus(string ticketID)
        {
            object result = GeneralProxyMethod("GetLicenseStatus", ticketID);
            return (LicenseStatusResponse)result;
        }

        public byte[] GetLicenseInfo(string ticketID)
        {
            object result = GeneralProxyMethod("GetLicenseInfo", ticketID);
            return (byte[])result;
        }

        public void CancelRequest(string ticketID)
        {
            GeneralProxyMethod("CancelRequest", ticketID);
        }

        public byte[] GetTempLicenseForVersion1_8(string productID, string companyName, string address1, string regCode)
        {
            object result = GeneralProxyMethod("GetTempLicenseForVersion1_8", productID, companyName, address1, regCode);
            return (byte[])result;
        }

        public byte[] ExtendTempLicense(string productID, string companyName, string address1, string regCode)
        {
            object result = GeneralProxyMethod("ExtendTempLicense", productID, companyName, address1, regCode);
            return (byte[])result;
        }

        public AuthenticatedInfo AuthenticateDealerIdentity(string userID, string password, DealerAccessRight dar)
        {
            object result = GeneralProxyMethod("AuthenticateDealerIdentity", userID, password, dar);
            // Any result that is not an AuthenticatedInfo, including null when no server is alive,
            // is replaced by one carrying a connection error message. Callers therefore always get
            // an object back.
            return (result is AuthenticatedInfo) ? (AuthenticatedInfo)result : new AuthenticatedInfo() { ErrorMessage = "Unable to connect to server." };
        }

        public AuthenticatedInfo AuthenticateDealerIDAndPassword(string userID, string password)
        {
            object result = GeneralProxyMethod("AuthenticateDealerIDAndPassword", userID, password);
            return (result is AuthenticatedInfo) ? (AuthenticatedInfo)result : new AuthenticatedInfo() { ErrorMessage = "Unable to connect to server." };
        }

        /// <summary>
        /// Builds a DataTable with fixed columns from the RequestedLicenseRecord array. The two
        /// expiry counters are int columns and the rest default to string. Returns null when no
        /// server answered; an empty array gives a table with columns and no rows.
        /// </summary>
        public DataTable GetRequestedLicenseList(string userID, string password)
        {
            object result = GeneralProxyMethod("GetRequestedLicenseList", userID, password);
            if (result == null) return null;
            DataTable dt = new DataTable();
            dt.Columns.Add("TicketID");
            dt.Columns.Add("ProductID");
            dt.Columns.Add("DealerCode");
            dt.Columns.Add("CurrencyCode");
            dt.Columns.Add("CompanyName");
            dt.Columns.Add("NoOfExpiredMonths", typeof(int));
            dt.Columns.Add("NoOfExpiredWeeks", typeof(int));
            dt.Columns.Add("Edition");
            dt.Columns.Add("Version");
            RequestedLicenseRecord[] items = (RequestedLicenseRecord[])result;
            foreach (RequestedLicenseRecord record in items)
            {
                DataRow row = dt.NewRow();
                row["TicKetID"] = record.TicketID;
                row["ProductID"] = record.ProductID;
                row["DealerCode"] = record.DealerCode;
                row["CurrencyCode"] = record.CurrencyCode;
                row["CompanyName"] = record.CompanyName;
                row["NoOfExpiredMonths"] = record.NoOfExpiredMonths;
                row["NoOfExpiredWeeks"] = record.NoOfExpiredWeeks;
                row["Edition"] = record.Edition;
                row["Version"] = record.Version;
                dt.Rows.Add(row);
            }
            return dt;
        }

        public LicenseResponse GetRequestedLicense(string userID, string password, string ticketID)
        {
            object result = GeneralProxyMethod("GetRequestedLicense", userID, password, ticketID);
            return (LicenseResponse)result;
        }

        public void SaveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, Byte[] regInfoBytes, Int32 lastUpdate)
        {
            GeneralProxyMethod("SaveRequestedLicense", userID, password, ticketID, computerName, userName, regInfoBytes, lastUpdate);
        }

        public void ApproveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, Int32 lastUpdate)
        {
            GeneralProxyMethod("ApproveRequestedLicense", userID, password, ticketID, computerName, userName, lastUpdate);
        }

        public void RejectRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, string rejectReason, Int32 lastUpdate)
        {
            GeneralProxyMethod("RejectRequestedLicense", userID, password, ticketID, computerName, userName, rejectReason, lastUpdate);
        }

        public DataTable GetAllRegisteredProductList(string userID, string password, ProductInquiryCriteria criteria)
        {
            // Passing ReturnFormat.CompressedByteArray makes the server send zipped JSON, which is
            // why the JSON helper unpacks it. The "2" variants take no format argument and are
            // unpacked as zipped XML.
            object result = GeneralProxyMethod("GetAllRegisteredProductList", userID, password, criteria, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        public DataTable GetAllRegisteredProductList2(string userID, string password, ProductInquiryCriteria criteria)
        {
            object result = GeneralProxyMethod("GetAllRegisteredProductList2", userID, password, criteria);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public DataTable GetAllRegisteredProductDetailList(string userID, string password, bool includeSubDealers, ProductInquiryCriteria criteria)
        {
            // includeSubDealers is passed through unchanged, between the credentials and the
            // criteria, in the order the service method declares.
            object result = GeneralProxyMethod("GetAllRegisteredProductDetailList", userID, password, includeSubDealers, criteria, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }


        public DataTable GetAllRegisteredProductDetailList2(string userID, string password, bool includeSubDealers, ProductInquiryCriteria criteria)
        {
            object result = GeneralProxyMethod("GetAllRegisteredProductDetailList2", userID, password, includeSubDealers, criteria);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }
        public DataTable GetAllUnregisteredProductList(string userID, string password)
        {
            object result = GeneralProxyMethod("GetAllUnregisteredProductList", userID, password, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }
        public DataTable GetAllUnregisteredProductList2(string userID, string password)
        {
            object result = GeneralProxyMethod("GetAllUnregisteredProductList2", userID, password);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public DataTable SearchRegisteredSubCompanyList(string userID, string password, ProductInquiryCriteria criteria, string keyword)
        {
            object result = GeneralProxyMethod("SearchRegisteredSubCompanyList", userID, password, criteria, keyword, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        public DataTable SearchRegisteredSubCompanyList2(string userID, string password, ProductInquiryCriteria criteria, string keyword)
        {
            object result = GeneralProxyMethod("SearchRegisteredSubCompanyList2", userID, password, criteria, keyword);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public DataTable GetAllRegisteredSubCompanyList(string userID, string password, string productID)
        {
            object result = GeneralProxyMethod("GetAllRegisteredSubCompanyList", userID, password, productID, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        public DataTable GetAllRegisteredSubCompanyList2(string userID, string password, string productID)
        {
            object result = GeneralProxyMethod("GetAllRegisteredSubCompanyList2", userID, password, productID);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public DataTable GetAllProductLicenseList(string userID, string password, string productID, string subProductID)
        {
            object result = GeneralProxyMethod("GetAllProductLicenseList", userID, password, productID, subProductID, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        public DataTable GetAllProductLicenseList2(string userID, string password, string productID, string subProductID)
        {
            object result = GeneralProxyMethod("GetAllProductLicenseList2", userID, password, productID, subProductID);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public ProductLicenseResponse GetProductLicenseInfo(string userID, string password, long regTransKey)
        {
            object result = GeneralProxyMethod("GetProductLicenseInfo", userID, password, regTransKey);
            return (ProductLicenseResponse)result;
        }

        public ProductLicenseResponse GetLastProductLicenseInfo(string userID, string password, string productID, string subProductID)
        {
            object result = GeneralProxyMethod("GetLastProductLicenseInfo", userID, password, productID, subProductID);
            return (ProductLicenseResponse)result;
        }

        public string AllocateNewProductID(string userID, string password, bool isExpressEdition)
        {
            object result = this.GeneralProxyMethod("AllocateNewProductID", userID, password, isExpressEdition);
            if (result == null) return "";
            return result.ToString();
        }
        
        public AllocatedProductIDInfo GetAllocatedProductIDInfo(string userID, string password)
        {
            object result = this.GeneralProxyMethod("GetAllocatedProductIDInfo", userID, password);
            if (result == null) return null;
            return (AllocatedProductIDInfo)result;
        }

        public DataTable GetMyProductIDList(string userID, string password)
        {
            object result = GeneralProxyMethod("GetMyProductIDList", userID, password, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        /// <summary>
        /// Only productID and the remark are sent; this call passes no credentials.
        /// </summary>
        public void UpdateProductIDRemark(string productID, String remark)
        {
            this.GeneralProxyMethod("UpdateProductIDRemark", productID, remark);
        }

        public void UpdateProductIDExtendTempLicenseExpiryDate(string productID, DateTime extendTempLicenseExpiryDate)
        {
            this.GeneralProxyMethod("UpdateProductIDExtendTempLicenseExpiryDate", productID, extendTempLicenseExpiryDate);
        }

        /// <summary>
        /// Expects a zip archive whose first entry holds UTF-8 JSON for a table, which Json.NET
        /// deserializes. Later entries are ignored. An archive with no entries yields an empty
        /// DataTable, not null. data is reused to hold the unzipped bytes.
        /// </summary>
        internal static DataTable CompressedByteArrayToDataTable(Byte[] data)
        {
			DataTable result = new DataTable();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (ZipInputStream zis = new ZipInputStream(ms))
                {
                    ZipEntry entry = zis.GetNextEntry();
                    if (entry != null)
                    {
                        using (MemoryStream mso = new MemoryStream())
                        {
                            Byte[] buff = new Byte[2048];
                            int size;
                            // Copies the decompressed entry in 2 KB chunks until Read returns 0 at
                            // the end of the entry.
                            while ((size = zis.Read(buff, 0, buff.Length)) > 0)
                            {
                                mso.Write(buff, 0, size);
                            }
                            mso.Position = 0;
                            data = mso.ToArray();

                            string jsonString = System.Text.Encoding.UTF8.GetString(data);
                            result = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(jsonString);
                        }
                    }
                }
            }
			return result;
        }

        /// <summary>
        /// Unzips the same way as CompressedByteArrayToDataTable, but reads the entry as DataTable
        /// XML. DataTable.ReadXml does not infer a schema, so the XML must include one for the
        /// columns to be built. With no entry, the empty table is returned.
        /// </summary>
        internal static DataTable CompressedByteArrayToXmlDataTable(Byte[] data)
        {
			DataTable result = new DataTable();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (ZipInputStream zis = new ZipInputStream(ms))
                {
                    ZipEntry entry = zis.GetNextEntry();
                    if (entry != null)
                    {
                        using (MemoryStream mso = new MemoryStream())
                        {
                            Byte[] buff = new Byte[2048];
                            int size;
                            while ((size = zis.Read(buff, 0, buff.Length)) > 0)
                            {
                                mso.Write(buff, 0, size);
                            }
                            // Rewinds after writing, because ReadXml reads from the stream's
                            // current position.
                            mso.Position = 0;
                            result.ReadXml(mso);
                        }
                    }
                }
            }
			return result;
        }

        

        public bool SubmitGSTeVoucherRedemption(string userID, string password, GSTeVoucherRedemptionRecord regInfo)
        {
            object result = GeneralProxyMethod("SubmitGSTeVoucherRedemption", userID, password, regInfo);
            // TextToBoolean reads the reply through its text form. result is not checked for null,
            // so when GeneralProxyMethod returns null the ToString call throws a
            // NullReferenceException. The other bool wrappers below behave the same way.
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public bool SubmitGSTeVoucherRedemption2(string userID, string password, GSTeVoucherRedemptionRecord regInfo)
        {
            object result = GeneralProxyMethod("SubmitGSTeVoucherRedemption2", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public bool ReSubmitGSTeVoucherRedemption(string userID, string password, GSTeVoucherRedemptionRecord regInfo)
        {
            object result = GeneralProxyMethod("ReSubmitGSTeVoucherRedemption", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public bool ReSubmitGSTeVoucherRedemption2(string userID, string password, GSTeVoucherRedemptionRecord regInfo)
        {
            object result = GeneralProxyMethod("ReSubmitGSTeVoucherRedemption2", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public DataTable GetGSTeVoucherRedemptionList(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption)
        {
            // The three int filters go through unchanged; their meaning is set by the service.
            object result = GeneralProxyMethod("GetGSTeVoucherRedemptionList", userID, password, filterLockStatusOption, filterStatusOption, filterIsDraftOption, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        public DataTable GetGSTeVoucherRedemptionList2(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption)
        {
            object result = GeneralProxyMethod("GetGSTeVoucherRedemptionList2", userID, password, filterLockStatusOption, filterStatusOption, filterIsDraftOption);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public ProductInformation GetProductInformation(string dealerCode, string productID, string subProductID)
        {
            object result = GeneralProxyMethod("GetProductInformation", dealerCode, productID, subProductID);
            return (ProductInformation)result;
        }

        /// <summary>
        /// Returns null when the service returns nothing; otherwise returns the unzipped first
        /// entry. If the archive has no entry, the received bytes are returned unchanged.
        /// </summary>
        public byte[] GetAttachment(string eVoucherNo, int fileType)
        {
            object result = GeneralProxyMethod("GetAttachment", eVoucherNo, fileType);
            byte[] file = (byte[])result;
            if (file == null) return null;

            using (MemoryStream ms = new MemoryStream(file))
            {
                using (ZipInputStream zis = new ZipInputStream(ms))
                {
                    ZipEntry entry = zis.GetNextEntry();
                    if (entry != null)
                    {
                        using (MemoryStream mso = new MemoryStream())
                        {
                            // Each read chunk is 10 x 1024 x 1024 bytes.
                            byte[] buff = new byte[10485760];
                            int size;
                            while ((size = zis.Read(buff, 0, buff.Length)) > 0)
                            {
                                mso.Write(buff, 0, size);
                            }
                            mso.Position = 0;
                            file = mso.ToArray();
                        }
                    }
                }
            }

            return file;

        }

        public bool SubmitGSTeVoucherLock(string userID, string password, GSTeVoucherLockRecord regInfo)
        {
            object result = GeneralProxyMethod("SubmitGSTeVoucherLock", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public bool SubmitGSTeVoucherLock2(string userID, string password, GSTeVoucherLockRecord regInfo)
        {
            object result = GeneralProxyMethod("SubmitGSTeVoucherLock2", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public bool ReSubmitGSTeVoucherLock(string userID, string password, GSTeVoucherLockRecord regInfo)
        {
            object result = GeneralProxyMethod("ReSubmitGSTeVoucherLock", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public bool ReSubmitGSTeVoucherLock2(string userID, string password, GSTeVoucherLockRecord regInfo)
        {
            object result = GeneralProxyMethod("ReSubmitGSTeVoucherLock2", userID, password, regInfo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public DataTable GetGSTeVoucherLockList(string userID, string password)
        {
            object result = GeneralProxyMethod("GetGSTeVoucherLockList", userID, password, ReturnFormat.CompressedByteArray);
            if (result == null) return null;
            return CompressedByteArrayToDataTable((byte[])result);
        }

        public DataTable GetGSTeVoucherLockList2(string userID, string password)
        {
            object result = GeneralProxyMethod("GetGSTeVoucherLockList2", userID, password);
            if (result == null) return null;
            return CompressedByteArrayToXmlDataTable((byte[])result);
        }

        public ServerInfo GetServerInfo()
        {
            // With no arguments, paramValue is an empty array, which matches the parameterless
            // service method for Invoke.
            var result = (ServerInfo)GeneralProxyMethod("GetServerInfo");
            return result;
        }

        /// <summary>
        /// Only userID and the voucher number are sent; this call passes no password.
        /// </summary>
        public bool DeleteGSTeVoucherLock(string userID, string eVoucherNo)
        {
            object result = GeneralProxyMethod("DeleteGSTeVoucherLock", userID, eVoucherNo);
            bool b = CYDETOR.Data.Convert.TextToBoolean(result.ToString());
            return b;
        }

        public string GetDealerConsoleNotice(string userID)
        {
            object result = GeneralProxyMethod("GetDealerConsoleNotice", userID);
            // As with the bool wrappers, a null result when no server is alive makes ToString
            // throw.
            return result.ToString();
        }
    }
    
}
