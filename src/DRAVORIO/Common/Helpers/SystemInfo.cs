/*
 * Static lookups of program folders, a text report on the machine and runtime, an administrator
 * check and the process's working set. The folder helpers join names with a literal backslash.
 * GetSystemInfo writes one line for each section asked for, and its memory line comes from
 * GetMemoryUsage.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Text;

namespace DRAVORIO.Common.Helpers
{
	static class SystemInfo
	{
		public static string GetExeFolder()
		{
			return System.Windows.Forms.Application.StartupPath;
		}

		public static string GetAppDir( string app )
		{
			return Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + "\\" + app;
		}

		public static string GetAppUserDocsDir( string app )
		{
			return Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\" + app;
		}

		public static string GetAppDataDocsDir( string app )
		{
			// The Data subfolder of the per-user application folder, e.g.
			// ...\AppData\Roaming\app\Data.
			return GetAppDir( app ) + "\\Data";
		}

		// WMI (System.Management) is not used: it throws on Mono
		public static string GetSystemInfo( bool os, bool clr, bool cpu, bool memory )
		{
			// Sections always come in this order; with every flag false the result is an empty
			// string.
			var sb = new StringBuilder();
			if ( os )
			{
				sb.AppendFormat( "OS: {0}\r\n", Environment.OSVersion );
				sb.AppendFormat( "Machine: {0}\r\n", Environment.MachineName );
			}
			if ( clr )
			{
				sb.AppendFormat( "CLR: {0}\r\n", Environment.Version );
			}
			if ( cpu )
			{
				sb.AppendFormat( "Processors: {0}, 64-bit OS: {1}, 64-bit process: {2}\r\n", Environment.ProcessorCount, Environment.Is64BitOperatingSystem, Environment.Is64BitProcess );
			}
			if ( memory )
			{
				// Integer division, so the value is rounded down to whole kilobytes.
				sb.AppendFormat( "Memory of the process: {0} KB\r\n", GetMemoryUsage() / 1024 );
			}
			// TrimEnd drops the line break after the last section.
			return sb.ToString().TrimEnd();
		}

		public static bool IsAppRunningAsAdmin()
		{
			// Outside Windows NT the answer is false without any check.
			if ( Environment.OSVersion.Platform != PlatformID.Win32NT ) return (false);

			try
			{
				using ( WindowsIdentity identity = WindowsIdentity.GetCurrent() )
				{
					return new WindowsPrincipal( identity ).IsInRole( WindowsBuiltInRole.Administrator );
				}
			}
			catch ( Exception )
			{
				// Any failure to query the identity counts as not an administrator.
				return (false);
			}
		}

		public static uint GetMemoryUsage()
		{
			using ( Process process = Process.GetCurrentProcess() )
			{
				// A working set above uint.MaxValue bytes is capped at uint.MaxValue.
				return (uint)Math.Min( process.WorkingSet64, uint.MaxValue );
			}
		}

	} // class SystemInfo

} // namespace DRAVORIO.Common.Helpers
