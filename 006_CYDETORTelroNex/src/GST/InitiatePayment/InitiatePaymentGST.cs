namespace CYDETOR.TelroNex.GST.InitiatePayment {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    public delegate void CallInitiatePaymentGSTCompletedEventHandler(object sender, CallInitiatePaymentGSTCompletedEventArgs e);
}
