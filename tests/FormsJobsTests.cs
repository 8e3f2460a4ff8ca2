/*
 * Drives main-window jobs through reflection: Run calls private methods of Form_Main and Field
 * reads private controls of a dialog. WhenShown arms a timer before the step that opens a modal
 * dialog, so its callback can fill the dialog in and press buttons from inside the dialog's
 * message loop. State is shared through static Globals and the registry key under
 * CoreGlobals.optionsRootKey. Tests set Globals before they build the window, and they delete the
 * registry values they check, so an old value cannot satisfy an assertion.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Melretro.PointCheck;
using Melretro.PointCheckCore;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Each test runs a job of the main window that opens one of the program's dialogs, answers
/// the dialog as a user would and checks what the job changed.
/// </summary>
public class FormsJobsTests
{
	/// <summary>
	/// Only non-public instance members match. For any other name, GetField or GetMethod returns
	/// null and the call after it throws.
	/// </summary>
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, Private).GetValue(owner);
	}

	static object Run(Form_Main main, string method, params object[] arguments)
	{
		// Returns the method's result boxed, or null for a void method; CloseApp's bool, for
		// example, is unboxed by its caller.
		return typeof(Form_Main).GetMethod(method, Private).Invoke(main, arguments);
	}

	/// <summary>
	/// Acts on the dialog of type T once the job has opened it; the timer ticks inside the
	/// dialog's modal loop.
	/// </summary>
	static void WhenShown<T>(Action<T> act) where T : Form
	{
		// A Windows Forms timer ticks on the UI thread's message loop, and a modal dialog keeps
		// that loop running, so the tick can find the dialog while the job is blocked in
		// ShowDialog.
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += (sender, e) =>
		{
			foreach (Form form in Application.OpenForms)
			{
				// Only a visible form counts, so a dialog that is built but not yet shown is
				// passed over until a later tick.
				if (form is T && form.Visible)
				{
					// The timer is stopped before act runs, because act may open another modal
					// dialog whose loop would tick this timer again.
					timer.Stop();
					timer.Dispose();
					act((T)form);
					return;
				}
			}
		};
		timer.Start();
	}

	static RegistryKey OptionsKey()
	{
		// CreateSubKey opens the key if it exists and creates it otherwise, so callers never meet
		// a missing key; each caller disposes it.
		return CoreGlobals.optionsRootKey.CreateSubKey("Software\\Melretro\\PointCheck");
	}

	/// <summary>
	/// Removes stored values, so that a value read later was written by the test.
	/// </summary>
	static void ForgetOptions(params string[] names)
	{
		using (RegistryKey key = OptionsKey())
		{
			foreach (string name in names)
			{
				// Passing false makes an absent value no error, so the same name can be forgotten
				// twice.
				key.DeleteValue(name, false);
			}
		}
	}

	static int StoredOption(string name)
	{
		using (RegistryKey key = OptionsKey())
		{
			// If the job wrote nothing, GetValue gives null and unboxing it throws, so the test
			// fails.
			return (int)key.GetValue(name);
		}
	}

	[Fact]
	public void FirstStartWelcomeChoosesTheSiteToMonitor()
	{
		// The stored site list is removed first, so the window starts as on a first start, and
		// removed again in finally, so the site written here does not carry over.
		ForgetOptions("MonitoredSites");
		try
		{
			using (Form_Main main = new Form_Main())
			{
				DialogResult welcomeResult = DialogResult.None;
				// The welcome callback arms the site-properties watcher before it calls the link
				// handler, because that handler opens the properties dialog modally and only
				// returns once OK has been pressed.
				WhenShown<Form_Welcome>(welcome =>
				{
					WhenShown<Form_SiteProperties>(dialog =>
					{
						Field<TextBoxX>(dialog, "textSiteUrl").Text = "http://portal/sites/team";
						Field<TextBoxX>(dialog, "textHostServer").Text = "SPHOST";
						Field<ButtonX>(dialog, "btnOK").PerformClick();
					});
					typeof(Form_Welcome).GetMethod("linkLabelAddTarget_LinkClicked", Private).Invoke(welcome, new object[] { null, null });
					welcomeResult = welcome.DialogResult;
				});

				// With no site in the list, loading the window opens the welcome dialog.
				typeof(Form).GetMethod("OnLoad", Private).Invoke(main, new object[] { EventArgs.Empty });

				// The welcome dialog returned OK, and the site entered in the nested dialog became
				// the monitored site and the only list entry, in the form "url (host)".
				Assert.Equal(DialogResult.OK, welcomeResult);
				Assert.Equal("http://portal/sites/team", Globals.monitoredSite.name);
				Assert.Equal("SPHOST", Globals.monitoredSite.hostServer);
				Assert.Equal(new[] { "http://portal/sites/team (SPHOST)" }, Globals.siteMRU.Items);
			}
		}
		finally
		{
			ForgetOptions("MonitoredSites");
		}
	}

	[Fact]
	public void EditCurrentSiteWithNewValuesChangesTheMonitoredSiteAndTheMruList()
	{
		// A fresh list and site are installed, so the assertions see only what this test set up.
		Globals.siteMRU = new SiteMru(10);
		Globals.siteMRU.AddItem("http://old/sites/a (OLDHOST)");
		Globals.monitoredSite = new MonitoredSite("http://old/sites/a", "OLDHOST");
		try
		{
			using (Form_Main main = new Form_Main())
			{
				WhenShown<Form_SiteProperties>(dialog =>
				{
					// The padded URL has to come back trimmed, both in the monitored site and in
					// the list entry.
					Field<TextBoxX>(dialog, "textSiteUrl").Text = " http://new/sites/b ";
					Field<TextBoxX>(dialog, "textHostServer").Text = "NEWHOST";
					Field<ButtonX>(dialog, "btnOK").PerformClick();
				});

				// The arguments buttonEditSite_Click passes.
				bool chosen = main.ChooseSite(Globals.monitoredSite.name, Globals.monitoredSite.hostServer);

				Assert.True(chosen);
				Assert.Equal("http://new/sites/b", Globals.monitoredSite.name);
				Assert.Equal("NEWHOST", Globals.monitoredSite.hostServer);
				// The old entry is gone, so the edit replaced it rather than adding a second one.
				Assert.Equal(new[] { "http://new/sites/b (NEWHOST)" }, Globals.siteMRU.Items);
			}
		}
		finally
		{
			// ChangeSite saved the list under the program's own value name.
			ForgetOptions("MonitoredSites");
		}
	}

	[Fact]
	public void GeneralOptionsOkStoresTheOptionsAndTheGraphPoints()
	{
		// The starting values differ from what the dialog sets, and the stored values are removed,
		// so a change can only come from the dialog's OK.
		Globals.RunInSystemTray = true;
		Globals.GraphPoints = 30;
		ForgetOptions("RunInSystemTray", "GraphPoints");
		using (Form_Main main = new Form_Main())
		{
			WhenShown<Form_GeneralOptions>(dialog =>
			{
				Field<CheckBoxX>(dialog, "checkRunInSystemTray").Checked = false;
				Field<IntegerInput>(dialog, "integerGraphPoints").Value = 55;
				Field<ButtonX>(dialog, "btnOK").PerformClick();
			});

			Run(main, "menuGeneralOptions_Click", null, EventArgs.Empty);

			Assert.False(Globals.RunInSystemTray);
			Assert.False(Field<NotifyIcon>(main, "notifyIcon1").Visible);
			Assert.Equal(0, StoredOption("RunInSystemTray"));
			// The in-memory value is reset before ReadOptions, so 55 can only have come from the
			// registry.
			Globals.GraphPoints = 30;
			Globals.ReadOptions();
			Assert.Equal(55, Globals.GraphPoints);
		}
	}

	[Fact]
	public void ShowCurrentAlertInformationShowsTheAlertsOfTheMonitoredSite()
	{
		Globals.monitoredSite = new MonitoredSite("http://portal/sites/team", "SPHOST");
		Globals.monitoredSite.alertData = new AlertData("http://portal/sites/team", "SPHOST");
		// Puts the site's alerts into the error state with a message the dialog is expected to
		// show.
		Globals.monitoredSite.alertData.SetState(AlertData.AlertState.Error, "The site does not respond.");
		string shown = null;
		using (Form_Main main = new Form_Main())
		{
			WhenShown<Form_ShowAlerts>(dialog =>
			{
				shown = Field<TextBoxX>(dialog, "textAlerts").Text;
				dialog.Close();
			});

			Run(main, "menuShowCurrentAlertInformation_Click", null, EventArgs.Empty);
		}

		Assert.Contains("Alert Level: Error", shown);
		Assert.Contains("The site does not respond.", shown);
	}

	[Fact]
	public void ShowHelpExplainsTheChartsAndGauges()
	{
		string shown = null;
		using (Form_Main main = new Form_Main())
		{
			WhenShown<Form_ExplainMetrics>(dialog =>
			{
				shown = Field<TextBoxX>(dialog, "textExplain").Text;
				dialog.Close();
			});

			Run(main, "menuShowHelp_Click", null, EventArgs.Empty);
		}

		Assert.Contains("CPU Usage (%)", shown);
		Assert.Contains("Site Response Time (ms)", shown);
	}

	[Fact]
	public void ClosingWithYesAndDoNotShowAgainKeepsTheAppInTheTrayAndStopsWarning()
	{
		// Tray mode and the exit warning are both on, so CloseApp asks through Form_Warning
		// instead of closing.
		Globals.RunInSystemTray = true;
		Globals.warnOnExit = true;
		ForgetOptions("WarnOnExit");
		Globals.monitoredSite = new MonitoredSite("http://portal/sites/team", "SPHOST");
		string title = null;
		using (Form_Main main = new Form_Main())
		{
			WhenShown<Form_Warning>(dialog =>
			{
				title = dialog.Text;
				Field<CheckBoxX>(dialog, "checkDoNotShowAgain").Checked = true;
				Field<ButtonX>(dialog, "btnYes").PerformClick();
			});

			// A false result means the window stays open; it is expected to be minimised instead.
			bool closes = (bool)Run(main, "CloseApp");

			Assert.False(closes);
			Assert.Equal(FormWindowState.Minimized, main.WindowState);
		}

		Assert.Equal(Globals.productName, title);
		Assert.False(Globals.warnOnExit);
		// Ticking "do not show again" turned the warning off in memory and stored 0 in the
		// registry.
		Assert.Equal(0, StoredOption("WarnOnExit"));
	}

	[Fact]
	public void EmailErrorYesShowsTheErrorAndTurnsEmailAlertsOff()
	{
		Globals.alert_byEmail = true;
		string shown = null;
		using (Form_Main main = new Form_Main())
		{
			// The private message is set directly, so the handler has an email error to show.
			typeof(Form_Main).GetField("_alertEmailErrorMessage", Private).SetValue(main, "Error: Unable to connect to the remote server ");
			WhenShown<Form_EmailError>(dialog =>
			{
				shown = Field<TextBoxX>(dialog, "textError").Text;
				Field<ButtonX>(dialog, "btnYes").PerformClick();
			});

			Run(main, "labelShowAlerts_Click", null, EventArgs.Empty);
		}

		Assert.Equal("Error: Unable to connect to the remote server ", shown);
		Assert.False(Globals.alert_byEmail);
	}

	[Fact]
	public void AboutShowsTheProductNameAndVersion()
	{
		string product = null;
		string version = null;
		using (Form_Main main = new Form_Main())
		{
			WhenShown<Form_About>(dialog =>
			{
				product = Field<LabelX>(dialog, "labelProduct").Text;
				version = Field<LabelX>(dialog, "labelVersion").Text;
				dialog.Close();
			});

			Run(main, "menuAbout_Click", null, EventArgs.Empty);
		}

		Assert.Equal(Globals.productName, product);
		// The label reads "Version " followed by the program assembly's version.
		Assert.Equal("Version " + typeof(Form_Main).Assembly.GetName().Version, version);
	}
}
