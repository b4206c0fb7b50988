/*
 * Holds one download record: its kind, source URI and save path, plus the size, result code and
 * message. After a retry, set can overwrite the size, code and message, while kind, URI and path
 * stay fixed. getKindName and getResultStr turn the kind and code into display text.
 */
using System;

namespace BSFdown.result
{
    /// <summary>
    /// ダウンロードした１件の結果
    /// </summary>
    public class Result
    {
        private KIND kind;          //  種別
        private string uri;         //  取得元URI
        private string filepath;    //  保存先ファイルパス
        private long size;          //  保存したサイズ
        /// <summary>
        /// 0 shows as OK and -1 as NG. Any other value, such as 404, is shown as its number.
        /// </summary>
        private int result;         //  0:成功 -1:失敗 その他:HTTPステータス
        private string message;     //  メッセージ

        //--------------------------------------------------------------------
        //  初期化
        public Result(KIND kind, string uri, string filepath, long size, int result, string message)
        {
            this.kind = kind;
            this.uri = uri;
            this.filepath = filepath;
            set(size, result, message);
        }

        //--------------------------------------------------------------------
        //  再取得後の結果を設定
        public void set(long size, int result, string message)
        {
            // The constructor also goes through here, so construction and a retry set size, code
            // and message the same way.
            this.size = size;
            this.result = result;
            this.message = message;
        }

        //--------------------------------------------------------------------
        //  種別を文字で返す
        public string getKindName()
        {
            switch (this.kind)
            {
                case KIND.FILE: return "ファイル";
                case KIND.HTML: return "HTML";
                case KIND.SHORTCUT: return "ショートカット";
                // An undefined value, such as a cast integer, shows as (unknown) instead of
                // throwing.
                default: return "(unknown)";
            }
        }

        //--------------------------------------------------------------------
        //  結果を文字で返す
        public string getResultStr()
        {
            switch (this.result)
            {
                case 0: return "OK";
                case -1: return "NG";
                default: return this.result.ToString();
            }
        }

        public KIND getKind()
        {
            return this.kind;
        }

        public string getURI()
        {
            return this.uri;
        }

        public string getFilepath()
        {
            return this.filepath;
        }

        public long getSize()
        {
            return this.size;
        }

        public int getResultCode()
        {
            return this.result;
        }

        public string getMessage()
        {
            return this.message;
        }

        /// <summary>
        /// Declaration order gives FILE 0, HTML 1 and SHORTCUT 2 as underlying values.
        /// </summary>
        public enum KIND
        {
            FILE,      //  リンク先のファイル
            HTML,      //  ページ自身
            SHORTCUT,  //  ショートカット（URLファイル）
        }
    }
}
