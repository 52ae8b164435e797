/*
 * Forwards each ILicenseService call over WCF to one licence host. The constructor hands the
 * binding and address to ClientBase. Each method passes its arguments unchanged and in the same
 * order to the base class's Channel, and returns what the service returns. Nothing is kept here
 * beyond the channel ClientBase opens on first use, so closing or aborting the client is left to
 * whoever creates it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace CYDETOR.TelroNex.MainEntry.LicenseService
{
    /// <summary>
    /// WCF client of the licence service's ILicenseService, as the main window's thread helper
    /// creates it (a binding and the address of one licence host). Each call goes to the service.
    /// </summary>
    public class LicenseServiceClient : ClientBase<ILicenseService>, ILicenseService
    {
        public LicenseServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public void SubmitLicenseInfo(Guid dbGuid, string productName, string version, string productID,
                                      string companyName, string companyAddress1, string serverName,
                                      string clientHostname, string clientInternalIpAddress)
        {
            Channel.SubmitLicenseInfo(dbGuid, productName, version, productID, companyName, companyAddress1, serverName, clientHostname, clientInternalIpAddress);
        }

        /// <summary>
        /// Same call as SubmitLicenseInfo, with regCode sent between productID and companyName; the
        /// argument order must match the service contract.
        /// </summary>
        public void SubmitLicenseInfo2(Guid dbGuid, string productName, string version, string productID,
                                       string regCode, string companyName, string companyAddress1, string serverName,
                                       string clientHostname, string clientInternalIpAddress)
        {
            Channel.SubmitLicenseInfo2(dbGuid, productName, version, productID, regCode, companyName, companyAddress1, serverName, clientHostname, clientInternalIpAddress);
        }

        public bool CheckDBGuid(Guid dbGuid)
        {
            return Channel.CheckDBGuid(dbGuid);
        }

        public int CheckDBGuid2(Guid dbGuid)
        {
            return Channel.CheckDBGuid2(dbGuid);
        }
    }
}
