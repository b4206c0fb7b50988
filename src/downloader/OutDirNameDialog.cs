/*
 * Dialog for editing a proposed output directory name. It closes with OK or Cancel, and get
 * returns the edited name.
 */
using System;
using System.Windows.Forms;

namespace BSFdown.downloader
{
    /// <summary>
    /// 保存先ディレクトリが既にあるときに、保存先を入力し直すダイアログ
    /// </summary>
    public partial class OutDirNameDialog : Form
    {

        //--------------------------------------------------------------------
        //  初期化
        public OutDirNameDialog(string outDirName)
        {
            InitializeComponent();

            this.DirTextBox.Text = outDirName;
        }

        //--------------------------------------------------------------------
        //  OK/CANCEL
        private void NGButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void OKButton_Click(object sender, EventArgs e)
        {
            // OKButton has no DialogResult in the designer, so the result is assigned here before
            // closing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //--------------------------------------------------------------------
        //  値取得
        public string get()
        {
            // Leading and trailing spaces are trimmed. An empty box gives an empty string.
            return this.DirTextBox.Text.Trim();
        }
    }
}
