/*
 * Modal dialog for editing a name and URI pair. OK is enabled only while both trimmed fields are
 * non-empty, checked at construction and on every text change. Cancel clears both fields before
 * closing, so getName and getURI return "" afterwards; both getters trim the text.
 */
using System;
using System.Windows.Forms;

namespace BSFdown.settings
{
    public partial class SettingNameAndURIDialog : Form
    {

        //--------------------------------------------------------------------
        //  初期化
        public SettingNameAndURIDialog(string name, string uri)
        {
            InitializeComponent();

            // Both arguments must be non-null, since they are trimmed directly.
            this.NameTextBox.Text = name.Trim();
            this.URITextBox.Text = uri.Trim();
            this.OKButton.Enabled = (this.NameTextBox.Text.Trim().Length > 0) && (this.URITextBox.Text.Trim().Length > 0);
        }

        //--------------------------------------------------------------------
        //  OK/CANCEL
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            this.OKButton.Enabled = (this.NameTextBox.Text.Trim().Length > 0) && (this.URITextBox.Text.Trim().Length > 0);
        }
        private void NGButton_Click(object sender, EventArgs e)
        {
            // Clearing the fields raises TextChanged, which disables OK before the dialog closes.
            this.NameTextBox.Text = "";
            this.URITextBox.Text = "";
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void OKButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //--------------------------------------------------------------------
        //  値取得
        public string getName()
        {
            return this.NameTextBox.Text.Trim();
        }
        public string getURI()
        {
            return this.URITextBox.Text.Trim();
        }
    }
}
