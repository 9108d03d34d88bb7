/*
 * Writes strings to a stream it doesn't own, encoding each one in the chosen TEXTENCODING and
 * flushing after every write.
 */
using System;
using System.IO;
using System.Text;

namespace DRAVORIO.Common.Helpers
{
	class TextFileWrite : TextFileBase
	{
		// the stream stays its owner's: Dispose leaves it open
		public TextFileWrite( FileStream file, TEXTENCODING encoding )
		{
			m_file = file;
			m_encoding = encoding;
			m_closeAndDeleteFile = false;
		}

		public void Write( ref string text )
		{
			// A closed stream or null or empty text writes nothing and raises no error.
			if ( !IsOpen() || string.IsNullOrEmpty( text ) ) return;

			Encoding enc;
			switch ( m_encoding )
			{
				// UTF-8 without a byte-order mark. GetBytes never adds a preamble, so no encoding
				// here writes a BOM.
				case TEXTENCODING.UTF_8: enc = new UTF8Encoding( false ); break;
				case TEXTENCODING.UNI16_BE: enc = Encoding.BigEndianUnicode; break;
				case TEXTENCODING.UNI16_LE: enc = Encoding.Unicode; break;
				// Any other value falls back to ASCII, which turns every non-ASCII character into
				// '?'.
				default: enc = Encoding.ASCII; break;
			}

			byte[] bytes = enc.GetBytes( text );
			m_file.Write( bytes, 0, bytes.Length );
			// Flushing after each write puts the text in the file at once.
			m_file.Flush();
		}

	} // class TextFileWrite

} // namespace DRAVORIO.Common.Helpers
