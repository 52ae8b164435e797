// Stand-in for FAXCOMEXLib FaxRecipient: one recipient of a fax, its number and name.
namespace FAXCOMEXLib
{
    public class FaxRecipient
    {
        internal FaxRecipient(string faxNumber, string name)
        {
            FaxNumber = faxNumber ?? "";
            Name = name ?? "";
        }

        public string FaxNumber { get; set; }

        public string Name { get; set; }
    }
}
