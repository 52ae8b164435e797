/*
 * Wraps a WCF license service exposed on two HTTP servers and turns its replies into strings,
 * DataTables and typed responses for callers. Every public wrapper passes its method name and
 * arguments to GeneralProxyMethod. That method pings both servers in parallel, picks the first one
 * that answers (server 1 when both do) and calls the matching client method by reflection through
 * TryInvoke, which retries transient failures. When neither server answers, the wrappers get null
 * and turn it into an empty string, null, an error object or an exception. Compressed list replies
 * are unzipped and read as JSON or XML tables by the two static decoders near the end.
 */
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using System.Reflection;
using System.Threading;
using System.Xml;

using CYDETOR.TelroNex.Tools.ProductLicenseService;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using System.Text;

namespace CYDETOR.TelroNex.LicenseControl {
	public class LicenseServiceProxy {
		/// <summary>
		/// One client per server, both built once in the constructor and reused by every call;
		/// GeneralProxyMethod chooses between them on each call.
		/// </summary>
		private LicenseServiceClient myLicenseService1;
        private LicenseServiceClient myLicenseService2;
        private string myLCPServer1 = "license1.example:3311";
        private string myLCPServer2 = "license2.example:3311";

        /// <summary>
        /// An empty server argument keeps the matching default, so a caller can override just one
        /// of the two servers.
        /// </summary>
        public LicenseServiceProxy(string server1, string server2) {
            if (server1.Length > 0) {
                myLCPServer1 = server1;
            }
            if (server2.Length > 0) {
                myLCPServer2 = server2;
            }

			// The same three-minute limit covers opening, sending, receiving and closing, so a
			// single call to a slow server can block for minutes.
			TimeSpan timeOut = TimeSpan.FromMinutes(3);
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.SendTimeout = timeOut;
            binding.ReceiveTimeout = timeOut;
            binding.OpenTimeout = timeOut;
            binding.CloseTimeout = timeOut;
            // Requests go straight to the servers instead of through the system's default web
            // proxy.
            binding.UseDefaultWebProxy = false;
            binding.BypassProxyOnLocal = true;
            // Replies of any size up to int.MaxValue bytes are accepted, but the reader quota
            // still limits any array in a reply to 1,048,576 elements.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = 1024 * 1024;
            // Both clients share one binding, so the timeout and size settings above apply to each
            // server alike.
            myLicenseService1 = new LicenseServiceClient(binding, new EndpointAddress(String.Format( "http://{0}/LicenseService/", myLCPServer1 )));
            myLicenseService2 = new LicenseServiceClient(binding, new EndpointAddress(String.Format("http://{0}/LicenseService/", myLCPServer2)));
		}
        /// <summary>
        /// Chooses a live server and invokes the named service method on it. It returns the
        /// service's result, or null when neither server answers the ping. A fault from the service
        /// comes out as its original exception, not as TargetInvocationException.
        /// </summary>
        private object GeneralProxyMethod(string methodName, params object[] paramValue) {
            try {
                // Looks the method up by name on the generated client; paramValue is passed on in
                // order, so each wrapper must supply exactly the arguments of that service
                // operation.
                MethodInfo methodInfo = typeof(LicenseServiceClient).GetMethod(methodName);
                bool isService1Alive = false;
                bool isService2Alive = false;
                // Each ping runs on its own thread and writes only its own flag. Any exception
                // from IsAlive is swallowed, which leaves that flag false, so an unreachable
                // server counts as dead.
                Thread service1PingThread = new Thread(() => {
                    try {
                        isService1Alive = myLicenseService1.IsAlive();
                    } catch {
                    }
                });
                // Background threads, so a ping still waiting on a dead server doesn't keep the
                // process alive.
                service1PingThread.IsBackground = true;
                Thread service2PingThread = new Thread(() => {
                    try {
                        isService2Alive = myLicenseService2.IsAlive();
                    } catch {
                    }
                });
                service2PingThread.IsBackground = true;
                service1PingThread.Start();
                service2PingThread.Start();
                // Polls until either flag turns true, either ping thread finishes, or 3000
                // one-millisecond sleeps have passed, whichever comes first. When server 1's ping
                // fails fast while server 2 is still pinging, the loop ends at once with both
                // flags false.
                for (int i = 0; (!isService1Alive) && (service1PingThread.IsAlive) && (!isService2Alive) && (service2PingThread.IsAlive) && (i < 3000); i++) {
                    Thread.Sleep(1);
                }
                // Server 1 is checked first, so it wins whenever both flags are set; the other
                // ping thread is aborted before the real call is made.
                if (isService1Alive) {
                    if (service2PingThread.IsAlive) {
                        service2PingThread.Abort();
                    }
                    return this.TryInvoke(myLicenseService1, methodInfo, paramValue);
                } else if (isService2Alive) {
                    if (service1PingThread.IsAlive) {
                        service1PingThread.Abort();
                    }
                    return this.TryInvoke(myLicenseService2, methodInfo, paramValue);
                } else {
                    // Neither server confirmed it is alive within the wait, so no call is made;
                    // every wrapper relies on this null to detect that no server answered.
                    return null;
                }
            } catch (TargetInvocationException x) {
                // Unwraps the exception that TryInvoke rethrows, so callers see the service's own
                // exception (for example a FaultException) rather than the reflection wrapper.
                throw x.InnerException;
            }
        }
        /// <summary>
        /// Invokes the method up to three times on one server. The result of the first successful
        /// attempt is returned, and the last failure is rethrown as TargetInvocationException.
        /// </summary>
        private object TryInvoke(LicenseServiceClient licenseService, MethodInfo methodInfo, object[] paramValue) {
            object returnValue = null;
            for (int i = 0; i < 3; i++) {
                try {
                    returnValue = methodInfo.Invoke(licenseService, paramValue);
                } catch (TargetInvocationException x) {
                    // A FaultException means the server handled the call and reported an error, so
                    // it is rethrown at once without a retry.
                    if (x.InnerException is FaultException) throw;
                    if (i == 2) throw;
                    // Waits 100 ms between attempts. With three attempts a failing call costs at
                    // most two pauses before the third error is rethrown.
                    Thread.Sleep(100);
                    continue;
                }
                // Reached only when Invoke succeeded, ending the retry loop with that result.
                break;
            }
            return returnValue;
        }
		#region Wrapper Methods
		//Production License
		public string RequestLicense(byte[] regInfoBytes, string userID, string password) {
			// A null result (no server answered) becomes an empty string, so callers can't tell an
			// unreachable server from an empty ticket reply.
			object returnValue = this.GeneralProxyMethod("RequestLicense", regInfoBytes, userID, password);
			if (returnValue == null) {
				return "";
			} else {
				return returnValue.ToString();
			}
		}

