/*
 * Allows one running instance, using named mutexes, before the main window opens. If another
 * process holds either of two older names, processes with that name are killed and the user is
 * told. If this process can own the current name, it fills the shared settings and colors and runs
 * the main form; otherwise it only reports that the app is already running.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

using Resource = WelroNex.Nettrace.Properties.Resources;

namespace WelroNex.Nettrace
{
	public class Program
	{
		// STATICS
        static Mutex s_Mutex;
		static Mutex s_MutexOld;

		[STAThread]
		static void Main(String[] args)
		{
			Application.EnableVisualStyles();
			Application.DoEvents();

			// check & kill old nicknames
			s_MutexOld = new Mutex(true, "io_on06");
			// Ownership is granted only when no other process holds the name; with a zero timeout,
			// WaitOne returns false at once if one does.
			bool isMine = s_MutexOld.WaitOne(0, false);
			if (!isMine)
			{
				Process[] i_ProcessArray = Process.GetProcessesByName("io_on06");
				// Kills happen only if a process carries the mutex's name; a holder under another
				// name is left running and no message shows.
				if (i_ProcessArray.Length > 0)
				{
					for (int i = 0; i < i_ProcessArray.Length; i++)
						i_ProcessArray[i].Kill();

					s_MutexOld.Close();
					MessageBox.Show(Resource.StrOlderVersion, Resource.StrOlderVersionTitle);
				}
			}

			// The field is reused for the next name, so this handle is closed now rather than
			// whenever the collector gets to it.
			s_MutexOld.Close();
			s_MutexOld = new Mutex(true, "io_on05");
			isMine = s_MutexOld.WaitOne(0, false);
			if (!isMine)
			{
				Process[] i_ProcessArray = Process.GetProcessesByName("io_on05");
				if (i_ProcessArray.Length > 0)
				{
					for (int i = 0; i < i_ProcessArray.Length; i++)
						i_ProcessArray[i].Kill();

					s_MutexOld.Close();
					MessageBox.Show(Resource.StrOlderVersion, Resource.StrOlderVersionTitle);
				}
			}

			// The first argument must equal "startup" exactly, case included.
			if (args.Length > 0 && args.GetValue(0).ToString() == "startup")
				WelroNex.AppCore.IoAppSettings.bStartUp = true;

			// check & create nickname
			s_Mutex = new Mutex(true, "io_on07");
			// The static field keeps the mutex held until exit, so later launches fail here.
			if (s_Mutex.WaitOne(0, false))
			{
                // Start new app
				WelroNex.AppCore.IoAppSettings.Build = "3000";
				WelroNex.AppCore.IoAppSettings.Release = "3.00";
				WelroNex.AppCore.IoAppSettings.ReleaseDate = "02/14/2007";
				WelroNex.AppCore.IoAppSettings.Version = "2007";
				WelroNex.AppCore.IoAppSettings.Product = "orangeNettrace";
				WelroNex.AppCore.IoAppSettings.Nick = "on";
				WelroNex.AppCore.IoAppSettings.NickVersion = "on07";

				// Alpha 40 of 255 leaves the base color mostly transparent.
				WelroNex.Gfx.Preferences.GaldeRioPreferences.colorBase = System.Drawing.Color.FromArgb(40, 72, 123, 197);
				WelroNex.Gfx.Preferences.GaldeRioPreferences.colorSelected = System.Drawing.Color.FromArgb(242, 218, 118);
				WelroNex.Gfx.Preferences.GaldeRioPreferences.colorControlBkg = System.Drawing.Color.FromArgb(235, 246, 252);
				WelroNex.Gfx.Preferences.GaldeRioPreferences.colorFormBkg = System.Drawing.Color.FromArgb(231, 237, 246);

				Application.Run(new WelroNex.TraceCore.FormMain());
			}
			else
				MessageBox.Show(Resource.StrAlreadyRunning, Resource.StrAlreadyRunningTitle);
		}
	}
}
