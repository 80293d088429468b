/*
 * Holds process-wide application metadata in static fields behind plain get/set properties, along
 * with startup flags and the UI image folder. Nothing here fills the metadata, so each value stays
 * null until assigned. IoRegistryProvider reads NickVersion to pick its registry key and passes
 * Build and NickVersion to the updater.
 */
using System;
using System.Windows.Forms;

namespace WelroNex.AppCore
{
	public class IoAppSettings
	{
		private static string build;
		private static string version;
		private static string release;
		private static string releaseDate;
		private static string product;
		private static string nick;
		private static string nickVersion;

		/// <summary>
		/// Set to true by IoRegistryProvider.traceStartup when the updater check fails; nothing in
		/// this class clears it.
		/// </summary>
		public static bool shutDown = false;
		public static bool bStartUp = false;
		/// <summary>
		/// Built once when the type first initializes. It ends in a slash, so callers append
		/// file names directly.
		/// </summary>
		public static string imgPath = Application.StartupPath + "/ui/default/";

		public static string Build
		{
			get
			{
				return(build); 
			}
			set
			{
				build = value; 
			}
		}

		public static string Version 
		{
			get
			{
				return(version); 
			}
			set
			{
				version = value; 
			}
		}

		public static string Release
		{
			get
			{
				return(release); 
			}
			set
			{
				release = value; 
			}
		}

		public static string ReleaseDate 
		{
			get
			{
				return(releaseDate); 
			}
			set
			{
				releaseDate = value; 
			}
		}

		public static string Product
		{
			get
			{
				return(product); 
			}
			set
			{
				product = value; 
			}
		}

		public static string Nick
		{
			get
			{
				return(nick); 
			}
			set
			{
				nick = value; 
			}
		}
	
	public static string NickVersion
	{
	get
	{
	return(nickVersion); 
	}
	set
	{
	nickVersion = value; 
	}
	}

	}
}