		/// <summary>
		/// A direct cast: when no server answers, the null result passes through and the caller
		/// gets null.
		/// </summary>
		public LicenseStatusResponse GetLicenseStatus(string ticketID) {
			return (LicenseStatusResponse)this.GeneralProxyMethod("GetLicenseStatus",ticketID);
		}

		public byte[] GetLicenseInfo(string ticketID) {
			return (byte[])this.GeneralProxyMethod("GetLicenseInfo", ticketID);
		}

		public void CancelRequest(string ticketID) {
          // The result of the service call is discarded; when no server answers, nothing is called
          // and no error is raised.
          this.GeneralProxyMethod("CancelRequest", ticketID);
		}

		#region Product Management
		public byte[] GetTempLicenseForVersion1_8(string productID, string companyName, string address1, string regCode) {
          // Cast straight to byte[]; null when neither server was reachable.
          return (byte[])this.GeneralProxyMethod("GetTempLicenseForVersion1_8",productID,companyName,address1,regCode);
		}

		public byte[] ExtendTempLicense(string productID, string companyName, string address1, string regCode) {
          return (byte[])this.GeneralProxyMethod("ExtendTempLicense", productID,companyName,address1,regCode);
		}


		public AuthenticatedInfo AuthenticateDealerIdentity(string userID, string password, DealerAccessRight dar) {
          // Any result that isn't an AuthenticatedInfo, including null from an unreachable server,
          // becomes a new AuthenticatedInfo whose ErrorMessage says the server couldn't be
          // reached.
          object returnValue = this.GeneralProxyMethod("AuthenticateDealerIdentity",userID,password,dar); 
			if (returnValue is AuthenticatedInfo) {
				return (AuthenticatedInfo)returnValue;
			} else {
				return new AuthenticatedInfo() { ErrorMessage = "Unable to connect to server." };
			}
		}

