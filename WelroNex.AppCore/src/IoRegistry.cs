using System;
using Microsoft.Win32;

namespace WelroNex.AppCore
{
	/// <summary>
	/// Reads and writes the program's values under HKCU\Software\io\&lt;NickVersion&gt;.
	/// </summary>
	public class IoRegistry
	{
		/// <summary>
		/// Opened once and never closed: under Mono, closing one key of a path makes the other
		/// open keys of that path (IoRegistryProvider.rgTsfs) lose its values.
		/// </summary>
		private static RegistryKey key;

		private static RegistryKey getKey()
		{
			if(key == null)
				key = Registry.CurrentUser.CreateSubKey(@"Software\io\" + IoAppSettings.NickVersion);
			return key;
		}

		/// <summary>
		/// Returns the stored value. A missing key is created, and a missing value is stored as
		/// defaultValue, which is then returned.
		/// </summary>
		public static object Load(string name, object defaultValue)
		{
			object value = getKey().GetValue(name);

			if(value == null)
			{
				getKey().SetValue(name, defaultValue);
				value = defaultValue;
			}

			return value;
		}

		public static void Save(string name, object value)
		{
			getKey().SetValue(name, value);
		}
	}
}
