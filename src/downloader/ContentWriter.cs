/*
 * Downloads files linked from a parsed HTML page into a directory, and downloads again the entries
 * of a result list. The page overload reads tag/attribute pairs from a SiteSetting and cuts each
 * attribute value at "?". It keeps a value that passes the start/end wildcard match lists and none
 * of the ignore lists, then fetches it with a WebClient that carries the configured User-Agent. A
 * file is saved only if its size is within the setting's bounds, and outcomes go into a
 * ResultList. The ArrayList overload fetches each Result's URI to its stored path and records the
 * size or an error on that entry.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

using System.IO;
using System.Windows.Forms;
using System.Net;

using CreteLib;
using BSFdown.settings;
using BSFdown.result;


namespace BSFdown.downloader {
	class ContentWriter {
		private bool skipIfError;

		public ContentWriter(bool skipIfError) {
			this.skipIfError = skipIfError;
		}

		/// <summary>
		/// ディレクトリを作成、コンテンツの保存
		/// </summary>
		/// <param name="dirName"></param>
		/// <param name="doc"></param>
		public void write( SiteSetting setting, String dirName, CreteLib.HtmlDocument doc, ResultList resultList ) {
			// Each row pairs a tag name with an attribute name, read through the
			// Downloader.COL_TAG and COL_ATTR column indexes. A row with an empty or null tag or
			// attribute is skipped.
			String[,] sources = setting.getTagAttr();

			for( int s = 0; s < sources.GetLength(0); s++ ) {

				String tag = sources[s,Downloader.COL_TAG];
				String attr = sources[s,Downloader.COL_ATTR];
				if( tag == null || tag.Length == 0 || attr == null || attr.Length == 0 ) {
					continue;
				}

				// A null or empty node list means the page has no such tag, so the next row is
				// tried.
				HtmlNodeList aNodes = doc.GetNodesByTagName( tag );
				if( aNodes == null || aNodes.Count == 0 ) {
					continue;
				}

				foreach( HtmlNode aNode in aNodes) {
					var attrRes = aNode[attr];
					if (attrRes != null) {
						// The query string is dropped, so "img/a.jpg?v=2" becomes "img/a.jpg". A
						// value that begins with "?" becomes empty and is skipped.
						var attrValue = cut(attrRes.Trim(), "?");
						if (attrValue.Length > 0) {
							if (match(attrValue, setting.getSaveStrStart(), setting.getSaveStrEnd()) && !ignore(attrValue, setting.getIgnoreStrStart(), setting.getIgnoreStrEnd())) {
								write(dirName, attrValue, setting.getMinSize(), setting.getMaxSize(), resultList);
							}
						}
					}

					// Called once per node, whether or not anything was downloaded, so the window
					// keeps handling messages during long synchronous loops.
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// match文字列によるマッチング判定
		/// </summary>
		/// <param name="attrValue"></param>
		/// <param name="strStart"></param>
		/// <param name="strEnd"></param>
		/// <returns></returns>
		private bool match(String attrValue, String[] strStart, String[] strEnd) {
			bool match;

			if (strStart != null && strStart.Length > 0) {
				match = false;
				foreach (var str in strStart) {
					if (isMatch(attrValue, str, 1)) {
						match = true;
						break;
					}
				}
			} else {
				match = true;
			}

			if (match && strEnd != null && strEnd.Length > 0) {
				match = false;
				foreach (var str in strEnd) {
					if (isMatch(attrValue, str, 3)) {
						match = true;
						break;
					}
				}
			}

			return match;
		}


		/// <summary>
		/// ignore文字列によるマッチング判定
		/// </summary>
		/// <param name="attrValue"></param>
		/// <param name="strStart"></param>
		/// <param name="strEnd"></param>
		/// <returns></returns>
		private bool ignore(String attrValue, String[] strStart, String[] strEnd) {
			// Unlike match, a single hit in either list is enough to ignore the value. Empty or
			// null lists ignore nothing, and the end list is checked only when no start pattern
			// hit.
			bool ignore = false;

			if (strStart != null && strStart.Length > 0) {
				foreach (var str in strStart) {
					if (isMatch(attrValue, str, 1)) {
						ignore = true;
						break;
					}
				}
			}
			if (!ignore && strEnd != null && strEnd.Length > 0) {
				foreach (var str in strEnd) {
					if (isMatch(attrValue, str, 3)) {
						ignore = true;
						break;
					}
				}
			}

			return ignore;
		}

		private bool isMatch(String targetStr, String matchingStr, int matchPos) {

			// マッチング用文字列の作成
			MatchEvaluator evaluator = new MatchEvaluator(WildCardMatchEvaluator);
			// Each character is rewritten on its own, so the pattern acts as a wildcard, not a
			// regex: "?" becomes ".", "*" becomes ".*", and anything else is escaped. Example:
			// "*.jpg" becomes ".*\.jpg".
			String str = Regex.Replace(matchingStr, ".", evaluator);

			// Position 1 adds "^" and 3 adds "$". Any other value leaves the pattern unanchored,
			// so it may match anywhere in the target.
			switch (matchPos) {
				case 1:	// 先頭指示
					str = "^" + str;
					break;
				case 3:	// 終端指示
					str = str + "$";
					break;
			}


			// No RegexOptions are passed, so matching is case-sensitive.
			return Regex.IsMatch( targetStr, str );
		}
		
		private String WildCardMatchEvaluator(Match m) {
			String str = m.Value;
			if (str.Equals("?")) {
				return ".";
			} else if (str.Equals("*")) {
				return ".*";
			} else {
				return Regex.Escape(str);
			}
		}

		private WebClient createClient() {
			// A new client is made on each call, and the caller owns and disposes it. The
			// User-Agent header is added only when the setting is non-empty.
			var client = new WebClient();
			var userAgent = Settings.get().getUserAgent();
			if (userAgent != null && userAgent.Length > 0) {
				client.Headers.Add("User-Agent", userAgent);
			}
			return client;
		}

		/// <summary>
		/// One client serves every entry and is disposed in the finally block. Each element is cast
		/// to Result. WebException, NotSupportedException, IOException and
		/// UnauthorizedAccessException are recorded on that entry and the loop goes on. No size
		/// limits apply here.
		/// </summary>
		public void write(ArrayList list) {
			var client = createClient();

			try {
				foreach (Result res in list) {
					try {
						Byte[] wf = client.DownloadData(res.getURI());

						if (wf != null) {
							File.WriteAllBytes(res.getFilepath(), wf);

							// Success records the byte count with code 0 and an empty message. The
							// file-system failures below record 0 bytes, code -1 and the exception
							// text.
							res.set(wf.Length, 0, "");
						}
					} catch (WebException webEx) {
						// The entry changes only when the handler builds a message, which happens
						// for non-2xx HTTP statuses and for errors with no HTTP response.
						writeErrorLog( webEx, res );
					} catch (NotSupportedException ex) {
						writeErrorLog( ex, res );
					} catch (IOException ex) {
						res.set(0L, -1, ex.Message);
					} catch (UnauthorizedAccessException ex) {
						res.set(0L, -1, ex.Message);
					}
					Application.DoEvents();
				}
			} finally {
				client.Dispose();
			}

		}



		/// <summary>
		/// Size bounds are in units of 1000 bytes: minSize 10 and maxSize 500 keep bodies from
		/// 10,000 to 500,000 bytes inclusive. A body out of range is neither saved nor recorded,
		/// and no error is raised.
		/// </summary>
		private void write(String dirName, String URL, long minSize, long maxSize, ResultList resultList) {
			String outFilepath = null;

			var client = createClient();

			try {
				// The path is computed before the download so the WebException handler can record
				// it for a failed URL.
				outFilepath = getFilePath(dirName, URL);
				Byte[] wf = client.DownloadData(URL);
				if (wf != null
					&& minSize * 1000L <= wf.Length && wf.Length <= maxSize * 1000L) {

					File.WriteAllBytes(outFilepath, wf);

					// Only files that were saved are added to the list on this path.
					resultList.Add(Result.KIND.FILE, URL, outFilepath, wf.Length);

					MainForm.instance.setStatus("DOWNLOAD : " + URL);
				}
			} catch( WebException webEx ) {
				// HTTP failures may add a result entry. The two branches below only log and mark
				// the whole list as ERROR, with no entry for the URL.
				writeErrorLog( dirName, URL, outFilepath, webEx, resultList );
			} catch( NotSupportedException ex ) {
				writeErrorLog( dirName, URL, ex );

				resultList.setStatus( ResultList.STATUS.ERROR );
			} catch( Exception ex ) {
				writeErrorLog( dirName, URL, ex );

				resultList.setStatus( ResultList.STATUS.ERROR );
			} finally {
				// The client made for this single URL is disposed whether the download succeeded
				// or not.
				client.Dispose();
			}
		}


		/// <summary>
		/// Logs a fixed header, a fixed message and the stack trace, then sets the entry to 0
		/// bytes, code -1 and the same fixed message.
		/// </summary>
		private void writeErrorLog( NotSupportedException ex, Result res ) {
			Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
			Log.writeErrorLog("このメソッドは、複数のスレッドで同時に呼び出されています。");
			Log.writeErrorLog( ex.StackTrace );

			res.set( 0L, -1, "このメソッドは、複数のスレッドで同時に呼び出されています。" );
		}

		/// <summary>
		/// The status class comes from integer division: 404 / 100 = 4. 4xx and 5xx give a message
		/// such as "HTTP Status[404] Not Found", other non-2xx codes give only "HTTP Status[302]",
		/// and 2xx leaves the entry unchanged. An error with no HttpWebResponse gets a fixed text.
		/// </summary>
		private void writeErrorLog( WebException webEx, Result res ) {
			String message = "";
			var response = webEx.Response;
			if( response is HttpWebResponse ) {
				HttpStatusCode httpStatus = ((HttpWebResponse) response).StatusCode;
				int httpStatusCode = (int)httpStatus;
				switch (httpStatusCode/100) {
				case 2:	// 正常
					break;
				case 4:	// クライアントエラー
				case 5:	// サーバーエラー
					message = "HTTP Status[" + httpStatusCode + "] " + getHttpStatusMessage( httpStatusCode );
					break;
				default:
					message = "HTTP Status[" + httpStatusCode + "]";
					break;
				}
			} else {
				message = "filename が null 参照 または Empty です。";
			}


			if (message.Length > 0) {
				res.set(0L, -1, message);
			}
		}

		/// <summary>
		/// Logs only; the caller sets the list status.
		/// </summary>
		private void writeErrorLog( String dirName, String URL, NotSupportedException ex ) {
			Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
			Log.writeErrorLog("このメソッドは、複数のスレッドで同時に呼び出されています。");
			Log.writeErrorLog( ex.StackTrace );
		}

		/// <summary>
		/// Logs the directory and URL with the stack trace; the caller sets the list status.
		/// </summary>
		private void writeErrorLog( String dirName, String URL, Exception ex ) {
			Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
			Log.writeErrorLog("その他のエラーです。");
			Log.writeErrorLog("dirName=" + dirName );
			Log.writeErrorLog("URL=" + URL );
			Log.writeErrorLog( ex.StackTrace );
		}

		/// <summary>
		/// 4xx and 5xx add a failed entry that carries the status code and reason phrase. Other
		/// non-2xx codes add an entry with the code only and set ERROR, and nothing is logged for
		/// them because sErrLog stays empty. 2xx does nothing.
		/// </summary>
		private void writeErrorLog( String dirName, String URL, String outFilepath, WebException webEx, ResultList resultList ) {
			String sErrLog = "";
			var response = webEx.Response;
			if( response is HttpWebResponse ) {
				HttpStatusCode httpStatus = ((HttpWebResponse) response).StatusCode;
				int httpStatusCode = (int)httpStatus;
				switch( httpStatusCode / 100 ) {
				case 2:	// 正常
					break;
				case 4:	// クライアントエラー
				case 5:	// サーバーエラー
					sErrLog = getHttpStatusMessage( httpStatusCode );
					resultList.Add( Result.KIND.FILE, URL, outFilepath, 0L, httpStatusCode, "HTTP Status[" + httpStatusCode + "] " + sErrLog );
					if( httpStatus != HttpStatusCode.NotFound ) {	// リンク切れ以外をエラー表示とする
						resultList.setStatus( ResultList.STATUS.ERROR );
					} else {
						// Clearing the text suppresses both the class log here and the detailed
						// log at the end, so a broken link is recorded but neither logged nor
						// counted as an error.
						sErrLog = "";
					}

					if( 0 < sErrLog.Length ) {
						Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
						switch( httpStatusCode / 100 ) {
							case 4:	// クライアントエラー
								Log.writeErrorLog("クライアント・エラー");
								break;
							case 5:	// サーバーエラー
								Log.writeErrorLog("サーバ・エラー");
								break;
						}
					}
					break;
				default:
					resultList.Add( Result.KIND.FILE, URL, outFilepath, 0L, httpStatusCode, "HTTP Status[" + httpStatusCode + "] " );
					resultList.setStatus( ResultList.STATUS.ERROR );
					break;
				}

			} else {
				// With no HTTP response, such as a DNS or connection failure or an FTP error, no
				// result entry is added, but the list is marked as an error.
				sErrLog = "filename が null 参照 または Empty です。";
				resultList.setStatus( ResultList.STATUS.ERROR );
			}

			// Detailed logging happens only for non-404 4xx/5xx and for errors with no HTTP
			// response.
			if( 0 < sErrLog.Length ) {
				Log.writeErrorLog( sErrLog );
				Log.writeErrorLog("dirName=" + dirName );
				Log.writeErrorLog("URL=" + URL );
				Log.writeErrorLog( webEx.StackTrace );
			}
		}
			/// <summary>
			/// Maps a status code to its standard reason phrase; unlisted codes such as 418 give
			/// "(unknown)". The only callers pass 4xx or 5xx codes.
			/// </summary>
			private String getHttpStatusMessage( int httpStatus ) {
				String messageHttpStatus = "";
				switch( httpStatus ) {
					case 400: messageHttpStatus += "Bad Request";									break;
					case 401: messageHttpStatus += "Unauthorized";									break;
					case 402: messageHttpStatus += "Payment Required";								break;
					case 403: messageHttpStatus += "Forbidden";										break;
					case 404: messageHttpStatus += "Not Found";										break;
					case 405: messageHttpStatus += "Method Not Allowed";							break;
					case 406: messageHttpStatus += "Not Acceptable";								break;
					case 407: messageHttpStatus += "Proxy Authentication Required";					break;
					case 408: messageHttpStatus += "Request Timeout";								break;
					case 409: messageHttpStatus += "Conflict";										break;
					case 410: messageHttpStatus += "Gone";											break;
					case 411: messageHttpStatus += "Length Required";								break;
					case 412: messageHttpStatus += "Precondition Failed";							break;
					case 413: messageHttpStatus += "Request Entity Too Large";						break;
					case 414: messageHttpStatus += "Request-URI Too Long";							break;
					case 415: messageHttpStatus += "Unsupported Media Type";						break;
					case 416: messageHttpStatus += "Requested Range Not Satisfiable";				break;
					case 417: messageHttpStatus += "Expectation Failed";							break;
					case 422: messageHttpStatus += "Unprocessable Entity";							break;
					case 423: messageHttpStatus += "Locked";										break;
					case 424: messageHttpStatus += "Failed Dependency";								break;
					case 426: messageHttpStatus += "Upgrade Required";								break;
					case 428: messageHttpStatus += "Precondition Required";							break;
					case 429: messageHttpStatus += "Too Many Requests";								break;
					case 431: messageHttpStatus += "Request Header Fields Too Large";				break;
					case 500: messageHttpStatus += "Internal Server Error";							break;
					case 501: messageHttpStatus += "Not Implemented";								break;
					case 502: messageHttpStatus += "Bad Gateway";									break;
					case 503: messageHttpStatus += "Service Unavailable";							break;
					case 504: messageHttpStatus += "Gateway Timeout";								break;
					case 505: messageHttpStatus += "HTTP Version Not Supported";					break;
					case 506: messageHttpStatus += "Variant Also Negotiates";						break;
					case 507: messageHttpStatus += "Insufficient Storage";							break;
					case 508: messageHttpStatus += "Loop Detected";									break;
					case 510: messageHttpStatus += "Not Extended";									break;
					case 511: messageHttpStatus += "Network Authentication Required";				break;
					default:  messageHttpStatus += "(unknown)";										break;
				}

				return messageHttpStatus;
			}


		/// <summary>
		/// Joins with a backslash and does not check whether dirName already ends with a separator.
		/// </summary>
		private String getFilePath(String dirName, String URL) {
			return dirName + "\\" + getOutFilename(URL);
		}

		private String getOutFilename(String URL) {
			String outFileName = Path.GetFileName(URL);
			if (outFileName != null) {
				outFileName = outFileName.Trim();
				outFileName = cut(outFileName, "/");
				outFileName = cut(outFileName, "/");
				outFileName = cut(outFileName, "\\");
				outFileName = cut(outFileName, ":");
				outFileName = cut(outFileName, "*");
				outFileName = cut(outFileName, "?");
				outFileName = cut(outFileName, "\"");
				outFileName = cut(outFileName, "<");
				outFileName = cut(outFileName, ">");
				outFileName = cut(outFileName, "|");
			}

			return outFileName;
		}

		/// <summary>
		/// Keeps only the text before the first occurrence: "a?b?c" cut at "?" gives "a". The
		/// result no longer contains substr, so the loop body runs at most once, and a string
		/// without substr is returned unchanged.
		/// </summary>
		private String cut(String str, String substr) {
			while( str.Contains( substr ) ) {
				int index = str.IndexOf( substr );
				str = str.Substring( 0, index );
			}

			return str;
		}
	}
}
