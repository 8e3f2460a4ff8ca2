using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Melretro.PointCheck;
using Melretro.PointCheckCore;
using Microsoft.Win32;
using Xunit;

public class MonitorClassesTests
{
	internal static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	[Fact]
	public void SiteMruRoundTripsThroughTheRegistryNewestFirst()
	{
		SiteMru mru = new SiteMru(10);
		mru.AddItem("http://portal (web01)");
		mru.AddItem("http://team (web02)");
		mru.AddItem("http://portal (web01)");
		try
		{
			mru.Write("MonitoredSitesTest", false);
			SiteMru read = new SiteMru(10);
			read.Read("MonitoredSitesTest");
			Assert.Equal(new[] { "http://portal (web01)", "http://team (web02)" }, read.Items);
			string site, host;
			SiteMru.ParseMru(read.Items[1], out site, out host);
			Assert.Equal("http://team", site);
			Assert.Equal("web02", host);
		}
		finally
		{
			using (RegistryKey key = CoreGlobals.optionsRootKey.CreateSubKey("Software\\Melretro\\PointCheck"))
			{
				key.DeleteValue("MonitoredSitesTest", false);
			}
		}
	}

	[Fact]
	public void CpuAlertIsRaisedAboveTheThresholdOnly()
	{
		Globals.alert_onCpuUsage = true;
		Globals.alertThreshold_CpuUsage = 80;
		MonitoredSite site = new MonitoredSite("http://portal", "web01");
		site.detailsData = new DetailsData(site.name, site.hostServer) { computer_gatherFailed = false, computer_percentProcessorTime = 81 };
		AlertData raised = AlertChecker.CheckNow(site);
		Assert.Equal(AlertData.AlertState.Warning, raised.computerState);
		Assert.True(raised.alertStateByType[(int)AlertData.AlertType.CpuUsage]);

		site.detailsData.computer_percentProcessorTime = 80;
		Assert.Equal(AlertData.AlertState.OK, AlertChecker.CheckNow(site).State);
	}

	[Fact]
	public void PingTimesALocalSiteAndReportsAClosedPort()
	{
		int port = FreePort();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		try
		{
			Task.Run(() =>
			{
				HttpListenerContext context = server.GetContext();
				byte[] page = Encoding.UTF8.GetBytes("<html>site</html>");
				context.Response.OutputStream.Write(page, 0, page.Length);
				context.Response.Close();
			});
			PingData up = DetailsGatherer.GetPingData("http://127.0.0.1:" + port + "/", "localhost");
			Assert.False(up.site_gatherFailed, up.site_errorMessage);
			Assert.True(up.site_up);
			Assert.InRange(up.site_responseTime, 0, 30000);
		}
		finally
		{
			server.Close();
		}

		PingData down = DetailsGatherer.GetPingData("http://127.0.0.1:" + FreePort() + "/", "localhost");
		Assert.True(down.site_gatherFailed);
		Assert.False(down.site_up);
		Assert.NotEqual("", down.site_errorMessage);
	}

