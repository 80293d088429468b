// STAND-IN for the vendor's serial-key algorithm, which is not part of this source. It is compiled
// into WelroNex.AppCore as the licence check of IoSerialForm and refuses every serial, so the
// 7-day trial and its limits stay in force.
namespace WelroNex.AppCore
{
	public partial class IoSerialForm
	{
		public bool chkSerial(string serial)
		{
			return false;
		}
	}
}
