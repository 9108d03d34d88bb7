/*
 * Base for the text file helpers: it holds the stream, its encoding and a 4096-byte buffer with
 * its position, and its Dispose closes the stream only when the object owns it.
 */
using System;
using System.IO;

namespace DRAVORIO.Common.Helpers
{
	abstract class TextFileBase : IDisposable
	{
		protected const int BUFFSIZE = 4096;

		protected FileStream m_file;
		protected bool m_closeAndDeleteFile;   // true: m_file is ours, Dispose closes it
		protected bool m_endoffile;
		protected int m_buffpos;
		protected int m_buffsize;
		protected byte[] m_buf = new byte[BUFFSIZE];
		protected TEXTENCODING m_encoding;

		public bool IsOpen()
		{
			// A disposed FileStream reports neither CanRead nor CanWrite, so a stream closed
			// elsewhere also counts as not open.
			return m_file != null && ( m_file.CanRead || m_file.CanWrite );
		}

		public void Dispose()
		{
			// Only streams marked as owned are closed, but the reference is dropped in every case,
			// so IsOpen is false afterwards.
			if ( m_closeAndDeleteFile && m_file != null )
			{
				m_file.Dispose();
			}
			m_file = null;
		}

	} // class TextFileBase

} // namespace DRAVORIO.Common.Helpers
