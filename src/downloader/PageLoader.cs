/*
 * Downloads a web page as text, first working out its character encoding when the site setting
 * leaves it unset. The public load(SiteSetting) takes a stored encoding name, or detects one by
 * fetching the page as UTF-8 and reading its meta tags, and writes a detected name back into the
 * setting. It then fetches the page again with that encoding. The request, response and stream
 * helpers log a failure and return null, which the fetch checks before going on.
 */
namespace BSFdown.downloader
{
    using BSFdown.settings;
    using CreteLib;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    internal class PageLoader
    {
        /// <summary>
        /// When true, failures in encoding detection and in getting a response are only logged.
        /// When false, they also pop up a message box.
        /// </summary>
        private bool skipIfError;

        public PageLoader(bool skipIfError)
        {
            this.skipIfError = skipIfError;
        }

        /// <summary>
        /// Fetches the page decoded as UTF-8 and scans its meta tags for a charset, returning the
        /// first one found in upper case. Returns null when none is found or scanning throws. An
        /// attribute named charset gives its value directly. Otherwise, any attribute whose value
        /// mentions charset is split on spaces, '=' and ';', and the token after CHARSET is taken.
        /// </summary>
        private string getEncoding(string URI)
        {
            MainForm.instance.setStatus("ページのエンコーディングを取得");
            // Decoding as UTF-8 is only a first pass to read the meta tags; load fetches the page
            // again with whatever encoding is detected here.
            string s = this.load(URI, Encoding.GetEncoding(SiteSetting.ENCNAME_UTF_8));
            string encoding = null;
            try
            {
                CreteLib.HtmlDocument doc = new CreteLib.HtmlDocument();
                doc.LoadHtml(s);
                HtmlNodeList nodeList = doc.GetNodesByTagName("meta");
                Console.WriteLine("nodeList.Count=" + nodeList.Count);
                for (int i = 0; i < nodeList.Count; i++)
                {
                    foreach (KeyValuePair<string, string> attrib in nodeList[i].Attributes)
                    {
                        if (attrib.Key.Equals("CHARSET", StringComparison.OrdinalIgnoreCase))
                        {
                            // Covers the short form meta charset=...; the first match ends the
                            // whole search.
                            encoding = attrib.Value.ToUpper();
                            return encoding;
                        }
                        if (attrib.Value.ToUpper().Contains("CHARSET"))
                        {
                            // For content="text/html; charset=Shift_JIS", the upper-cased value
                            // splits into TEXT/HTML, an empty token, CHARSET and SHIFT_JIS, so
                            // SHIFT_JIS is returned. The j + 1 check keeps a trailing CHARSET from
                            // indexing past the array.
                            string[] array = attrib.Value.ToUpper().Split(new char[] { ' ', '=', ';' });
                            for (int j = 0; j < array.Length; j++)
                            {
                                if (array[j].Equals("CHARSET") && ((j + 1) < array.Length))
                                {
                                    encoding = array[j + 1];
                                    return encoding;
                                }
                            }
                        }
                    }
                }
                encoding = null;
            }
            catch (Exception exception)
            {
                // Any exception from parsing or scanning lands here. The box appears only when
                // skipIfError is false, and the result stays null so load gives up.
                if (!this.skipIfError)
                {
                    MessageBox.Show("HTMLドキュメントの生成でエラーが発生しました。", "ダウンロード");
                }
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("HTMLドキュメントの生成でエラーが発生しました。");
                Log.writeErrorLog(exception.StackTrace);
                encoding = null;
            }
            return encoding;
        }

        /// <summary>
        /// Returns null when the response type does not supply a stream, letting the fetch stop
        /// without an exception reaching the caller.
        /// </summary>
        private Stream getResponseStream(WebResponse webres)
        {
            try
            {
                return webres.GetResponseStream();
            }
            catch (NotSupportedException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("メソッドが派生クラスでオーバーライドされていないのに、そのメソッドへのアクセスが試行されました。 ");
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns null when StreamReader rejects its arguments, either a null stream or encoding
        /// or a stream that cannot be read, logging both arguments.
        /// </summary>
        private StreamReader getStreamReader(Stream st, Encoding enc)
        {
            try
            {
                return new StreamReader(st, enc);
            }
            catch (ArgumentNullException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("stream または encoding が null 参照 (Visual Basic では Nothing) です。 ");
                Log.writeErrorLog("Stream=" + st);
                Log.writeErrorLog("Encoding=" + enc);
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
            catch (ArgumentException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("stream が読み取りをサポートしていません。");
                Log.writeErrorLog("Stream=" + st);
                Log.writeErrorLog("Encoding=" + enc);
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns the page text decoded with the setting's encoding, or null after any logged
        /// failure. When the setting holds no usable encoding (null, empty or the undefined
        /// marker), the encoding is detected from the page. If found, it is stored in the setting
        /// so later loads skip detection; that path fetches the URI twice.
        /// </summary>
        public string load(SiteSetting setting)
        {
            string encoding = setting.getEncoding();
            string URI = setting.getURI();
            if (((encoding == null) || (encoding.Length == 0)) || encoding.Equals(SiteSetting.ENCNAME_UNDEF))
            {
                encoding = this.getEncoding(URI);
                if (encoding != null)
                {
                    setting.setEncoding(encoding);
                }
            }
            else
            {
                encoding = setting.getEncoding();
            }
            // Detection found no charset, so nothing is fetched with a guessed encoding.
            if (encoding == null)
            {
                return null;
            }
            // A name that Encoding.GetEncoding does not recognise, detected or entered, is logged
            // and comes back as null.
            Encoding enc;
            try
            {
                enc = Encoding.GetEncoding(encoding);
            }
            catch (ArgumentException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("name が有効なコード ページ名ではありません。");
                Log.writeErrorLog("Encoding=" + encoding);
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
            return this.load(URI, enc);
        }

        /// <summary>
        /// Runs the fetch; failures in the request, response or stream return null before any
        /// reading starts. A read that runs out of memory or hits an I/O error is logged and gives
        /// null, and the reader is still closed afterwards.
        /// </summary>
        private string load(string URI, Encoding enc)
        {
            WebRequest request = this.createRequest(URI);
            if (request == null)
            {
                return null;
            }
            WebResponse response = this.getResponse(request);
            if (response == null)
            {
                return null;
            }
            Stream responseStream = this.getResponseStream(response);
            if (responseStream == null)
            {
                return null;
            }
            StreamReader streamReader = this.getStreamReader(responseStream, enc);
            string html = null;
            try
            {
                html = streamReader.ReadToEnd();
            }
            catch (OutOfMemoryException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("返される文字列用のバッファを割り当てるためにはメモリが不足しています。");
                Log.writeErrorLog(exception.StackTrace);
                html = null;
            }
            catch (IOException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("I/O エラーが発生しました。");
                Log.writeErrorLog(exception.StackTrace);
                html = null;
            }
            // Closing the reader also closes the response stream it wraps.
            streamReader.Close();
            return html;
        }

        /// <summary>
        /// Creates the request and applies the user agent from the global settings only when one is
        /// configured, so an empty setting leaves the framework default. A bad, null or unsupported
        /// URI or missing permission is logged and gives null.
        /// </summary>
        private WebRequest createRequest(string URI)
        {
            try
            {
                WebRequest request = WebRequest.Create(URI);
                string userAgent = Settings.get().getUserAgent();
                if ((userAgent != null) && (userAgent.Length > 0))
                {
                    ((HttpWebRequest) request).UserAgent = userAgent;
                }
                return request;
            }
            catch (NotSupportedException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("requestUriString で指定された要求スキームが登録されていません。");
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
            catch (ArgumentNullException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("requestUriString が null 参照 (Visual Basic では Nothing) です。");
                Log.writeErrorLog("URI=" + URI);
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
            catch (System.Security.SecurityException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("呼び出し元に、要求された URI に接続するためのアクセス許可、または要求のリダイレクト先の URI に接続するためのアクセス許可がありません。");
                Log.writeErrorLog("URI=" + URI);
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
            catch (UriFormatException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("requestUriString で指定された URI が有効な URI ではありません。 ");
                Log.writeErrorLog("URI=" + URI);
                Log.writeErrorLog(exception.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Maps a WebExceptionStatus to a Japanese description used in the log and in dialogs.
        /// </summary>
        private string getExceptionStatusMessage(WebExceptionStatus status)
        {
            switch (status)
            {
                case WebExceptionStatus.CacheEntryNotFound:
                    return "指定したキャッシュ エントリが見つかりませんでした。";

                case WebExceptionStatus.ConnectFailure:
                    return "トランスポート レベルで、リモート サービス ポイントと通信できませんでした。";

                case WebExceptionStatus.ConnectionClosed:
                    return "接続を終了するのが早すぎました。";

                case WebExceptionStatus.KeepAliveFailure:
                    return "Keep-alive ヘッダーを指定する要求のための接続が予期せずに閉じられました。";

                case WebExceptionStatus.MessageLengthLimitExceeded:
                    return "サーバーに要求を送信、またはサーバーからの応答を受信しているときに、制限長を超えるメッセージが渡されました。";

                case WebExceptionStatus.NameResolutionFailure:
                    return "名前解決サービスがホスト名を解決できませんでした。";

                case WebExceptionStatus.Pending:
                    return "内部非同期要求が保留中です。";

                case WebExceptionStatus.PipelineFailure:
                    return "要求がパイプライン処理された要求で、応答の受信前に接続が閉じられました。";

                case WebExceptionStatus.ProtocolError:
                    return "サーバーから受信した応答は完了しましたが、プロトコルレベルのエラーを示しています。";

                case WebExceptionStatus.ProxyNameResolutionFailure:
                    return "名前解決サービスがプロキシ ホスト名を解決できませんでした。";

                case WebExceptionStatus.ReceiveFailure:
                    return "リモート サーバーから完全な応答が受信されませんでした。";

                case WebExceptionStatus.RequestCanceled:
                    return "要求がキャンセルされたか、WebRequest.Abort メソッドが呼び出されたか、または分類できないエラーが発生しました。";

                case WebExceptionStatus.RequestProhibitedByCachePolicy:
                    return "要求はキャッシュ ポリシーで許可されませんでした。";

                case WebExceptionStatus.RequestProhibitedByProxy:
                    return "この要求はプロキシで許可されませんでした。";

                case WebExceptionStatus.SecureChannelFailure:
                    return "SSL を使用して接続を確立する際にエラーが発生しました。";

                case WebExceptionStatus.SendFailure:
                    return "完全な要求をリモート サーバーに送信できませんでした。";

                case WebExceptionStatus.ServerProtocolViolation:
                    return "サーバー応答が有効な HTTP 応答ではありません。";

                case WebExceptionStatus.Success:
                    return "エラーは発生しませんでした。";

                case WebExceptionStatus.Timeout:
                    return "要求のタイムアウト時間中に応答が受信されませんでした。";

                case WebExceptionStatus.TrustFailure:
                    return "サーバー証明書を検証できませんでした。";

                case WebExceptionStatus.UnknownError:
                    return "未知の種類の例外が発生しました。";
            }
            // A status not listed above falls through to the generic unknown-error text with the
            // status value appended after a colon.
            return ("未知の種類の例外が発生しました。:" + status);
        }

        /// <summary>
        /// Sends the request and returns the response. Returns null after logging when the request
        /// type lacks an implementation or the server exchange fails; other exception types
        /// propagate to the caller.
        /// </summary>
        private WebResponse getResponse(WebRequest webreq)
        {
            string message;
            try
            {
                return webreq.GetResponse();
            }
            catch (NotImplementedException exception)
            {
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("メソッドが派生クラスでオーバーライドされていないのに、そのメソッドへのアクセスが試行されました。 ");
                Log.writeErrorLog(exception.StackTrace);
            }
            catch (WebException exception)
            {
                message = this.getExceptionStatusMessage(exception.Status);
                // Only a protocol error carries a server response with an HTTP error status. Its
                // code and description are added to the message, and the response is closed so its
                // connection is released.
                if (exception.Status == WebExceptionStatus.ProtocolError)
                {
                    message = message + "\nStatus Code : '" + ((HttpWebResponse) exception.Response).StatusCode + "'";
                    message = message + "\nStatus Description : '" + ((HttpWebResponse) exception.Response).StatusDescription + "'";
                    exception.Response.Close();
                }
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog(message);
                Log.writeErrorLog(exception.StackTrace);
                // The dialog is the only part that skipIfError controls here; the log entries
                // above are written in both modes.
                if (!this.skipIfError)
                {
                    MessageBox.Show(message, "サーバーからの応答エラー", MessageBoxButtons.OK);
                }
            }
            return null;
        }
    }
}
