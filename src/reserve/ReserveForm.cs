/*
 * Holds a queue of URLs for batch download in a grid, where each row pairs a URL with a read-only
 * template name looked up from Settings. Rows come from typing, from dropped .URL files or from
 * dropped browser links, and a dropped URL that is already listed is skipped. Start launches a
 * worker thread that takes the top row, removes it on the UI thread, then calls
 * MainForm.instance.download with the chosen if-folder-exists action. It repeats until the queue
 * is empty or Stop clears running. The eventHandling flag guards the button handlers, and
 * setButtonEnabled and updateRowCount marshal to the UI thread because the worker calls them.
 */
using BSFdown.settings;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace BSFdown.reserve
{
    public partial class ReserveForm : Form
    {
        /// <summary>
        /// Column indices follow the designer's column order: URL first, template name second.
        /// </summary>
        private const int COL_URI = 0;
        private const int COL_NAME = 1;
        /// <summary>
        /// Click handlers act only while this is false, and each sets it during its work and clears
        /// it in finally; it starts true so events raised while the form is being built are
        /// ignored.
        /// </summary>
        private bool eventHandling = true;

        /// <summary>
        /// The worker checks this before each row. Clearing it lets the current download finish and
        /// stops the loop before the next row.
        /// </summary>
        private bool running; // 実行中かどうか？

        /// <summary>
        /// The worker running run(), or null once it has ended. Start, All Clear and row deletion
        /// wait for it, even after Stop.
        /// </summary>
        private Thread thread;

        //--------------------------------------------------------------------
        //  初期化
        public ReserveForm()
        {
            // Handlers triggered by InitializeComponent (such as RowsAdded for the grid's new-row
            // line) see this flag and do nothing.
            this.eventHandling = true;
            InitializeComponent();

            // The title combines the executing assembly's file description with the short version
            // string.
            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.Text = "一括ダウンロード一覧 " + fileInfo.FileDescription + " " + Util.getVersionShortString();
            VersionLabel.Text = "Version " + Util.getVersionShortString();

            this.running = false;
            // With no thread and only the grid's new-row line, Start and All Clear start out
            // disabled.
            this.setButtonEnabled();
            this.updateRowCount();
            // From here on, button clicks are honoured.
            this.eventHandling = false;
        }

        //--------------------------------------------------------------------
        //  閉じるボタン処理
        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (this.eventHandling == false)
            {
                this.eventHandling = true;
                try
                {
                    // The form is hidden, not closed, so the queue survives and the window can be
                    // shown again; the designer sets ControlBox to false, which leaves this button
                    // as the way out.
                    this.Hide();
                }
                finally
                {
                    this.eventHandling = false;
                }
            }
        }

        //--------------------------------------------------------------------
        //  開始ボタン処理
        private void StartButton_Click(object sender, EventArgs e)
        {
            if (this.eventHandling == false)
            {
                this.eventHandling = true;
                try
                {
                    // running and thread are set before setButtonEnabled so Start is disabled and
                    // Stop enabled before the worker can begin.
                    this.running = true;
                    this.thread = new Thread(new ThreadStart(this.run));
                    this.setButtonEnabled();
                    this.thread.Start();
                }
                finally
                {
                    this.eventHandling = false;
                }
            }
        }

        //--------------------------------------------------------------------
        //  一括取得実行
        private void run()
        {
            // The action is read once per run; the option group is disabled while running, so it
            // cannot change mid-run.
            Settings.IfDirExists action = getActionIfDirExists();
            // The last grid row is the new-row line, so Count > 1 means at least one real entry:
            // with three queued URLs Count is 4 and the loop runs three times.
            while ((this.running == true) &&
                    (this.ReserveListGridView.Rows.Count > 1))
            {
                // Convert.ToString turns an empty cell's null into "", so Trim cannot fail; a
                // blank row is still passed on to download.
                string URI = Convert.ToString(this.ReserveListGridView.Rows[0].Cells[COL_URI].Value).Trim();
                string templateName = Convert.ToString(this.ReserveListGridView.Rows[0].Cells[COL_NAME].Value).Trim();

                //  実行していった分を最上位の行から削除していく。
                //　　全部実行し終わったら空になる。
                if (this.InvokeRequired)
                {
                    //  InvokeでUIスレッドに制御return、内部的なやり方よくわからず。
                    RemoveTopRowDelegate rtr = new RemoveTopRowDelegate(this.executeRemoveTopRow);
                    // Invoke waits for the UI thread, so the row is gone before the download
                    // starts and is not retried whatever the download does; the removal raises
                    // RowsRemoved, which refreshes buttons and count.
                    this.Invoke(rtr, null);
                }
                else
                {
                    this.executeRemoveTopRow();
                }

                // The download runs on this worker thread, and the loop does not read the next row
                // until it returns.
                MainForm.instance.download(URI, templateName, action);
            }
            // running is cleared and thread set to null before setButtonEnabled, so Start, All
            // Clear and row deletion become available again.
            this.running = false;
            this.thread = null;
            this.setButtonEnabled();
        }
        private delegate void RemoveTopRowDelegate();

        //--------------------------------------------------------------------
        //  一番上の行を削除する
        private void executeRemoveTopRow()
        {
            // Always the first row, the one whose values run() has just read.
            this.ReserveListGridView.Rows.RemoveAt(0);
        }

        //--------------------------------------------------------------------
        //  指定されたアクションを返す
        private Settings.IfDirExists getActionIfDirExists()
        {
            // If no option is checked, the last return falls back to ShowDialog.
            if (this.IfDirExistsShowDialogRadioButton.Checked == true)
            {
                return Settings.IfDirExists.ShowDialog;
            }
            else if (this.IfDirExistsOverWriteRadioButton.Checked == true)
            {
                return Settings.IfDirExists.OverWrite;
            }
            else if (this.IfDirExistsSkipRadioButton.Checked == true)
            {
                return Settings.IfDirExists.Skip;
            }

            //  未選択状態なら、安全側還元して確認ダイアログモードとする
            return Settings.IfDirExists.ShowDialog;
        }

        //--------------------------------------------------------------------
        //  停止ボタン処理
        private void StopButton_Click(object sender, EventArgs e)
        {
            if (this.eventHandling == false)
            {
                this.eventHandling = true;
                try
                {
                    // Only the flag is cleared; the worker is not interrupted, so Close becomes
                    // enabled while the last download may still be running.
                    this.running = false;
                    this.setButtonEnabled();
                }
                finally
                {
                    this.eventHandling = false;
                }
            }
        }

        //--------------------------------------------------------------------
        //  全クリアボタン処理
        private void AllClearButton_Click(object sender, EventArgs e)
        {
            if (this.eventHandling == false)
            {
                this.eventHandling = true;
                try
                {
                    // Answering No returns early; finally still clears eventHandling.
                    if (MessageBox.Show("予約一覧を全クリアします。\nよろしいですか？", "全クリア", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }

                    // Clear leaves the new-row line in place and raises RowsRemoved, which updates
                    // buttons and the count.
                    this.ReserveListGridView.Rows.Clear();
                }
                finally
                {
                    this.eventHandling = false;
                }
            }
        }

        //--------------------------------------------------------------------
        //  ボタンのenableを更新する
        private void setButtonEnabled()
        {
            // Called both from the UI thread and from the worker at the end of run(), so it
            // marshals with Invoke when needed.
            if (this.InvokeRequired)
            {
                NoParamDelegate npd = new NoParamDelegate(this.executeSetButtonEnabled);
                this.Invoke(npd, null);
            }
            else
            {
                this.executeSetButtonEnabled();
            }
        }
        private delegate void NoParamDelegate();

        //--------------------------------------------------------------------
        //  ボタンのenableを更新する
        private void executeSetButtonEnabled()
        {
            // Rows.Count > 1 means at least one entry besides the new-row line; All Clear and row
            // deletion wait until the worker has fully ended.
            this.AllClearButton.Enabled = (this.thread == null) && (ReserveListGridView.Rows.Count > 1);
            this.ReserveListGridView.AllowUserToDeleteRows = (this.thread == null);
            // Start needs running cleared and the thread gone: after Stop, Start stays disabled
            // until the current download returns.
            this.StartButton.Enabled = (this.running == false) && (this.thread == null) && (ReserveListGridView.Rows.Count > 1);
            // Stop is only useful while running; the options and Close are locked for the same
            // period.
            this.StopButton.Enabled = (this.running == true);
            this.IfDirExistsGroupBox.Enabled = (this.running == false);
            this.CloseButton.Enabled = (this.running == false);
        }

        //--------------------------------------------------------------------
        //  GridView操作時の処理
        private void ReserveListGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Rows added with a value (dropped URLs) get their template at once; the empty new-row
            // line has a null value and is skipped.
            if (ReserveListGridView.Rows[e.RowIndex].Cells[COL_URI].Value != null)
            {
                setTemplateName(e.RowIndex, ReserveListGridView.Rows[e.RowIndex].Cells[COL_URI].Value.ToString());
            }
            this.setButtonEnabled();
            this.updateRowCount();
        }
        /// <summary>
        /// Raised for removals by run(), All Clear and user deletion alike, so the buttons and
        /// count are refreshed in all three cases.
        /// </summary>
        private void ReserveListGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.setButtonEnabled();
            this.updateRowCount();
        }
        private void ReserveListGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Mono keeps a typed row out of the grid until after CellEndEdit and then adds the new
            // placeholder, so the row above the placeholder gets its template here.
            if (e.Row.Index > 0 && ReserveListGridView.Rows[e.Row.Index - 1].Cells[COL_URI].Value != null)
            {
                setTemplateName(e.Row.Index - 1, ReserveListGridView.Rows[e.Row.Index - 1].Cells[COL_URI].Value.ToString());
            }
            this.setButtonEnabled();
            this.updateRowCount();
        }
        private void ReserveListGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            this.setButtonEnabled();
            this.updateRowCount();
        }
        private void ReserveListGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only URL edits change the template. The template column is read-only. A new row that
            // Mono has not committed yet has no value here (see UserAddedRow).
            if (e.ColumnIndex == COL_URI && ReserveListGridView.Rows[e.RowIndex].Cells[COL_URI].Value != null)//URL列なら
            {
                // The count depends on whether the URL text is blank, so it is refreshed after
                // every URL edit.
                setTemplateName(e.RowIndex, ReserveListGridView.Rows[e.RowIndex].Cells[COL_URI].Value.ToString());
                this.updateRowCount();
            }
        }

        //--------------------------------------------------------------------
        //  対象URIに対応したテンプレート名を返してもらう
        private void setTemplateName(int rowIndex, string URI)
        {
            // The trimmed URI is matched against the templates, then the default template is used;
            // if neither exists the name cell becomes "".
            Settings settings = Settings.get();
            SiteTemplate template = settings.getMatched(URI.Trim());
            if (template == null)
            {
                template = settings.getDefault();
            }

            string templateName;
            if (template != null)
            {
                templateName = template.getName();
            }
            else
            {
                templateName = "";
            }

            ReserveListGridView.Rows[rowIndex].Cells[COL_NAME].Value = templateName;
        }

        //--------------------------------------------------------------------
        //  GridView操作
        private void ReserveListGridView_DragEnter(object sender, DragEventArgs e)
        {
            // Only the first dropped file decides whether a file drop is accepted; if it is not a
            // shortcut, no effect is set and the drop is refused. Browser link formats are
            // accepted without looking at the URL.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (isINETShortcut(files[0].Trim()))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else if (e.Data.GetDataPresent("UniformResourceLocator") ||
                        e.Data.GetDataPresent("UniformResourceLocatorW"))
            { 
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void ReserveListGridView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Each file is checked on its own; files that are not shortcuts are skipped
                // without notice.
                foreach (string file in files)
                {
                    if (isINETShortcut(file.Trim()))
                    {
                        string URI = getURI(file.Trim());
                        if (exists(URI) == false)
                        {
                            // The row gets its value before it is added: Mono raises RowsAdded
                            // before Rows.Add(values) fills the cells.
                            DataGridViewRow row = new DataGridViewRow();
                            row.CreateCells(ReserveListGridView, URI);
                            ReserveListGridView.Rows.Add(row);
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent("UniformResourceLocator") ||
                        e.Data.GetDataPresent("UniformResourceLocatorW"))
            {
                // The URL is taken from the drop's plain-text form, not from the
                // UniformResourceLocator data.
                string data = e.Data.GetData(DataFormats.Text).ToString().Trim();
                if (exists(data) == false)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(ReserveListGridView, data);
                    ReserveListGridView.Rows.Add(row);
                }
            }
        }
        /// <summary>
        /// Scans every row, including the new-row line, whose null value is skipped.
        /// </summary>
        private bool exists(string uri)
        {
            uri = uri.Trim();
            foreach(DataGridViewRow row in ReserveListGridView.Rows)
            {
                if (row.Cells[COL_URI].Value != null)
                {
                    if (uri.Equals(row.Cells[COL_URI].Value.ToString().Trim()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A shortcut needs a .URL extension (any case), at least two lines, and a first line
        /// exactly equal to "[InternetShortcut]".
        /// </summary>
        private bool isINETShortcut(string path)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod().Name);
            if (!(Path.GetExtension(path).Equals(".URL", StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("UTF-8"));
            // Requiring two lines ensures the lines[1] read in getURI exists.
            if (lines.Length < 2)
            {
                return false;
            }
            if (!(lines[0].Equals("[InternetShortcut]")))
            {
                return false;
            }

            return true;
        }

        private string getURI(string path)
        {
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("UTF-8"));
            return lines[1].Substring(4).Trim();
        }

        private void ReserveForm_Activated(object sender, EventArgs e)
        {
            // Runs on every activation and each time the window is shown or hidden (Mono raises no
            // Activated), so radio choices made in the window are reset to the saved setting. Any
            // unrecognised value falls back to Skip.
            switch (Settings.get().getLumpIfDirExists())
            {
                case Settings.IfDirExists.ShowDialog:
                    this.IfDirExistsShowDialogRadioButton.Checked = true; break;
                case Settings.IfDirExists.OverWrite:
                    this.IfDirExistsOverWriteRadioButton.Checked = true; break;
                case Settings.IfDirExists.Skip:
                default:
                    this.IfDirExistsSkipRadioButton.Checked = true; break;
            }
        }

        //--------------------------------------------------------------------
        //  行数作成
        private void updateRowCount()
        {
            // Called from the worker thread during run() as well as from grid events, hence the
            // Invoke path.
            if (this.InvokeRequired)
            {
                UpdateRowCountDelegate urcd = new UpdateRowCountDelegate(this.executeUpdateRowCount);
                this.Invoke(urcd, null);
            }
            else
            {
                this.executeUpdateRowCount();
            }
        }
        private delegate void UpdateRowCountDelegate();

        //--------------------------------------------------------------------
        //  スレッド経由
        private void executeUpdateRowCount()
        {
            int rowCount = 0;
            // Skips the last row (the new-row line) and counts only non-blank URLs: rows "a", "",
            // then the new-row line give "1 件".
            for (int i = 0; i < ReserveListGridView.Rows.Count - 1; i++)
            {
                object value = ReserveListGridView.Rows[i].Cells[COL_URI].Value;
                if (value == null)
                {
                    continue;
                }
                string uri = value.ToString().Trim();
                if (uri.Length > 0)
                {
                    rowCount++;
                }
            }
            // A count of zero shows an empty label rather than "0 件".
            if (rowCount > 0)
            {
                RowCountLabel.Text = "" + rowCount + " 件";
            }
            else
            {
                RowCountLabel.Text = "";
            }
        }

        /// <summary>
        /// Looks up the template names again for every row except the new-row line; an empty cell
        /// becomes "" and gets the default template. It runs on the calling thread without Invoke.
        /// </summary>
        public void reset()
        {
            for (int i = 0; i < ReserveListGridView.Rows.Count - 1; i++)
            {
                string uri = Convert.ToString(ReserveListGridView.Rows[i].Cells[COL_URI].Value).Trim();
                this.setTemplateName(i, uri);
            }
        }
    }
}