        public AuthenticatedInfo AuthenticateDealerIDAndPassword(string userID, string password)
        {
            // Same fallback as AuthenticateDealerIdentity: callers always receive an
            // AuthenticatedInfo and must check its ErrorMessage.
            object returnValue = this.GeneralProxyMethod("AuthenticateDealerIDAndPassword",userID,password); 
            if (returnValue is AuthenticatedInfo)
            {
                return (AuthenticatedInfo)returnValue;
            }
            else
            {
                return new AuthenticatedInfo() { ErrorMessage = "Unable to connect to server." };
            }
        }

		public DataTable GetRequestedLicenseList(string userID, string password) {
          // Null from an unreachable server is returned as null, not as an empty table.
          object returnValue = this.GeneralProxyMethod("GetRequestedLicenseList",userID,password); 

			if (returnValue == null) {
				return null;
			} else {
				// The table schema is built here from the fields of RequestedLicenseRecord.
				// Columns added without a type are strings; the two expiry counts are typed as
				// int.
				DataTable tmpResult = new DataTable();
				tmpResult.Columns.Add("TicketID");
				tmpResult.Columns.Add("ProductID");
				tmpResult.Columns.Add("DealerCode");
				tmpResult.Columns.Add("CurrencyCode");
				tmpResult.Columns.Add("CompanyName");
				tmpResult.Columns.Add("NoOfExpiredMonths", typeof(int));
				tmpResult.Columns.Add("NoOfExpiredWeeks", typeof(int));
				tmpResult.Columns.Add("Edition");
				tmpResult.Columns.Add("Version");
				// The service returns an array of RequestedLicenseRecord, and each record becomes
				// one row in the same order.
				foreach (RequestedLicenseRecord tmp in (RequestedLicenseRecord[])returnValue) {
					DataRow dataRow = tmpResult.NewRow();
					dataRow["TicKetID"] = tmp.TicketID;
					dataRow["ProductID"] = tmp.ProductID;
					dataRow["DealerCode"] = tmp.DealerCode;
					dataRow["CurrencyCode"] = tmp.CurrencyCode;
					dataRow["CompanyName"] = tmp.CompanyName;
					dataRow["NoOfExpiredMonths"] = tmp.NoOfExpiredMonths;
					dataRow["NoOfExpiredWeeks"] = tmp.NoOfExpiredWeeks;
					dataRow["Edition"] = tmp.Edition;
					dataRow["Version"] = tmp.Version;
					tmpResult.Rows.Add(dataRow);
				}
				return tmpResult;
			}
		}

		public LicenseResponse GetRequestedLicense(string userID, string password, string ticketID) {
			return (LicenseResponse)this.GeneralProxyMethod("GetRequestedLicense", userID, password, ticketID);
		}

		public void SaveRequestedLicense(string userID, string password, string ticketID, string computerName, string userName,
					 byte[] regInfoBytes, int lastUpdate) {
          this.GeneralProxyMethod("SaveRequestedLicense", userID, password, ticketID, computerName, userName, regInfoBytes, lastUpdate);
		}

		public void ApproveRequestedLicense(string userID, string password, string ticketID, string computerName,
					string userName, int lastUpdate) {
          this.GeneralProxyMethod("ApproveRequestedLicense", userID, password, ticketID, computerName, userName,  lastUpdate);
		}

		public void RejectRequestedLicense(string userID, string password, string ticketID, string computerName, string userName, string rejectReason, int lastUpdate) {
          this.GeneralProxyMethod("RejectRequestedLicense", userID, password, ticketID, computerName, userName,rejectReason,  lastUpdate);
		}

