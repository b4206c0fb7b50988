namespace BSFdown
{
  partial class MainForm
  {
    /// <summary>必要なデザイナ変数です。</summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.URLLabel = new System.Windows.Forms.Label();
      this.URLTextBox = new System.Windows.Forms.TextBox();
      this.TagGridView = new System.Windows.Forms.DataGridView();
      this.TagName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.label1 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.SaveDirectoryTextBox = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.StartButton = new System.Windows.Forms.Button();
      this.label8 = new System.Windows.Forms.Label();
      this.SaveStrStartGridView = new System.Windows.Forms.DataGridView();
      this.GetStrStartColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CloseButton = new System.Windows.Forms.Button();
      this.SaveStrEndGridView = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IgnoreStrEndGridView = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IgnoreStrStartGridView = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.SettingButton = new System.Windows.Forms.Button();
      this.SettingComboBox = new System.Windows.Forms.ComboBox();
      this.StatusTextBox = new System.Windows.Forms.TextBox();
      this.DirButton = new System.Windows.Forms.Button();
      this.SaveSettingButton = new System.Windows.Forms.Button();
      this.PasteButton = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.EncodingComboBox = new System.Windows.Forms.ComboBox();
      this.VersionLabel = new System.Windows.Forms.Label();
      this.TitleTagTextBox = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.MinSizeTextBox = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.MaxSizeTextBox = new System.Windows.Forms.TextBox();
      this.ResultButton = new System.Windows.Forms.Button();
      this.ReserveButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.TagGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SaveStrStartGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SaveStrEndGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.IgnoreStrEndGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.IgnoreStrStartGridView)).BeginInit();
      this.SuspendLayout();
      //
      // URLLabel
      //
      this.URLLabel.AutoSize = true;
      this.URLLabel.Location = new System.Drawing.Point(30, 29);
      this.URLLabel.Name = "URLLabel";
      this.URLLabel.Size = new System.Drawing.Size(27, 12);
      this.URLLabel.TabIndex = 0;
      this.URLLabel.Text = "URL";
      //
      // URLTextBox
      //
      this.URLTextBox.AllowDrop = true;
      this.URLTextBox.Location = new System.Drawing.Point(63, 26);
      this.URLTextBox.Name = "URLTextBox";
      this.URLTextBox.Size = new System.Drawing.Size(666, 19);
      this.URLTextBox.TabIndex = 1;
      this.URLTextBox.TextChanged += new System.EventHandler(this.URLTextBox_TextChanged);
      this.URLTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.URLTextBox_DragDrop);
      this.URLTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.URLTextBox_DragEnter);
      //
      // TagGridView
      //
      this.TagGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.TagGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
          this.TagName,
          this.AttributeName});
      this.TagGridView.Location = new System.Drawing.Point(123, 51);
      this.TagGridView.Name = "TagGridView";
      this.TagGridView.RowTemplate.Height = 21;
      this.TagGridView.Size = new System.Drawing.Size(248, 91);
      this.TagGridView.TabIndex = 2;
      //
      // TagName
      //
      this.TagName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.TagName.HeaderText = "タグ";
      this.TagName.Name = "TagName";
      //
      // AttributeName
      //
      this.AttributeName.HeaderText = "属性";
      this.AttributeName.Name = "AttributeName";
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(30, 148);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(51, 12);
      this.label1.TabIndex = 3;
      this.label1.Text = "取得URL";
      //
      // label6
      //
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(30, 263);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(51, 12);
      this.label6.TabIndex = 8;
      this.label6.Text = "除外URL";
      //
      // SaveDirectoryTextBox
      //
      this.SaveDirectoryTextBox.AllowDrop = true;
      this.SaveDirectoryTextBox.Location = new System.Drawing.Point(123, 381);
      this.SaveDirectoryTextBox.Name = "SaveDirectoryTextBox";
      this.SaveDirectoryTextBox.Size = new System.Drawing.Size(588, 19);
      this.SaveDirectoryTextBox.TabIndex = 14;
      this.SaveDirectoryTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.SaveDirectoryTextBox_DragDrop);
      this.SaveDirectoryTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.SaveDirectoryTextBox_DragEnter);
      //
      // label7
      //
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(30, 384);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(78, 12);
      this.label7.TabIndex = 13;
      this.label7.Text = "保存ディレクトリ";
      //
      // StartButton
      //
      this.StartButton.Location = new System.Drawing.Point(566, 450);
      this.StartButton.Name = "StartButton";
      this.StartButton.Size = new System.Drawing.Size(75, 23);
      this.StartButton.TabIndex = 15;
      this.StartButton.Text = "開始";
      this.StartButton.UseVisualStyleBackColor = true;
      this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
      //
      // label8
      //
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(30, 51);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(76, 12);
      this.label8.TabIndex = 16;
      this.label8.Text = "取得タグ・属性";
      //
      // SaveStrStartGridView
      //
      this.SaveStrStartGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.SaveStrStartGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
          this.GetStrStartColumn});
      this.SaveStrStartGridView.Location = new System.Drawing.Point(123, 148);
      this.SaveStrStartGridView.Name = "SaveStrStartGridView";
      this.SaveStrStartGridView.RowTemplate.Height = 21;
      this.SaveStrStartGridView.Size = new System.Drawing.Size(300, 109);
      this.SaveStrStartGridView.TabIndex = 17;
      //
      // GetStrStartColumn
      //
      this.GetStrStartColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.GetStrStartColumn.HeaderText = "開始文字列";
      this.GetStrStartColumn.Name = "GetStrStartColumn";
      //
      // CloseButton
      //
      this.CloseButton.Location = new System.Drawing.Point(654, 451);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size(75, 23);
      this.CloseButton.TabIndex = 19;
      this.CloseButton.Text = "終了";
      this.CloseButton.UseVisualStyleBackColor = true;
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      //
      // SaveStrEndGridView
      //
      this.SaveStrEndGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.SaveStrEndGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
          this.dataGridViewTextBoxColumn1});
      this.SaveStrEndGridView.Location = new System.Drawing.Point(429, 148);
      this.SaveStrEndGridView.Name = "SaveStrEndGridView";
      this.SaveStrEndGridView.RowTemplate.Height = 21;
      this.SaveStrEndGridView.Size = new System.Drawing.Size(300, 109);
      this.SaveStrEndGridView.TabIndex = 20;
      //
      // dataGridViewTextBoxColumn1
      //
      this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn1.HeaderText = "終了文字列";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      //
      // IgnoreStrEndGridView
      //
      this.IgnoreStrEndGridView.AllowDrop = true;
      this.IgnoreStrEndGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.IgnoreStrEndGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
          this.dataGridViewTextBoxColumn2});
      this.IgnoreStrEndGridView.Location = new System.Drawing.Point(429, 263);
      this.IgnoreStrEndGridView.Name = "IgnoreStrEndGridView";
      this.IgnoreStrEndGridView.RowTemplate.Height = 21;
      this.IgnoreStrEndGridView.Size = new System.Drawing.Size(300, 109);
      this.IgnoreStrEndGridView.TabIndex = 22;
      this.IgnoreStrEndGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.IgnoreStrEndGridView_DragDrop);
      this.IgnoreStrEndGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.IgnoreStrEndGridView_DragEnter);
      //
      // dataGridViewTextBoxColumn2
      //
      this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn2.HeaderText = "終了文字列";
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      //
      // IgnoreStrStartGridView
      //
      this.IgnoreStrStartGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.IgnoreStrStartGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
          this.dataGridViewTextBoxColumn3});
      this.IgnoreStrStartGridView.Location = new System.Drawing.Point(123, 263);
      this.IgnoreStrStartGridView.Name = "IgnoreStrStartGridView";
      this.IgnoreStrStartGridView.RowTemplate.Height = 21;
      this.IgnoreStrStartGridView.Size = new System.Drawing.Size(300, 109);
      this.IgnoreStrStartGridView.TabIndex = 21;
      //
      // dataGridViewTextBoxColumn3
      //
      this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn3.HeaderText = "開始文字列";
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      //
      // SettingButton
      //
      this.SettingButton.Location = new System.Drawing.Point(31, 451);
      this.SettingButton.Name = "SettingButton";
      this.SettingButton.Size = new System.Drawing.Size(75, 23);
      this.SettingButton.TabIndex = 23;
      this.SettingButton.Text = "設定";
      this.SettingButton.UseVisualStyleBackColor = true;
      this.SettingButton.Click += new System.EventHandler(this.SettingButton_Click);
      //
      // SettingComboBox
      //
      this.SettingComboBox.FormattingEnabled = true;
      this.SettingComboBox.Location = new System.Drawing.Point(193, 453);
      this.SettingComboBox.Name = "SettingComboBox";
      this.SettingComboBox.Size = new System.Drawing.Size(178, 20);
      this.SettingComboBox.TabIndex = 24;
      this.SettingComboBox.SelectedIndexChanged += new System.EventHandler(this.SettingComboBox_SelectedIndexChanged);
      //
      // StatusTextBox
      //
      this.StatusTextBox.Enabled = false;
      this.StatusTextBox.Location = new System.Drawing.Point(32, 412);
      this.StatusTextBox.Name = "StatusTextBox";
      this.StatusTextBox.Size = new System.Drawing.Size(697, 19);
      this.StatusTextBox.TabIndex = 26;
      //
      // DirButton
      //
      this.DirButton.Location = new System.Drawing.Point(710, 381);
      this.DirButton.Name = "DirButton";
      this.DirButton.Size = new System.Drawing.Size(19, 19);
      this.DirButton.TabIndex = 27;
      this.DirButton.Text = "...";
      this.DirButton.UseVisualStyleBackColor = true;
      this.DirButton.Click += new System.EventHandler(this.DirButton_Click);
      //
      // SaveSettingButton
      //
      this.SaveSettingButton.Location = new System.Drawing.Point(112, 451);
      this.SaveSettingButton.Name = "SaveSettingButton";
      this.SaveSettingButton.Size = new System.Drawing.Size(75, 23);
      this.SaveSettingButton.TabIndex = 28;
      this.SaveSettingButton.Text = "設定保存";
      this.SaveSettingButton.UseVisualStyleBackColor = true;
      this.SaveSettingButton.Click += new System.EventHandler(this.SaveSettingButton_Click);
      //
      // PasteButton
      //
      this.PasteButton.Location = new System.Drawing.Point(654, 107);
      this.PasteButton.Name = "PasteButton";
      this.PasteButton.Size = new System.Drawing.Size(75, 23);
      this.PasteButton.TabIndex = 29;
      this.PasteButton.Text = "貼り付け";
      this.PasteButton.UseVisualStyleBackColor = true;
      this.PasteButton.Visible = false;
      this.PasteButton.Click += new System.EventHandler(this.PasteButton_Click);
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(430, 58);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(76, 12);
      this.label2.TabIndex = 30;
      this.label2.Text = "エンコーディング";
      //
      // EncodingComboBox
      //
      this.EncodingComboBox.FormattingEnabled = true;
      this.EncodingComboBox.Location = new System.Drawing.Point(512, 55);
      this.EncodingComboBox.Name = "EncodingComboBox";
      this.EncodingComboBox.Size = new System.Drawing.Size(158, 20);
      this.EncodingComboBox.TabIndex = 31;
      //
      // VersionLabel
      //
      this.VersionLabel.AutoSize = true;
      this.VersionLabel.Location = new System.Drawing.Point(659, 9);
      this.VersionLabel.Name = "VersionLabel";
      this.VersionLabel.Size = new System.Drawing.Size(70, 12);
      this.VersionLabel.TabIndex = 32;
      this.VersionLabel.Text = "Version 1.0.0";
      this.VersionLabel.Click += new System.EventHandler(this.VersionLabel_Click);
      //
      // TitleTagTextBox
      //
      this.TitleTagTextBox.AllowDrop = true;
      this.TitleTagTextBox.Location = new System.Drawing.Point(512, 81);
      this.TitleTagTextBox.Name = "TitleTagTextBox";
      this.TitleTagTextBox.Size = new System.Drawing.Size(158, 19);
      this.TitleTagTextBox.TabIndex = 77;
      //
      // label3
      //
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(430, 84);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(67, 12);
      this.label3.TabIndex = 76;
      this.label3.Text = "タイトルのタグ";
      //
      // MinSizeTextBox
      //
      this.MinSizeTextBox.AllowDrop = true;
      this.MinSizeTextBox.Location = new System.Drawing.Point(512, 111);
      this.MinSizeTextBox.Name = "MinSizeTextBox";
      this.MinSizeTextBox.Size = new System.Drawing.Size(50, 19);
      this.MinSizeTextBox.TabIndex = 79;
      this.MinSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      //
      // label4
      //
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(430, 114);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(57, 12);
      this.label4.TabIndex = 78;
      this.label4.Text = "サイズ(KB)";
      //
      // label5
      //
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(568, 114);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(17, 12);
      this.label5.TabIndex = 80;
      this.label5.Text = "～";
      //
      // MaxSizeTextBox
      //
      this.MaxSizeTextBox.AllowDrop = true;
      this.MaxSizeTextBox.Location = new System.Drawing.Point(591, 111);
      this.MaxSizeTextBox.Name = "MaxSizeTextBox";
      this.MaxSizeTextBox.Size = new System.Drawing.Size(50, 19);
      this.MaxSizeTextBox.TabIndex = 81;
      this.MaxSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      //
      // ResultButton
      //
      this.ResultButton.Location = new System.Drawing.Point(377, 451);
      this.ResultButton.Name = "ResultButton";
      this.ResultButton.Size = new System.Drawing.Size(75, 23);
      this.ResultButton.TabIndex = 82;
      this.ResultButton.Text = "結果";
      this.ResultButton.UseVisualStyleBackColor = true;
      this.ResultButton.Click += new System.EventHandler(this.ResultButton_Click);
      //
      // ReserveButton
      //
      this.ReserveButton.Location = new System.Drawing.Point(475, 451);
      this.ReserveButton.Name = "ReserveButton";
      this.ReserveButton.Size = new System.Drawing.Size(75, 23);
      this.ReserveButton.TabIndex = 83;
      this.ReserveButton.Text = "一括一覧";
      this.ReserveButton.UseVisualStyleBackColor = true;
      this.ReserveButton.Click += new System.EventHandler(this.ReserveButton_Click);
      //
      // MainForm
      //
      this.AcceptButton = this.StartButton;
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(762, 490);
      this.Controls.Add(this.ReserveButton);
      this.Controls.Add(this.ResultButton);
      this.Controls.Add(this.MaxSizeTextBox);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.MinSizeTextBox);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.TitleTagTextBox);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.VersionLabel);
      this.Controls.Add(this.EncodingComboBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.PasteButton);
      this.Controls.Add(this.SaveSettingButton);
      this.Controls.Add(this.DirButton);
      this.Controls.Add(this.StatusTextBox);
      this.Controls.Add(this.SettingComboBox);
      this.Controls.Add(this.SettingButton);
      this.Controls.Add(this.IgnoreStrEndGridView);
      this.Controls.Add(this.IgnoreStrStartGridView);
      this.Controls.Add(this.SaveStrEndGridView);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.SaveStrStartGridView);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.StartButton);
      this.Controls.Add(this.SaveDirectoryTextBox);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.TagGridView);
      this.Controls.Add(this.URLTextBox);
      this.Controls.Add(this.URLLabel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "MainForm";
      this.Text = "BSFDownloader";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
      ((System.ComponentModel.ISupportInitialize)(this.TagGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SaveStrStartGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SaveStrEndGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.IgnoreStrEndGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.IgnoreStrStartGridView)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label URLLabel;
    private System.Windows.Forms.TextBox URLTextBox;
    private System.Windows.Forms.DataGridView TagGridView;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox SaveDirectoryTextBox;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
    private System.Windows.Forms.Button StartButton;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.DataGridView SaveStrStartGridView;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.DataGridView SaveStrEndGridView;
    private System.Windows.Forms.DataGridView IgnoreStrEndGridView;
    private System.Windows.Forms.DataGridView IgnoreStrStartGridView;
    private System.Windows.Forms.Button SettingButton;
    private System.Windows.Forms.ComboBox SettingComboBox;
    private System.Windows.Forms.TextBox StatusTextBox;
    private System.Windows.Forms.DataGridViewTextBoxColumn GetStrStartColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private System.Windows.Forms.DataGridViewTextBoxColumn TagName;
    private System.Windows.Forms.DataGridViewTextBoxColumn AttributeName;
    private System.Windows.Forms.Button DirButton;
    private System.Windows.Forms.Button SaveSettingButton;
    private System.Windows.Forms.Button PasteButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox EncodingComboBox;
    private System.Windows.Forms.Label VersionLabel;
    private System.Windows.Forms.TextBox TitleTagTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox MinSizeTextBox;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox MaxSizeTextBox;
    private System.Windows.Forms.Button ResultButton;
    private System.Windows.Forms.Button ReserveButton;
  }
}
