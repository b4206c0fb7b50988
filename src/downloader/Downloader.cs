/*
 * Downloads one configured site page and saves it, its linked content and a shortcut into a
 * directory named after the page title, recording the outcome in a ResultList. write loads the
 * HTML with PageLoader and parses it into a CreteLib HtmlDocument. It then derives and prepares
 * the output directory, opens a page log there and runs ContentWriter, PageWriter and
 * ShortcutWriter in that order. The static getFilePath overloads build a path from a URL or a
 * document title; every name passes through replace, so characters Windows rejects in file names
 * become full-width look-alikes. The skipIfError flag set at construction decides whether failures
 * also show message boxes; errors are logged either way.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;
using BSFdown.result;
using BSFdown.settings;
using CreteLib;

namespace BSFdown.downloader
{
    /// <summary>
    /// 自動ダウンローダ
    /// </summary>
    public class Downloader
    {
        //  定数
        /// <summary>
        /// タグを格納する列
        /// </summary>
        public const int COL_TAG = 0;
        /// <summary>
        /// 属性を格納する列
        /// </summary>
        public const int COL_ATTR = 1;
        /// <summary>
        /// ダウンロードリストの項目数
        /// </summary>
        public const int COLS = 2;

        //  内部変数
        private bool skipIfError;

        /// <summary>
        /// 保存先ファイルパスを取得する
        /// </summary>
        /// <param name="URI"></param>
        /// <param name="dirName"></param>
        /// <param name="doc"></param>
        /// <param name="titleTag"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static string getFilePath(string URI, string dirName, CreteLib.HtmlDocument doc, string titleTag, string ext)
        {
            // The global save-file setting picks the naming source: TITLE uses the first titleTag
            // element, URL uses the last path segment, and NONE or any other value yields null. A
            // non-null name is joined to dirName with a backslash, e.g. C:\save and Top.htm give
            // C:\save\Top.htm.
            switch (Settings.get().getSaveFile())
            {
                case Settings.SAVEFILE.NONE:
                    break;
                case Settings.SAVEFILE.TITLE:
                    {
                        string filename = getFilename(doc, titleTag, ext);
                        return filename == null ? null : dirName + "\\" + filename;
                    }
                case Settings.SAVEFILE.URL:
                    {
                        string filename = getFilename(URI, ext);
                        return filename == null ? null : dirName + "\\" + filename;
                    }
            }
            return null;
        }
        /// <summary>
        /// 保存先ファイルパスを取得する
        /// </summary>
        /// <param name="URI"></param>
        /// <param name="dirName"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static string getFilePath(string URI, string dirName, string ext)
        {
            // Unlike the first overload, this one ignores the save-file setting and always names
            // the file from the URL.
            string filename = getFilename(URI, ext);
            return filename == null ? null : dirName + "\\" + filename;
        }
        /// <summary>
        /// 保存先のファイル名を推測する
        /// </summary>
        /// <param name="URI"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        private static string getFilename(string URI, string ext)
        {
            string fname = replace(Path.GetFileName(cutTailSlash(URI)));
            if (fname != null)
            {
                fname = fname.Trim();
                // Only the text after the last dot is dropped before ext is added: "page.html"
                // with ext ".htm" becomes "page.htm", and "a.b.c" becomes "a.b" plus ext; a name
                // without a dot just gets ext appended.
                if (fname.Contains("."))
                {
                    int lastDot = fname.LastIndexOf(".");
                    if (0 <= lastDot)
                    {
                        fname = fname.Substring(0, lastDot).Trim();
                    }
                }
                fname += ext;
            }
            return fname;
        }

        /// <summary>
        /// URLの末尾の「/」をカットする。
        /// </summary>
        /// <param name="URI"></param>
        /// <returns></returns>
        private static string cutTailSlash(string URI)
        {
            char[] cc = { '\\', '/' };
            while (URI.Trim().EndsWith("\\") || URI.Trim().EndsWith("/"))
            {
                URI = URI.Trim().TrimEnd(cc).Trim();
            }
            return URI;
        }
        /// <summary>
        /// 保存先のファイル名を取得する
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="titleTag"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        private static string getFilename(CreteLib.HtmlDocument doc, string titleTag, string ext)
        {
            // getTitle gives null when no titleTag element exists and an empty string for a blank
            // title; both are returned without ext, so only a non-blank title produces "title"
            // plus ext.
            string filename = getTitle(doc, titleTag);
            if (filename != null && filename.Trim().Length > 0)
            {
                filename = filename.Trim() + ext;
            }
            return filename;
        }
        /// <summary>
        /// titleタグの中身を取得する
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="titleTag"></param>
        /// <returns></returns>
        private static string getTitle(CreteLib.HtmlDocument doc, string titleTag)
        {
            // Only the first matching element counts; its InnerText is passed through replace and
            // trimmed, so a title like "A/B: C" becomes "A／B： C".
            CreteLib.HtmlNodeList list = doc.GetNodesByTagName(titleTag);
            if (list.Count > 0)
            {
                return replace(list[0].InnerText).Trim();
            }
            return null;
        }

        /// <summary>
        /// ファイル出力に不向きな文字列を置き換える
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string replace(string str)
        {
            if (str != null && str.Length > 0)
            {
                // The four entities are decoded before the file-name replacements, so a decoded
                // quote or angle bracket is converted as well, e.g. "&lt;b&gt;" ends as "＜b＞".
                str = str.Replace("&quot;", "\"");
                str = str.Replace("&amp;", "&");
                str = str.Replace("&lt;", "<");
                str = str.Replace("&gt;", ">");
                //  参考: http://support.microsoft.com/kb/177506/ja
                str = str.Replace("/", "／");
                str = str.Replace("/", "／");
                str = str.Replace(@"\", "＼");
                str = str.Replace(":", "：");
                str = str.Replace("*", "＊");
                str = str.Replace("?", "？");
                str = str.Replace("\"", "”");
                str = str.Replace("<", "＜");
                str = str.Replace(">", "＞");
                str = str.Replace("|", "｜");
                str = str.Replace("〜", "～");
            }
            else
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// 自動ダウンローダのコンストラクタ
        /// </summary>
        /// <param name="skipIfError">true=エラーの場合はポップアップ表示しない</param>
        public Downloader(bool skipIfError)
        {
            // サイレントモードで実行するかどうかの設定
            this.skipIfError = skipIfError;
        }

        /// <summary>
        /// ダウンロードと保存を行う
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="action"></param>
        /// <param name="resultList"></param>
        public void write(SiteSetting setting, Settings.IfDirExists action, ResultList resultList)
        {
            // ページ取得
            MainForm.instance.setStatus("ページ読み込み中 ...");
            // A null page ends the run with PAGEERROR before any directory is created.
            string pageHTML = new PageLoader(skipIfError).load(setting);
            if (pageHTML == null)
            {
                resultList.setStatus(ResultList.STATUS.PAGEERROR);
                return;
            }
            MainForm.instance.setStatus("ページ読み込み 完了");

            // ドキュメント作成
            CreteLib.HtmlDocument doc;
            // A parse failure is caught, logged with its stack trace and recorded as PAGEERROR
            // rather than thrown to the caller.
            try
            {
                doc = new CreteLib.HtmlDocument();
                doc.LoadHtml(pageHTML);
                MainForm.instance.setStatus("HTMLドキュメント生成");
            }
            catch (System.Exception e)
            {
                if (!skipIfError)
                {
                    MessageBox.Show("HTMLドキュメントの生成でエラーが発生しました。", "ダウンロード");
                }
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("HTMLドキュメントの生成でエラーが発生しました。");
                Log.writeErrorLog(e.StackTrace);
                resultList.setStatus(ResultList.STATUS.PAGEERROR);
                return;
            }

            // 保存ディレクトリ作成
            string outDirName = getOutDirectory(doc, setting.getDir(), setting.getTitleTag());
            if (outDirName != null)
            {
                // checkOutDirectory returns null when an existing directory is skipped, the user
                // cancels, or creation fails. In those cases nothing is written. A skip sets no
                // status, so the final check marks it DONE.
                outDirName = checkOutDirectory(outDirName, action, resultList);
                // The page log, named after the title with a .log extension, is opened inside the
                // output directory before the three writers run, so their entries land there.
                if (outDirName != null && outDirName.Length > 0)
                {
                    // ログファイル出力開始
                    Log.openPageLog(">", getLogFilePath(outDirName, doc, setting.getTitleTag()), SourceLevels.All);
                    new ContentWriter(skipIfError).write(setting, outDirName, doc, resultList);

                    new PageWriter(skipIfError).write(setting, outDirName, doc, pageHTML, Encoding.GetEncoding(setting.getEncoding()), resultList);

                    new ShortcutWriter(skipIfError).write(setting, outDirName, doc, resultList);
                }
            }
            else
            {
                if (!skipIfError)
                {
                    MessageBox.Show("タイトルの取得に失敗しました。", "ダウンロード");
                }
                Log.writeErrorLog("◇◇◇ ERROR ◇◇◇");
                Log.writeErrorLog("タイトルの取得に失敗しました。");
                resultList.setStatus(ResultList.STATUS.PAGEERROR);
            }
            // Only a status still NOTDONE is promoted, so PAGEERROR, ERROR or CANCELED set earlier
            // is kept.
            if (resultList.getStatus() == ResultList.STATUS.NOTDONE)
            {
                resultList.setStatus(ResultList.STATUS.DONE);
            }
        }

        /// <summary>
        /// ログファイル保存先フルパスを取得する。
        /// </summary>
        /// <param name="outDirName"></param>
        /// <param name="doc"></param>
        /// <param name="titleTag"></param>
        /// <returns></returns>
        private string getLogFilePath(string outDirName, CreteLib.HtmlDocument doc, string titleTag)
        {
            string filename = getFilename(doc, titleTag, ".log");
            return filename == null ? null : outDirName + "\\" + filename;
        }

        /// <summary>
        /// 保存先ディレクトリを取得する。
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dirName"></param>
        /// <param name="titleTag"></param>
        /// <returns></returns>
        private string getOutDirectory(CreteLib.HtmlDocument doc, string dirName, string titleTag)
        {
            string title = getTitle(doc, titleTag);
            // 空や「.」だけのタイトルは保存先そのものや親ディレクトリを指すので使わない
            if (title != null && title.Trim('.', ' ').Length > 0)
            {
                // GetFullPath resolves a relative setting against the current directory; e.g.
                // dirName "save" run from C:\work with title "News" gives C:\work\save\News. The
                // title already had its separators replaced, so it names a single directory level.
                string path = Path.GetFullPath(dirName).Trim();
                return path + "\\" + title;
            }
            return null;
        }

        /// <summary>
        /// 新規ディレクトリ名を入力して変更
        /// </summary>
        /// <returns></returns>
        private string checkOutDirectory(string outDirName, Settings.IfDirExists action, ResultList resultList)
        {
            if (!Directory.Exists(outDirName))
            {
                return createDir(outDirName, resultList) ? outDirName : null;
            }
            // An existing directory is handled by action: OverWrite writes into it, Skip returns
            // null without setting a status, and any other value asks the user for another name.
            switch (action)
            {
                case Settings.IfDirExists.OverWrite:
                    return outDirName;
                case Settings.IfDirExists.Skip:
                    return null;
                default:
                    {
                        OutDirNameDialog form = new OutDirNameDialog(outDirName);
                        DialogResult dr = form.ShowDialog();
                        // Cancel or an empty name marks the result CANCELED.
                        if (dr == DialogResult.Cancel)
                        {
                            resultList.setStatus(ResultList.STATUS.CANCELED);
                            return null;
                        }
                        outDirName = form.get();
                        if (outDirName == null || outDirName.Length == 0)
                        {
                            resultList.setStatus(ResultList.STATUS.CANCELED);
                            return null;
                        }
                        // A new name is created; a name that already exists is returned as it is
                        // and used without asking again.
                        if (!System.IO.Directory.Exists(outDirName))
                        {
                            return createDir(outDirName, resultList) ? outDirName : null;
                        }
                    }
                    break;
            }
            return outDirName;
        }

        /// <summary>
        /// ディレクトリを生成する。
        /// </summary>
        /// <param name="outDirName"></param>
        /// <param name="resultList"></param>
        /// <returns></returns>
        private bool createDir(string outDirName, ResultList resultList)
        {
            try
            {
                // CreateDirectory also creates missing parent directories, so a new save folder
                // plus title works in one call.
                System.IO.Directory.CreateDirectory(outDirName);
                MainForm.instance.setStatus("保存ディレクトリ作成");
                return true;
            }
            catch (System.Exception e)
            {
                MainForm.instance.setStatus("保存ディレクトリ作成 ERROR.");
                Log.writeErrorLog("◇◇◇ 保存ディレクトリ作成 ERROR ◇◇◇");
                Log.writeErrorLog("outDirName=" + outDirName);
                Log.writeErrorLog(e.StackTrace);
                // Failure records ERROR and returns false, which makes checkOutDirectory return
                // null, so write runs no writers.
                resultList.setStatus(ResultList.STATUS.ERROR);
                return false;
            }
        }
    }
}
