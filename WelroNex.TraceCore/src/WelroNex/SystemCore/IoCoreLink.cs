using System;
using System.Diagnostics;

namespace WelroNex.SystemCore
{
	/// <summary>
	/// CPU load from the "Processor" / "% Processor Time" / "_Total" counter, given as busy
	/// milliseconds within each sampling interval.
	/// </summary>
	public class IoCoreLink
	{
		private int interval;
		private PerformanceCounter pc = new PerformanceCounter("Processor", "% Processor Time", "_Total");

		public IoCoreLink(int interval)
		{
			this.interval = interval;
			pc.NextValue();
		}

		/// <summary>
		/// The processor's busy time since the previous call, as milliseconds of one interval
		/// (0..interval). With a 500 ms interval, 250 is 50 %.
		/// </summary>
		public double getCpuUsageSimple()
		{
			double busy = pc.NextValue() / 100.0 * interval;

			if(busy < 0) busy = 0;
			if(busy > interval) busy = interval;

			return busy;
		}
	}
}
