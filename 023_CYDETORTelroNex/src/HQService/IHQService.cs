/*
 * Two root login operations, one also taking physical addresses, each returning a bool result with
 * failure text in errorMessage.
 */
namespace HQService {
    public interface IHQService {
        
        bool RootLogin(string machineName, string userName, string productVersion, string companyName, string remark, out string errorMessage);

        bool RootLogin2(string[] physicalAddresses, string machineName, string userName, string productVersion, string companyName, string remark, out string errorMessage);
    }
}
