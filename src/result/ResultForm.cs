/*
 * Shows the history of download runs: each ResultList passed in is listed by name, and selecting
 * one fills a read-only grid with its page result, shortcut result and per-item results. The
 * hidden Obj column keeps each row's Result object, which the selection handler and the Download
 * and Open buttons read back. Download reruns ContentWriter on the selected file rows and redraws
 * the grid. Open starts the file of the first successful selected row, and Clear empties the
 * caller's ArrayList and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BSFdown.result
{
    public class ResultForm : Form
    {
        #region declare

        /// <summary>
        /// These indexes follow the column order given to Columns.AddRange (Kind, URI, Filename,
        /// FileSize, Code, Message, Obj); reordering the columns means changing them together.
        /// </summary>
        private const int COL_KIND      = 0;
        private const int COL_URI       = 1;
        private const int COL_FNAME     = 2;
        private const int COL_SIZE      = 3;
        private const int COL_RESULT    = 4;
        private const int COL_MESSAGE   = 5;
        private const int COL_OBJ       = 6;
        
        /// <summary>
        /// Holds the caller's ArrayList by reference, so clearing it here empties the history the
        /// caller keeps; its items are cast to ResultList.
        /// </summary>
        private System.Collections.ArrayList resultListArray;

        #endregion
        
        #region "Form Designer"


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        // メモ : 以下のプロシージャは Windows フォーム デザイナで必要です
        // Windows フォーム デザイナを使用して変更できます。  
        // コード エディタを使って変更しないでください。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGridViewCellStyle ColumnStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultForm));
            ColumnStyle.Format = "N0";
            ColumnStyle.NullValue = null;
            this.ResultGroupBox = new System.Windows.Forms.GroupBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.OpenButton = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.ResultGridView = new System.Windows.Forms.DataGridView();
            this.Kind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.URI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Obj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DirLabel = new System.Windows.Forms.Label();
            this.URLLabel = new System.Windows.Forms.Label();
            this.DirHeadLabel = new System.Windows.Forms.Label();
            this.URLHeadLabel = new System.Windows.Forms.Label();
            this.DownloadedListBox = new System.Windows.Forms.ListBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.ResultGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridView)).BeginInit();
            this.SuspendLayout();
            //
            //ResultGroupBox
            //
            this.ResultGroupBox.Controls.Add(this.StatusLabel);
            this.ResultGroupBox.Controls.Add(this.OpenButton);
            this.ResultGroupBox.Controls.Add(this.NameLabel);
            this.ResultGroupBox.Controls.Add(this.DownloadButton);
            this.ResultGroupBox.Controls.Add(this.ResultGridView);
            this.ResultGroupBox.Controls.Add(this.DirLabel);
            this.ResultGroupBox.Controls.Add(this.URLLabel);
            this.ResultGroupBox.Controls.Add(this.DirHeadLabel);
            this.ResultGroupBox.Controls.Add(this.URLHeadLabel);
            this.ResultGroupBox.Location = new System.Drawing.Point(279, 21);
            this.ResultGroupBox.Name = "ResultGroupBox";
            this.ResultGroupBox.Size = new System.Drawing.Size(874, 389);
            this.ResultGroupBox.TabIndex = 0;
            this.ResultGroupBox.TabStop = false;
            this.ResultGroupBox.Text = "groupBox1";
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.BackColor = System.Drawing.Color.White;
            this.StatusLabel.BorderStyle = BorderStyle.FixedSingle;
            this.StatusLabel.Location = new System.Drawing.Point(18, 351);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Padding = new System.Windows.Forms.Padding(3);
            this.StatusLabel.Size = new System.Drawing.Size(57, 20);
            this.StatusLabel.TabIndex = 51;
            this.StatusLabel.Text = "STATUS";
            this.OpenButton.Location = new System.Drawing.Point(783, 351);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(75, 23);
            this.OpenButton.TabIndex = 50;
            this.OpenButton.Text = "表示";
            this.OpenButton.UseVisualStyleBackColor = true;
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            //
            //NameLabel
            //
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(181, 359);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(29, 12);
            this.NameLabel.TabIndex = 19;
            this.NameLabel.Text = "名前";
            this.NameLabel.Visible = false;
            //
            //DownloadButton
            //
            this.DownloadButton.Location = new System.Drawing.Point(690, 351);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.Size = new System.Drawing.Size(75, 23);
            this.DownloadButton.TabIndex = 49;
            this.DownloadButton.Text = "ダウンロード";
            this.DownloadButton.UseVisualStyleBackColor = true;
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            //
            //ResultGridView
            //
            this.ResultGridView.AllowUserToAddRows = false;
            this.ResultGridView.AllowUserToDeleteRows = false;
            this.ResultGridView.AllowUserToResizeColumns = false;
            this.ResultGridView.AllowUserToResizeRows = false;
            this.ResultGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ResultGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Kind,
            this.URI,
            this.Filename,
            this.FileSize,
            this.Code,
            this.Message,
            this.Obj});
            this.ResultGridView.Location = new System.Drawing.Point(18, 81);
            this.ResultGridView.Name = "ResultGridView";
            this.ResultGridView.ReadOnly = true;
            this.ResultGridView.RowHeadersWidth = 20;
            this.ResultGridView.RowTemplate.Height = 21;
            this.ResultGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ResultGridView.Size = new System.Drawing.Size(840, 264);
            this.ResultGridView.TabIndex = 22;
            this.ResultGridView.SelectionChanged += new EventHandler(ResultGridView_SelectionChanged);
            //
            //Kind
            //
            this.Kind.FillWeight = 80.0F;
            this.Kind.HeaderText = "種別";
            this.Kind.MaxInputLength = 20;
            this.Kind.Name = "Kind";
            this.Kind.ReadOnly = true;
            this.Kind.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Kind.Width = 80;
            //
            //URI
            //
            this.URI.FillWeight = 300.0F;
            this.URI.HeaderText = "URL";
            this.URI.Name = "URI";
            this.URI.ReadOnly = true;
            this.URI.Width = 300;
            //
            //Filename
            //
            this.Filename.HeaderText = "ファイル名";
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            //
            //FileSize
            //
            this.FileSize.DefaultCellStyle = ColumnStyle;
            this.FileSize.FillWeight = 60.0F;
            this.FileSize.HeaderText = "サイズ";
            this.FileSize.MaxInputLength = 6;
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            this.FileSize.Width = 60;
            //
            //Code
            //
            this.Code.FillWeight = 60.0F;
            this.Code.HeaderText = "結果";
            this.Code.MaxInputLength = 8;
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            this.Code.Width = 60;
            //
            //Message
            //
            this.Message.FillWeight = 200.0F;
            this.Message.HeaderText = "メッセージ";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Width = 200;
            //
            //Obj
            //
            this.Obj.HeaderText = "Obj";
            this.Obj.Name = "Obj";
            this.Obj.ReadOnly = true;
            this.Obj.Visible = false;
            //
            //DirLabel
            //
            this.DirLabel.AutoSize = true;
            this.DirLabel.BackColor = System.Drawing.Color.White;
            this.DirLabel.BorderStyle = BorderStyle.FixedSingle;
            this.DirLabel.Location = new System.Drawing.Point(102, 46);
            this.DirLabel.Name = "DirLabel";
            this.DirLabel.Padding = new System.Windows.Forms.Padding(3);
            this.DirLabel.Size = new System.Drawing.Size(86, 20);
            this.DirLabel.TabIndex = 21;
            this.DirLabel.Text = "保存ディレクトリ";
            //
            //URLLabel
            //
            this.URLLabel.AutoSize = true;
            this.URLLabel.BackColor = System.Drawing.Color.White;
            this.URLLabel.BorderStyle = BorderStyle.FixedSingle;
            this.URLLabel.Location = new System.Drawing.Point(102, 17);
            this.URLLabel.Name = "URLLabel";
            this.URLLabel.Padding = new System.Windows.Forms.Padding(3);
            this.URLLabel.Size = new System.Drawing.Size(86, 20);
            this.URLLabel.TabIndex = 20;
            this.URLLabel.Text = "保存ディレクトリ";
            //
            //DirHeadLabel
            //
            this.DirHeadLabel.AutoSize = true;
            this.DirHeadLabel.Location = new System.Drawing.Point(16, 54);
            this.DirHeadLabel.Name = "DirHeadLabel";
            this.DirHeadLabel.Size = new System.Drawing.Size(78, 12);
            this.DirHeadLabel.TabIndex = 17;
            this.DirHeadLabel.Text = "保存ディレクトリ";
            //
            //URLHeadLabel
            //
            this.URLHeadLabel.AutoSize = true;
            this.URLHeadLabel.Location = new System.Drawing.Point(67, 25);
            this.URLHeadLabel.Name = "URLHeadLabel";
            this.URLHeadLabel.Size = new System.Drawing.Size(27, 12);
            this.URLHeadLabel.TabIndex = 15;
            this.URLHeadLabel.Text = "URL";
            //
            //DownloadedListBox
            //
            this.DownloadedListBox.FormattingEnabled = true;
            this.DownloadedListBox.ItemHeight = 12;
            this.DownloadedListBox.Location = new System.Drawing.Point(24, 21);
            this.DownloadedListBox.Name = "DownloadedListBox";
            this.DownloadedListBox.Size = new System.Drawing.Size(235, 412);
            this.DownloadedListBox.TabIndex = 1;
            this.DownloadedListBox.SelectedIndexChanged += new System.EventHandler(this.DownloadedListBox_SelectedIndexChanged);
            //
            //CloseButton
            //
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(1078, 416);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 48;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            //
            //ClearButton
            //
            this.ClearButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ClearButton.Location = new System.Drawing.Point(969, 416);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(75, 23);
            this.ClearButton.TabIndex = 49;
            this.ClearButton.Text = "クリア";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            //
            //ResultForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 12.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(1180, 463);
            this.ControlBox = false;
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.DownloadedListBox);
            this.Controls.Add(this.ResultGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ResultForm";
            this.Text = "結果一覧";
            this.ResultGroupBox.ResumeLayout(false);
            this.ResultGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridView)).EndInit();
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox ResultGroupBox;
        private System.Windows.Forms.ListBox DownloadedListBox;
        private System.Windows.Forms.Label DirHeadLabel;
        private System.Windows.Forms.Label URLHeadLabel;
        private System.Windows.Forms.Label URLLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label DirLabel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.DataGridView ResultGridView;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.Button OpenButton;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kind;
        private System.Windows.Forms.DataGridViewTextBoxColumn URI;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Message;
        private System.Windows.Forms.DataGridViewTextBoxColumn Obj;
        private System.Windows.Forms.Button ClearButton;
        #endregion

        public ResultForm(System.Collections.ArrayList resultListArray)
        {
            //この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            // バージョン表示
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The window title adds the file description and version read from the running
            // assembly's version resource.
            this.Text = "結果一覧 " + fvi.FileDescription + " " + fvi.FileVersion;

            this.resultListArray = resultListArray;

            // Both buttons stay disabled until ResultGridView_SelectionChanged finds a suitable
            // selected row. Setting SelectedIndex below raises SelectedIndexChanged to draw the
            // newest entry; with an empty history the index is -1, which put ignores.
            this.DownloadButton.Enabled = false;
            this.OpenButton.Enabled = false;

            // 表示用件名リストのセットアップ
            setupListbox();

            // リストの最新結果を出力
            this.DownloadedListBox.SelectedIndex = resultListArray.Count - 1;
        }

        private void setupListbox()
        {
            // Names are added in array order, so a list box index is also the index into
            // resultListArray used by put.
            this.DownloadedListBox.Items.Clear();
            foreach (ResultList list in resultListArray)
            {
                this.DownloadedListBox.Items.Add(list.getName());
            }
        }

        private void CloseButton_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void DownloadedListBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            put();
        }
        private void put()
        {
            if (this.DownloadedListBox.SelectedIndex >= 0)
            {
                ResultList list = (ResultList)resultListArray[this.DownloadedListBox.SelectedIndex];
                put(list);
            }
        }
        private void put(ResultList list)
        {
            this.ResultGroupBox.Text = list.getName();
            this.NameLabel.Text = list.getName();
            this.URLLabel.Text = list.getURI();
            this.DirLabel.Text = list.getDir();
            this.StatusLabel.Text = ResultList.getStatusName(list.getStatus());
            this.ResultGridView.Rows.Clear();
            // One extra row is reserved for each HTML or shortcut result present; e.g. 3 items
            // with an HTML result and no shortcut result give 4 rows, HTML in row 0 and the items
            // in rows 1 to 3.
            this.ResultGridView.RowCount = list.Count + (list.getHTMLResult() == null ? 0 : 1) + (list.getSHORTCUTResult() == null ? 0 : 1);

            int row = 0;
            //    HTML結果
            if (list.getHTMLResult() != null)
            {
                put(row, list.getHTMLResult());
                row++;
            }
            //    ショートカット結果
            if (list.getSHORTCUTResult() != null)
            {
                put(row, list.getSHORTCUTResult());
                row++;
            }
            //    各結果
            foreach (Result res in list)
            {
                put(row++, res);
            }
        }
        private void put(int row, Result res)
        {
            this.ResultGridView.Rows[row].Cells[COL_KIND   ].Value = res.getKindName();
            this.ResultGridView.Rows[row].Cells[COL_URI    ].Value = res.getURI();
            // Only the file name part of the saved path is shown.
            this.ResultGridView.Rows[row].Cells[COL_FNAME  ].Value = System.IO.Path.GetFileName(res.getFilepath());
            long size = res.getSize();
            // Sizes of zero or less are shown as an empty cell.
            this.ResultGridView.Rows[row].Cells[COL_SIZE   ].Value = size > 0 ? size.ToString() : "";
            this.ResultGridView.Rows[row].Cells[COL_RESULT ].Value = res.getResultStr();
            this.ResultGridView.Rows[row].Cells[COL_MESSAGE].Value = res.getMessage();
            // The Result itself goes into the hidden Obj column so handlers can get from a
            // selected row back to its result.
            this.ResultGridView.Rows[row].Cells[COL_OBJ    ].Value = res;
        }
        private void ResultGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Download is enabled when any selected row is a FILE result, and Open when any has
            // result code 0; the loop stops as soon as both are found.
            bool hasFile = false;
            bool hasSuccess = false;
            foreach (DataGridViewRow row in this.ResultGridView.SelectedRows)
            {
                Result res = (Result)row.Cells[COL_OBJ].Value;
                if (res != null)
                {
                    if (res.getKind() == Result.KIND.FILE)
                    {
                        hasFile = true;
                    }
                    if (res.getResultCode() == 0)
                    {
                        hasSuccess = true;
                    }
                    if (hasFile && hasSuccess)
                    {
                        break;
                    }
                }
            }
            this.DownloadButton.Enabled = hasFile;
            this.OpenButton.Enabled = hasSuccess;
        }
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (DataGridViewRow row in ResultGridView.SelectedRows)
            {
                Result res = (Result)row.Cells[COL_OBJ].Value;
                if (res != null && res.getKind() == Result.KIND.FILE)
                {
                    list.Add(res);
                }
            }
            if (list.Count > 0)
            {
                // Controls are disabled while ContentWriter.write runs and re-enabled afterwards;
                // put then redraws the grid with the updated results for the same list entry.
                this.setEnabled(false);
                new BSFdown.downloader.ContentWriter(false).write(list);
                this.setEnabled(true);
                put();
            }
        }

        private void setEnabled(bool enable)
        {
            // OpenButton and ClearButton are not in this list, so they keep their current state.
            this.ResultGroupBox.Enabled = enable;
            this.DownloadedListBox.Enabled = enable;
            this.DirHeadLabel.Enabled = enable;
            this.URLHeadLabel.Enabled = enable;
            this.URLLabel.Enabled = enable;
            this.NameLabel.Enabled = enable;
            this.DirLabel.Enabled = enable;
            this.CloseButton.Enabled = enable;
            this.ResultGridView.Enabled = enable;
            this.DownloadButton.Enabled = enable;
            this.StatusLabel.Enabled = enable;
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = ResultGridView.SelectedRows;
            if (rows != null && rows.Count > 0)
            {
                // 選択行のうち、最初に成功した行のファイルを開く（ボタンの有効判定と同じ）
                foreach (DataGridViewRow row in rows)
                {
                    Result res = (Result)row.Cells[COL_OBJ].Value;
                    if (res != null && res.getResultCode() == 0)
                    {
                        // Process.Start with a file path opens it with the program associated with
                        // its file type.
                        Process.Start(res.getFilepath());
                        break;
                    }
                }
            }
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            // After Yes, the shared array is emptied, which also clears the history the caller
            // holds, and the form closes; No leaves the history unchanged.
            if (MessageBox.Show("結果履歴を全て削除して閉じますか？", "結果履歴の削除", MessageBoxButtons.YesNo)
                == System.Windows.Forms.DialogResult.Yes)
            {
                resultListArray.Clear();
                Close();
            }
        }
    }
}
