/*
 * Decides whether an IPv4 address or a server name points inside the local network. IsIntranetHost
 * first turns a server string into an address list with GetIPAddresses. That method strips any
 * instance or port suffix and maps local aliases and literal IPs to a one-address entry built by
 * SimpleGetHostByAddress; other names go to DNS. IsPrivateIPAddress then tests each address
 * against a fixed set of prefixes, loopback, and the first three octets of this machine's own
 * addresses.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Globalization;

namespace CYDETOR.Net
{
	/// <summary>
	/// 网络帮助类
	/// </summary>
	public class NetHelper
	{
		/// <summary>
		/// 指示IP是否是私有地址
		/// </summary>
		/// <param name="ip">IP地址</param>
		/// <returns>私有地址，为true</returns>
		public static bool IsPrivateIPAddress(IPAddress ip)
		{
			// IPv6 and other address families are never treated as private. For IPv4, ToString
			// yields four dotted decimal parts, so the octet indexes used below are in range.
			if (ip.AddressFamily != AddressFamily.InterNetwork) 
			{
				return false;
			}
			string[] ipElems = ip.ToString().Split('.');
			// 10.0.0.0 -->10.255.255.255
			if ( Convert.ToInt32(ipElems[0]) == 10 )
			{
				return true;
			}
			// 172.16.0.0 -->172.31.255.255
			if ( Convert.ToInt32(ipElems[0]) == 172 &&
				Convert.ToInt32(ipElems[1]) >= 16 && 
				Convert.ToInt32(ipElems[1]) <= 31)
			{
				return true;
			}
			// 192.168.0.0 -->192.168.255.255
			if (	Convert.ToInt32(ipElems[0]) == 192 &&
				Convert.ToInt32(ipElems[1]) == 168 )
			{
				return true;
			}

			// 195.196.0.0/16 -->195.196.0.0 - 195.196.255.255
			if (	Convert.ToInt32(ipElems[0]) == 195 &&
				Convert.ToInt32(ipElems[1]) == 196 )
			{
				return true;
			}
			// 169.100.0.0/16 -->169.100.0.0 - 169.100.255.255
			if (	Convert.ToInt32(ipElems[0]) == 169 &&
				Convert.ToInt32(ipElems[1]) == 100 )
			{
				return true;
			}

			// 53.129.0.0 / 16 --> 53.129.0.0 - 53.129.255.255
			if (	Convert.ToInt32(ipElems[0]) == 53 &&
				Convert.ToInt32(ipElems[1]) == 129 )
			{
				return true;
			}

			// Local IP: 169.254.0.0/16
			if ( Convert.ToInt32(ipElems[0]) == 169 && Convert.ToInt32(ipElems[1]) == 254 )
			{
				return true;
			}

			// LoopBack: 127.0.0.1/32
			if (Convert.ToInt32(  ipElems[0] ) == 127 &&
				Convert.ToInt32(  ipElems[1] ) == 0 &&
				Convert.ToInt32(  ipElems[2] ) == 0 &&
				Convert.ToInt32(  ipElems[3] ) == 1
				)
			{
				return true;
			}

			// 与本机处于同一网段
			try
			{
				IPHostEntry selfThisHost = Dns.GetHostEntry(Dns.GetHostName());
				for(int i=0; i< selfThisHost.AddressList.Length; i++ )
				{
					string[] selfElems = selfThisHost.AddressList[i].ToString().Split('.');
					if ( selfElems.Length >= 3
						&& selfElems[0] == ipElems[0]
						&& selfElems[1] == ipElems[1]
						&& selfElems[2] == ipElems[2])
					{
						return true;
					}
				}
			}
			catch (SocketException)
			{
			}
			catch (System.Security.SecurityException)
			{
			}
			
			return false;
			
		}

		#region IgnoreDNSBlocking
		/// <summary>
		/// 同过机器名解析IP
		/// 可是忽略DNS记录.有客户如果网络设置文件不正确, 会有IP未登记情况.这是个修正的方法.
		/// </summary>
		/// <param name="host">机器名或机器DNS名</param>
		/// <returns>IP</returns>
		private static IPHostEntry GetIPAddresses(string host)
		{
			host = host.ToLowerInvariant().Trim();
			// Keeps only the part before the first backslash or comma, so "dbhost\sqlexpress,1433"
			// becomes "dbhost".
			host = host.Split( '\\', ',' )[0];
			if( host.Length == 0 || string.Compare(host, "(local)", true, CultureInfo.InvariantCulture ) == 0
				|| string.Compare(host, "(localdb)", true, CultureInfo.InvariantCulture ) == 0
				|| string.Compare(host, "localhost", true, CultureInfo.InvariantCulture) == 0 || host ==".")
			{
				return SimpleGetHostByAddress( IPAddress.Parse("127.0.0.1"));
			}

			IPAddress ip;
			if( IPAddress.TryParse(host, out ip))
			{
				return SimpleGetHostByAddress( ip);
			}

			try
			{
				return Dns.GetHostEntry( host);
			}
			catch( Exception)
			{
			}

			return SimpleGetHostByAddress( IPAddress.Parse("127.0.0.1"));
		}

		private static IPHostEntry SimpleGetHostByAddress(IPAddress ip)
		{
			IPHostEntry hostEntry = new IPHostEntry();
			hostEntry.AddressList = new IPAddress[1];
			hostEntry.AddressList[0] = ip;
			return hostEntry;
		}
		#endregion

		/// <summary>
		/// 指示指定的主机是否是局域网中内部主机
		/// </summary>
		/// <param name="host">主机名</param>
		/// <returns>局域网中内部主机，返回true</returns>
		public static bool IsIntranetHost( string host )
		{
			IPHostEntry hostEntry = NetHelper.GetIPAddresses(host);
			// A host with no addresses falls through to false. Otherwise the host is intranet if
			// any of its addresses is private.
			if ( hostEntry.AddressList.Length == 1 )
			{
				return NetHelper.IsPrivateIPAddress( hostEntry.AddressList[0] );
			}
			for( int i=0; i<hostEntry.AddressList.Length; i++ )
			{
				if ( NetHelper.IsPrivateIPAddress( hostEntry.AddressList[i] ) )
				{
					return true;
				}
			}
			return false;
		}
	}
}
