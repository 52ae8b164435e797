/*
 * Logs this machine in to a remote headquarters service over .NET Remoting TCP, and reads local
 * identifiers for the user and the network adapters. Both login methods make sure a "tcp" channel
 * is registered and build an IHQService proxy at the server's hqservice.rem endpoint. Each then
 * runs the remote call on a worker thread that it joins with a time limit and aborts if the limit
 * passes. They return an empty string on success and an error message otherwise. RootLogin2 tries
 * a primary host and then a backup host, and sends the adapter list built by GetPhysicalAddress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.MainEntry;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Threading;
using System.Security.Principal;

namespace HQService
{
	internal sealed class HQServiceHelper
	{

		/// <summary>
		/// Returns "" when the remote RootLogin succeeds. Otherwise it returns the server's
		/// message, or the localized "server unavailable" text if the call throws or takes longer
		/// than 3 seconds.
		/// </summary>
		public static string RootLogin(string server, int port, string companyName, string remark)
		{
			#region 参数效验

			if (server == null) throw new ArgumentNullException("server");

			#endregion

			// 获得或创建一个通道
			IChannel channel = ChannelServices.GetChannel("tcp");
			// Channel registration applies to the whole process, so checking first keeps later
			// calls from registering a second "tcp" channel.
			if (channel == null) ChannelServices.RegisterChannel(new TcpChannel(), false);

			// 创建远程对象
			IHQService service = (IHQService)Activator.GetObject(typeof(IHQService),
				string.Concat("tcp://", server, ":", port, "/hqservice.rem"));


			#region 检查服务器是否可用
			// This is set in advance because an exception or a timeout never assigns the out
			// parameter, and the default text must still be returned in that case.
			string errorMessage = Localizer.GetString(LoginStringId.ErrorMessage_RemoteServerUnavailable);
			bool success = false;

			// The anonymous method captures success and errorMessage, so the remote call writes
			// them directly and the caller reads them after Join.
			Thread newThread = new Thread(delegate()
			{
				try
				{
					success = service.RootLogin(Environment.MachineName, Environment.UserName, Application.ProductVersion, companyName, remark, out errorMessage);
				}
				catch { }
			});

			newThread.Start();

			// Now wait n seconds for it to finish...
			// and kill it if it doesn't respond.
			bool funcCallCompleted = newThread.Join(3000);

			// ok to terminate it if it is still running
			if (!funcCallCompleted) newThread.Abort();

			// success stays false when the server refuses the login and also when the call throws
			// or times out.
			if (success) return "";
			else return errorMessage;

			#endregion
		}

		public static string GetCurrentUserSID()
		{
			try
			{
				return WindowsIdentity.GetCurrent().User.Value.Trim();
			}
			catch (NotImplementedException)
			{
				// Mono keeps no Windows security id for the user: the user then has none.
				return "";
			}
		}

		/// <summary>
		/// Returns the address of the fastest adapter whose address string has at least 12
		/// characters, which skips adapters with no address. For example, with adapters at 100 and
		/// 1000 the 1000 one wins. Because the comparison is strict, the first adapter found wins a
		/// tie. Starting maxSpeed at -1 lets a speed-0 adapter qualify. The result is empty if no
		/// adapter qualifies.
		/// </summary>
		public static string GetMacAddress()
		{
			string physicalAddress = string.Empty;
			long maxSpeed = -1;
			foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
			{
				string tempPhysicalAddress=adapter.GetPhysicalAddress().ToString();

				if (adapter.Speed > maxSpeed && !string.IsNullOrEmpty(tempPhysicalAddress) && tempPhysicalAddress.Length >= 12)
				{
					maxSpeed=adapter.Speed;
					physicalAddress = tempPhysicalAddress;
				}
			}
			return physicalAddress;
		}

		/// <summary>
		/// Formats each adapter's address bytes as uppercase hex joined by dashes, e.g. bytes 00 1A
		/// 2B become "00-1A-2B". Adapters with no bytes are left out.
		/// </summary>
		private static string[] GetPhysicalAddress()
		{
			NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
			if (interfaces == null || interfaces.Length == 0)
			{
				return new string[] { };
			}
			List<string> result = new List<string>();
			foreach (NetworkInterface currInterface in interfaces)
			{
				byte[] bytes = currInterface.GetPhysicalAddress().GetAddressBytes();
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < bytes.Length; ++i)
				{
					sb.Append(bytes[i].ToString("X2"));
					if (i != bytes.Length - 1)
					{
						sb.Append("-");
					}
				}
				if (sb.Length > 0)
				{
					result.Add(sb.ToString());
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Host names come from the HQServiceHost and HQServiceHost2 appSettings keys, with
		/// built-in defaults, and both use port 3301. Each attempt has a 10-second limit.
		/// </summary>
		public static string RootLogin2(string companyName, string remark)
		{
			#region 检查服务器是否可用
			string errorMessage = Localizer.GetString(LoginStringId.ErrorMessage_RemoteServerUnavailable);
			bool success = false;

			#region 第一步去连接主服务器

			string server = System.Configuration.ConfigurationManager.AppSettings["HQServiceHost"] ?? "hq-primary.example";
			int port = 3301;
			// 获得或创建一个通道
			IChannel channel = ChannelServices.GetChannel("tcp");
			if (channel == null) ChannelServices.RegisterChannel(new TcpChannel(), false);

			// 创建远程对象
			IHQService service = (IHQService)Activator.GetObject(typeof(IHQService),
				string.Concat("tcp://", server, ":", port, "/hqservice.rem"));


			Thread newThread = new Thread(delegate()
			{
				try
				{
					success = service.RootLogin2(GetPhysicalAddress(), Environment.MachineName, Environment.UserName, Application.ProductVersion, companyName, remark, out errorMessage);
				}
				catch { }
			});

			newThread.Start();

			// Now wait n seconds for it to finish...
			// and kill it if it doesn't respond.
			bool funcCallCompleted = newThread.Join(10000);

			// ok to terminate it if it is still running
			if (!funcCallCompleted) newThread.Abort();

			// This early return means the backup host is only contacted after the primary fails or
			// times out.
			if (success) return "";
			#endregion

			#region 第二步，如果第一步失败则连接备用服务器

			// The "tcp" channel registered before the first attempt is reused, so no second
			// registration happens here.
			server = System.Configuration.ConfigurationManager.AppSettings["HQServiceHost2"] ?? "hq-backup.example";
			port = 3301;

			// 创建远程对象
			service = (IHQService)Activator.GetObject(typeof(IHQService),
				string.Concat("tcp://", server, ":", port, "/hqservice.rem"));

			newThread = new Thread(delegate()
			{
				try
				{
					success = service.RootLogin2(GetPhysicalAddress(), Environment.MachineName, Environment.UserName, Application.ProductVersion, companyName, remark, out errorMessage);
				}
				catch { }
			});

			newThread.Start();

			// Now wait n seconds for it to finish...
			// and kill it if it doesn't respond.
			funcCallCompleted = newThread.Join(10000);

			// ok to terminate it if it is still running
			if (!funcCallCompleted) newThread.Abort();

			if (success) return "";
			#endregion

			// This holds whatever the last attempt wrote, or the localized default if neither call
			// returned.
			return errorMessage;
			#endregion
		}
	}
}
