/*
 * Reads a text file byte by byte through TextFileBase's BUFFSIZE buffer. It picks the encoding
 * from the byte order mark and decodes through a Decoder, with plain byte-to-char copying when
 * there is none. A one-char pushback holds either the second half of a surrogate pair or the
 * terminator that ended the previous line, which the next ReadCharLine consumes first. Read joins
 * all lines with a chosen newline.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace DRAVORIO.Common.Helpers
{
	class TextFileRead : TextFileBase
	{
		/// <summary>
		/// True until the first ReadCharLine, so the first line does not try to skip a terminator.
		/// </summary>
		protected bool m_firstLine;
		protected bool m_useExtraBuffer;
		protected char m_extraBuffer_char;
		protected Decoder m_decoder;		// null: a byte is a char
		/// <summary>
		/// Two slots because one completed character can decode into a surrogate pair.
		/// </summary>
		protected char[] m_decoded = new char[2];
		
		/// <summary>
		/// Opens read-only with read sharing and throws if the file cannot be opened. A position of
		/// -1 makes the first ReadByte load the buffer.
		/// </summary>
		public TextFileRead( string filename )
		{
			m_file = File.Open( filename, FileMode.Open, FileAccess.Read, FileShare.Read );
			m_closeAndDeleteFile = true;
			m_firstLine = true;
			m_endoffile = !IsOpen();
			m_buffpos = -1;
			m_useExtraBuffer = false;
			ReadBOM();
		}


		public void		ReadBOM()
		{
			// The BOM bytes are read before any decoder is set, so they arrive as raw byte values.
			if ( IsOpen() )
			{
				char[] bom = new char[2];
				ReadByte(out bom[0]);
				ReadByte(out bom[1]);

				// FF FE means UTF-16 little endian, FE FF big endian, EF BB BF UTF-8; the file is
				// then read right after the mark.
				if (bom[0] == 0xFF && bom[1] == 0xFE)
					m_encoding = TEXTENCODING.UNI16_LE;
				else if ( bom[0] == 0xFE && bom[1] == 0xFF )
					m_encoding = TEXTENCODING.UNI16_BE;
				else if ( bom[0] == 0xEF && bom[1] == 0xBB )
				{
					char ch3;
					ReadByte( out ch3 );
					if ( ch3 == 0xBF ) m_encoding = TEXTENCODING.UTF_8;
					else
					{
						// EF BB without BF is not a UTF-8 mark, so the file is rewound and read as
						// single bytes.
						m_encoding = TEXTENCODING.ASCII;
						ResetFilePointer();
					}
				}
				else
				{
					m_encoding = TEXTENCODING.ASCII;
					// With no mark, the file is rewound so its first bytes are read as text, and
					// m_decoder stays null.
					ResetFilePointer();
				}

				if ( m_encoding == TEXTENCODING.UNI16_LE ) m_decoder = Encoding.Unicode.GetDecoder();
				else if ( m_encoding == TEXTENCODING.UNI16_BE ) m_decoder = Encoding.BigEndianUnicode.GetDecoder();
				else if ( m_encoding == TEXTENCODING.UTF_8 ) m_decoder = Encoding.UTF8.GetDecoder();
			}
		}
		
		public bool	IsEof()
		{
			return m_endoffile;
		}
		
		// returns nul char if no byte is read; in UTF-8 and UTF-16 the bytes of one char
		public void	ReadByte( out char ch )
		{
			if ( m_useExtraBuffer )
			{
				m_useExtraBuffer = false;
				ch = m_extraBuffer_char;
			}
			else
			{
				// Loads a fresh buffer when none is loaded yet or the position has reached
				// BUFFSIZE - 1; otherwise it advances one byte. Zero bytes read, or a position
				// past the bytes loaded, sets end of file and returns '\0'.
				int decoded = 0;
				do
				{
					if ( m_buffpos == -1 || m_buffpos >= BUFFSIZE - 1 )
					{
						try
						{
							m_buffsize = m_file.Read( m_buf, 0, BUFFSIZE );
						}
						catch (Exception e)
						{
							Debug.WriteLine( "File read exception: {0}", e.ToString() );						
						}
						if ( m_buffsize == 0 )
						{
							m_endoffile = true;
							ch = '\0';
							return;
						}
						m_buffpos = 0;
					}
					else
					{
						m_buffpos++;
						if ( m_buffpos >= m_buffsize )
						{
							m_endoffile = true;
							ch = '\0';
							return;
						}
					}
				} while ( m_decoder != null && ( decoded = m_decoder.GetChars( m_buf, m_buffpos, 1, m_decoded, 0 ) ) == 0 );
				ch = m_decoder != null ? m_decoded[0] : Convert.ToChar(m_buf[m_buffpos]);
				if ( decoded == 2 )		// a surrogate pair: its second half comes next
				{
					m_useExtraBuffer = true;
					m_extraBuffer_char = m_decoded[1];
				}
			}
		}

		/// <summary>
		/// Rewinds to the very start, before any byte order mark, and clears the pushback and
		/// end-of-file state.
		/// </summary>
		public void	ResetFilePointer()
		{
			m_useExtraBuffer = false;
			m_file.Seek( 0, SeekOrigin.Begin );
			m_buffpos = -1;
			m_firstLine = true;
			m_endoffile = false;
		}

		public bool	ReadLine( ref string line )
		{
			if (IsEof())
				return (false);

			return ReadCharLine( ref line );
		}

		public bool	Read( ref string all, string newline = "\r\n" )
		{
			// Joins lines with newline no matter which terminators the file used, so "a\nb"
			// becomes "a\r\nb". Lines are gathered in a char array of GuessCharacterCount()+2
			// chars, for example 524290 for UTF-16; when the next line would not fit, the array is
			// flushed into the result and that line is appended directly. Returns true even for an
			// empty file.
			if ( !IsOpen() ) return (false);
				
			int numchars = GuessCharacterCount() + 2;
			int n = 0;
			char[] pCol = new char[numchars];
			if ( pCol == null ) numchars = 0;
				
			string	line	= string.Empty;
			all = line;
			bool	firstLine = true;
			while ( !this.IsEof() )
			{
				if ( ReadCharLine( ref line ) )
				{
					if ( !firstLine ) line = newline + line;
					else firstLine = false;
						
					if ( n + line.Length < numchars )
					{
						try
						{
							Array.Copy( line.ToArray(), 0, pCol, n, line.Length );
							n += line.Length;
						}
						catch (Exception e)
						{
							Debug.WriteLine( "File read exception: {0}", e.ToString() );						
						}
					}
					else
					{
						if ( n != 0 )
						{
							all += new string( pCol, 0, n );
							n = 0;
						}
						all += line;
					}
				}
			}
			if ( n != 0 )
			{
				all += new string( pCol, 0, n );
			}
			return (true);
		}
		
		// Текст на любой из распространенных языков (европейских, их еще называют
		// двухбайтовыми кодировками) обычно требует 2 байта на каждый символ.
		// Если в тексте преобладают символы латинского алфавита, а количество
		// символов национального алфавита сравнительно невелико (как, например,
		// в русских текстах), то почти вдвое эффективнее использовать кодировку UTF-8.
		public int	GuessCharacterCount()
		{
			// Returns a char capacity of 1048576 for single-byte and UTF-8 text and half of it for
			// UTF-16, where each char takes two bytes.
			int nbytes = 1024 * 1024; // 1 MB
			
			if (( m_encoding == TEXTENCODING.ASCII) || ( m_encoding == TEXTENCODING.UTF_8))
			{
				return (nbytes);
			}
			
			// UNICODE
			return ( nbytes/2);
		}

		// CR LF, CR only or LF only
		// 0D 0A or just 0D or just 0A
		public bool ReadCharLine( ref string line )
		{
			// Except on the first call, the first char read is the terminator pushed back by the
			// previous call. CR LF, CR or LF is skipped, and the next char starts the line. For
			// "a\r\n\r\nb" the second call skips CR LF, meets CR at once and returns an empty
			// line, so blank lines are kept.
			if (IsEof())
				return (false);


			char ch = '\0';
			ReadByte(out ch);

			if ( !m_firstLine )
			{
				if (ch == '\r')
				{
					ReadByte(out ch);
					if (ch == '\n')	// CR LF -> \n
					{
						ReadByte(out ch);
					}
				}
				else if (ch == '\n')	// LF
				{
					ReadByte(out ch);
				}
			}
			else
			{
				m_firstLine = false;
			}
			
			
			line = string.Empty;
			var l = new StringBuilder();
			
			char[] chars = new char[BUFFSIZE];
			chars[BUFFSIZE - 1] = '\0';		// last element for array termination
			int n = 0;
			
			while ( ch != '\r' && ch != '\n' && !IsEof() )	
			{
				// The chunk array is appended to the StringBuilder whenever it fills, so lines
				// longer than BUFFSIZE are read in full.
				if ( n + 1 >= BUFFSIZE )
				{
					try
					{
						l.Append( chars, 0, n );
						n = 0;
					}
					catch (Exception e)
					{
						Debug.WriteLine( "File read exception: {0}", e.ToString() );						
					}
				}
				chars[n] = ch;
				n++;
				ReadByte(out ch);
			}
			chars[n] = '\0';				// array termination
			l.Append( chars, 0, n );
			
			// The char that stopped the loop, a terminator or '\0' at end of file, is pushed back
			// for the next call to skip.
			m_useExtraBuffer = true;
			m_extraBuffer_char = ch;
			
			line = l.ToString();
			
			return (true);
		}
		
	} // class TextFileRead
	
} // namespace DRAVORIO.Common.Helpers