		public DataTable GetAllRegisteredProductList(string userID, string password, ProductInquiryCriteria criteria) {
          // Asks the service for ReturnFormat.CompressedByteArray, a zipped JSON table, which
          // CompressedByteArrayToDataTable unpacks.
          object returnValue = this.GeneralProxyMethod("GetAllRegisteredProductList", userID, password, criteria, ReturnFormat.CompressedByteArray); 

			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetAllRegisteredProductList2(string userID, string password, ProductInquiryCriteria criteria) {
          // The "2" operations take no ReturnFormat argument and return a zipped XML table, so
          // their bytes go to CompressedByteArrayToXmlDataTable instead.
          object returnValue = this.GeneralProxyMethod("GetAllRegisteredProductList2", userID, password, criteria); 

			if (returnValue == null) {
				return null;
			} else {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
			}
		}

		public DataTable GetAllRegisteredProductDetailList(string userID, string password,  bool includeSubDealers,ProductInquiryCriteria criteria) {
           // includeSubDealers is passed through before the criteria, matching the order of the
           // service operation's parameters.
           object returnValue = this.GeneralProxyMethod("GetAllRegisteredProductDetailList", userID, password, includeSubDealers, criteria, ReturnFormat.CompressedByteArray); 
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetAllRegisteredProductDetailList2(string userID, string password,bool includeSubDealers, ProductInquiryCriteria criteria)
        {
           object returnValue = this.GeneralProxyMethod("GetAllRegisteredProductDetailList2", userID, password, includeSubDealers, criteria); 
            if (returnValue == null)
            {
                return null;
            }
            else
            {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public DataTable GetAllUnregisteredProductList(string userID, string password) {
          // Same JSON path as GetAllRegisteredProductList, with only the credentials as input.
          object returnValue = this.GeneralProxyMethod("GetAllUnregisteredProductList", userID, password, ReturnFormat.CompressedByteArray); 
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetAllUnregisteredProductList2(string userID, string password)
        {
            object returnValue = this.GeneralProxyMethod("GetAllUnregisteredProductList2", userID, password);
            if (returnValue == null)
            {
                return null;
            }
            else
            {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public DataTable SearchRegisteredSubCompanyList(string userID, string password, ProductInquiryCriteria criteria, string keyword) {
          // keyword comes after the criteria and before the return format; the order has to match
          // the service operation for the reflective call to bind.
          object returnValue = this.GeneralProxyMethod("SearchRegisteredSubCompanyList", userID, password, criteria, keyword, ReturnFormat.CompressedByteArray); 
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable SearchRegisteredSubCompanyList2(string userID, string password, ProductInquiryCriteria criteria, string keyword)
        {
          object returnValue = this.GeneralProxyMethod("SearchRegisteredSubCompanyList2", userID, password, criteria, keyword); 
            if (returnValue == null)
            {
                return null;
            }
            else
            {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public DataTable GetAllRegisteredSubCompanyList(string userID, string password, string productID) {
          // Zipped JSON reply for one productID, decoded like the other non-"2" list methods.
          object returnValue = this.GeneralProxyMethod("GetAllRegisteredSubCompanyList", userID, password, productID, ReturnFormat.CompressedByteArray); 
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetAllRegisteredSubCompanyList2(string userID, string password, string productID)
        {
          object returnValue = this.GeneralProxyMethod("GetAllRegisteredSubCompanyList2", userID, password, productID); 
            if (returnValue == null)
            {
                return null;
            }
            else
            {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public DataTable GetAllProductLicenseList(string userID, string password, string productID,string subProductID) {
          // Both productID and subProductID are passed; the reply is decoded through the JSON
          // path.
          object returnValue = this.GeneralProxyMethod("GetAllProductLicenseList", userID, password, productID, subProductID, ReturnFormat.CompressedByteArray); 
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetAllProductLicenseList2(string userID, string password, string productID, string subProductID)
        {
          object returnValue = this.GeneralProxyMethod("GetAllProductLicenseList2", userID, password, productID, subProductID); 
            if (returnValue == null)
            {
                return null;
            }
            else
            {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public ProductLicenseResponse GetProductLicenseInfo(string userID, string password, long regTransKey) {
			// regTransKey identifies one registration transaction; null comes back when no server
			// answered.
			return (ProductLicenseResponse)this.GeneralProxyMethod("GetProductLicenseInfo", userID, password, regTransKey);
		}

		public ProductLicenseResponse GetLastProductLicenseInfo(string userID, string password, string productID, string subProductID) {
			return (ProductLicenseResponse)this.GeneralProxyMethod("GetLastProductLicenseInfo", userID, password, productID, subProductID);
		}

		public string AllocateNewProductID(string userID, string password, bool isExpressEdition) {
           // An unreachable server yields an empty string rather than null, like RequestLicense.
           object returnValue=this.GeneralProxyMethod("AllocateNewProductID", userID, password, isExpressEdition); 
			if (returnValue == null) {
				return "";
			} else {
				return returnValue.ToString();
			}
		}

		public AllocatedProductIDInfo GetAllocatedProductIDInfo(string userID, string password) {
          // The null check and the cast give the same result as a plain cast; null means no server
          // answered.
          object returnValue = this.GeneralProxyMethod("GetAllocatedProductIDInfo", userID, password); 
			if (returnValue == null) {
				return null;
			} else {
				return  (AllocatedProductIDInfo) returnValue;
			}
		}
         

		public DataTable GetMyProductIDList(string userID, string password) {
          // Zipped JSON list of the caller's product IDs, decoded by
          // CompressedByteArrayToDataTable.
          object returnValue =  this.GeneralProxyMethod("GetMyProductIDList", userID, password, ReturnFormat.CompressedByteArray); 
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

		public void UpdateProductIDRemark(string productID, string remark) {
          // Takes no credentials, unlike most management calls; the result is discarded.
          this.GeneralProxyMethod("UpdateProductIDRemark", productID, remark); 
		}

		public void UpdateProductIDExtendTempLicenseExpiryDate(string productID, DateTime extendTempLicenseExpiryDate) {
           // The DateTime is passed as given, without conversion, to the service.
           this.GeneralProxyMethod("UpdateProductIDExtendTempLicenseExpiryDate", productID, extendTempLicenseExpiryDate); 

		}
		#endregion Product Management

		#endregion Wrapper Methods

		#region Private Methods
		/// <summary>
		/// Unzips the first entry of a ZIP archive and reads it as UTF-8 JSON into a DataTable
		/// using Json.NET. An archive with no entries gives an empty DataTable with no columns, not
		/// null.
		/// </summary>
		internal static DataTable CompressedByteArrayToDataTable(byte[] data) {
			DataTable dataTable = new DataTable();
			using (MemoryStream tempStream = new MemoryStream(data)) {
				using (ZipInputStream zipInputStream = new ZipInputStream(tempStream)) {
					// Only the first entry is read; any further entries in the archive are
					// ignored.
					if (zipInputStream.GetNextEntry() != null) {
						using (MemoryStream destinationStream = new MemoryStream()) {
							byte[] bf = new byte[2048];
							// Copies the entry in 2048-byte chunks until Read returns 0, which
							// marks the end of the entry.
							while (true) {
								int n = zipInputStream.Read(bf, 0, bf.Length);
								if (n > 0) destinationStream.Write(bf, 0, n);
								else break;
							}
							destinationStream.Position = 0;
							data = destinationStream.ToArray();
							// Json.NET's DataTable converter builds the columns from the JSON, so
							// the column set depends on what the service sends.
							dataTable = JsonConvert.DeserializeObject<DataTable>(Encoding.UTF8.GetString(data));
						}
					}
				}
			} 
			return dataTable;
		}

        /// <summary>
        /// Same unzip steps as the JSON decoder, but the first entry is read as XML with
        /// DataTable.ReadXml. An archive with no entries again gives an empty table.
        /// </summary>
        internal static DataTable CompressedByteArrayToXmlDataTable(byte[] data) {
            DataTable dataTable = new DataTable();
            using (MemoryStream tempStream = new MemoryStream(data))
            {
                using (ZipInputStream zipInputStream = new ZipInputStream(tempStream))
                {
                    if (zipInputStream.GetNextEntry() != null)
                    {
                        using (MemoryStream destinationStream = new MemoryStream())
                        {
                            byte[] bf = new byte[2048];
                            while (true)
                            {
                                int n = zipInputStream.Read(bf, 0, bf.Length);
                                if (n > 0) destinationStream.Write(bf, 0, n);
                                else break;
                            }
                            destinationStream.Position = 0;
                            // DTDs are rejected and no XmlResolver is set, so the reader loads no
                            // external resources while it parses the payload.
                            XmlReaderSettings readerSettings = new XmlReaderSettings();
                            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                            readerSettings.XmlResolver = null;
                            using (XmlReader xmlReader = XmlReader.Create(destinationStream, readerSettings))
                            {
                                // DataTable.ReadXml doesn't infer a schema, so the XML has to
                                // carry its own inline schema for the table to load.
                                dataTable.ReadXml(xmlReader);
                            }
                        }
                    }
                }
            }
            return dataTable;
        }
		#endregion Private Methods

		#region e-Voucher
		public bool SubmitGSTeVoucherRedemption(string userID, string password, GSTeVoucherRedemptionRecord regInfo) {
			// The service result is converted to text and then to bool by TextToBoolean; this
			// method does no other check on the result.
			return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("SubmitGSTeVoucherRedemption", userID, password, regInfo).ToString());
		}

        public bool SubmitGSTeVoucherRedemption2(string userID, string password, GSTeVoucherRedemptionRecord regInfo) {
            // The "2" variant calls a separate service operation with the same arguments; the bool
            // result is converted the same way.
            return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("SubmitGSTeVoucherRedemption2", userID, password, regInfo).ToString());
        }

		public bool ReSubmitGSTeVoucherRedemption(string userID, string password, GSTeVoucherRedemptionRecord regInfo) {
			// Resubmits an existing redemption record; the reply goes through the same
			// text-to-bool conversion.
			return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("ReSubmitGSTeVoucherRedemption", userID, password, regInfo).ToString());
		}

        public bool ReSubmitGSTeVoucherRedemption2(string userID, string password, GSTeVoucherRedemptionRecord regInfo) {
            return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("ReSubmitGSTeVoucherRedemption2", userID, password, regInfo).ToString());
        }

		public DataTable GetGSTeVoucherRedemptionList(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption) {
            // The three int filters are passed through unchanged, in the order lock status,
            // status, draft, followed by the JSON return format.
            object returnValue = this.GeneralProxyMethod("GetGSTeVoucherRedemptionList", userID, password, filterLockStatusOption, filterStatusOption,filterIsDraftOption,ReturnFormat.CompressedByteArray);
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetGSTeVoucherRedemptionList2(string userID, string password, int filterLockStatusOption, int filterStatusOption, int filterIsDraftOption) {
            // XML variant of the redemption list, taking the same filters but no ReturnFormat
            // argument.
            object returnValue = this.GeneralProxyMethod("GetGSTeVoucherRedemptionList2", userID, password, filterLockStatusOption, filterStatusOption, filterIsDraftOption);
            if (returnValue == null) {
                return null;
            } else {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public ProductInformation GetProductInformation(string dealerCode, string productID, string subProductID) {
			// Direct cast; null when no server is reachable.
			return (ProductInformation)this.GeneralProxyMethod("GetProductInformation", dealerCode, productID, subProductID);
		}

		public byte[] GetAttachment(string eVoucherNo, int fileType) {
		    // The attachment arrives as a ZIP archive. Its first entry is unpacked and returned as
		    // raw bytes, and null is returned when no server answered.
		    byte[] returnValue = (byte[])this.GeneralProxyMethod("GetAttachment", eVoucherNo, fileType);
			if (returnValue == null) {
				return null;
			} else {
				using (MemoryStream tempStream = new MemoryStream(returnValue)) {
					using (ZipInputStream zipInputStream = new ZipInputStream(tempStream)) {
						// If the archive has no entries, returnValue is never replaced, so the
						// caller gets back the compressed bytes as they were received.
						if (zipInputStream.GetNextEntry() != null) {
							using (MemoryStream destinationStream = new MemoryStream()) {
								// A 10 MiB read buffer is allocated per call, far larger than the
								// 2048-byte buffer used by the table decoders.
								byte[] bf = new byte[1024 * 1024 * 10];
								while (true) {
									int n = zipInputStream.Read(bf, 0, bf.Length);
									if (n > 0) destinationStream.Write(bf, 0, n);
									else break;
								}
                                destinationStream.Position = 0;
                                returnValue = destinationStream.ToArray();
							}
						}
					}
				}
				return returnValue;
			}
		}

		public bool SubmitGSTeVoucherLock(string userID, string password, GSTeVoucherLockRecord regInfo) {
			// Lock submissions follow the same pattern as the redemption submissions: the reply
			// text is converted to bool.
			return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("SubmitGSTeVoucherLock", userID, password, regInfo).ToString());
		}

        public bool SubmitGSTeVoucherLock2(string userID, string password, GSTeVoucherLockRecord regInfo) {
            // Separate "2" service operation with the same arguments and the same bool conversion.
            return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("SubmitGSTeVoucherLock2", userID, password, regInfo).ToString());
        }


		public bool ReSubmitGSTeVoucherLock(string userID, string password, GSTeVoucherLockRecord regInfo) {
			// Resubmits an existing lock record, with the reply converted to bool.
			return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("ReSubmitGSTeVoucherLock", userID, password, regInfo).ToString());
		}

        public bool ReSubmitGSTeVoucherLock2(string userID, string password, GSTeVoucherLockRecord regInfo) {
            return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("ReSubmitGSTeVoucherLock2", userID, password, regInfo).ToString());
        }

		public DataTable GetGSTeVoucherLockList(string userID, string password) {
            // Zipped JSON list of lock records, decoded by CompressedByteArrayToDataTable.
            object returnValue = this.GeneralProxyMethod("GetGSTeVoucherLockList", userID, password, ReturnFormat.CompressedByteArray);
			if (returnValue == null) {
				return null;
			} else {
				return CompressedByteArrayToDataTable((byte[])returnValue);
			}
		}

        public DataTable GetGSTeVoucherLockList2(string userID, string password) {
            // XML variant of the lock list, decoded by CompressedByteArrayToXmlDataTable.
            object returnValue = this.GeneralProxyMethod("GetGSTeVoucherLockList2", userID, password);
            if (returnValue == null) {
                return null;
            } else {
                return CompressedByteArrayToXmlDataTable((byte[])returnValue);
            }
        }

		public ServerInfo GetServerInfo() {
            // Takes no arguments; returns null when neither server answered.
            object returnValue = this.GeneralProxyMethod("GetServerInfo");
            if (returnValue == null) {
                return null;
            } else {
                return (ServerInfo)returnValue;
            }
		}

		public bool DeleteGSTeVoucherLock(string userID, string eVoucherNo) {
            // Identifies the lock by user and eVoucherNo only, without a password, and converts
            // the reply to bool.
            return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("DeleteGSTeVoucherLock", userID, eVoucherNo).ToString());
		}
		#endregion e-Voucher

		#region dealer console
		public string GetDealerConsoleNotice(string userID) {
            // Returns the notice text given by the service result's ToString.
            return this.GeneralProxyMethod("GetDealerConsoleNotice", userID).ToString();
		}

		public bool CheckLicenseKeyPaid1_9(string productID, string regCode) {
            // Reply text converted to bool by TextToBoolean.
            return CYDETOR.Data.Convert.TextToBoolean(this.GeneralProxyMethod("CheckLicenseKeyPaid1_9", productID, regCode).ToString());
		}

		public string CheckLicenseKeyRegister(string productID, string regCode,System.Guid dbGuid,string upgradeVersion) {
            // dbGuid and upgradeVersion are sent with the product and registration code; an
            // unreachable server yields an empty string.
            object returnValue = this.GeneralProxyMethod("CheckLicenseKeyRegister", productID, regCode, dbGuid, upgradeVersion);
            if (returnValue == null) {
                return "";
            } else {
                return returnValue.ToString();
            }
		}

		public bool SubmitLicenseKey(string productID, string regCode,Guid dbGuid,string upgradeVersion, string licenseKey) {
            object returnValue = this.GeneralProxyMethod("SubmitLicenseKey", productID, regCode, dbGuid, upgradeVersion, licenseKey);
            if (returnValue == null) {
                // Unlike the other bool wrappers, a missing server here raises an exception with a
                // message telling the user to connect to the internet.
                throw new Exception("Fail to connect to server. Please turn on your internet.");
            } else {
                return CYDETOR.Data.Convert.TextToBoolean(returnValue.ToString());
            }
		}

		public string GetZeroRateSupplyTaxCode() {
            // Tax code text from the service, or an empty string when no server answered.
            object returnValue = this.GeneralProxyMethod("GetZeroRateSupplyTaxCode");
            if (returnValue == null) {
                return "";
            } else {
                return returnValue.ToString();
            }
		}

		public string GetZeroRatePurchaseTaxCode() {
            // Same pattern as GetZeroRateSupplyTaxCode: an empty string means no server was
            // reached.
            object returnValue = this.GeneralProxyMethod("GetZeroRatePurchaseTaxCode");
            if (returnValue == null) {
                return "";
            } else {
                return returnValue.ToString();
            }
		}

		#endregion dealer console
	} //end class
} // end namespace
