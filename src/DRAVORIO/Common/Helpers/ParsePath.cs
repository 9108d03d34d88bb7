/*
 * Keeps one path for a directory lookup and offers a static helper that trims a path and collapses
 * runs of backslashes.
 */
using System;
using System.IO;

namespace DRAVORIO.Common.Helpers
{
	class ParsePath
	{
		protected string m_path;

		public ParsePath( string path )
		{
			m_path = path;
		}

		public string GetDirPath()
		{
			return Path.GetDirectoryName( m_path );
		}

		// "\\" doubled -> "\", except a leading UNC pair; whitespace trimmed
		public static void NormalizePath( ref string path )
		{
			if ( path == null ) return;

			path = path.Trim();
			bool unc = path.StartsWith( "\\\\" );
			// A loop is needed because one Replace pass halves a run: four backslashes become two,
			// then one.
			while ( path.Contains( "\\\\" ) )
			{
				path = path.Replace( "\\\\", "\\" );
			}
			// Restores the UNC prefix: \\srv\\share becomes \srv\share in the loop and \\srv\share
			// here.
			if ( unc ) path = "\\" + path;
		}

	} // class ParsePath

} // namespace DRAVORIO.Common.Helpers
