namespace BSFdown.settings
{
    partial class SettingForm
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
            this.TemplateGroupBox = new System.Windows.Forms.GroupBox();
            this.TemplateListBox = new System.Windows.Forms.ListBox();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.DefaultButton = new System.Windows.Forms.Button();
            this.SortButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.UserAgentTextBox = new System.Windows.Forms.TextBox();
            this.IfDirExistsGroupBox = new System.Windows.Forms.GroupBox();
            this.IfDirExistsShowDialogRadioButton = new System.Windows.Forms.RadioButton();
            this.IfDirExistsOverWriteRadioButton = new System.Windows.Forms.RadioButton();
            this.IfDirExistsSkipRadioButton = new System.Windows.Forms.RadioButton();
            this.SaveFileGroupBox = new System.Windows.Forms.GroupBox();
            this.SaveFileTitleRadioButton = new System.Windows.Forms.RadioButton();
            this.SaveFileURLRadioButton = new System.Windows.Forms.RadioButton();
            this.SaveFileNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.LogGroupBox = new System.Windows.Forms.GroupBox();
            this.ApplicationLogCheckBox = new System.Windows.Forms.CheckBox();
            this.PageLogCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ResultMaxCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.OKButton = new System.Windows.Forms.Button();
            this.NGButton = new System.Windows.Forms.Button();
            this.TemplateGroupBox.SuspendLayout();
            this.IfDirExistsGroupBox.SuspendLayout();
            this.SaveFileGroupBox.SuspendLayout();
            this.LogGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultMaxCountNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // TemplateGroupBox
            // 
            this.TemplateGroupBox.Controls.Add(this.TemplateListBox);
            this.TemplateGroupBox.Controls.Add(this.DeleteButton);
            this.TemplateGroupBox.Controls.Add(this.DefaultButton);
            this.TemplateGroupBox.Controls.Add(this.SortButton);
            this.TemplateGroupBox.Location = new System.Drawing.Point(12, 12);
            this.TemplateGroupBox.Name = "TemplateGroupBox";
            this.TemplateGroupBox.Size = new System.Drawing.Size(300, 260);
            this.TemplateGroupBox.TabIndex = 0;
            this.TemplateGroupBox.TabStop = false;
            this.TemplateGroupBox.Text = "テンプレート";
            // 
            // TemplateListBox
            // 
            this.TemplateListBox.FormattingEnabled = true;
            this.TemplateListBox.ItemHeight = 12;
            this.TemplateListBox.Location = new System.Drawing.Point(15, 20);
            this.TemplateListBox.Name = "TemplateListBox";
            this.TemplateListBox.Size = new System.Drawing.Size(270, 196);
            this.TemplateListBox.TabIndex = 1;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(15, 225);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 2;
            this.DeleteButton.Text = "削除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // DefaultButton
            // 
            this.DefaultButton.Location = new System.Drawing.Point(112, 225);
            this.DefaultButton.Name = "DefaultButton";
            this.DefaultButton.Size = new System.Drawing.Size(75, 23);
            this.DefaultButton.TabIndex = 3;
            this.DefaultButton.Text = "デフォルト";
            this.DefaultButton.UseVisualStyleBackColor = true;
            this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
            // 
            // SortButton
            // 
            this.SortButton.Location = new System.Drawing.Point(210, 225);
            this.SortButton.Name = "SortButton";
            this.SortButton.Size = new System.Drawing.Size(75, 23);
            this.SortButton.TabIndex = 4;
            this.SortButton.Text = "名前順";
            this.SortButton.UseVisualStyleBackColor = true;
            this.SortButton.Click += new System.EventHandler(this.SortButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(330, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "User-Agent";
            // 
            // UserAgentTextBox
            // 
            this.UserAgentTextBox.Location = new System.Drawing.Point(410, 17);
            this.UserAgentTextBox.Name = "UserAgentTextBox";
            this.UserAgentTextBox.Size = new System.Drawing.Size(300, 19);
            this.UserAgentTextBox.TabIndex = 6;
            // 
            // IfDirExistsGroupBox
            // 
            this.IfDirExistsGroupBox.Controls.Add(this.IfDirExistsShowDialogRadioButton);
            this.IfDirExistsGroupBox.Controls.Add(this.IfDirExistsOverWriteRadioButton);
            this.IfDirExistsGroupBox.Controls.Add(this.IfDirExistsSkipRadioButton);
            this.IfDirExistsGroupBox.Location = new System.Drawing.Point(330, 48);
            this.IfDirExistsGroupBox.Name = "IfDirExistsGroupBox";
            this.IfDirExistsGroupBox.Size = new System.Drawing.Size(380, 50);
            this.IfDirExistsGroupBox.TabIndex = 7;
            this.IfDirExistsGroupBox.TabStop = false;
            this.IfDirExistsGroupBox.Text = "一括一覧でディレクトリが存在するとき";
            // 
            // IfDirExistsShowDialogRadioButton
            // 
            this.IfDirExistsShowDialogRadioButton.AutoSize = true;
            this.IfDirExistsShowDialogRadioButton.Location = new System.Drawing.Point(15, 20);
            this.IfDirExistsShowDialogRadioButton.Name = "IfDirExistsShowDialogRadioButton";
            this.IfDirExistsShowDialogRadioButton.Size = new System.Drawing.Size(130, 16);
            this.IfDirExistsShowDialogRadioButton.TabIndex = 8;
            this.IfDirExistsShowDialogRadioButton.TabStop = true;
            this.IfDirExistsShowDialogRadioButton.Text = "確認ダイアログを開く";
            this.IfDirExistsShowDialogRadioButton.UseVisualStyleBackColor = true;
            // 
            // IfDirExistsOverWriteRadioButton
            // 
            this.IfDirExistsOverWriteRadioButton.AutoSize = true;
            this.IfDirExistsOverWriteRadioButton.Location = new System.Drawing.Point(160, 20);
            this.IfDirExistsOverWriteRadioButton.Name = "IfDirExistsOverWriteRadioButton";
            this.IfDirExistsOverWriteRadioButton.Size = new System.Drawing.Size(80, 16);
            this.IfDirExistsOverWriteRadioButton.TabIndex = 9;
            this.IfDirExistsOverWriteRadioButton.TabStop = true;
            this.IfDirExistsOverWriteRadioButton.Text = "上書きする";
            this.IfDirExistsOverWriteRadioButton.UseVisualStyleBackColor = true;
            // 
            // IfDirExistsSkipRadioButton
            // 
            this.IfDirExistsSkipRadioButton.AutoSize = true;
            this.IfDirExistsSkipRadioButton.Location = new System.Drawing.Point(255, 20);
            this.IfDirExistsSkipRadioButton.Name = "IfDirExistsSkipRadioButton";
            this.IfDirExistsSkipRadioButton.Size = new System.Drawing.Size(110, 16);
            this.IfDirExistsSkipRadioButton.TabIndex = 10;
            this.IfDirExistsSkipRadioButton.TabStop = true;
            this.IfDirExistsSkipRadioButton.Text = "保存せずに戻る";
            this.IfDirExistsSkipRadioButton.UseVisualStyleBackColor = true;
            // 
            // SaveFileGroupBox
            // 
            this.SaveFileGroupBox.Controls.Add(this.SaveFileTitleRadioButton);
            this.SaveFileGroupBox.Controls.Add(this.SaveFileURLRadioButton);
            this.SaveFileGroupBox.Controls.Add(this.SaveFileNoneRadioButton);
            this.SaveFileGroupBox.Location = new System.Drawing.Point(330, 106);
            this.SaveFileGroupBox.Name = "SaveFileGroupBox";
            this.SaveFileGroupBox.Size = new System.Drawing.Size(380, 50);
            this.SaveFileGroupBox.TabIndex = 11;
            this.SaveFileGroupBox.TabStop = false;
            this.SaveFileGroupBox.Text = "ページ・ショートカットのファイル名";
            // 
            // SaveFileTitleRadioButton
            // 
            this.SaveFileTitleRadioButton.AutoSize = true;
            this.SaveFileTitleRadioButton.Location = new System.Drawing.Point(15, 20);
            this.SaveFileTitleRadioButton.Name = "SaveFileTitleRadioButton";
            this.SaveFileTitleRadioButton.Size = new System.Drawing.Size(70, 16);
            this.SaveFileTitleRadioButton.TabIndex = 12;
            this.SaveFileTitleRadioButton.TabStop = true;
            this.SaveFileTitleRadioButton.Text = "タイトル";
            this.SaveFileTitleRadioButton.UseVisualStyleBackColor = true;
            // 
            // SaveFileURLRadioButton
            // 
            this.SaveFileURLRadioButton.AutoSize = true;
            this.SaveFileURLRadioButton.Location = new System.Drawing.Point(160, 20);
            this.SaveFileURLRadioButton.Name = "SaveFileURLRadioButton";
            this.SaveFileURLRadioButton.Size = new System.Drawing.Size(50, 16);
            this.SaveFileURLRadioButton.TabIndex = 13;
            this.SaveFileURLRadioButton.TabStop = true;
            this.SaveFileURLRadioButton.Text = "URL";
            this.SaveFileURLRadioButton.UseVisualStyleBackColor = true;
            // 
            // SaveFileNoneRadioButton
            // 
            this.SaveFileNoneRadioButton.AutoSize = true;
            this.SaveFileNoneRadioButton.Location = new System.Drawing.Point(255, 20);
            this.SaveFileNoneRadioButton.Name = "SaveFileNoneRadioButton";
            this.SaveFileNoneRadioButton.Size = new System.Drawing.Size(80, 16);
            this.SaveFileNoneRadioButton.TabIndex = 14;
            this.SaveFileNoneRadioButton.TabStop = true;
            this.SaveFileNoneRadioButton.Text = "保存しない";
            this.SaveFileNoneRadioButton.UseVisualStyleBackColor = true;
            // 
            // LogGroupBox
            // 
            this.LogGroupBox.Controls.Add(this.ApplicationLogCheckBox);
            this.LogGroupBox.Controls.Add(this.PageLogCheckBox);
            this.LogGroupBox.Location = new System.Drawing.Point(330, 164);
            this.LogGroupBox.Name = "LogGroupBox";
            this.LogGroupBox.Size = new System.Drawing.Size(380, 50);
            this.LogGroupBox.TabIndex = 15;
            this.LogGroupBox.TabStop = false;
            this.LogGroupBox.Text = "ログ";
            // 
            // ApplicationLogCheckBox
            // 
            this.ApplicationLogCheckBox.AutoSize = true;
            this.ApplicationLogCheckBox.Location = new System.Drawing.Point(15, 20);
            this.ApplicationLogCheckBox.Name = "ApplicationLogCheckBox";
            this.ApplicationLogCheckBox.Size = new System.Drawing.Size(120, 16);
            this.ApplicationLogCheckBox.TabIndex = 16;
            this.ApplicationLogCheckBox.Text = "アプリケーションログ";
            this.ApplicationLogCheckBox.UseVisualStyleBackColor = true;
            // 
            // PageLogCheckBox
            // 
            this.PageLogCheckBox.AutoSize = true;
            this.PageLogCheckBox.Location = new System.Drawing.Point(160, 20);
            this.PageLogCheckBox.Name = "PageLogCheckBox";
            this.PageLogCheckBox.Size = new System.Drawing.Size(80, 16);
            this.PageLogCheckBox.TabIndex = 17;
            this.PageLogCheckBox.Text = "ページログ";
            this.PageLogCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(330, 230);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "結果の最大件数";
            // 
            // ResultMaxCountNumericUpDown
            // 
            this.ResultMaxCountNumericUpDown.Location = new System.Drawing.Point(430, 227);
            this.ResultMaxCountNumericUpDown.Name = "ResultMaxCountNumericUpDown";
            this.ResultMaxCountNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.ResultMaxCountNumericUpDown.TabIndex = 19;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(532, 285);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 20;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // NGButton
            // 
            this.NGButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.NGButton.Location = new System.Drawing.Point(635, 285);
            this.NGButton.Name = "NGButton";
            this.NGButton.Size = new System.Drawing.Size(75, 23);
            this.NGButton.TabIndex = 21;
            this.NGButton.Text = "CANCEL";
            this.NGButton.UseVisualStyleBackColor = true;
            this.NGButton.Click += new System.EventHandler(this.NGButton_Click);
            // 
            // SettingForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.NGButton;
            this.ClientSize = new System.Drawing.Size(728, 322);
            this.ControlBox = false;
            this.Controls.Add(this.NGButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ResultMaxCountNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LogGroupBox);
            this.Controls.Add(this.SaveFileGroupBox);
            this.Controls.Add(this.IfDirExistsGroupBox);
            this.Controls.Add(this.UserAgentTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TemplateGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BSFDown - 設定";
            this.TemplateGroupBox.ResumeLayout(false);
            this.IfDirExistsGroupBox.ResumeLayout(false);
            this.SaveFileGroupBox.ResumeLayout(false);
            this.LogGroupBox.ResumeLayout(false);
            this.IfDirExistsGroupBox.PerformLayout();
            this.SaveFileGroupBox.PerformLayout();
            this.LogGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultMaxCountNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox TemplateGroupBox;
        private System.Windows.Forms.ListBox TemplateListBox;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button DefaultButton;
        private System.Windows.Forms.Button SortButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox UserAgentTextBox;
        private System.Windows.Forms.GroupBox IfDirExistsGroupBox;
        private System.Windows.Forms.RadioButton IfDirExistsShowDialogRadioButton;
        private System.Windows.Forms.RadioButton IfDirExistsOverWriteRadioButton;
        private System.Windows.Forms.RadioButton IfDirExistsSkipRadioButton;
        private System.Windows.Forms.GroupBox SaveFileGroupBox;
        private System.Windows.Forms.RadioButton SaveFileTitleRadioButton;
        private System.Windows.Forms.RadioButton SaveFileURLRadioButton;
        private System.Windows.Forms.RadioButton SaveFileNoneRadioButton;
        private System.Windows.Forms.GroupBox LogGroupBox;
        private System.Windows.Forms.CheckBox ApplicationLogCheckBox;
        private System.Windows.Forms.CheckBox PageLogCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown ResultMaxCountNumericUpDown;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button NGButton;
    }
}
