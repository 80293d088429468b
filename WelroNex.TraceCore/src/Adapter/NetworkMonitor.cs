using System;
using System.Collections;
using System.Diagnostics;

namespace WelroNex.TraceCore.Adapter
{
	/// <summary>
	/// Lists the adapters of the "Network Interface" performance-counter category and samples the
	/// monitored ones about once a second.
	/// </summary>
	public class NetworkMonitor
	{
		private NetworkAdapter[] adapters;
		private ArrayList monitoredAdapters = new ArrayList();
		private System.Timers.Timer timer = new System.Timers.Timer(1000);

		public NetworkMonitor()
		{
			string[] names = new PerformanceCounterCategory("Network Interface").GetInstanceNames();

			adapters = new NetworkAdapter[names.Length];
			for(int i=0;i<names.Length;i++)
			{
				adapters[i] = new NetworkAdapter(names[i]);
			}

			timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
		}

		public NetworkAdapter[] Adapters
		{
			get { return adapters; }
		}

		public void StartMonitoring(NetworkAdapter adapter)
		{
			lock(monitoredAdapters)
			{
				if(!monitoredAdapters.Contains(adapter))
				{
					adapter.init();
					monitoredAdapters.Add(adapter);
				}
			}
			timer.Enabled = true;
		}

		/// <summary>
		/// Stops sampling every adapter.
		/// </summary>
		public void StopMonitoring()
		{
			timer.Enabled = false;
			lock(monitoredAdapters)
			{
				monitoredAdapters.Clear();
			}
		}

		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			lock(monitoredAdapters)
			{
				foreach(NetworkAdapter adapter in monitoredAdapters)
				{
					adapter.refresh();
				}
			}
		}
	}

	/// <summary>
	/// One adapter; name is its "Network Interface" instance name. The byte counters' raw values
	/// are the bytes so far, so each sample's speed is the difference over the time between them.
	/// </summary>
	public class NetworkAdapter
	{
		public string name;

		private PerformanceCounter dlCounter;
		private PerformanceCounter upCounter;
		private long dlOld;
		private long upOld;
		private DateTime sampleOld;
		private double dlSpeed;
		private double upSpeed;

		internal NetworkAdapter(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// KB per second over the last sample.
		/// </summary>
		public double DownloadSpeedKbps
		{
			get { return dlSpeed; }
		}

		public double UploadSpeedKbps
		{
			get { return upSpeed; }
		}

		internal void init()
		{
			if(dlCounter==null)
			{
				dlCounter = new PerformanceCounter("Network Interface", "Bytes Received/sec", name);
				upCounter = new PerformanceCounter("Network Interface", "Bytes Sent/sec", name);
			}
			dlOld = dlCounter.RawValue;
			upOld = upCounter.RawValue;
			sampleOld = DateTime.Now;
			dlSpeed = 0;
			upSpeed = 0;
		}

		internal void refresh()
		{
			long dl = dlCounter.RawValue;
			long up = upCounter.RawValue;
			DateTime sample = DateTime.Now;
			double seconds = (sample - sampleOld).TotalSeconds;

			if(seconds > 0)
			{
				dlSpeed = (dl - dlOld) / 1024.0 / seconds;
				upSpeed = (up - upOld) / 1024.0 / seconds;
			}

			dlOld = dl;
			upOld = up;
			sampleOld = sample;
		}
	}
}
