using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using WelroNex.AppCore;

// The program keeps its state in statics, as one process would; the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The settings Program.Main gives the program, and its registry key as FormMain loads it at
/// start. Mono keeps HKCU under HOME, which the test command points at a new temporary folder.
/// </summary>
static class TestHome
{
	static TestHome()
	{
		string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		if (!home.StartsWith(Path.GetTempPath().TrimEnd('/')))
			throw new InvalidOperationException("Run the tests with HOME pointing at a temporary folder (see README).");

		IoAppSettings.Build = "3000";
		IoAppSettings.Release = "3.00";
		IoAppSettings.ReleaseDate = "02/14/2007";
		IoAppSettings.Version = "2007";
		IoAppSettings.NickVersion = "on07";

		IoRegistryProvider.registerKeys();
		IoRegistryProvider.getRegistry(IoAppSettings.Build);
	}

	public static void Init()
	{
	}

	/// <summary>
	/// Runs the message loop until done() holds or the seconds pass.
	/// </summary>
	public static bool PumpUntil(Func<bool> done, int seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(20);
		}
		return done();
	}
}
