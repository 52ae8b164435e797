/*
 * Parses SQL Server style names of the form host[\instance][,port] and works out whether the host
 * part is this machine and what its network name is. GetHostName lowercases the text before the
 * first backslash or comma, and IsLocalHostName matches it against a fixed list of local aliases.
 * If the name is not an alias, IsLocalPC asks DNS and compares this machine's addresses with the
 * target's. GetRealHostName returns only the resolved name from IsLocalPC. ConvertToRealServerName
 * resolves the host but keeps the original suffix.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security.Permissions;

namespace CYDETOR.Utils
{
	/// <summary>
	/// 服务期名称帮助类
	/// </summary>
	public class ServerNameHelper
	{	
		/// <summary>
		/// 返回主机名
		/// </summary>
		/// <param name="serverName">服务器名</param>
		/// <returns>主机名</returns>
		public static string GetHostName(string serverName)
		{
			StringBuilder hostName = new StringBuilder(serverName.Length);
			foreach (char ch in serverName)
			{
				// Example: "SRV01\INST,1433" yields "srv01". The lowercasing lets IsLocalHostName
				// compare against exact lowercase literals.
				if (((ch == '\\') || (ch == ','))) {
					break;
				}
				hostName.Append(char.ToLowerInvariant(ch));
			}
			return hostName.ToString();
		}

		/// <summary>
		/// 判断<paramref name="serverName">serverName</paramref>是否表示为本地服务器
		/// </summary>
		/// <param name="serverName">服务器名</param>
		/// <returns>是则返回true，否则返回false</returns>
		public static bool IsLocalServerName(string serverName)
		{
			return IsLocalHostName(GetHostName(serverName));
		}

		/// <summary>
		/// 返回一个从<paramref name="serverName">serverName</paramref>参数解析出来的网络计算机名
		/// </summary>
		/// <param name="serverName">服务器主机名</param>
		/// <returns>从<paramref name="serverName">serverName</paramref>参数解析出来的网络计算机名</returns>
		public static string GetRealHostName(string serverName)
		{
			string realHostName;
			IsLocalPC( serverName, out realHostName);
			return realHostName;
		}

		/// <summary>
		/// 查看给定的主机名，是否是本机之地址，要是，返回真，要否返回假同时返回获得对方真正的机器名
		/// </summary>
		/// <param name="serverName">要判断的主机名</param>
		/// <param name="realHostName">返回的可能真机器名</param>
		/// <returns>是否是本机之地址</returns>
		public static bool IsLocalPC(string serverName, out string realHostName)
		{
			string hostname = GetHostName(serverName);
			if(IsLocalHostName(hostname))
			{
				// A local alias reports this machine's own DNS host name as the real name, with no
				// lookup of the given name.
				realHostName = Dns.GetHostName();
				return true;
			}

			realHostName = hostname;
			// If a lookup throws a socket or security exception, realHostName stays the parsed
			// lowercase host and the method returns false.
			try
			{
				IPHostEntry selfEntry = Dns.GetHostEntry(Dns.GetHostName());
				IPHostEntry entry = Dns.GetHostEntry(hostname);
				realHostName = entry.HostName;
				foreach(IPAddress ip1 in selfEntry.AddressList)
				{
					foreach (IPAddress ip2 in entry.AddressList)
					{
						// Addresses are compared by their text form, and one shared address is
						// enough to count the target as this machine.
						if (ip1.ToString() == ip2.ToString())
						{
							return true;
						}
					}
				}
			}
			catch(SocketException)
			{
			}
			catch(System.Security.SecurityException)
			{
			}
			return false;
		}

		///<summary>
		///将<paramref name="serverName">serverName</paramref>参数转换成可以通过局域网或互联网访问到的网络计算机名
		///</summary>
		///<param name="serverName">原始计算机名称</param>
		///<returns>可以通过局域网或互联网访问到的网络计算机名</returns>
		public string ConvertToRealServerName(string serverName)
		{


			StringBuilder hostname = new StringBuilder(serverName.Length);
			StringBuilder suffix = new StringBuilder(serverName.Length);
			bool isSuffix = false;
			foreach (char ch in serverName)
			{
				if (((ch == '\\') || (ch == ',')))
				{
					// Once a separator is seen, it and everything after it go to suffix with their
					// case kept. So ".\SQLEXPRESS" keeps "\SQLEXPRESS" and gets this machine's
					// name in front.
					isSuffix = true;
				}
				if( !isSuffix )
				{
					hostname.Append(char.ToLowerInvariant(ch));
				}
				else
				{
					suffix.Append(ch);
				}
			}

			string realhostname = hostname.ToString();
			StringBuilder realServerName = new StringBuilder(100);
			try
			{
				if (IsLocalHostName(realhostname))
				{
					realServerName.Append(Dns.GetHostName());
				}
				else
				{
					realServerName.Append(Dns.GetHostEntry(realhostname).HostName);
				}
			}
			catch(SocketException)
			{
			}
			catch(System.Security.SecurityException)
			{
			}
			// If nothing resolved, because an exception was caught or DNS returned an empty name,
			// the input is returned unchanged, including its suffix and original case.
			if (realServerName.Length == 0)
			{
				return serverName;
			}

			realServerName.Append(suffix.ToString());
			
			return realServerName.ToString();
		}
  
		/// <summary>
		/// 判断是否为本地主机名
		/// </summary>
		/// <param name="hostname">主机名</param>
		/// <returns>是否为本地主机名</returns>
		private static bool IsLocalHostName(string hostname)
		{
			// The comparison is exact and case-sensitive, so callers pass the lowercased text
			// produced by GetHostName or by the ConvertToRealServerName loop.
			return hostname == "(local)" || hostname == "(localdb)" || hostname == "127.0.0.1"  || hostname == "localhost"  || hostname == ".";
		}
	}
}
