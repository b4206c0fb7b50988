/*
 * Collects the per-file Result entries of one download job, together with its URI, output
 * directory and an overall STATUS. HTML and SHORTCUT results each go into a dedicated field that
 * holds the latest one, while other kinds are appended to the underlying ArrayList. The list is
 * capped at the result maximum from Settings by dropping the oldest entries. getName derives a
 * display name from the folder of the HTML, shortcut or first listed result. The status starts as
 * NOTDONE and changes only through setStatus, which writers such as ShortcutWriter call.
 */
using System;
using System.Collections;
using System.IO;
using BSFdown.settings;

namespace BSFdown.result
{
    /// <summary>
    /// 処理結果のIndex.txtを出力するクラス
    /// </summary>
    public class ResultList : ArrayList
    {
        /// <summary>
        /// Starts as NOTDONE; overwritten by each setStatus call, so the last caller decides the
        /// final state.
        /// </summary>
        private STATUS status;       //  処理の状況

        private string URI;
        private string dir;

        //  HTMLとショートカット（URLファイル）は別建てで扱う
        private Result htmlResult;
        /// <summary>
        /// One slot per kind: a later Add of the same kind replaces the earlier result.
        /// </summary>
        private Result shortcutResult;

        //--------------------------------------------------------------------
        //  処理状況を文字で返す
        public static string getStatusName(STATUS status)
        {
            // Gives the label shown for each status; a value outside the enum gives "(unknown)".
            switch (status)
            {
                case ResultList.STATUS.NOTDONE: return "未処理";
                case ResultList.STATUS.DONE: return "完了";
                case ResultList.STATUS.CANCELED: return "キャンセル";
                case ResultList.STATUS.PAGEERROR: return "ページ・エラー";
                case ResultList.STATUS.ERROR: return "コンテンツ・エラー";
                default: return "(unknown)";
            }
        }

        //--------------------------------------------------------------------
        //  初期化
        public ResultList(string URI, string dir) : base()
        {
            this.URI = URI;
            this.dir = dir;
            this.htmlResult = null;
            this.shortcutResult = null;
            this.status = ResultList.STATUS.NOTDONE;
        }

        //--------------------------------------------------------------------
        //  情報追加
        public virtual int Add(Result.KIND kind, string uri, string outpath, long size, int result, string msg)
        {
            // HTML and SHORTCUT results bypass the list and return -1; any other kind goes through
            // Add(object) and returns its index there.
            Result res = new Result(kind, uri, outpath, size, result, msg);
            switch(res.getKind())
            {
                case Result.KIND.HTML:
                    this.htmlResult = res;
                    return -1;
                case Result.KIND.SHORTCUT:
                    this.shortcutResult = res;
                    return -1;
                default:
                    return Add(res);
            }
        }

        //--------------------------------------------------------------------
        //  情報追加
        public virtual int Add(Result.KIND kind, string uri, string outpath, long size)
        {
            // Records a success: result code 0 and an empty message.
            return Add(kind, uri, outpath, size, 0, "");
        }

        //--------------------------------------------------------------------
        //  大元
        public override int Add(object value)
        {
            // Trims the oldest entries first, so that after the add the list holds at most max
            // entries. With a max of 3: at 3 entries one is removed, then the add makes 3 again.
            while (this.Count > 0 && Settings.get().getResultMaxCount() <= this.Count)
            {
                // With a maximum of 0 or less the loop empties the list, so exactly one entry
                // remains after the add.
                this.RemoveAt(0);
            }
            return base.Add(value);
        }

        //--------------------------------------------------------------------
        //  処理状況設定
        public void setStatus(STATUS status)
        {
            this.status = status;
        }

        //--------------------------------------------------------------------
        //  処理状況取得
        public STATUS getStatus()
        {
            return this.status;
        }

        //--------------------------------------------------------------------
        //  このResult一覧の名称を返す
        public string getName()
        {
            if (this.htmlResult != null)
            {
                return getName(this.htmlResult);
            }
            else if (this.shortcutResult != null)
            {
                return getName(this.shortcutResult);
            }
            else
            {
                // With no HTML or shortcut result, the first list entry is used, so the list must
                // not be empty here.
                return getName((Result)this[0]);
            }
        }

        //--------------------------------------------------------------------
        //  このResult一覧の名称を返す
        private string getName(Result res)
        {
            // The name is the last folder of the file's directory: "C:\dl\Site\index.html" gives
            // "Site".
            return Path.GetFileName(Path.GetDirectoryName(res.getFilepath()));
        }

        //--------------------------------------------------------------------
        //  取得対象のURI
        public string getURI()
        {
            return this.URI;
        }

        //--------------------------------------------------------------------
        //  取得結果保存先
        public string getDir()
        {
            return this.dir;
        }

        //--------------------------------------------------------------------
        //  htmlResult取得
        public Result getHTMLResult()
        {
            // The list is searched first, then the dedicated slot that Add(kind, ...) fills.
            foreach(Result result in this)
            {
                if (result.getKind() == Result.KIND.HTML)
                {
                    return result;
                }
            }
            return this.htmlResult;
        }

        //--------------------------------------------------------------------
        //  shortcutResult取得
        public Result getSHORTCUTResult()
        {
            // Same order as getHTMLResult: list entries first, then the slot.
            foreach (Result result in this)
            {
                if (result.getKind() == Result.KIND.SHORTCUT)
                {
                    return result;
                }
            }
            return this.shortcutResult;
        }

        /// <summary>
        /// Overall job state; the comments separate PAGEERROR (the page itself failed) from ERROR
        /// (the page loaded but the content did not).
        /// </summary>
        public enum STATUS
        {
            NOTDONE,   //  取得していない
            DONE,      //  取得完了
            CANCELED,  //  取得をキャンセルした
            PAGEERROR, //  HTTP-ERRORなどでURIがない
            ERROR,     //  HTTP-OKであるが、対象コンテンツでない
        }
    }
}
