/*
 * Finds the program that opens http links. Outside Windows NT it answers "xdg-open". On Windows it
 * reads the default command of the registry's http class and cuts the executable path out of it.
 */
using System;
using Microsoft.Win32;

namespace DRAVORIO.Common.Helpers
{
	static class CommonHelper
	{
		// the default browser's program; "xdg-open" outside Windows
		public static string DefaultWebBrowser
		{
			get
			{
				if ( Environment.OSVersion.Platform != PlatformID.Win32NT ) return "xdg-open";

				// Stays empty if the key or value is missing or the registry throws; the getter
				// then returns an empty string.
				string cmd = string.Empty;
				try
				{
					using ( RegistryKey key = Registry.ClassesRoot.OpenSubKey( "http\\shell\\open\\command", false ) )
					{
						if ( key != null ) cmd = ( key.GetValue( null ) as string ?? string.Empty ).Trim();
					}
				}
				catch ( Exception )
				{
				}

				// "C:\...\browser.exe" -args "%1"  ->  C:\...\browser.exe
				if ( cmd.StartsWith( "\"" ) )
				{
					int end = cmd.IndexOf( '"', 1 );
					// With no closing quote the quotes are trimmed instead, so "C:\b.exe
					// (unclosed) gives C:\b.exe.
					return end > 0 ? cmd.Substring( 1, end - 1 ) : cmd.Trim( '"' );
				}
				int exe = cmd.IndexOf( ".exe", StringComparison.OrdinalIgnoreCase );
				// An unquoted command is cut after its first ".exe"; without one the whole command
				// is returned.
				return exe >= 0 ? cmd.Substring( 0, exe + 4 ) : cmd;
			}
		}

	} // class CommonHelper

} // namespace DRAVORIO.Common.Helpers
