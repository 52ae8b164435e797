namespace CYDETOR.TelroNex.MainEntry.LatestNewsService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetAccountingHelpFileTimeStampCompletedEventHandler(object sender, GetAccountingHelpFileTimeStampCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetAccountingV2SizeCompletedEventHandler(object sender, GetAccountingV2SizeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetAccountingV2VersionCompletedEventHandler(object sender, GetAccountingV2VersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetFnBV5SizeCompletedEventHandler(object sender, GetFnBV5SizeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetFnBV5VersionCompletedEventHandler(object sender, GetFnBV5VersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetNewPOSVersionNameCompletedEventHandler(object sender, GetNewPOSVersionNameCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetOtherLanguageAccountingHelpFileTimeStampCompletedEventHandler(object sender, GetOtherLanguageAccountingHelpFileTimeStampCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetPOSBackendV5SizeCompletedEventHandler(object sender, GetPOSBackendV5SizeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetPOSBackendV5VersionCompletedEventHandler(object sender, GetPOSBackendV5VersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetPOSV5SizeCompletedEventHandler(object sender, GetPOSV5SizeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetPOSV5VersionCompletedEventHandler(object sender, GetPOSV5VersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetPOSVersionDownloadLinkCompletedEventHandler(object sender, GetPOSVersionDownloadLinkCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetPOSVersionNameCompletedEventHandler(object sender, GetPOSVersionNameCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetServerServiceV2SizeCompletedEventHandler(object sender, GetServerServiceV2SizeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void GetServerServiceV2VersionCompletedEventHandler(object sender, GetServerServiceV2VersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void LatestNewsCount2CompletedEventHandler(object sender, LatestNewsCount2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void LatestNewsCountCompletedEventHandler(object sender, LatestNewsCountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void LatestTipsCountCompletedEventHandler(object sender, LatestTipsCountCompletedEventArgs e);
}
