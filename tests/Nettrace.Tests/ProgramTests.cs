/*
 * Integration tests of the meter. StartedProgram builds FormMain once for ProgramTests, waits for
 * an adapter and stops the monitor on disposal. Other classes build their own pages, monitors or
 * Statistic windows. The registry and the static preferences are shared, so tests that change them
 * restore what later tests expect.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using WelroNex.AppCore;
using WelroNex.Gfx.Preferences;
using WelroNex.Gui;
using WelroNex.SystemCore;
using WelroNex.TraceCore;
using WelroNex.TraceCore.Adapter;
using WelroNex.TraceCore.Preferences;

/// <summary>
/// The meter as Program.Main starts it, once for the tests that use it.
/// </summary>
public class StartedProgram : IDisposable
{
	public FormMain Form;

	public StartedProgram()
	{
		TestHome.Init();
		Form = new FormMain();
		// The monitor thread hands DoOptions to this thread; the network page selects the saved
		// adapter and the Statistic window follows.
		TestHome.PumpUntil(() => IoTraceForm.adapter != null && !IoTraceForm.isConnecting(), 20);
	}

	public void Dispose()
	{
		// The monitor thread reports to the form's thread, so it is stopped before the form goes.
		IoTraceForm.monitor.StopMonitoring();
		Form.Dispose();
	}
}

public class ProgramTests : IClassFixture<StartedProgram>
{
	readonly FormMain form;

	/// <summary>
	/// xUnit builds the fixture once for this class, so every test here shares one form.
	/// </summary>
	public ProgramTests(StartedProgram program)
	{
		form = program.Form;
	}

	static T Find<T>(Control parent, string name) where T : Control
	{
		return (T)parent.Controls.Find(name, true)[0];
	}

	[Fact]
	public void StartLoadsTheRegistryAndSelectsTheSavedAdapter()
	{
		Assert.False(IoAppSettings.shutDown);
		// A fresh start writes "0" under sn and an on_ts_fs value beginning with TestHome's build
		// and a colon.
		Assert.Equal("0", IoRegistryProvider.rgTsfs.GetValue("sn"));
		Assert.StartsWith("3000:", IoRegistryProvider.rgTsfs.GetValue("on_ts_fs").ToString());
		Assert.Equal(new Point(100, 100), form.Location);
		Assert.Same(IoTraceForm.adapters[0], IoTraceForm.adapter);
		Assert.Equal(IoTraceForm.adapters[0].name, Path.GetFileNameWithoutExtension(Statistic.file));
	}

	[Fact]
	public void PanelEasingLandsExactlyOnItsTarget()
	{
		float pos = 0;
		// Easing must land exactly on the target within 100 steps, both ways.
		for (int i = 0; i < 100 && pos != 100; i++)
			pos = form.smoothMoveF(pos, 100);
		Assert.Equal(100f, pos);

		for (int i = 0; i < 100 && pos != 0; i++)
			pos = form.smoothMoveF(pos, 0);
		Assert.Equal(0f, pos);
	}

	[Fact]
	public void ColourPageSetsTheThemeBaseColour()
	{
		IoHSLColorPicker picker = (IoHSLColorPicker)typeof(FormMain).GetField("colorPicker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

		picker.SetColor(Color.SeaGreen);

		Assert.Equal(Color.SeaGreen.ToArgb(), GaldeRioPreferences.colorBase.ToArgb());
	}

	[Fact]
	public void AutoAndLockBoxesShowPlaceholdersAndSaveTheirState()
	{
		// Set first, because the page takes its boxes' text from these values when it is built.
		IoTracePreferences.bAutoSpeed = true;
		IoTracePreferences.bLockSpeed = true;
		OptionsNetwork page = new OptionsNetwork();
		Assert.Equal("AUTO", page.tbLineSpeed.Text);
		Assert.Equal("LOCKED", page.tbUpSpeed.Text);

		CheckBox auto = Find<CheckBox>(page, "cdAutoSpeed");
		CheckBox lockSpeed = Find<CheckBox>(page, "cdLockSpeed");

		auto.Checked = false;
		lockSpeed.Checked = false;
		Assert.Equal(IoTracePreferences.lineSpeed.ToString(), page.tbLineSpeed.Text);
		Assert.Equal("false", IoRegistryProvider.rgTsfs.GetValue("bAutoSpeed"));

		// With lock off, auto shows AUTO in both boxes; turning lock on shows LOCKED in the upload
		// box. The registry holds lowercase strings.
		auto.Checked = true;
		Assert.Equal("AUTO", page.tbLineSpeed.Text);
		Assert.Equal("AUTO", page.tbUpSpeed.Text);
		Assert.Equal("true", IoRegistryProvider.rgTsfs.GetValue("bAutoSpeed"));

		lockSpeed.Checked = true;
		Assert.Equal("LOCKED", page.tbUpSpeed.Text);
		Assert.True(IoTracePreferences.bLockSpeed);
		Assert.Equal("true", IoRegistryProvider.rgTsfs.GetValue("bLockSpeed"));
	}

	static string[] DetailLabels(DetailForm details)
	{
		return Find<IoObjectList>(details, "olDetails").items.Select(item => item.Label).ToArray();
	}

	[Fact]
	public void DetailsMarkTheCountersThatCannotBeOpened()
	{
		DetailForm details = new DetailForm();
		NetworkAdapter adapter = IoTraceForm.adapter;
		// The adapter is a shared static, so it is cleared only while this window is built.
		IoTraceForm.adapter = null;
		DetailForm unconnected = new DetailForm();
		IoTraceForm.adapter = adapter;

		Assert.Contains("Bytes Received/sec", DetailLabels(details));
		// Without an adapter, the adapter counter gets an ERR > prefix while DPC Rate keeps its
		// plain name.
		Assert.Contains("ERR > Bytes Received/sec", DetailLabels(unconnected));
		Assert.Contains("DPC Rate", DetailLabels(unconnected));
		details.Dispose();
		unconnected.Dispose();
	}
}

public class SettingsTests
{
	[Fact]
	public void AlwaysMinimizedCountsOnlyWithStartMinimized()
	{
		TestHome.Init();
		OptionsForm page = new OptionsForm();
		CheckBox minStart = (CheckBox)page.Controls.Find("cbFormMinStart", true)[0];
		CheckBox minAlways = (CheckBox)page.Controls.Find("cbFormMinAlways", true)[0];

		minStart.Checked = true;
		minAlways.Checked = true;
		Assert.True(IoTracePreferences.formMinAlways);

		// Clearing start-minimized clears always-minimized and disables its box, but the registry
		// keeps the last saved "True".
		minStart.Checked = false;
		Assert.False(IoTracePreferences.formMinAlways);
		Assert.False(minAlways.Enabled);
		Assert.Equal("True", IoRegistry.Load("formMinAlways", false));
	}

	[Fact]
	public void TrialExpiresAfterSevenDaysAndNoSerialPasses()
	{
		TestHome.Init();
		try
		{
			// getRegistry re-reads the start time: 6 days back is still in the trial and 8 days
			// back has expired; the saved serial never activates.
			IoRegistry.Save("sn", "ABCD-1234-EFGH");
			IoRegistry.Save("on_ts_fs", "3000:" + DateTime.Now.AddDays(-6).Ticks);
			IoRegistryProvider.getRegistry("3000");
			Assert.False(IoRegistryProvider.expired);
			Assert.False(IoRegistryProvider.activated);

			IoRegistry.Save("on_ts_fs", "3000:" + DateTime.Now.AddDays(-8).Ticks);
			IoRegistryProvider.getRegistry("3000");
			Assert.True(IoRegistryProvider.expired);

			// An expired trial locks the month and year views of a new window but leaves the day
			// view.
			Statistic statistic = new Statistic();
			Assert.False(statistic.Controls.Find("rbMonth", true)[0].Enabled);
			Assert.False(statistic.Controls.Find("rbYear", true)[0].Enabled);
			Assert.True(statistic.Controls.Find("rbDay", true)[0].Enabled);
		}
		finally
		{
			// Restores a fresh start; expired is reset by hand because getRegistry is not run
			// again.
			IoRegistry.Save("sn", "0");
			IoRegistry.Save("on_ts_fs", "3000:" + DateTime.Now.Ticks);
			IoRegistryProvider.expired = false;
		}
	}

	[Fact]
	public void AboutShowsTheRelease()
	{
		TestHome.Init();
		string text = new About().Controls.Cast<Control>().Aggregate("", (all, c) => all + c.Text);

		Assert.Contains("Build: 3000", text);
		Assert.Contains("Release: 3.00", text);
	}
}

public class MonitorTests
{
	static void Loopback(int seconds)
	{
		// Port 0 takes a free port; 64 KiB passes are sent with 5 ms pauses, keeping the loopback
		// adapter busy.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		TcpClient sender = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		TcpClient receiver = listener.AcceptTcpClient();
		byte[] chunk = new byte[64 * 1024];
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			sender.GetStream().Write(chunk, 0, chunk.Length);
			receiver.GetStream().Read(chunk, 0, chunk.Length);
			Thread.Sleep(5);
		}
		sender.Close();
		receiver.Close();
		listener.Stop();
	}

	[Fact]
	public void LoopbackTrafficShowsAsSpeedUntilMonitoringStops()
	{
		NetworkMonitor monitor = new NetworkMonitor();
		NetworkAdapter lo = monitor.Adapters.First(a => a.name == "lo");

		monitor.StartMonitoring(lo);
		Loopback(3);
		Assert.True(lo.DownloadSpeedKbps > 0);
		Assert.True(lo.UploadSpeedKbps > 0);

		monitor.StopMonitoring();
		double frozen = lo.DownloadSpeedKbps;
		Loopback(2);
		Assert.Equal(frozen, lo.DownloadSpeedKbps);
	}

	[Fact]
	public void CpuLoadStaysWithinTheInterval()
	{
		IoCoreLink core = new IoCoreLink(500);
		bool busy = true;
		// The spinning thread keeps a core busy, so some sample must be above 0.
		Thread load = new Thread(() => { while (busy) { } });
		load.Start();

		double max = 0;
		for (int i = 0; i < 4; i++)
		{
			Thread.Sleep(500);
			double value = core.getCpuUsageSimple();
			Assert.InRange(value, 0, 500);
			max = Math.Max(max, value);
		}
		busy = false;
		Assert.True(max > 0);
	}
}

public class StatisticTests
{
	static long At(int month, int day, int hour, int minute, int second)
	{
		return new DateTime(2026, month, day, hour, minute, second).Ticks;
	}

	[Fact]
	public void LogIsBucketedByHourDayAndMonth()
	{
		TestHome.Init();
		string log = Path.GetTempFileName();
		// Each line is ticks followed by d<down>u<up>; the line that is not a sample must be
		// skipped.
		File.WriteAllLines(log, new[] {
			At(3, 10, 13, 10, 0) + "d100u10",
			At(3, 10, 13, 59, 30) + "d200u20",
			"not a sample",
			At(3, 10, 14, 0, 30) + "d77",
			At(3, 11, 9, 0, 30) + "d-50u5",
			At(7, 1, 12, 0, 0) + "d1000u100",
			// The last second of an hour, a day and a month.
			At(3, 10, 15, 59, 59) + "d7u0",
			At(3, 12, 23, 59, 59) + "d5u0",
			At(4, 30, 23, 59, 59) + "d9u0" });
		Statistic.file = log;
		Statistic statistic = new Statistic();
		IoAniChart chart = (IoAniChart)statistic.Controls.Find("ioAniChart1", true)[0];
		RadioButton day = (RadioButton)statistic.Controls.Find("rbDay", true)[0];
		RadioButton month = (RadioButton)statistic.Controls.Find("rbMonth", true)[0];
		RadioButton year = (RadioButton)statistic.Controls.Find("rbYear", true)[0];

		// cd picks the day that the day view shows and the month that the month view shows.
		Statistic.loadStat(log);
		Statistic.cd = new DateTime(2026, 3, 10);

		month.Checked = true;
		// Index = day - 1. Day 10 sums 100 + 200 + 7 = 307, so the d77 line adds nothing. Day 11's
		// negative download counts 0 but its upload of 5 stays, and 23:59:59 stays on day 12.
		Assert.Equal(307, chart.StatDlData[9]);
		Assert.Equal(0, chart.StatDlData[10]);
		Assert.Equal(5, chart.StatUpData[10]);
		Assert.Equal(5, chart.StatDlData[11]);

		day.Checked = true;
		// Index = hour: 13 holds 300 down and 30 up, 14 holds nothing, and 15:59:59 stays in hour
		// 15.
		Assert.Equal(300, chart.StatDlData[13]);
		Assert.Equal(30, chart.StatUpData[13]);
		Assert.Equal(0, chart.StatDlData[14]);
		Assert.Equal(7, chart.StatDlData[15]);

		year.Checked = true;
		// Index = month - 1: month 3 sums 307 + 5 = 312, and month 4's last-second sample stays in
		// month 4.
		Assert.Equal(312, chart.StatDlData[2]);
		Assert.Equal(1000, chart.StatDlData[6]);
		Assert.Equal(100, chart.StatUpData[6]);
		Assert.Equal(9, chart.StatDlData[3]);
	}
}
