namespace CYDETOR.TelroNex.GST.ExecutePayment {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    public delegate void CallExecutePaymentGSTCompletedEventHandler(object sender, CallExecutePaymentGSTCompletedEventArgs e);
}
