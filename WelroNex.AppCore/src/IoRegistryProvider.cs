/*
 * Works out the licence state at startup from the current user's registry, then checks and
 * launches the bundled updater. getRegistry asks IoSerialForm whether the stored serial is valid.
 * Without a valid serial, it keeps a first-run record of build and tick count and measures the
 * time since then, setting the static expired flag or the expires text. IoAppSettings.NickVersion
 * must be set before getRegistry runs.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Diagnostics;


namespace WelroNex.AppCore
{
	public class IoRegistryProvider
	{
		public static bool expired = false;
		public static bool activated = false;

		public static string expires = "";
		public static IoSerialForm serialForm;

		public IoRegistryProvider()
		{
			
		}

		public static RegistryKey rgTsfs = null;

		public static void registerKeys()
		{
				IoRegistry.Load("sn","0");
			
				IoRegistry.Load("email","0");
		}

		public static void getRegistry(string build)
		{
			// OpenSubKey returns null for a missing key, so Software\io\<NickVersion> must already
			// exist or this chain throws; it is opened writable for the SetValue calls below.
			rgTsfs = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(@"io").OpenSubKey(IoAppSettings.NickVersion,true);

			serialForm=new IoSerialForm();
			
			
			rgTsfs.SetValue("lunch_path", Application.StartupPath);

			

			if(serialForm.chkSerial(rgTsfs.GetValue("sn").ToString()))
			{
				activated=true;
				Console.WriteLine("REGISTRED");
			}
			else
			{
				
				
				Console.WriteLine("NOT REGISTRED");
		
				bool existing=true;
				string ts_fs="";

				try
				{
					ts_fs=rgTsfs.GetValue("on_ts_fs").ToString();
					
					// The stored value looks like "1234:<ticks>"; a record from an older build, or
					// one that is missing or malformed (caught below), is rewritten with the
					// current build and time.
					if(Convert.ToInt16(ts_fs.Substring(0,4))<Convert.ToInt16(build))
					{
						existing=false;	
					}
				}
				catch
				{
					existing=false;
				}

				if(!existing)
				{
					rgTsfs.SetValue("on_ts_fs",build+":"+DateTime.Now.Ticks);
					Console.WriteLine("write: "+rgTsfs.GetValue("on_ts_fs"));
					rgTsfs.Flush();
				}
		
				string ts_fs_s=rgTsfs.GetValue("on_ts_fs").ToString();
				// Parsing assumes a four-digit build: characters 0-3 are the build and everything
				// after the colon at index 4 is the tick count.
				int build_i=Convert.ToInt32(ts_fs_s.Substring(0,4));
				long actual_ticks=Convert.ToInt64(ts_fs_s.Substring(5,ts_fs_s.Length-5));
		
				long cpcldl=DateTime.Now.Ticks-actual_ticks;
				DateTime act_day = new DateTime(cpcldl);
				Console.WriteLine("day: "+act_day.Day);

				DateTime d1 = new DateTime(cpcldl);
				DateTime d2 = new DateTime(0);
				// Seven days as ticks (6,048,000,000,000); more elapsed ticks than this counts as
				// expired.
				d2=d2.AddDays(7);
				Console.WriteLine(d1.Ticks+" - "+d2.Ticks);
				Console.WriteLine(d1+" - "+d2);
		
				double l1 = d1.Ticks;
				double l2 = d2.Ticks;
	
				if(l1>l2)
				{
					Console.WriteLine("EXPIRED");
					expired=true;
				}
				else
				{

					Console.WriteLine("NOT !!!!! EXPIRED");
					// Day of a DateTime built from elapsed ticks is one-based: two days elapsed
					// gives Day 3, so the text reads "12 days" then "remaining".
					expires=Convert.ToString(15-act_day.Day)+" days\nremaining";
				}
			}
		}

		public static void traceStartup(string build)
		{
			try
			{
				FileVersionInfo myFileVersionInfo=FileVersionInfo.GetVersionInfo(Application.StartupPath+"\\IoUpdate.exe");
				// A missing file makes GetVersionInfo throw, and the catch handles that the same
				// way as a wrong description.
				if(myFileVersionInfo.FileDescription!="welroNex Live Update")
				{
					MessageBox.Show("Filesystem has been modified. You have to reinstall orangeNettrace. You can download the latest version at http://www.vendor-site.example/","Critical error");
					IoAppSettings.shutDown=true;
				}
			}
			catch
			{
				MessageBox.Show("Filesystem has been modified. You have to reinstall orangeNettrace. You can download the latest version at http://www.vendor-site.example/","Critical error");
				IoAppSettings.shutDown=true;
			}

			try
			{

				// The updater is launched even after a failed check, with NickVersion, Build and
				// "false" as arguments; any launch error is ignored.
				Process myProcess = new Process();
				myProcess.StartInfo.FileName = Application.StartupPath+"\\IoUpdate.exe";
				myProcess.StartInfo.Arguments=IoAppSettings.NickVersion+" "+IoAppSettings.Build+" false";
				myProcess.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
				myProcess.StartInfo.UseShellExecute=true;
				myProcess.Start();
			}
			catch
			{
			}
		}
	}
}
