/*
 * Holds a read-only snapshot of one creditor's company name, address lines, currency code and
 * rate, display term and agent. Values are set once in the constructor and can only be read back
 * through the getters.
 */
namespace CYDETOR.TelroNex.ARAP.APDN
{
   /// <summary>
   /// Represents a creditor data such as its address, currency and its credit term.
   /// </summary>
   public class APDNCreditorData
   {
      string myCompanyName;
      /// <summary>
      /// The four-slot array is replaced by whatever array the constructor receives, so Address can
      /// have any length or be null. The getter returns that same array instance, so changing its
      /// elements changes this object.
      /// </summary>
      string[] myAddress = new string[4];
      string myCurrencyCode;
      decimal myCurrencyRate;
      string myDisplayTerm;
      string myAgent;

      public string CompanyName
      {
         get { return myCompanyName; }
      }

      public string[] Address
      {
         get { return myAddress; }
      }

      public string CurrencyCode
      {
         get { return myCurrencyCode; }
      }

      public decimal CurrencyRate
      {
         get { return myCurrencyRate; }
      }

      public string DisplayTerm
      {
         get { return myDisplayTerm; }
      }

      public string Agent
      {
         get { return myAgent; }
      }

      public APDNCreditorData(string companyName, string[] address,
         string currencyCode, decimal currencyRate, string displayTerm, string agent)
      {
         myCompanyName = companyName;
         myAddress = address;
         myCurrencyCode = currencyCode;
         myCurrencyRate = currencyRate;
         myDisplayTerm = displayTerm;
         myAgent = agent;
      }
    
   }
}
