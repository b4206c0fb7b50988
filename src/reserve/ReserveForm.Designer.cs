namespace BSFdown.reserve
{
    partial class ReserveForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReserveForm));
            this.CloseButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.ReserveListGridView = new System.Windows.Forms.DataGridView();
            this.URL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.テンプレート = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StopButton = new System.Windows.Forms.Button();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.AllClearButton = new System.Windows.Forms.Button();
            this.IfDirExistsGroupBox = new System.Windows.Forms.GroupBox();
            this.IfDirExistsSkipRadioButton = new System.Windows.Forms.RadioButton();
            this.IfDirExistsOverWriteRadioButton = new System.Windows.Forms.RadioButton();
            this.IfDirExistsShowDialogRadioButton = new System.Windows.Forms.RadioButton();
            this.RowCountLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ReserveListGridView)).BeginInit();
            this.IfDirExistsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(493, 571);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 21;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(252, 570);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(75, 23);
            this.StartButton.TabIndex = 20;
            this.StartButton.Text = "開始";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // ReserveListGridView
            // 
            this.ReserveListGridView.AllowDrop = true;
            this.ReserveListGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReserveListGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.URL,
            this.テンプレート});
            this.ReserveListGridView.Location = new System.Drawing.Point(27, 24);
            this.ReserveListGridView.Name = "ReserveListGridView";
            this.ReserveListGridView.RowTemplate.Height = 21;
            this.ReserveListGridView.Size = new System.Drawing.Size(541, 497);
            this.ReserveListGridView.TabIndex = 22;
            this.ReserveListGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReserveListGridView_CellEndEdit);
            this.ReserveListGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.ReserveListGridView_RowsAdded);
            this.ReserveListGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.ReserveListGridView_RowsRemoved);
            this.ReserveListGridView.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.ReserveListGridView_UserAddedRow);
            this.ReserveListGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.ReserveListGridView_UserDeletedRow);
            this.ReserveListGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ReserveListGridView_DragDrop);
            this.ReserveListGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.ReserveListGridView_DragEnter);
            // 
            // URL
            // 
            this.URL.HeaderText = "URL";
            this.URL.Name = "URL";
            this.URL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.URL.Width = 355;
            // 
            // テンプレート
            // 
            this.テンプレート.HeaderText = "テンプレート";
            this.テンプレート.Name = "テンプレート";
            this.テンプレート.ReadOnly = true;
            this.テンプレート.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.テンプレート.Width = 125;
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(171, 570);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 23);
            this.StopButton.TabIndex = 23;
            this.StopButton.Text = "停止";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(498, 9);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(70, 12);
            this.VersionLabel.TabIndex = 76;
            this.VersionLabel.Text = "Version 1.0.0";
            // 
            // AllClearButton
            // 
            this.AllClearButton.Location = new System.Drawing.Point(382, 570);
            this.AllClearButton.Name = "AllClearButton";
            this.AllClearButton.Size = new System.Drawing.Size(75, 23);
            this.AllClearButton.TabIndex = 77;
            this.AllClearButton.Text = "全クリア";
            this.AllClearButton.UseVisualStyleBackColor = true;
            this.AllClearButton.Click += new System.EventHandler(this.AllClearButton_Click);
            // 
            // IfDirExistsGroupBox
            // 
            this.IfDirExistsGroupBox.Controls.Add(this.IfDirExistsSkipRadioButton);
            this.IfDirExistsGroupBox.Controls.Add(this.IfDirExistsOverWriteRadioButton);
            this.IfDirExistsGroupBox.Controls.Add(this.IfDirExistsShowDialogRadioButton);
            this.IfDirExistsGroupBox.Location = new System.Drawing.Point(27, 526);
            this.IfDirExistsGroupBox.Name = "IfDirExistsGroupBox";
            this.IfDirExistsGroupBox.Size = new System.Drawing.Size(316, 38);
            this.IfDirExistsGroupBox.TabIndex = 80;
            this.IfDirExistsGroupBox.TabStop = false;
            // 
            // IfDirExistsSkipRadioButton
            // 
            this.IfDirExistsSkipRadioButton.AutoSize = true;
            this.IfDirExistsSkipRadioButton.Location = new System.Drawing.Point(212, 12);
            this.IfDirExistsSkipRadioButton.Name = "IfDirExistsSkipRadioButton";
            this.IfDirExistsSkipRadioButton.Size = new System.Drawing.Size(97, 16);
            this.IfDirExistsSkipRadioButton.TabIndex = 2;
            this.IfDirExistsSkipRadioButton.TabStop = true;
            this.IfDirExistsSkipRadioButton.Text = "保存せずに戻る";
            this.IfDirExistsSkipRadioButton.UseVisualStyleBackColor = true;
            // 
            // IfDirExistsOverWriteRadioButton
            // 
            this.IfDirExistsOverWriteRadioButton.AutoSize = true;
            this.IfDirExistsOverWriteRadioButton.Location = new System.Drawing.Point(131, 12);
            this.IfDirExistsOverWriteRadioButton.Name = "IfDirExistsOverWriteRadioButton";
            this.IfDirExistsOverWriteRadioButton.Size = new System.Drawing.Size(75, 16);
            this.IfDirExistsOverWriteRadioButton.TabIndex = 1;
            this.IfDirExistsOverWriteRadioButton.TabStop = true;
            this.IfDirExistsOverWriteRadioButton.Text = "上書きする";
            this.IfDirExistsOverWriteRadioButton.UseVisualStyleBackColor = true;
            // 
            // IfDirExistsShowDialogRadioButton
            // 
            this.IfDirExistsShowDialogRadioButton.AutoSize = true;
            this.IfDirExistsShowDialogRadioButton.Location = new System.Drawing.Point(6, 12);
            this.IfDirExistsShowDialogRadioButton.Name = "IfDirExistsShowDialogRadioButton";
            this.IfDirExistsShowDialogRadioButton.Size = new System.Drawing.Size(119, 16);
            this.IfDirExistsShowDialogRadioButton.TabIndex = 0;
            this.IfDirExistsShowDialogRadioButton.TabStop = true;
            this.IfDirExistsShowDialogRadioButton.Text = "確認ダイアログを開く";
            this.IfDirExistsShowDialogRadioButton.UseVisualStyleBackColor = true;
            // 
            // RowCountLabel
            // 
            this.RowCountLabel.AutoSize = true;
            this.RowCountLabel.Location = new System.Drawing.Point(523, 526);
            this.RowCountLabel.Name = "RowCountLabel";
            this.RowCountLabel.Size = new System.Drawing.Size(45, 12);
            this.RowCountLabel.TabIndex = 81;
            this.RowCountLabel.Text = "NNN 件";
            this.RowCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ReserveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 617);
            this.ControlBox = false;
            this.Controls.Add(this.RowCountLabel);
            this.Controls.Add(this.IfDirExistsGroupBox);
            this.Controls.Add(this.AllClearButton);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.ReserveListGridView);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.StartButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReserveForm";
            this.Text = "一括ダウンロード一覧";
            this.Activated += new System.EventHandler(this.ReserveForm_Activated);
            this.VisibleChanged += new System.EventHandler(this.ReserveForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.ReserveListGridView)).EndInit();
            this.IfDirExistsGroupBox.ResumeLayout(false);
            this.IfDirExistsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.DataGridView ReserveListGridView;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Button AllClearButton;
        private System.Windows.Forms.GroupBox IfDirExistsGroupBox;
        private System.Windows.Forms.RadioButton IfDirExistsShowDialogRadioButton;
        private System.Windows.Forms.RadioButton IfDirExistsOverWriteRadioButton;
        private System.Windows.Forms.RadioButton IfDirExistsSkipRadioButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn URL;
        private System.Windows.Forms.DataGridViewTextBoxColumn テンプレート;
        private System.Windows.Forms.Label RowCountLabel;
    }
}
