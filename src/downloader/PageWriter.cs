/*
 * Saves the fetched page HTML under a path built by Downloader.getFilePath. The outcome goes into
 * the given ResultList, and progress is shown through MainForm's status line.
 */
using BSFdown.result;
using BSFdown.settings;
using CreteLib;
using System;
using System.IO;
using System.Text;


namespace BSFdown.downloader
{
    /// <summary>
    /// Writes the page itself (.html) into the page's folder and records the outcome in the
    /// page's ResultList.
    /// </summary>
    class PageWriter
    {
        private bool skipIfError;

        //--------------------------------------------------------------------
        public PageWriter(bool skipIfError)
        {
            this.skipIfError = skipIfError;
        }

        //--------------------------------------------------------------------
        //  呼び出し側から呼び出すinterface

        public void write(SiteSetting setting, string dirName, HtmlDocument doc, string pageHTML, Encoding encoding, ResultList resultList)
        {
            string pathname = Downloader.getFilePath(setting.getURI(), dirName, doc, setting.getTitleTag(), ".html");
            // A null or empty path writes nothing and marks the whole page PAGEERROR.
            if (pathname != null && pathname.Length > 0)
            {
                MainForm.instance.setStatus("HTML保存 " + pathname);
                try
                {
                    // Writes in the page's own encoding and replaces any existing file. The
                    // recorded size is the file length read back from disk.
                    File.WriteAllText(pathname, pageHTML, encoding);
                    resultList.Add(Result.KIND.HTML, setting.getURI(), pathname, new FileInfo(pathname).Length);
                    MainForm.instance.setStatus("HTML保存 完了 " + pathname);
                }
                catch (Exception e)
                {
                    Log.writeErrorLog("◇◇◇ HTML保存 ERROR ◇◇◇");
                    Log.writeErrorLog("pathname=" + pathname);
                    Log.writeErrorLog(e.StackTrace);
                    // A failed write is still recorded, with size 0, result -1 and the exception
                    // message, and it flags the whole list as ERROR.
                    resultList.Add(Result.KIND.HTML, setting.getURI(), pathname, 0, -1, e.Message);
                    resultList.setStatus(ResultList.STATUS.ERROR);
                }
            }
            else
            {
                resultList.setStatus(ResultList.STATUS.PAGEERROR);
            }
        }
    }
}
