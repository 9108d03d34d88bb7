/*
 * Writes an HTML log file. Each message is wrapped in a colour tag, gets a timestamp wherever it
 * contains <dt>, and is appended under a lock. Callers set the directory (SetAppDir or SetLogDir),
 * optionally call SetPolicy, then call StartLogging; messages sent before a successful start, or
 * in browser mode, are dropped. With policy mode 1 or 2, each write recomputes a date-based
 * directory and file name and, when they change, closes the old file with a marker and continues
 * in the new one. A static callback is told the level of each message after it is written, and
 * Stop closes the HTML body.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Threading;

namespace DRAVORIO.Common.Helpers
{
    class Log
    {
            /// <summary>
            /// Levels passed to the static callback; LogOkInfo, LogClrInfo and the helpers built on
            /// them report the info level.
            /// </summary>
            const	int CALLBACK_LOG_INFO = 0;
            const	int CALLBACK_LOG_WARNING = 1;
            const	int CALLBACK_LOG_ERROR = 2;

            /// <summary>
            /// Appended to the old file when a rollover starts; &lt;dt&gt; is replaced with the
            /// short local time. The continuation text opens the new file the same way.
            /// </summary>
            const string ToBeContinued = "<font color=#006400><li><font color=blue><dt></font> To be continued ...</li></font><br/>";
            const string continuation = "<font color=#006400><li><font color=blue><dt></font> ... continuation</li></font><br/>";

            /// <summary>
            /// ProgLogPrefix is the file title StartLogging uses when none is given.
            /// </summary>
            public static string DataLogPrefix = "DataLog_";
            public static string ProgLogPrefix = "RunLog_";
            public static string DevLogPrefix  = "DevLog_";

            // SetPolicy modes: 2 = a folder a month (Logs\yyyy-MM), a file a day (yyyy-MM-dd)
            public struct Policy
            {
                /// <summary>
                /// Mode value that IsNeedNewLogFile treats as monthly directory and daily file.
                /// </summary>
                public const int FILEGENNAMED_DBPOLICY = 2;
            }

            public bool IsStarted { get { return this.started; } }
            /// <summary>
            /// Becomes true only when StartLogging's first write succeeds, or in StartBrowsing;
            /// Stop clears it.
            /// </summary>
            bool started = false;

            /// <summary>
            /// When true, targetPath holds a URL instead of a file, nothing is written, and Stop
            /// skips the closing tags.
            /// </summary>
            bool browserMode;
            string targetPath;
            string logDir;
            bool   autoLineReturn;
            bool   compactMode;
            int    fontSize;
            string fontFace;
            string charSet;
            int    mode;
            string dirMask;
            string fileMask;
            string appName;
            string publishVersion;

            DateTime lastLogDateTime;
            /// <summary>
            /// Guards file writes and the fields that go with them. The C# lock is reentrant, so
            /// LogBoolAction can hold it while its LogClrInfo calls take it again.
            /// </summary>
            private object fileOperationLock = new object();
            
            /// <summary>
            /// Mode 0 means no rollover; nothing is written until StartLogging succeeds.
            /// </summary>
            public Log( string appName, string publishVersion )
            {
                started = false;
                browserMode = false;
                logDir = "";
                targetPath = "";
                fontFace = "Arial";
                charSet = "utf-8";
                autoLineReturn = true;
                compactMode = true;
                lastLogDateTime = DateTime.Now;
                fontSize = 1;
                mode = 0;

                this.appName = appName;
                this.publishVersion = publishVersion;
            }

            public void		SetAppDir( string sAppDir )
            {
                // Adds a trailing backslash if missing, so "C:\App" becomes "C:\App\Logs\"; an
                // empty or null directory gives the relative "Logs\".
                if ( !string.IsNullOrEmpty(sAppDir) && sAppDir.LastIndexOf( '\\' ) != sAppDir.Length - 1 ) { sAppDir += "\\"; } 
                SetLogDir( sAppDir + "Logs\\" );
            }

            public void		SetLogDir( string sLogDir )
            {
                if ( !string.IsNullOrEmpty(sLogDir) && sLogDir.LastIndexOf( '\\' ) != sLogDir.Length - 1 ) { sLogDir += "\\"; } 
                // Only the next StartLogging or rollover uses this; an already started file keeps
                // its path.
                logDir = sLogDir;
            }

            string	GetFileName()
            {
                return targetPath;		
            }

            void	SetFontFace( string sFace )
            {
                fontFace = sFace;
            }

            string	GetFontFace()
            {
                return fontFace;		
            }

            public void SetFontSize( int nSz )
            {
                fontSize =  nSz;
            }

            int	GetFontSize()
            {
                return fontSize;
            }

            void	SetAutoLineReturn( bool bAuto = true )	
            {
            	autoLineReturn = bAuto;
            }

            void	SetCompactMode( bool bCompact = true )	
            {
                compactMode = bCompact;
            }

            void	SetCharSet( string sCharSet )
            {
                charSet = sCharSet;
            }

            string	GetCharSet()
            {
                    return charSet;
            }

            delegate void LogCallBackFuncType( int nLogType );
            /// <summary>
            /// Static, so one callback serves every Log instance.
            /// </summary>
            static  LogCallBackFuncType AnyLogCallBack;
            
            static void SetLogCallBack( LogCallBackFuncType pLogCallBack )
            {
            	AnyLogCallBack = pLogCallBack;
            }

            DateTime  GetLastLogDt()
            {
                DateTime dt;
                lock( this.fileOperationLock )
                {
                    // Read under the lock because LogColour updates it from other threads.
                    dt = this.lastLogDateTime;
                }

                return dt;
            }

            /// <summary>
            /// Text is wrapped in colour markup before formatting, so with arguments the text is a
            /// format string; with none, braces are written literally.
            /// </summary>
            public void 	LogInfo( string lpszText, params string[] argList )
            {
                    var clr = Color.FromArgb( 0, 0, 0 );	// black
            	  LogColour( clr, lpszText, argList );

                if ( AnyLogCallBack != null )	AnyLogCallBack( CALLBACK_LOG_INFO );
            }

            public void 	LogWarning( string lpszText, params string[] argList )
            {
                    var clr = Color.FromArgb( 200, 100, 0 );	// orange
        	        LogColour( clr, lpszText, argList );

                if ( AnyLogCallBack != null )	AnyLogCallBack( CALLBACK_LOG_WARNING );
            }

            public void 	LogError( string lpszText, params string[] argList )
            {
    	        var clr = Color.FromArgb( 200, 0, 0 );	// red
        	        LogColour( clr, lpszText, argList );

                if ( AnyLogCallBack != null )	AnyLogCallBack( CALLBACK_LOG_ERROR );
            }

            public void 	LogOkInfo( string lpszText, params string[] argList )
            {
    	        var clr = Color.FromArgb( 0, 100, 0 );	// green
        	        LogColour( clr, lpszText, argList );

                if ( AnyLogCallBack != null )	AnyLogCallBack( CALLBACK_LOG_INFO );
            }

            public void 	LogClrInfo( Color clr, string lpszText, params string[] argList )
            {
    	            LogColour( clr, lpszText, argList );
                if ( AnyLogCallBack != null )	AnyLogCallBack( CALLBACK_LOG_INFO );
            }

            void LogColour( Color clr, string lpszText, params string[] argList )
            {
                // Silently drops the message when not started or in browser mode; the caller still
                // fires the callback.
                if ( !this.started || browserMode )	return;

                lock( this.fileOperationLock )
                {
                    lastLogDateTime = DateTime.Now;

                    // Each colour byte becomes two hex digits, so (200, 100, 0) gives <font
                    // color=#C86400>.
                    string mask = string.Format( "<font color=#{0,-2:X2}{1,-2:X2}{2,-2:X2}>{3}</font>", clr.R, clr.G, clr.B, lpszText );
                    string str = argList.Length > 0 ? string.Format( mask, argList ) : mask;
                    if ( str.IndexOf( "<dt>" ) >= 0 )
                    {
                        mask = "<font color=blue>[{0}]</font>";
                        // Every <dt> becomes the current date and long time in blue brackets.
                        str = str.Replace( "<dt>", string.Format( mask, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() ) );
                    }

                    if ( compactMode )
                    {
                    	// Compact mode turns list items into bullet lines without HTML list
                    	// markup.
                    	str = str.Replace( "<li>", "• " );
                    	str = str.Replace( "</li>", "" );
                    }

                    // A <br/> is added only when auto line return is on and the text has no <br/>
                    // or <hr/> of its own. The CRLF that follows always goes in, but it only
                    // breaks lines in the file source, not in the rendered page.
                    bool addLineEnd = autoLineReturn && str.IndexOf( "<br/>" ) < 0 && str.IndexOf( "<hr/>" ) < 0 ;
        
                    if ( addLineEnd ) str += "<br/>";
                    str += "\r\n";
                    string newtp = string.Empty;
                    string newlogdir = string.Empty;
                    // Rollover sequence: end marker to the old file, Stop to close its body (which
                    // also clears started), switch the directory, StartLogging on the new file,
                    // continuation marker, and then the message itself. IsNeedNewLogFile returns
                    // only the file title, and StartLogging prefixes logDir to it.
                    if ( IsNeedNewLogFile( ref newtp, ref newlogdir ) )
                    {
                        string msg1 = ToBeContinued;
                        string msg2 = continuation;

                        msg1 = msg1.Replace( "<dt>", DateTime.Now.ToLocalTime().ToShortTimeString() );
                        msg2 = msg2.Replace( "<dt>", DateTime.Now.ToLocalTime().ToShortTimeString() );

                        string oldlogdir = logDir;

                        WriteTextFile( targetPath, msg1, false );
                        Stop();

                        // An empty new directory means only the file changed, so the current
                        // directory is set again.
                        if ( !string.IsNullOrEmpty(newlogdir) )
                        {
                            SetLogDir( newlogdir );
                            CreateDirRecursively( newlogdir );
                        }
                        else
                        {
                            SetLogDir( oldlogdir );
                        }

                        StartLogging( newtp, false );
						
                        WriteTextFile( targetPath, msg2, false );
                    }
						
                    WriteTextFile( targetPath, str, false );
                }
            }
				
            bool	  IsNeedNewLogFile( ref string sNewTargetPath, ref string sNewDir )
            {
                // Mode 0 never rolls over. Mode becomes nonzero only through SetPolicy, which also
                // sets both masks used below.
                if ( mode == 0 ) return (false);

                bool	bNewFile = true;
                bool	bNewDir = true;

                string dirtimestr = string.Empty;
                string filetimestr = string.Empty;

                // Mode 1 uses a directory per day and a file name down to the second; a new file
                // is needed only when the day's directory differs from logDir.
                if ( mode == 1 )
                {
                    dirtimestr = DateTime.Now.ToString( "yyyy-MM-dd" );
                    filetimestr = "yyyy-MM-dd_HH-mm-ss";
                }
                else if ( mode == 2 )
                {
                    // Mode 2 uses a directory per month and a file per day. For example, dirMask
                    // "Logs\{0}\" and fileMask "DataLog_{0}" give
                    // "Logs\yyyy-MM\DataLog_yyyy-MM-dd.html", and a new day changes only the file.
                    dirtimestr = DateTime.Now.ToString( "yyyy-MM" );
                    filetimestr = "yyyy-MM-dd";
                }

                string newdir = dirMask.Replace( "{0}", dirtimestr );
                string newfile = fileMask.Replace( "{0}", DateTime.Now.ToString( filetimestr ) );
                string newtp = newdir + newfile + ".html";
                // A directory change is reported through sNewDir and counts as a new file in every
                // mode.
                if ( logDir.CompareTo( newdir ) != 0 ) sNewDir = newdir;
                else
                {
                    bNewDir = false;
                    if ( mode == 1 ) bNewFile = false;
                    if ( mode == 2 )
                    {
                        if ( targetPath.CompareTo( newtp ) == 0 )
                        {
                            bNewFile = false;
                        }
                    }
                }

                sNewTargetPath = newfile;
                return bNewFile || bNewDir;
            }

            /// <summary>
            /// Takes effect on the next logged message, which may roll over straight away if the
            /// computed directory or file differs.
            /// </summary>
            public void		SetPolicy( int nMode, string strDirMask, string strFileMask )
            {
                mode = nMode;
                dirMask = strDirMask;
                fileMask = strFileMask;
            }

            /// <summary>
            /// CRLFs are turned into &lt;br/&gt;CRLF so each entry shows on its own line. The
            /// &lt;hr/&gt; blocks suppress the automatic &lt;br/&gt;, and no format arguments are
            /// passed, so braces in the system info stay literal.
            /// </summary>
            public void	LogStandardAppStart()
            {
                var sb = new StringBuilder();
                sb.AppendFormat( "RowConfigurator {0}", this.publishVersion );
                sb.AppendFormat( "\r\nAppPath = \"{0}\"", SystemInfo.GetAppDir( this.appName ) );
                sb.AppendFormat( "\r\nAppDataDir = \"{0}\"", SystemInfo.GetAppDataDocsDir( this.appName ) );
                sb.AppendFormat( "\r\nAppUserDocsDir = \"{0}\"", SystemInfo.GetAppUserDocsDir( this.appName ) );

                sb.AppendFormat( "<hr/>{0}<hr/>", SystemInfo.GetSystemInfo( true, true, true, true ) );
                sb.AppendFormat( "<li><dt> Application started ({0}).</li>\r\n", SystemInfo.IsAppRunningAsAdmin() ? "as administrator" : "as invoker" );
                sb.Replace( "\r\n", "<br/>\r\n" );
                LogOkInfo( sb.ToString() );
            }

            public void 	LogNoteAdd( string logNote )
            {
                Color warningClr = Color.FromArgb( 200, 100, 0 );
                // The note is passed as a format argument, so braces inside it are written as they
                // are.
                LogClrInfo( warningClr, "<li><dt> Note: {0}</li>", logNote );
            }
            
            public void	LogStandardDeviceStart()
            {
                var sb = new StringBuilder();
                sb.AppendFormat( "RowConfigurator {0}", this.publishVersion );
                sb.AppendFormat( "\r\nAppPath = \"{0}\"", SystemInfo.GetAppDir( this.appName ) );
                sb.AppendFormat( "\r\nAppDataDir = \"{0}\"", SystemInfo.GetAppDataDocsDir( this.appName ) );
                sb.AppendFormat( "\r\nAppUserDocsDir = \"{0}\"", SystemInfo.GetAppUserDocsDir( this.appName ) );
                sb.AppendFormat( "<hr/>{0}<hr/>", SystemInfo.GetSystemInfo( true, true, true, true ) );

                sb.AppendFormat( "<li><dt> Device connected.</li>\r\n" );

                sb.Replace( "\r\n", "<br/>\r\n" );
                LogOkInfo( sb.ToString() );
            }

            public void 	LogMessageBox( string sMessage, System.Windows.Forms.DialogResult nResult )
            {
					Color   mbClr = Color.FromArgb( 50, 50, 50 );	// message
                LogClrInfo( mbClr, "<li><dt> MessageBox: {0} => {1}</li>", sMessage, GetMBResultAsString( nResult ) );
            }

            /// <summary>
            /// A bResult of 0 logs red "Error!", 1 or more logs green "Ok.", and negative values
            /// log "Done." in clrMain. The three pieces form one list item.
            /// </summary>
            public void 	LogBoolAction( string sAction, int bResult, Color clrMain )
            {
               Color   errClr = Color.FromArgb( 200, 0, 0 );	// red
               Color  succClr = Color.FromArgb( 0, 100, 0 );	// green

               Color    newClr = bResult == 0 ? errClr : ( bResult >= 1 ? succClr : clrMain );
               string resultStr = bResult == 0 ? "Error!" : (bResult >= 1 ? "Ok." : "Done.");

               // Holding the lock across the three calls keeps other threads' messages from
               // landing between the pieces and from seeing autoLineReturn switched off.
               lock( this.fileOperationLock )
               {
                   bool lastAutoSet = autoLineReturn;

                   // The first two pieces get no <br/>, so the action and its result render on one
                   // line; only the last piece ends the line.
                   autoLineReturn = false;

                   LogClrInfo( newClr, "<li><dt>" );
                   LogClrInfo( clrMain, " {0} ... ", sAction );
                   autoLineReturn = lastAutoSet;

                   LogClrInfo( newClr, "{0}</li>", resultStr );
               }
            }

					/// <summary>
					/// Unlisted values map to a fixed fallback string.
					/// </summary>
					string GetMBResultAsString( System.Windows.Forms.DialogResult nRes )
					{
        	          switch ( nRes )
        	          {
        	    	          case System.Windows.Forms.DialogResult.OK: return "IDOK";
        	    	          case System.Windows.Forms.DialogResult.Cancel: return "IDCANCEL";
        	    	          case System.Windows.Forms.DialogResult.Abort: return "IDABORT";
        	    	          case System.Windows.Forms.DialogResult.Retry: return "IDRETRY";
        	    	          case System.Windows.Forms.DialogResult.Ignore: return "IDIGNORE";
        	    	          case System.Windows.Forms.DialogResult.Yes: return "IDYES";
        	    	          case System.Windows.Forms.DialogResult.No: return "IDNO";
        	    	          case System.Windows.Forms.DialogResult.None: return "IDNONE";
        	    	          default: return "XZ";
        	          }
					}

            /// <summary>
            /// Reads the whole file under the lock so no write is half done while it is read.
            /// </summary>
            string		GetLogHtml()
            {
                if ( browserMode ) return "<browser mode>";
                string strLogHtml = string.Empty;
                lock( this.fileOperationLock )
                {
                    if ( !ReadTextFile( this.targetPath, ref strLogHtml ) )
                    {
                        strLogHtml = "Error reading log-file.";
                    }
                }
                return strLogHtml;
            }

            public void StartLogging( string sLogFileTitle, bool bOverWrite )
            {
                // A second call while started is ignored; Stop must run first, which the rollover
                // path does.
                if ( this.started ) return;

                lock( this.fileOperationLock )
                {
                    // start

                    if ( string.IsNullOrEmpty( sLogFileTitle ) )
                    {
                        sLogFileTitle = Log.ProgLogPrefix;
                    }

                    // The path is built from whatever logDir is set now, plus the title and
                    // ".html".
                    this.targetPath = logDir + sLogFileTitle + ".html";
                    ParsePath.NormalizePath( ref this.targetPath );

                    this.browserMode = false;

                    // The HTML head is written only for a new or overwritten file; an existing
                    // file just gets a session separator appended. Doubled braces keep the CSS
                    // braces literal in AppendFormat.
                    bool	bNewTargetPath = bOverWrite || !IsPathExists( this.targetPath );
                    var pMsg = new StringBuilder();

                    // Write Head
                    if ( bNewTargetPath )
                    {
                        pMsg.AppendFormat( "<html><head>\r\n<title>Log File</title>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset={0}\">\r\n<style type=\"text/css\"> body{{background-color:Lavender; font-family:\"{1}\";font-weight:bold; font-size:10px; color:black;}}</style>\r\n</head>\r\n<body>\r\n<font size=\"4\"><u>Log File</u></font>\r\n", this.charSet, this.fontFace );
                    }

                    // Write Info
                    pMsg.AppendFormat( "<hr/><font size=\"4\">{0}</font><hr/>\r\n", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() );

                    // started reflects whether this first write succeeded, so a failed open leaves
                    // logging off.
                    this.started = WriteTextFile( this.targetPath, pMsg.ToString(), bOverWrite );
                }
            }

            void	StartBrowsing( string sURL )
            {
                // Marks logging as started without a file; an empty URL is replaced with a
                // built-in default address.
                if ( this.started ) return;

                if ( string.IsNullOrEmpty( sURL ) )
                {
                    sURL = "www.vendor.example";
                }

                this.targetPath = sURL;
                this.browserMode = true;
                this.started = true;
            }

            public void	Stop()
            {
                if ( !this.started ) return;

                lock( this.fileOperationLock )
                {
                    string endStr = "</body></html>";

                    if ( !this.browserMode )
                    {
                        // Closing tags go to the file in file mode only; later appends after
                        // restarting the same file land after them.
                        WriteTextFile( this.targetPath, endStr, false );
                    }

                    this.started = false;
                }

            }

            public void	LogMemoryUsage()
            {
                uint mu = SystemInfo.GetMemoryUsage();
                float memUsage = 0;
                // Picks the largest unit below 1024 of it, for example 1536 bytes gives 1.5 KB and
                // 5242880 gives 5 MB.
                if ( mu < 1024 )	// < 1KB
                {
                    LogInfo( string.Format( "<li>Memory Usage: {0} Bytes</li>", mu ) );
                }
                else if ( mu < 1048576 )	// 1 MB
                {
                    memUsage = ( float )mu / 1024;
                    LogInfo( string.Format( "<li>Memory Usage: {0} KB</li>", memUsage ) );
                }
                else if ( mu < 1073741824 )	// 1 GB
                {
                    memUsage = ( float )mu / 1048576;
                    LogInfo( string.Format( "<li>Memory Usage: {0} MB</li>", memUsage ) );
                }
                else
                {
                    memUsage = ( float )mu / 1073741824;
                    LogInfo( string.Format( "<li>Memory Usage: {0} GB</li>", memUsage ) );
                }
            }

            // lock is needed!
            bool WriteTextFile( string sFileName, string sText, bool bOverWrite )
            {
                    // Creates the directory, then tries up to five times, 10 ms apart, to open the
                    // file. Without overwrite it opens or creates the file and the text is
                    // appended. FileShare.Read lets readers open the file meanwhile. Returns false
                    // for an empty name, a directory failure or five failed opens.
                    bool bRet = false;

                    if ( string.IsNullOrEmpty( sFileName ) ) return (bRet);

                    // create dir recursively
                    if ( !CreateDirRecursively( sFileName ) ) return (bRet);

                    // create or open file
                    FileStream fileStream = null;

                    for ( int ik = 0; ik< 5; ik++)
                    {
                        try
                        {
                            fileStream = File.Open( sFileName, bOverWrite ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read );
                        }
                        catch ( Exception )
                        {
                            if ( fileStream != null )
                            {
                                fileStream.Dispose();
                                fileStream = null;
                            }
                        }

                        if ( fileStream != null ) break;

                        Thread.Sleep( 10 );
                    }

                    // write
                    try
                    {
                        if ( fileStream != null )
                        {
                            bRet = WriteTextFile( fileStream, sText, true );
                        }
                    }
                    finally
                    {
                        if ( fileStream != null )
                        {
                            // The stream is disposed even when the write throws; the exception
                            // still reaches the caller.
                            fileStream.Dispose();
                            fileStream = null;
                        }
                    }

                    return (bRet);
            }

            /// <summary>
            /// Seeks to the end and writes the text in UTF-8 through TextFileWrite. It returns true
            /// whenever it returns at all, because write errors surface as exceptions.
            /// </summary>
            bool WriteTextFile( FileStream openedFile, string sText, bool bSeekToEnd = true )
            {
                // seek to end
                if ( true == bSeekToEnd )
                {
                    openedFile.Seek( 0, SeekOrigin.End );
                }

                // convert to UTF-8			
                using (TextFileWrite m_tf = new TextFileWrite( openedFile, TEXTENCODING.UTF_8 ) )
                {
                    m_tf.Write( ref sText );
                }

                return (true);
            }

            /// <summary>
            /// Создать рекурсивно каталоги.
            /// </summary>
            /// <param name="sDirOrFilePath">Путь к файлу или каталогу.</param>
            /// <returns>true - создание путя прошло успешно; false - в противном случае;</returns>
            bool		 CreateDirRecursively( string sDirOrFilePath )
            {
                    // For a file path, ParsePath gives its directory. IsPathExists checks
                    // File.Exists, so an existing directory misses the early return, and
                    // Directory.CreateDirectory then succeeds without changing anything. Any
                    // failure is logged, and the final check decides the result.
                    if ( string.IsNullOrEmpty( sDirOrFilePath ) ) return (false);

                    string pDirPath = new ParsePath( sDirOrFilePath ).GetDirPath();

                    if ( IsPathExists( pDirPath ) ) return (true);


                    // create all necessary dirs
                    try
                    {
                        Directory.CreateDirectory( pDirPath );
                        return (true);
                    }
                    catch ( Exception e )
                    {
                        Debug.WriteLine( "Create directory error {0}", e.Message );
                    }

                    return (IsPathExists( pDirPath ));
            }

            /// <summary>
            /// Прочесть весь текстовый файл в параметр sText.
            /// </summary>
            /// <param name="sFileName">Путь к файлу.</param>
            /// <param name="sText">Текст файла.</param>
            /// <returns>Возвращает true - в случае удачного чтениия иначе - false.</returns>
            bool		 ReadTextFile( string sFileName, ref string sText )
            {
                    // A missing or locked file makes File.Open in the TextFileRead constructor
                    // throw instead of returning false.
                    if ( string.IsNullOrEmpty( sFileName ) ) return (false);

                    using ( var tf = new TextFileRead( sFileName ) )
                        return tf.Read( ref sText );
            }

            bool	IsPathExists( string sDirOrFilePath )
            {
                // True only for files: File.Exists returns false for a directory.
                return File.Exists( sDirOrFilePath );
            }


    }
}
