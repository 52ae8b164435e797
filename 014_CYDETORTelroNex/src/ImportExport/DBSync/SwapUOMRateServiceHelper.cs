/*
 * Talks to a remote UOM-rate swap service over .NET Remoting TCP. One method fetches an item's UOM
 * table and the other sends a table back to start the swap. Both register a default TCP client
 * channel if none named "tcp" exists, then build a proxy to RemotingSyncObject.rem on the given
 * host and port. They pass the database login details through and rewrap any remote failure as
 * AppException.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.Data;
using ICSharpCode.SharpZipLib.Zip;

namespace CYDETOR.TelroNex.ImportExport.DBSync
{
    public class SwapUOMRateServiceHelper
    {
        public static DataTable GetItemUOMTable(string server, int port, string itemCode, string ServerName, string LoginUser, string LoginEncryptPassword, bool UseDefaultPwd, string DBName)
        {
            string message = "";
            if (server == null) throw new ArgumentNullException("server");
            // Registering a second channel with the same name throws, so this check keeps repeated
            // calls in one process working.
            if (ChannelServices.GetChannel("tcp") == null)
             	ChannelServices.RegisterChannel(new TcpChannel(), false);
            // Activator.GetObject only builds a proxy and makes no connection yet, so an
            // unreachable host fails inside the try below rather than here.
            ISwapUOMRateService remoteObject = (ISwapUOMRateService)Activator.GetObject(typeof(ISwapUOMRateService), "tcp://" + server + ":" + port + "/RemotingSyncObject.rem");
            DataTable dtData = null;
            try
            {
                dtData = remoteObject.GetItemUOMTable(ServerName, LoginUser, LoginEncryptPassword,UseDefaultPwd, DBName, itemCode, out message);
            }
            catch (Exception exp)
            {
                // Only the message text is kept; the original exception type and stack trace are
                // not carried into the AppException.
                throw new AppException(exp.Message);
            }
            // The service reports logical errors through the out message, so any non-empty message
            // becomes an AppException even if a table was returned.
            if (message.Length != 0 ) throw new AppException(message);
            return dtData;
        }

        public static string StartSwapUOMRate(string server, int port, DataTable table, string itemCode, string ServerName, string LoginUser, string LoginEncryptPassword, bool UseDefaultPwd, string DBName)
        {
            string message = "";
            if (server == null) throw new ArgumentNullException("server");
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpChannel(), false);
            ISwapUOMRateService remoteObject = (ISwapUOMRateService)Activator.GetObject(typeof(ISwapUOMRateService), "tcp://" + server + ":" + port + "/RemotingSyncObject.rem");
            try
            {
                remoteObject.StartSwapUOMRate(ServerName, LoginUser, LoginEncryptPassword, UseDefaultPwd, DBName, table, itemCode, out message);
            }
            catch (Exception exp)
            {
                throw new AppException(exp.Message);
            }
            // Unlike GetItemUOMTable, the message is returned rather than thrown, so the caller
            // must inspect it to learn the outcome.
            return message;
        }
    }
}
