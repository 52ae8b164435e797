using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.GST.InitiatePayment;
using CYDETOR.TelroNex.GST.StatusInquiry;
using CYDETOR.TelroNex.GST.ExecutePayment;
using System.Security.Cryptography;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// Wraps the bank gateway's three web services. Each call sends the SHA-256 hex of the
    /// authorization key, not the key itself, and tries up to three times before throwing the last
    /// error message.
    /// </summary>
    public class CIMBGSTPayment
    {
        /// <summary>
        /// Initiates payment.
        /// </summary>
        /// <param name="corporateID">A unique identifier for the Corporate (Maximum Length: 10).</param>
        /// <param name="systemID">A unique identification created for each system that integrates into CIMB Bank's GST Payment system (Maximum Length: 10).</param>
        /// <param name="authorizationKey">A unique identifier for the system (Maximum Length: 10).</param>
        /// <param name="requestID">A unique identifier representing the set of input parameters (Maximum Length: 12).</param>
        /// <param name="gstAccNo">The GST account no..</param>
        /// <param name="returnCompanyName">Returns the name of the company.</param>
        /// <param name="returnRequestID">Returns the unique identifier representing the set of input parameters (Maximum Length: 12).</param>
        /// <param name="returnStatusCode">Returns the status code providing response status (Maximum Length: 3).</param>
        /// <param name="returnStatusDesc">Returns the description of the status code (Maximum Length: 255).</param>
        public static void InitiatePayment(string corporateID, string systemID, string authorizationKey, string requestID, string gstAccNo,
            ref string returnCompanyName, ref string returnRequestID, ref string returnStatusCode, ref string returnStatusDesc)
        {
            // An empty lastError after the loop means success. Each successful attempt clears it
            // so that an earlier failure is not rethrown.
            string lastError = string.Empty;

            // Three attempts in all. Any exception other than the certificate case retries
            // immediately, with no delay.
            for (int inx = 0; inx < 3; inx++)
            {
                try
                {
                    CYDETOR.TelroNex.GST.InitiatePayment.Input input = new CYDETOR.TelroNex.GST.InitiatePayment.Input();
                    input.RTB_CorpID = corporateID;
                    input.RTB_SystemID = systemID;
                    // The key is hashed on every attempt. The gateway receives 64 upper-case hex
                    // characters, not the plain key of up to 10 characters.
                    input.RTB_AuthKey = CalculateSHA256Hash(authorizationKey);
                    input.RequestID = requestID;
                    input.ServiceID = "INTPAY";
                    input.MyGST_Acct_No = gstAccNo;

                    InitiatePaymentGST gst = new InitiatePaymentGST();
                    gst.Url = global::CYDETOR.TelroNex.GST.Properties.Settings.Default.CYDETOR_TelroNex_GST_InitiatePayment_InitiatePaymentGST;
                    // The certificate is attached only if the file exists next to the executable.
                    // If it is missing, the call proceeds without a client certificate.
                    string certificatePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "www.cimb.bizchannel.com.my.cer");
                    if (File.Exists(certificatePath))
                    {
                        gst.ClientCertificates.Add(X509Certificate.CreateFromCertFile(certificatePath));
                    }

                    CYDETOR.TelroNex.GST.InitiatePayment.Output output = gst.CallInitiatePaymentGST(input);

                    // The ref outputs are written only on a successful call. After an exception
                    // they keep the caller's values.
                    returnCompanyName = output.MyGST_Company_Name;
                    returnRequestID = output.RequestID;
                    returnStatusCode = output.StatusCode;
                    returnStatusDesc = output.StatusDesc;
                    lastError = string.Empty;
                }
                catch (InvalidOperationException ex)
                {
                    // The certificate failure is recognised only by this exact English message
                    // prefix. A localized framework message would fall through as an ordinary
                    // retry.
                    if (ex.Message.StartsWith("Cannot find the X.509 certificate"))
                    {
                        // The certificate is installed into the current user's personal store so
                        // the next attempt can find it. In this path lastError stays as it was, so
                        // if the last attempt ends here, an earlier error or none is reported.
                        string file = PathHelper.GetStartupFile("www.cimb.bizchannel.com.my.cer");
                        if (File.Exists(file))
                        {
                            X509Certificate2 certificate = new X509Certificate2(file);
                            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                            store.Open(OpenFlags.ReadWrite);
                            store.Add(certificate);
                            store.Close();
                        }
                        else
                        {
                            lastError = ex.Message;
                        }
                    }
                    else
                    {
                        lastError = ex.Message;
                    }
                    // Every InvalidOperationException retries. One that is not about the
                    // certificate records lastError like any other failure.
                    continue;
                }
                catch (Exception ex)
                {
                    lastError = ex.Message;
                    continue;
                }
                // Reached only when no exception was thrown, so the first success stops the
                // retries.
                break;
            }
            // After three failed attempts the last message is rethrown as a plain Exception, and
            // the original stack and type are lost.
            if (lastError.Length > 0)
            {
                throw new Exception(lastError);
            }
        }

        /// <summary>
        /// Executes the payment.
        /// </summary>
        /// <param name="corporateID">A unique identifier for the Corporate (Maximum Length: 10).</param>
        /// <param name="systemID">A unique identification created for each system that integrates into CIMB Bank's GST Payment system (Maximum Length: 10).</param>
        /// <param name="authorizationKey">A unique identifier for the system (Maximum Length: 10).</param>
        /// <param name="requestID">A unique identifier representing the set of input parameters (Maximum Length: 12).</param>
        /// <param name="gstAccNo">The GST account no.</param>
        /// <param name="fillingMediaNo">The filling media number for the respective filing period (Maximum Length: 11).</param>
        /// <param name="fillingPeriod">The filling period for which payment is requested (Maximum Length: 14).</param>
        /// <param name="gstAmount">The amount payable.</param>
        /// <param name="cimbAccNo">The account number from which debit is to be made.</param>
        /// <param name="instructionDate">The requested transaction date (e.g. Format = YYYYMMDD).</param>
        /// <param name="returnRefNo">Returns the reference number (Maximum Length: 20).</param>
        /// <param name="returnRequestID">Returns the unique identifier representing the set of input parameters (Maximum Length: 12).</param>
        /// <param name="returnStatusCode">Returns the status code providing response status (Maximum Length: 3).</param>
        /// <param name="returnStatusDesc">Returns the description of the status code (Maximum Length: 255).</param>
        public static void ExecutePayment(string corporateID, string systemID, string authorizationKey, string requestID, string gstAccNo, string fillingMediaNo,
            string fillingPeriod, decimal gstAmount, string cimbAccNo, string instructionDate,
            ref string returnRefNo, ref string returnRequestID, ref string returnStatusCode, ref string returnStatusDesc)
        {
            // Same retry and error contract as InitiatePayment. A retry after a timed-out but
            // completed request resends the same requestID.
            string lastError = string.Empty;

            for (int inx = 0; inx < 3; inx++)
            {
                try
                {
                    CYDETOR.TelroNex.GST.ExecutePayment.Input input = new CYDETOR.TelroNex.GST.ExecutePayment.Input();
                    input.RTB_CorpID = corporateID;
                    input.RTB_SystemID = systemID;
                    input.RTB_AuthKey = CalculateSHA256Hash(authorizationKey);
                    input.RequestID = requestID;
                    input.ServiceID = "EXEPAY";
                    input.MyGST_Acct_No = gstAccNo;
                    input.MediaNumber = fillingMediaNo;
                    input.FilingPeriod = fillingPeriod;
                    // The amount is rounded to 2 decimals with banker's rounding, the default for
                    // Math.Round on decimals. For example, 10.125 becomes 10.12 and 10.135 becomes
                    // 10.14.
                    input.MyGST_Amount = Math.Round(gstAmount, 2);
                    input.DebitAcctNumber = cimbAccNo;
                    // instructionDate is passed as given, with no format check here.
                    input.InstructionDate = instructionDate;

                    ExecutePaymentGST gst = new ExecutePaymentGST();
                    gst.Url = global::CYDETOR.TelroNex.GST.Properties.Settings.Default.CYDETOR_TelroNex_GST_ExecutePayment_ExecutePaymentGST;
                    // The client certificate is loaded from the startup folder if it is present,
                    // as in InitiatePayment.
                    string certificatePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "www.cimb.bizchannel.com.my.cer");
                    if (File.Exists(certificatePath))
                    {
                        gst.ClientCertificates.Add(X509Certificate.CreateFromCertFile(certificatePath));
                    }

                    CYDETOR.TelroNex.GST.ExecutePayment.Output output = gst.CallExecutePaymentGST(input);

                    returnRefNo = output.RTB_RefNo;
                    returnRequestID = output.RequestID;
                    returnStatusCode = output.StatusCode;
                    returnStatusDesc = output.StatusDesc;
                    lastError = string.Empty;
                }
                catch (InvalidOperationException ex)
                {
                    // Certificate failures install the startup-folder certificate into the user
                    // store and retry.
                    if (ex.Message.StartsWith("Cannot find the X.509 certificate"))
                    {
                        string file = PathHelper.GetStartupFile("www.cimb.bizchannel.com.my.cer");
                        if (File.Exists(file))
                        {
                            X509Certificate2 certificate = new X509Certificate2(file);
                            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                            store.Open(OpenFlags.ReadWrite);
                            store.Add(certificate);
                            store.Close();
                        }
                        else
                        {
                            lastError = ex.Message;
                        }
                    }
                    else
                    {
                        lastError = ex.Message;
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    lastError = ex.Message;
                    continue;
                }
                // The loop exits on the first attempt that returns without an exception.
                break;
            }
            if (lastError.Length > 0)
            {
                throw new Exception(lastError);
            }
        }

        /// <summary>
        /// Status inquiry.
        /// </summary>
        /// <param name="corporateID">A unique identifier for the Corporate (Maximum Length: 10).</param>
        /// <param name="systemID">A unique identification created for each system that integrates into CIMB Bank's GST Payment system (Maximum Length: 10).</param>
        /// <param name="authorizationKey">A unique identifier for the system (Maximum Length: 10).</param>
        /// <param name="requestID">A unique identifier representing the set of input parameters (Maximum Length: 12).</param>
        /// <param name="refNo">The reference no. for the transaction for which status has to be obtained from CIMB Gateway (Maximum Length: 20).</param>
        /// <param name="returnTrxStatusCode">Returns the transaction status code (Maximum Length: 3).</param>
        /// <param name="returnTrxStatusDesc">Returns the Description of the transaction status code (Maximum Length: 255).</param>
        /// <param name="returnRequestID">Returns the unique identifier representing the set of input parameters (Maximum Length: 12).</param>
        /// <param name="returnStatusCode">Returns the status code providing response status (Maximum Length: 3).</param>
        /// <param name="returnStatusDesc">Returns the Description of the status code (Maximum Length: 255).</param>
        public static void StatusInquiry(string corporateID, string systemID, string authorizationKey, string requestID, string refNo,
            ref string returnTrxStatusCode, ref string returnTrxStatusDesc, ref string returnRequestID, ref string returnStatusCode, ref string returnStatusDesc)
        {
            // Same retry contract. The inquiry returns two status pairs: TrxStatus describes the
            // queried transaction, and Status describes this request.
            string lastError = string.Empty;

            for (int inx = 0; inx < 3; inx++)
            {
                try
                {
                    CYDETOR.TelroNex.GST.StatusInquiry.Input input = new CYDETOR.TelroNex.GST.StatusInquiry.Input();
                    input.RTB_CorpID = corporateID;
                    input.RTB_SystemID = systemID;
                    // The hash is computed the same way as for the other two services, so the
                    // gateway sees one consistent credential.
                    input.RTB_AuthKey = CalculateSHA256Hash(authorizationKey);
                    input.RequestID = requestID;
                    input.ServiceID = "INQSTS";
                    input.RTB_RefNo = refNo;

                    StatusInquiryGST gst = new StatusInquiryGST();
                    gst.Url = global::CYDETOR.TelroNex.GST.Properties.Settings.Default.CYDETOR_TelroNex_GST_StatusInquiry_StatusInquiryGST;
                    string certificatePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "www.cimb.bizchannel.com.my.cer");
                    if (File.Exists(certificatePath))
                    {
                        gst.ClientCertificates.Add(X509Certificate.CreateFromCertFile(certificatePath));
                    }

                    CYDETOR.TelroNex.GST.StatusInquiry.Output output = gst.CallStatusInquiryGST(input);

                    returnTrxStatusCode = output.TrxStatusCode;
                    returnTrxStatusDesc = output.TrxStatusDesc;
                    returnRequestID = output.RequestID;
                    returnStatusCode = output.StatusCode;
                    returnStatusDesc = output.StatusDesc;
                    lastError = string.Empty;
                }
                catch (InvalidOperationException ex)
                {
                    // The certificate install is handled the same way as in the other two
                    // services.
                    if (ex.Message.StartsWith("Cannot find the X.509 certificate"))
                    {
                        string file = PathHelper.GetStartupFile("www.cimb.bizchannel.com.my.cer");
                        if (File.Exists(file))
                        {
                            X509Certificate2 certificate = new X509Certificate2(file);
                            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                            store.Open(OpenFlags.ReadWrite);
                            store.Add(certificate);
                            store.Close();
                        }
                        else
                        {
                            lastError = ex.Message;
                        }
                    }
                    else
                    {
                        lastError = ex.Message;
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    lastError = ex.Message;
                    continue;
                }
                break;
            }
            // The last recorded error message is thrown after all attempts fail.
            if (lastError.Length > 0)
            {
                throw new Exception(lastError);
            }
        }

        /// <summary>
        /// Returns upper-case hex of SHA-256 over the UTF-8 bytes, always 64 characters. For
        /// example, a 32-byte digest becomes 32 × "X2" = 64 characters.
        /// </summary>
        public static string CalculateSHA256Hash(string input)
        {
            // The SHA256 instance is not disposed here.
            SHA256 sHA256ManagedString = SHA256.Create();

            byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(input);

            byte[] bytHash = sHA256ManagedString.ComputeHash(bytValue);

            System.Text.StringBuilder sOutput = new System.Text.StringBuilder();
            for (int i = 0; i < bytHash.Length; i++)
            {
                sOutput.Append(bytHash[i].ToString("X2"));
            }
            return sOutput.ToString();

        }
    }
}
