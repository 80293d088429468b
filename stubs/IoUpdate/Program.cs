// STAND-IN for the vendor's Live Update program, which talks to the vendor's update server. The
// program checks its file description at start (IoRegistryProvider.traceStartup) and runs it as
// "IoUpdate.exe <NickVersion> <Build> <true|false>". The silent check ("false") ends at once; the
// menu's check ("true") says that no update server can be reached from here. It claims no update.
using System;
using System.Windows.Forms;

namespace IoUpdate
{
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length < 3 || args[2] != "true")
				return;

			MessageBox.Show("No update server can be reached from here.\n\nEdition: " + args[0] + "\nBuild: " + args[1], "welroNex Live Update");
		}
	}
}
