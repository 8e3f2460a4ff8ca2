/*
 * Drives the main window end to end: each test clears the saved options, resets the static Globals
 * and starts a local HttpListener that answers every request with an empty response. A WinForms
 * timer watches the open forms; a test queues the dialogs it expects with Answer or AnswerBox, and
 * each tick hands the first visible new form of the queued type its action. Start writes the site
 * into the saved MRU list and shows the window, the helpers read its private controls by
 * reflection, and Until keeps the message loop running while it polls. Dispose ends any open
 * window through its exit menu and removes the options again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ChartFX.WinForms;
using ChartFX.WinForms.Gauge;
using DevComponents.Editors;
using Melretro.PointCheck;
using Melretro.PointCheckCore;
using Xunit;

// The program keeps its state in static Globals and the registry, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the main window on a fresh profile, monitoring a local web site hosted by the
/// WMI stand-in's sample host (localhost), and runs one job of the window through its menus,
/// tool bar and dialogs.
/// </summary>
public class MainWindowTests : IDisposable
{
	/// <summary>
	/// Flags for private instance members, used by Field and by the reflective calls to protected
	/// methods.
	/// </summary>
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
	readonly HttpListener site = new HttpListener();
	readonly string siteUrl;
	readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer();
	/// <summary>
	/// Expected dialogs, matched strictly in order: only the head is compared, so a form of any
	/// other type waits (and may time out) until the head is consumed.
	/// </summary>
	readonly Queue<KeyValuePair<string, Action<Form>>> answers = new Queue<KeyValuePair<string, Action<Form>>>();
	/// <summary>
	/// A form stays open after its action is posted, so it is kept here to be skipped on later
	/// ticks and never answered twice.
	/// </summary>
	readonly List<Form> answered = new List<Form>();
	/// <summary>
	/// Titles of the message boxes closed so far, in order, plus an "unexpected" entry for each
	/// form closed by the timeout.
	/// </summary>
	readonly List<string> messageBoxes = new List<string>();
	/// <summary>
	/// Tick count per unexpected form; at the 100 ms interval, 50 ticks is about five seconds.
	/// </summary>
	readonly Dictionary<Form, int> waiting = new Dictionary<Form, int>();
	Form_Main main;

	public MainWindowTests()
	{
		// The false argument keeps this from throwing when the key is already absent.
		CoreGlobals.optionsRootKey.DeleteSubKeyTree("Software\\Melretro\\PointCheck", false);
		Globals.alertThreshold_CpuUsage = 90;
		Globals.warnOnExit = true;
		Globals.RunInSystemTray = true;
		Globals.MinimizeToSystemTray = true;
		Globals.alert_byEmail = false;
		// Mono's alert balloon window can outlive the display and fail in its finalizer at exit.
		Globals.alert_byPopup = false;
		Globals.smtpConfiguration = new SmtpConfiguration();

		// FreePort yields a loopback port that nothing is listening on at that moment.
		siteUrl = "http://127.0.0.1:" + MonitorClassesTests.FreePort() + "/";
		site.Prefixes.Add(siteUrl);
		site.Start();
		// GetContext blocks until a request arrives, so this loop serves requests off the UI
		// thread while the listener runs.
		Task.Run(() =>
		{
			while (site.IsListening)
				site.GetContext().Response.Close();
		});
		dialogTimer.Interval = 100;
		dialogTimer.Tick += AnswerDialog;
		dialogTimer.Start();
	}

	public void Dispose()
	{
		if (main != null && !main.IsDisposed)
			Menu("menuFileExit").PerformClick();
		dialogTimer.Dispose();
		site.Close();
		CoreGlobals.optionsRootKey.DeleteSubKeyTree("Software\\Melretro\\PointCheck", false);
	}

	static T Field<T>(object owner, string name)
	{
		// GetField returns null for a wrong name, so a misspelt field fails here with a
		// NullReferenceException.
		return (T)owner.GetType().GetField(name, Private).GetValue(owner);
	}

	/// <summary>
	/// Runs the dialog's answer once a form of that type shows (a message box is "MessageBoxForm").
	/// </summary>
	void Answer(string formType, Action<Form> act)
	{
		answers.Enqueue(new KeyValuePair<string, Action<Form>>(formType, act));
	}

	void AnswerBox()
	{
		Answer("MessageBoxForm", box => { messageBoxes.Add(box.Text); box.Close(); });
	}

	/// <summary>
	/// Answers the next expected dialog; a dialog nobody expects is closed after five seconds
	/// (and counted as a message box), so that a broken job fails rather than hangs.
	/// </summary>
	void AnswerDialog(object sender, EventArgs e)
	{
		// The forms are copied first because closing one while enumerating Application.OpenForms
		// would change the collection.
		foreach (Form form in new ArrayList(Application.OpenForms))
		{
			if (form == main || answered.Contains(form) || !form.Visible)
				continue;
			if (answers.Count > 0 && form.GetType().Name == answers.Peek().Key)
			{
				answered.Add(form);
				Action<Form> act = answers.Dequeue().Value;
				// BeginInvoke posts the action to the form's own message queue, so it runs after
				// this tick returns, inside the dialog's modal loop, and may itself queue further
				// answers.
				form.BeginInvoke((MethodInvoker)(() => act(form)));
			}
			else
			{
				int ticks;
				waiting[form] = waiting.TryGetValue(form, out ticks) ? ticks + 1 : 1;
				// Greater than 50 means the form has gone unanswered for more than five seconds.
				if (waiting[form] > 50)
				{
					answered.Add(form);
					messageBoxes.Add("unexpected " + form.Text);
					form.Close();
				}
			}
		}
	}

	/// <summary>
	/// Application.DoEvents lets timer ticks, dialogs and collections run on this thread while
	/// polling; Until(() =&gt; false, n) is therefore an n-second wait that keeps the window alive.
	/// </summary>
	static bool Until(Func<bool> condition, int seconds = 20)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition())
		{
			if (DateTime.Now > end)
				return false;
			Application.DoEvents();
			Thread.Sleep(20);
		}
		return true;
	}

	/// <summary>
	/// Starts the program's window with the site in its MRU list, as on any start after the first.
	/// </summary>
	void Start(string host = "localhost")
	{
		SiteMru mru = new SiteMru(10);
		// Entries have the form "url (host)", the same format SiteMru.ParseMru splits in
		// MonitorClassesTests.
		mru.AddItem(siteUrl + " (" + host + ")");
		mru.Write("MonitoredSites", false);
		main = new Form_Main();
		main.Show();
		// Xvfb without a window manager sends no activation, so the first one is raised here.
		typeof(Form_Main).GetMethod("OnActivated", Private).Invoke(main, new object[] { EventArgs.Empty });
	}

	ToolStripMenuItem Menu(string name)
	{
		return Field<ToolStripMenuItem>(main, name);
	}

	ToolStripItem Button(string text)
	{
		// First throws if no tool bar item has exactly this text.
		return Field<ToolStrip>(main, "toolbar").Items.Cast<ToolStripItem>().First(item => item.Text == text);
	}

	void Press(string text)
	{
		ToolStripItem button = Button(text);
		Assert.True(button.Enabled, text);
		// On a split button, PerformButtonClick fires the button part instead of opening its
		// drop-down list.
		if (button is ToolStripSplitButton)
			((ToolStripSplitButton)button).PerformButtonClick();
		else
			button.PerformClick();
	}

	static void Press(Form dialog, string name)
	{
		Field<IButtonControl>(dialog, name).PerformClick();
	}

	double Gauge(string name)
	{
		return Convert.ToDouble(Field<RadialGauge>(main, name).MainValue);
	}

	/// <summary>
	/// Counts the values of series 0 from the start until the first NaN, which is taken as the end
	/// of the plotted points.
	/// </summary>
	int Points(string chart)
	{
		ChartData data = Field<Chart>(main, chart).Data;
		int points = 0;
		while (!double.IsNaN(data.Y[0, points]))
			points++;
		return points;
	}

	string Text(string control)
	{
		return Field<Control>(main, control).Text;
	}

	[Fact]
	public void SavedSiteIsCollectedIntoThePanelsGaugesAndCharts()
	{
		Start();

		Assert.Equal(siteUrl + " (localhost)", Text("labelSiteBanner"));
		Assert.Equal("LOCALHOST", Text("labelServerName"));
		Assert.Equal("Server is OK", Text("labelServerStatus"));
		Assert.Equal("IIS Version 7.5", Text("labelIisVersion"));
		Assert.Equal("IIS is OK", Text("labelIisStatus"));
		Assert.Equal("SharePoint is OK", Text("labelSiteStatus"));
		// 25, 68 and 18 are the same sample-host figures that DetailsFiguresComeFromTheSampleHost
		// reads directly.
		Assert.True(Until(() => Gauge("gaugeCPU") == 25 && Points("chartMemory") > 0));
		Assert.Equal(68, Gauge("gaugeMemory"));
		Assert.Equal(18, Field<Chart>(main, "chartAspRequests").Data.Y[0, 0]);
		Assert.Equal("C:", Field<Chart>(main, "chartDiskSpace").Data.Labels[0]);
	}

	[Fact]
	public void UnreachableHostIsReportedAndCollectionHeld()
	{
		// The box is queued before Start because the failure is reported while the window is
		// starting.
		AnswerBox();

		Start("no-such-host");

		Assert.Equal(new[] { Globals.productName }, messageBoxes);
		Assert.Equal("Server is unreachable", Text("labelServerStatus"));
		Assert.Equal("Melretro SharePoint performance monitor (collection paused)", main.Text);
		Assert.True(Button("Resume").Enabled);
	}

	[Fact]
	public void PauseStopsTheGraphsUntilCollectNowOrResume()
	{
		Start();
		Assert.True(Until(() => Points("chartMemory") > 0));

		Press("Pause");
		Assert.Equal("Melretro SharePoint performance monitor (collection paused)", main.Text);
		// A one-second wait lets a collection already under way finish before the paused count is
		// taken.
		Until(() => false, 1);
		int paused = Points("chartMemory");
		Until(() => false, 3);
		Assert.Equal(paused, Points("chartMemory"));

		Press("Collect Now");
		// Collect Now must add exactly one point while collection stays paused.
		Assert.True(Until(() => Points("chartMemory") == paused + 1));
		Press("Resume");
		Assert.True(Until(() => Points("chartMemory") > paused + 1));
		Assert.False(Button("Resume").Enabled);
		// The unpaused title ends in a trailing space.
		Assert.True(Until(() => main.Text == "Melretro SharePoint performance monitor "));
	}

	[Fact]
	public void PingSiteNowPlotsTheResponseAndClearGraphsEmptiesThem()
	{
		Start();
		Assert.True(Until(() => Points("chartResponseTime") > 0));
		int pings = Points("chartResponseTime");
		// Press does not return until the modal box closes; the timer keeps ticking inside that
		// box's loop and closes it.
		AnswerBox();

		Press("Ping Site Now");

		Assert.Equal(new[] { "Ping Site Now" }, messageBoxes);
		Assert.Equal(pings + 1, Points("chartResponseTime"));
		Menu("menuClearGraphs").PerformClick();
		Assert.Equal(0, Points("chartResponseTime"));
		Assert.Equal(0, Points("chartMemory"));
		Assert.Equal(0, Gauge("gaugeCPU"));
	}

	[Fact]
	public void SelectMonitoredSiteAndItsMruItemSwitchTheSite()
	{
		Start();
		string other = siteUrl + "other/";
		// The action runs when the site dialog shows, fills in a second URL on the same listener
		// and confirms.
		Answer("Form_SiteProperties", dialog =>
		{
			Field<Control>(dialog, "textSiteUrl").Text = other;
			Field<Control>(dialog, "textHostServer").Text = "localhost";
			Press(dialog, "btnOK");
		});

		Press("Select Monitored Site");
		Assert.Equal(other + " (localhost)", Text("labelSiteBanner"));
		Assert.True(Until(() => Points("chartMemory") > 0));

		ToolStripSplitButton sites = (ToolStripSplitButton)Button("Select Monitored Site");
		// The MRU drop-down lists the newest site first, so index 1 below is the original site.
		Assert.Equal(new[] { other + " (localhost)", siteUrl + " (localhost)" }, sites.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
		sites.DropDownItems[1].PerformClick();
		Assert.Equal(siteUrl + " (localhost)", Text("labelSiteBanner"));
		Assert.Equal(siteUrl, Globals.monitoredSite.name);
	}

	[Fact]
	public void EditCurrentSiteWithNothingChangedKeepsCollecting()
	{
		Start();
		Answer("Form_SiteProperties", dialog => Press(dialog, "btnOK"));

		Press("Edit Current Site");

		Assert.Empty(messageBoxes);
		Assert.False(Button("Resume").Enabled);
		Assert.True(Until(() => Points("chartMemory") > 0));
	}

	[Fact]
	public void SwitchToAnUnknownHostEmptiesTheDiskChart()
	{
		Start();
		Assert.True(Until(() => Points("chartDiskSpace") == 2));
		Answer("Form_SiteProperties", dialog =>
		{
			// AnswerBox is queued only inside this action: queued earlier, it would sit at the
			// head while the site dialog is showing and block that dialog's own answer.
			Field<Control>(dialog, "textHostServer").Text = "no-such-host";
			AnswerBox();
			Press(dialog, "btnOK");
		});

		Press("Edit Current Site");

		Assert.Equal(new[] { Globals.productName }, messageBoxes);
		Assert.Equal(0, Points("chartDiskSpace"));
	}

	[Fact]
	public void CpuAlertSetInTheOptionsIsSavedAndRaised()
	{
		Start();
		Answer("Form_MonitoringOptions", dialog =>
		{
			// 20 lies below the sample host's CPU figure of 25, so the next collection raises an
			// alert.
			Field<IntegerInput>(dialog, "integerCpuUsage").Value = 20;
			Press(dialog, "btnOK");
		});

		Press("Monitoring and Alerting Options");
		// Resetting to 90 before ReadOptions proves that the 20 comes back from the saved options
		// and not from memory.
		Globals.alertThreshold_CpuUsage = 90;
		Globals.ReadOptions();
		Assert.Equal(20, Globals.alertThreshold_CpuUsage);

		Assert.True(Until(() => Menu("menuShowCurrentAlertInformation").Enabled));
		Assert.Equal("Server is experiencing high levels of activity", Text("labelServerStatus"));
		AnswerBox();
		LinkLabel link = Field<LinkLabel>(main, "labelServerStatus");
		// OnLinkClicked is protected, so a click on the status link is raised by reflection.
		typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
		Assert.Equal(new[] { Globals.productName }, messageBoxes);
	}

	[Fact]
	public void StatusLinkEmptiedWhileFocusedLetsTheFocusMoveOn()
	{
		// Starting at 20 makes the first collection raise the alert and turn the status into a
		// link.
		Globals.alertThreshold_CpuUsage = 20;
		Start();
		Assert.True(Until(() => Text("labelServerStatus") == "Server is experiencing high levels of activity"));
		Field<LinkLabel>(main, "labelServerStatus").Focus();

		// Restoring 90 clears the alert while the link holds focus; the window must then survive
		// focus moving on.
		Globals.alertThreshold_CpuUsage = 90;
		Assert.True(Until(() => Text("labelServerStatus") == "Server is OK"));
		Field<Control>(main, "labelIisStatus").Focus();

		Assert.False(main.IsDisposed);
	}

	[Fact]
	public void EmailSettingsSendATestMailAndAreSaved()
	{
		TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
		smtp.Start();
		StringBuilder received = new StringBuilder();
		// The sink serves one SMTP session on this listener and records every line it receives.
		Task sink = MonitorClassesTests.SmtpSink(smtp, received);
		Start();
		int port = ((IPEndPoint)smtp.LocalEndpoint).Port;
		Answer("Form_ConfigureEmail", dialog =>
		{
			Field<Control>(dialog, "textServer").Text = "127.0.0.1";
			Field<IntegerInput>(dialog, "integerPort").Value = port;
			Field<Control>(dialog, "textSender").Text = "monitor@example.com";
			Field<Control>(dialog, "textRecipient").Text = "ops@example.com";
			// Queued here so that it answers the box shown after the test mail, not the e-mail
			// dialog itself.
			AnswerBox();
			Press(dialog, "btnSendTestEmail");
			Press(dialog, "btnOK");
		});

		Menu("menuConfigureEmailSettings").PerformClick();
		smtp.Stop();

		// Wait returns false if the session has not ended within five seconds.
		Assert.True(sink.Wait(5000));
		Assert.Contains("RCPT TO:<ops@example.com>", received.ToString());
		Assert.Equal(new[] { "Send Test Email" }, messageBoxes);
		// A fresh configuration followed by ReadOptions shows that the server and port were saved.
		Globals.smtpConfiguration = new SmtpConfiguration();
		Globals.ReadOptions();
		Assert.Equal("127.0.0.1", Globals.smtpConfiguration.Server);
		Assert.Equal(port, Globals.smtpConfiguration.Port);
	}

	[Fact]
	public void FailedAlertEmailShowsTheEmailFailureLink()
	{
		Globals.smtpConfiguration.Server = "127.0.0.1";
		// A free port has no listener, so any alert mail fails to connect.
		Globals.smtpConfiguration.Port = MonitorClassesTests.FreePort();
		Globals.smtpConfiguration.SenderAddress = "monitor@example.com";
		Globals.WriteOptions();
		Start();
		// These are set after Start, so the failure comes from an alert raised during running
		// collection.
		Globals.alert_EmailRecipient = "ops@example.com";
		Globals.alert_byEmail = true;
		Globals.alertThreshold_CpuUsage = 20;

		Assert.True(Until(() => Field<Control>(main, "labelShowAlerts").Visible));
	}

	[Fact]
	public void CloseWithTheExitWarningOffGoesToTheTray()
	{
		Globals.warnOnExit = false;
		Start();

		main.Close();

		Assert.False(main.IsDisposed);
		Assert.Empty(messageBoxes);
	}

	[Fact]
	public void TrayExitEndsTheProgram()
	{
		Start();

		// Items[1] of the tray menu ends the program; Items[0] (used later) opens the window.
		Field<ContextMenuStrip>(main, "contextMenuNotify").Items[1].PerformClick();

		Assert.True(main.IsDisposed);
		Assert.Empty(messageBoxes);
		// Under Mono a tray icon still shown at the end keeps the process from exiting.
		Assert.False(Field<NotifyIcon>(main, "notifyIcon1").Visible);
	}

	[Fact]
	public void ExitWarningCancelKeepsCollectingAndNoEndsTheProgram()
	{
		Start();
		Assert.True(Until(() => Points("chartMemory") > 0));
		Answer("Form_Warning", dialog => Press(dialog, "btnCancel"));

		main.Close();

		int points = Points("chartMemory");
		// Cancel must leave collection running, shown by new points arriving.
		Assert.True(Until(() => Points("chartMemory") > points));
		Answer("Form_Warning", dialog => Press(dialog, "btnNo"));
		main.Close();
		Assert.True(main.IsDisposed);
		Assert.False(Field<NotifyIcon>(main, "notifyIcon1").Visible);
	}

	[Fact]
	public void MinimizedToTheTrayAndOpenedItCollectsAgain()
	{
		// Mono reports a window minimized only when a window manager runs.
		Process openbox = Process.Start("openbox");
		try
		{
			Start();
			Assert.True(Until(() => Points("chartMemory") > 0));

			// Minimizing and the close-to-tray command are each checked by the same open-from-tray
			// routine.
			main.WindowState = FormWindowState.Minimized;
			OpenFromTheTrayAndSeeNewPoints();
			Menu("menuFileCloseToSystemTray").PerformClick();
			OpenFromTheTrayAndSeeNewPoints();
		}
		finally
		{
			openbox.Kill();
		}
	}

	void OpenFromTheTrayAndSeeNewPoints()
	{
		// The window leaves the taskbar once it is in the tray.
		Assert.True(Until(() => !main.ShowInTaskbar));
		// A response check falls due in the tray, and its pass sets the buttons to paused.
		Globals.lastPingCollection = DateTime.MinValue;
		Assert.True(Until(() => !Button("Pause").Enabled));
		Field<ContextMenuStrip>(main, "contextMenuNotify").Items[0].PerformClick();
		Assert.True(Until(() => main.ShowInTaskbar && main.Text == "Melretro SharePoint performance monitor "));
		int points = Points("chartMemory");
		// At least two new points within ten seconds show that collection resumed after opening.
		Assert.True(Until(() => Points("chartMemory") >= points + 2, 10));
	}
}
