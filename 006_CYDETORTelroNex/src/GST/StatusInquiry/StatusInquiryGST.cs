namespace CYDETOR.TelroNex.GST.StatusInquiry {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    public delegate void CallStatusInquiryGSTCompletedEventHandler(object sender, CallStatusInquiryGSTCompletedEventArgs e);
}
