namespace WelroNex.TraceCore.Preferences
{
	/// <summary>
	/// Process-wide meter preferences. The defaults match the ones the options pages pass to
	/// IoRegistry.Load; OptionsNetwork and OptionsForm replace them with the stored values.
	/// </summary>
	public class IoTracePreferences
	{
		/// <summary>
		/// Highest speeds seen in automatic mode, in Kb/s. They divide the current speed, so they
		/// start at 1.
		/// </summary>
		public static double autoLineSpeed = 1;
		public static double autoUpSpeed = 1;

		/// <summary>
		/// Line speeds entered by the user, in Kb/s.
		/// </summary>
		public static int lineSpeed = 256;
		public static int upSpeed = 256;

		public static bool bAutoSpeed = true;
		public static bool bLockSpeed = true;
		public static bool bCpuUpload = false;

		public static bool formOnTop = true;
		public static bool formMinStart = true;
		public static bool formMinAlways = false;

		/// <summary>
		/// 0 slow, 1 medium, 2 fast.
		/// </summary>
		public static int refreshSpeed = 1;
	}
}
