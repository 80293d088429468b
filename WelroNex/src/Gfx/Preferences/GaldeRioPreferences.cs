/*
 * Holds the program's shared look-and-feel settings as mutable statics: animation tuning, a fade
 * step, a post-effect flag, colours, a set of Arial fonts and a drag threshold. Every value is
 * read and written directly through the class name, so a change made anywhere is seen by every
 * later reader. The class itself neither checks nor clamps any of them.
 */
using System.Drawing;


namespace WelroNex.Gfx.Preferences{
	// ************************************************************
	// Central Manager for global User Variables
	// ************************************************************ 
	
	public class GaldeRioPreferences{
		
		
		// ************************************************************
		// 
		// Global Settings
		//
		// ************************************************************
		public static float formAniQuality = 1.0f;
		public static int   formAniDur     = 20;
		public static bool  formAniAA      = false;
		/// <summary>
		/// Plain public flags and numbers with no range enforced here; any value a caller assigns
		/// is kept as it is.
		/// </summary>
		public static bool  formAniOn      = true;
		
		public static double fadeSpeed     = .075;
		
		
		public static bool   usePostEffect = false;
		
		
		private static Color _colorBase = Color.SteelBlue;
		
		/// <summary>
		/// colorBase is the only setting behind a property, but the setter stores any Color
		/// unchanged, so it behaves like the public fields around it.
		/// </summary>
		public static Color colorBase{
			set{
				_colorBase = value;
			}
			get{
				return _colorBase;
			}
		}
		
		// ************************************************************
		// Manual Global Settings
		//
		// ************************************************************
		public static Color colorFormBkg     = Color.FromArgb(  33,33,33  );
		public static Color colorFormFrg     = Color.FromArgb( 255,255,255);
		
		public static Color colorControlBkg  = Color.SlateGray;
		public static Color colorControlFgr  = Color.White;
		
		
		/// <summary>
		/// Colours built from packed integers go through Color.FromArgb(int), which reads the value
		/// as alpha, red, green and blue bytes, so the top byte sets transparency.
		/// </summary>
		public static Color colorBkg         = Color.FromArgb(0);
 		public static Color colorSelected    = Color.SkyBlue;
		public static Color colorNodeIn      = Color.FromArgb(   -3211447  );
		public static Color colorNodeOut     = Color.FromArgb(      -27586);
		public static Color colorHeader      = Color.FromArgb( 14737632);
		
		
		/// <summary>
		/// Each Font is created once, when the class is first used, and is shared by every reader.
		/// Font is IDisposable, so disposing one through any reference would break all later
		/// drawing that uses it.
		/// </summary>
		public static Font fontHeader       = new Font("Arial",11, FontStyle.Bold);
		public static Font fontDefault      = new Font("Arial",9, FontStyle.Bold);
		public static Font fontDefaultR     = new Font("Arial",9, FontStyle.Regular);
		public static Font fontNormal       = new Font("Arial",8, FontStyle.Regular);
		public static Font fontSliderValue  = new Font("Arial",7, FontStyle.Bold);
		public static Font fontSliderLabel  = new Font("Arial",6, FontStyle.Bold);
		public static Font fontDocLabel     = new Font("Arial",22, FontStyle.Bold);
		
		/// <summary>
		/// An integer threshold; nothing here limits its range.
		/// </summary>
		public static int dragSensitive = 5;
		
	}
}
