namespace BSFdown
{
  partial class About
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
      this.DescriptionLabel = new System.Windows.Forms.Label();
      this.VersionLabel = new System.Windows.Forms.Label();
      this.BuildDateLabel = new System.Windows.Forms.Label();
      this.OKButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // DescriptionLabel
      //
      this.DescriptionLabel.AutoSize = true;
      this.DescriptionLabel.Location = new System.Drawing.Point(24, 20);
      this.DescriptionLabel.Name = "DescriptionLabel";
      this.DescriptionLabel.Size = new System.Drawing.Size(85, 12);
      this.DescriptionLabel.TabIndex = 0;
      this.DescriptionLabel.Text = "BSFDownloader";
      //
      // VersionLabel
      //
      this.VersionLabel.AutoSize = true;
      this.VersionLabel.Location = new System.Drawing.Point(24, 44);
      this.VersionLabel.Name = "VersionLabel";
      this.VersionLabel.Size = new System.Drawing.Size(85, 12);
      this.VersionLabel.TabIndex = 1;
      this.VersionLabel.Text = "Version 1.0.0.0";
      //
      // BuildDateLabel
      //
      this.BuildDateLabel.AutoSize = true;
      this.BuildDateLabel.Location = new System.Drawing.Point(24, 68);
      this.BuildDateLabel.Name = "BuildDateLabel";
      this.BuildDateLabel.Size = new System.Drawing.Size(85, 12);
      this.BuildDateLabel.TabIndex = 2;
      this.BuildDateLabel.Text = "Build 2000/01/01";
      //
      // OKButton
      //
      this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OKButton.Location = new System.Drawing.Point(177, 96);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new System.Drawing.Size(75, 23);
      this.OKButton.TabIndex = 3;
      this.OKButton.Text = "OK";
      this.OKButton.UseVisualStyleBackColor = true;
      this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
      //
      // About
      //
      this.AcceptButton = this.OKButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.OKButton;
      this.ClientSize = new System.Drawing.Size(276, 134);
      this.Controls.Add(this.OKButton);
      this.Controls.Add(this.BuildDateLabel);
      this.Controls.Add(this.VersionLabel);
      this.Controls.Add(this.DescriptionLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "About";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "バージョン情報";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label DescriptionLabel;
    private System.Windows.Forms.Label VersionLabel;
    private System.Windows.Forms.Label BuildDateLabel;
    private System.Windows.Forms.Button OKButton;
  }
}
