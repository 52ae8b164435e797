namespace CYDETOR.TelroNex.MainEntry.AccountantLicenseService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void SaveAccountantHistoryCompletedEventHandler(object sender, SaveAccountantHistoryCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void SignInAccountantCompletedEventHandler(object sender, SignInAccountantCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void SignInAccountantVersion2CompletedEventHandler(object sender, SignInAccountantVersion2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void SignOutAccountantCompletedEventHandler(object sender, SignOutAccountantCompletedEventArgs e);
}
