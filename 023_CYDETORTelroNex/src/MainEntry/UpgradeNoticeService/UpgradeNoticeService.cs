namespace CYDETOR.TelroNex.MainEntry.UpgradeNoticeService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void CheckForUpgradeCompletedEventHandler(object sender, CheckForUpgradeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void CheckForUpgradeVersion2CompletedEventHandler(object sender, CheckForUpgradeVersion2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void DealerConsoleCheckForUpgradeCompletedEventHandler(object sender, DealerConsoleCheckForUpgradeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void GetUpgradeDownloadLinkCompletedEventHandler(object sender, GetUpgradeDownloadLinkCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void NeedUpgradeAuthenticationCompletedEventHandler(object sender, NeedUpgradeAuthenticationCompletedEventArgs e);
}