	/// <summary>
	/// A local SMTP server for one session on the listener: it accepts every command and keeps the lines it received.
	/// </summary>
	internal static Task SmtpSink(TcpListener listener, StringBuilder received)
	{
		return Task.Run(() =>
		{
			using (TcpClient client = listener.AcceptTcpClient())
			using (StreamReader reader = new StreamReader(client.GetStream()))
			using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
			{
				writer.WriteLine("220 localhost");
				bool inData = false;
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					received.AppendLine(line);
					if (inData)
					{
						if (line == ".") { inData = false; writer.WriteLine("250 queued"); }
					}
					else if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go ahead"); }
					else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
					else writer.WriteLine("250 OK");
				}
			}
		});
	}

	[Fact]
	public void AlertEmailReachesALocalSmtpServer()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		StringBuilder received = new StringBuilder();
		Task server = SmtpSink(listener, received);
		try
		{
			SmtpConfiguration config = new SmtpConfiguration { Server = "127.0.0.1", Port = port, SenderAddress = "monitor@example.com" };
			SmtpProcessor.NotificationStatus status = SmtpProcessor.SendEmail("Alert for http://portal", "CPU usage is high", new[] { "ops@example.com", "" }, config);
			Assert.True(status == SmtpProcessor.NotificationStatus.Success, SmtpProcessor.SendErrorMessage);
			server.Wait(5000);
			string mail = received.ToString();
			Assert.Contains("RCPT TO:<ops@example.com>", mail);
			Assert.Contains("Subject: Alert for http://portal", mail);
			Assert.Contains("CPU usage is high", mail);
		}
		finally
		{
			listener.Stop();
		}
	}

	[Fact]
	public void DetailsFiguresComeFromTheSampleHost()
	{
		DetailsGatherer.ResetPerfCounters();
		DetailsData data = DetailsGatherer.GetDetailsData("http://portal", "localhost");
		Assert.False(data.computer_gatherFailed, data.computer_errorMessage);
		Assert.Equal(25UL, data.computer_percentProcessorTime);
		Assert.Equal(14U, data.computer_memoryPagesPerSecond);
		Assert.Equal(2621440UL, data.computer_availablePhysicalMemory);
		Assert.Equal(68, data.computer_memoryInUsePercentage);
		Assert.Equal(new[] { "C:", "D:" }, data.computer_driveData.ConvertAll(d => d.drive));
		Assert.Equal(42U, data.computer_driveData[0].PercentFreeSpace);
		Assert.False(data.IIS_gatherFailed, data.IIS_errorMessage);
		Assert.Equal(18U, data.IIS_requestsPerSecond);
		Assert.Equal(2U, data.IIS_requestsQueued);
		Assert.Equal(12U, data.site_currentConnections);
		Assert.Equal(57U, data.site_maximumConnections);

		Assert.True(DetailsGatherer.GetDetailsData("http://portal", "no-such-host").computer_gatherFailed);
	}

	[Fact]
	public void SiteGraphsGrowBackAfterASiteChangeWithAFullHistory()
	{
		GraphData graphs = new GraphData(2);
		for (int i = 0; i < 3; i++)
			graphs.AddItem(new DetailsData("http://portal", "localhost"), null);
		graphs.ResetSiteOnly();
		graphs.AddItem(new DetailsData("http://portal", "localhost"), null);
		graphs.AddItem(new DetailsData("http://portal", "localhost"), null);
		Assert.Equal(2, graphs.site_connections.Count);
	}

	[Fact]
	public void GathererReadsTheServerIisAspNetAndSharePointOfTheSampleHost()
	{
		ComputerData computer = Gatherer.GetComputerData("localhost", false);
		Assert.False(computer.gatherFailed, computer.errorMessage);
		Assert.Equal("Microsoft Windows Server 2008 R2 Enterprise", computer.operatingSystem);
		Assert.Equal(2, computer.numberOfPhysicalProcessors);
		Assert.Equal(8, computer.numberOfLogicalProcessors);
		Assert.Equal(8589398016UL, computer.totalPhysicalMemory);

		SiteData site = Gatherer.GetSiteData("http://portal", "localhost", false);
		Assert.Equal("Running", site.IIS_serviceState);
		Assert.Equal("Version 7.5", site.IIS_version);
		Assert.Equal("4.0.30319.0", site.ASP_version);
		Assert.Equal("MOSS 2007", site.site_product);
		Assert.Equal("12.0.0.6421", site.site_build);
	}

	[Fact]
	public void ABuildPastEveryListedOneInItsBuildNumberIsReportedAsTheLastReleaseAndMore()
	{
		object[] arguments = { "14.0.4762.1000", false, null, null, null };
		typeof(Gatherer).GetMethod("TranslateSharePointVersion", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
		Assert.Equal("SP1+", arguments[3]);
	}
}
