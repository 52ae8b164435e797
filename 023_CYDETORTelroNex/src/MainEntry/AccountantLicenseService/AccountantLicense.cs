namespace CYDETOR.TelroNex.MainEntry.AccountantLicenseService {
    using System.ComponentModel;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the vendor's accountant-licence web service (ASMX, SOAP document style): signs an
    /// accountant in and out and records which account book a signed-in accountant opened. The values
    /// sent are encrypted by the callers. Callers set Url before calling; a refused or failed call
    /// leaves the accountant signed out.
    /// </summary>
    [WebServiceBinding(Name = "AccountantLicenseSoap", Namespace = "http://tempuri.org/")]
    public class AccountantLicense : SoapHttpClientProtocol {
        [SoapDocumentMethod("http://tempuri.org/SignInAccountantVersion2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public bool SignInAccountantVersion2(string accountantID, string password, string clientUserSID, string hostName, string userName, out long? sessionId, out string errorMsg) {
            object[] results = this.Invoke("SignInAccountantVersion2", new object[] { accountantID, password, clientUserSID, hostName, userName });
            sessionId = (long?)results[1];
            errorMsg = (string)results[2];
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/SignOutAccountant", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public bool SignOutAccountant(string accountantID, long sessionId) {
            object[] results = this.Invoke("SignOutAccountant", new object[] { accountantID, sessionId });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/SaveAccountantHistory", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public bool SaveAccountantHistory(long sessionId, string databaseGuid, string productName, string productVersion, string productId, string productEdition, string companyName, string companyAddress, string serverName) {
            object[] results = this.Invoke("SaveAccountantHistory", new object[] { sessionId, databaseGuid, productName, productVersion, productId, productEdition, companyName, companyAddress, serverName });
            return (bool)results[0];
        }
    }

    /// <summary>Result of the asynchronous SaveAccountantHistory call (the service's reply values in Results order).</summary>
    public class SaveAccountantHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal SaveAccountantHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous SignInAccountant call (the service's reply values in Results order).</summary>
    public class SignInAccountantCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal SignInAccountantCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous SignInAccountantVersion2 call (the service's reply values in Results order).</summary>
    public class SignInAccountantVersion2CompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal SignInAccountantVersion2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous SignOutAccountant call (the service's reply values in Results order).</summary>
    public class SignOutAccountantCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal SignOutAccountantCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}
