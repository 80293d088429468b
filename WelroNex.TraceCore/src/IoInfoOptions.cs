namespace WelroNex.TraceCore
{
	/// <summary>
	/// Options of the details window; it holds none yet.
	/// </summary>
	public class IoInfoOptions
	{
	}
}
