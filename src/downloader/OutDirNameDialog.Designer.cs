namespace BSFdown.downloader
{
    partial class OutDirNameDialog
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
            this.NGButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.DirTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // NGButton
            // 
            this.NGButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.NGButton.Location = new System.Drawing.Point(600, 75);
            this.NGButton.Name = "NGButton";
            this.NGButton.Size = new System.Drawing.Size(75, 23);
            this.NGButton.TabIndex = 3;
            this.NGButton.Text = "CANCEL";
            this.NGButton.UseVisualStyleBackColor = true;
            this.NGButton.Click += new System.EventHandler(this.NGButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(497, 75);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DirTextBox
            // 
            this.DirTextBox.Location = new System.Drawing.Point(18, 40);
            this.DirTextBox.Name = "DirTextBox";
            this.DirTextBox.Size = new System.Drawing.Size(657, 19);
            this.DirTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "保存ディレクトリが既にあります。保存先を指定してください。";
            // 
            // OutDirNameDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.NGButton;
            this.ClientSize = new System.Drawing.Size(698, 114);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DirTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.NGButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutDirNameDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BSFDown - 保存ディレクトリ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button NGButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox DirTextBox;
        private System.Windows.Forms.Label label1;
    }
}
