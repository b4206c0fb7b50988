/*
 * Writes an Internet shortcut (.URL) file that points at a site setting's URI and records the
 * outcome in a ResultList. Both write overloads build a target path with Downloader.getFilePath
 * and hand it to writeExec. One overload uses the fetched page and the setting's title tag, the
 * other only a directory. writeExec writes the file, reports progress through
 * MainForm.instance.setStatus, and records success or failure. A null or empty path writes nothing
 * and marks the list PAGEERROR.
 */
using BSFdown.result;
using BSFdown.settings;
using CreteLib;
using System;
using System.IO;
using System.Text;


namespace BSFdown.downloader
{
    class ShortcutWriter
    {
        /// <summary>
        /// When true, a failed write is recorded in the ResultList and swallowed; when false, it is
        /// recorded and then rethrown to the caller.
        /// </summary>
        private bool skipIfError;

        //--------------------------------------------------------------------
        public ShortcutWriter(bool skipIfError)
        {
            this.skipIfError = skipIfError;
        }

        //--------------------------------------------------------------------
        //  呼び出し側から呼び出すinterface

        public void write(SiteSetting setting, string dirName, HtmlDocument doc, ResultList resultList)
        {
            // The file name comes from the downloaded document and the setting's title tag, with
            // ".URL" passed as the extension.
            string pathname = Downloader.getFilePath(setting.getURI(), dirName, doc, setting.getTitleTag(), ".URL");
            writeExec(setting.getURI(), pathname, resultList);
        }

        public void write(SiteSetting setting, string dirName, ResultList resultList)
        {
            // No document is available here, so the path comes from the directory alone, made
            // absolute and trimmed first.
            string pathname = Downloader.getFilePath(setting.getURI(), Path.GetFullPath(dirName).Trim(), ".URL");
            writeExec(setting.getURI(), pathname, resultList);
        }

        //--------------------------------------------------------------------
        //  実際にURLファイルに保存する大元

        private void writeExec(string URI, string pathname, ResultList resultList)
        {
            // A null or empty path means no file name could be built; no result entry is added and
            // only the list status changes.
            if (pathname != null && pathname.Length > 0)
            {
                MainForm.instance.setStatus("URL保存 " + pathname);
                try
                {
                    File.WriteAllText(pathname, create(URI), Encoding.GetEncoding("UTF-8"));
                    // The size is recorded as 0; ResultList keeps a SHORTCUT result in its own
                    // slot rather than in the list itself.
                    resultList.Add(Result.KIND.SHORTCUT, URI, pathname, 0);
                    MainForm.instance.setStatus("URL保存 完了 " + pathname);
                }
                catch (Exception e)
                {
                    // The failure is recorded with result -1 and the message, and the list is
                    // marked ERROR. Unless skipIfError is set, it is then rethrown, so the list
                    // stays accurate even if the caller aborts.
                    resultList.Add(Result.KIND.SHORTCUT, URI, pathname, 0, -1, e.Message);
                    resultList.setStatus(ResultList.STATUS.ERROR);
                    if (!skipIfError)
                    {
                        throw e;
                    }
                }
            }
            else
            {
                resultList.setStatus(ResultList.STATUS.PAGEERROR);
            }
        }

        //--------------------------------------------------------------------
        //  ShortcutFile生成
        private string create(string URI)
        {
            // Two lines with "\n" endings: the section header, then "URL=" and the URI.
            // ReserveForm.getURI reads the second line and drops its first four characters, so
            // this order and prefix must stay.
            return "[InternetShortcut]\n" +
                "URL=" + URI + "\n";
        }
    }
}
