namespace CYDETOR.TelroNex.MainEntry.LatestNewsService {
    using System.ComponentModel;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the vendor's news and tips web service (ASMX, SOAP document style) that feeds the
    /// home page. Callers set Url before calling and ignore a failed call.
    /// </summary>
    [WebServiceBinding(Name = "cydetorWebservicesSoap", Namespace = "http://tempuri.org/")]
    public class cydetorWebservices : SoapHttpClientProtocol {
        [SoapDocumentMethod("http://tempuri.org/LatestNewsCount2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public object LatestNewsCount2() {
            return this.Invoke("LatestNewsCount2", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/LatestTipsCount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public object LatestTipsCount() {
            return this.Invoke("LatestTipsCount", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetNews2RowCount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public object GetNews2RowCount() {
            return this.Invoke("GetNews2RowCount", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTipsTableRowCount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public object GetTipsTableRowCount() {
            return this.Invoke("GetTipsTableRowCount", new object[0])[0];
        }

        /// <summary>A page of news: count rows starting at row start.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetNews2Table", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public DataTable GetNews2Table(int count, int start) {
            return (DataTable)this.Invoke("GetNews2Table", new object[] { count, start })[0];
        }

        /// <summary>A page of tips: count rows starting at row start.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetTipsTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public DataTable GetTipsTable(int count, int start) {
            return (DataTable)this.Invoke("GetTipsTable", new object[] { count, start })[0];
        }

        /// <summary>The online help file's time stamp (a DateTime, or null when there is none); the
        /// options' help file page (014) compares it with the local file's.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetAccountingHelpFileTimeStamp", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public object GetAccountingHelpFileTimeStamp() {
            return this.Invoke("GetAccountingHelpFileTimeStamp", new object[0])[0];
        }

        /// <summary>As GetAccountingHelpFileTimeStamp, for the help file of another language (its
        /// two-letter code).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetOtherLanguageAccountingHelpFileTimeStamp", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public object GetOtherLanguageAccountingHelpFileTimeStamp(string language) {
            return this.Invoke("GetOtherLanguageAccountingHelpFileTimeStamp", new object[] { language })[0];
        }
    }

    /// <summary>Result of the asynchronous GetAccountingHelpFileTimeStamp call (the service's reply values in Results order).</summary>
    public class GetAccountingHelpFileTimeStampCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetAccountingHelpFileTimeStampCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetAccountingV2Size call (the service's reply values in Results order).</summary>
    public class GetAccountingV2SizeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetAccountingV2SizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetAccountingV2Version call (the service's reply values in Results order).</summary>
    public class GetAccountingV2VersionCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetAccountingV2VersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetFnBV5Size call (the service's reply values in Results order).</summary>
    public class GetFnBV5SizeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetFnBV5SizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetFnBV5Version call (the service's reply values in Results order).</summary>
    public class GetFnBV5VersionCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetFnBV5VersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetNewPOSVersionName call (the service's reply values in Results order).</summary>
    public class GetNewPOSVersionNameCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetNewPOSVersionNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetOtherLanguageAccountingHelpFileTimeStamp call (the service's reply values in Results order).</summary>
    public class GetOtherLanguageAccountingHelpFileTimeStampCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetOtherLanguageAccountingHelpFileTimeStampCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetPOSBackendV5Size call (the service's reply values in Results order).</summary>
    public class GetPOSBackendV5SizeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetPOSBackendV5SizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetPOSBackendV5Version call (the service's reply values in Results order).</summary>
    public class GetPOSBackendV5VersionCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetPOSBackendV5VersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetPOSV5Size call (the service's reply values in Results order).</summary>
    public class GetPOSV5SizeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetPOSV5SizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetPOSV5Version call (the service's reply values in Results order).</summary>
    public class GetPOSV5VersionCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetPOSV5VersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetPOSVersionDownloadLink call (the service's reply values in Results order).</summary>
    public class GetPOSVersionDownloadLinkCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetPOSVersionDownloadLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetPOSVersionName call (the service's reply values in Results order).</summary>
    public class GetPOSVersionNameCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetPOSVersionNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetServerServiceV2Size call (the service's reply values in Results order).</summary>
    public class GetServerServiceV2SizeCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetServerServiceV2SizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous GetServerServiceV2Version call (the service's reply values in Results order).</summary>
    public class GetServerServiceV2VersionCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal GetServerServiceV2VersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous LatestNewsCount2 call (the service's reply values in Results order).</summary>
    public class LatestNewsCount2CompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal LatestNewsCount2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous LatestNewsCount call (the service's reply values in Results order).</summary>
    public class LatestNewsCountCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal LatestNewsCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Result of the asynchronous LatestTipsCount call (the service's reply values in Results order).</summary>
    public class LatestTipsCountCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal LatestTipsCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}
