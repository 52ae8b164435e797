namespace CYDETOR.TelroNex.MainEntry.UpgradeNoticeService {
    using System.ComponentModel;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the vendor's upgrade-notice web service (ASMX, SOAP document style). Callers set Url
    /// before calling; a failed call throws, and callers treat that as "no notice".
    /// </summary>
    [WebServiceBinding(Name = "UpgradeNoticeSoap", Namespace = "http://tempuri.org/")]
    public class UpgradeNotice : SoapHttpClientProtocol {
        /// <summary>Asks for the versions newer than currVersion for the edition and platform; the
        /// download address comes back in upgradeURL. An empty table means no newer version.</summary>
        [SoapDocumentMethod("http://tempuri.org/CheckForUpgradeVersion2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public DataTable CheckForUpgradeVersion2(string currVersion, bool isExpress, bool is64Bit, ref string upgradeURL) {
            object[] results = this.Invoke("CheckForUpgradeVersion2", new object[] { currVersion, isExpress, is64Bit, upgradeURL });
            upgradeURL = (string)results[1];
            return (DataTable)results[0];
        }
    }

    /// <summary>Result of the asynchronous CheckForUpgrade call (the service's reply values in Results order).</summary>
    public class CheckForUpgradeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal CheckForUpgradeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous CheckForUpgradeVersion2 call (the service's reply values in Results order).</summary>
    public class CheckForUpgradeVersion2CompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal CheckForUpgradeVersion2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous DealerConsoleCheckForUpgrade call (the service's reply values in Results order).</summary>
    public class DealerConsoleCheckForUpgradeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal DealerConsoleCheckForUpgradeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetUpgradeDownloadLink call (the service's reply values in Results order).</summary>
    public class GetUpgradeDownloadLinkCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetUpgradeDownloadLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous NeedUpgradeAuthentication call (the service's reply values in Results order).</summary>
    public class NeedUpgradeAuthenticationCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal NeedUpgradeAuthenticationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}
