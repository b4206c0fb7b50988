/*
 * Edits the list of site templates and the general options in a dialog, working on a private list
 * that holds the same template objects as Settings. Delete, default and sort change only that list
 * and the local default reference, and each of them redraws the list box through
 * setTemplateListBox. OK then removes from Settings every template no longer in the list, reorders
 * the rest to match, writes the default index and the other options, saves, and resets the batch
 * window. Cancel writes nothing to Settings.
 */
using BSFdown.reserve;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BSFdown.settings
{
    /// <summary>
    /// 設定画面：テンプレート一覧と全般の設定を編集する。
    /// 変更はOKで Settings に反映して保存し、CANCELでは何も変えない。
    /// </summary>
    public partial class SettingForm : Form
    {
        /// <summary>
        /// 表示中のテンプレート（Settings と同じインスタンス、OKで並びと削除を反映する）
        /// </summary>
        private List<SiteTemplate> templates;
        /// <summary>
        /// The template shown as default, compared by reference; it becomes null once that template
        /// is deleted here.
        /// </summary>
        private SiteTemplate defaultTemplate;

        //--------------------------------------------------------------------
        //  初期化
        public SettingForm(int selectedIndex)
        {
            InitializeComponent();

            Settings settings = Settings.get();
            // A new list, so deletions and sorting in this dialog stay out of Settings until OK.
            this.templates = new List<SiteTemplate>();
            for (int i = 0; i < settings.count(); i++)
            {
                this.templates.Add(settings.get(i));
            }
            this.defaultTemplate = settings.getDefault();
            this.setTemplateListBox(selectedIndex);

            this.UserAgentTextBox.Text = settings.getUserAgent();
            // Any value other than ShowDialog or OverWrite checks the Skip button; the save-file
            // switch below falls back to None the same way.
            switch (settings.getLumpIfDirExists())
            {
                case Settings.IfDirExists.ShowDialog:
                    this.IfDirExistsShowDialogRadioButton.Checked = true; break;
                case Settings.IfDirExists.OverWrite:
                    this.IfDirExistsOverWriteRadioButton.Checked = true; break;
                default:
                    this.IfDirExistsSkipRadioButton.Checked = true; break;
            }
            switch (settings.getSaveFile())
            {
                case Settings.SAVEFILE.TITLE:
                    this.SaveFileTitleRadioButton.Checked = true; break;
                case Settings.SAVEFILE.URL:
                    this.SaveFileURLRadioButton.Checked = true; break;
                default:
                    this.SaveFileNoneRadioButton.Checked = true; break;
            }
            this.ApplicationLogCheckBox.Checked = settings.isApplicationLogEnabled();
            this.PageLogCheckBox.Checked = settings.isPageLogEnabled();
            // Maximum is set before Value because NumericUpDown rejects a Value above Maximum;
            // Math.Max turns a negative stored count into 0.
            this.ResultMaxCountNumericUpDown.Maximum = Settings.RESULT_MAXCOUNT_LIMIT;
            this.ResultMaxCountNumericUpDown.Value = Math.Max(0, settings.getResultMaxCount());
        }

        //--------------------------------------------------------------------
        //  テンプレート一覧の表示
        private void setTemplateListBox(int selectedIndex)
        {
            this.TemplateListBox.Items.Clear();
            foreach (SiteTemplate template in this.templates)
            {
                // The default is found by reference, so another template with the same name as the
                // default gets no marker.
                this.TemplateListBox.Items.Add(template.getName() + (template == this.defaultTemplate ? " (デフォルト)" : ""));
            }
            // Keeps the selection in range: with 3 templates, deleting the one at index 2 calls
            // this with 2 and selects Min(2, 1) = 1, the new last row; an empty list or an index
            // of -1 gives -1, no selection.
            this.TemplateListBox.SelectedIndex = Math.Min(selectedIndex, this.templates.Count - 1);
        }

        //--------------------------------------------------------------------
        //  削除
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            int index = this.TemplateListBox.SelectedIndex;
            if (index >= 0)
            {
                // Deleting the default clears it, so OK later passes IndexOf(null) = -1 to
                // setDefault.
                if (this.templates[index] == this.defaultTemplate)
                {
                    this.defaultTemplate = null;
                }
                this.templates.RemoveAt(index);
                // Passing the old index selects the row that moved up into its place.
                this.setTemplateListBox(index);
            }
        }

        //--------------------------------------------------------------------
        //  デフォルト設定
        private void DefaultButton_Click(object sender, EventArgs e)
        {
            int index = this.TemplateListBox.SelectedIndex;
            if (index >= 0)
            {
                this.defaultTemplate = this.templates[index];
                this.setTemplateListBox(index);
            }
        }

        //--------------------------------------------------------------------
        //  名前順に並べ替え
        private void SortButton_Click(object sender, EventArgs e)
        {
            int index = this.TemplateListBox.SelectedIndex;
            // The selected object, not its index, is remembered, because sorting moves it; with
            // nothing selected IndexOf(null) gives -1 and nothing is selected afterwards.
            SiteTemplate selected = (index >= 0) ? this.templates[index] : null;
            this.templates.Sort((a, b) => string.Compare(a.getName(), b.getName(), StringComparison.CurrentCulture));
            this.setTemplateListBox(this.templates.IndexOf(selected));
        }

        //--------------------------------------------------------------------
        //  OK/CANCEL
        private void OKButton_Click(object sender, EventArgs e)
        {
            Settings settings = Settings.get();
            // Runs from the end so a removal does not shift the indexes still to be checked.
            for (int i = settings.count() - 1; i >= 0; i--)
            {
                if (!this.templates.Contains(settings.get(i)))
                {
                    settings.remove(i);
                }
            }
            // Done after the removals, so every remaining template has a position in the local
            // list and the comparison never sees -1.
            settings.sort((a, b) => this.templates.IndexOf(a).CompareTo(this.templates.IndexOf(b)));
            // Set after the sort, since the index refers to the new order; it is -1 when no
            // default is left.
            settings.setDefault(this.templates.IndexOf(this.defaultTemplate));

            settings.setUserAgent(this.UserAgentTextBox.Text);
            if (this.IfDirExistsShowDialogRadioButton.Checked)
            {
                settings.setLumpIfDirExists(Settings.IfDirExists.ShowDialog);
            }
            else if (this.IfDirExistsOverWriteRadioButton.Checked)
            {
                settings.setLumpIfDirExists(Settings.IfDirExists.OverWrite);
            }
            else
            {
                settings.setLumpIfDirExists(Settings.IfDirExists.Skip);
            }
            if (this.SaveFileTitleRadioButton.Checked)
            {
                settings.setSaveFile(Settings.SAVEFILE.TITLE);
            }
            else if (this.SaveFileURLRadioButton.Checked)
            {
                settings.setSaveFile(Settings.SAVEFILE.URL);
            }
            else
            {
                settings.setSaveFile(Settings.SAVEFILE.NONE);
            }
            settings.setApplicationLogEnabled(this.ApplicationLogCheckBox.Checked);
            settings.setPageLogEnabled(this.PageLogCheckBox.Checked);
            settings.setResultMaxCount((int)this.ResultMaxCountNumericUpDown.Value);
            // Saved before the batch window is reset so that window sees the final template names.
            settings.save();

            //  一括一覧のテンプレート名を更新
            ReserveForm reserveForm = MainForm.instance.getReserveForm();
            // The reset is skipped when getReserveForm returns null.
            if (reserveForm != null)
            {
                reserveForm.reset();
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void NGButton_Click(object sender, EventArgs e)
        {
            // Only closes; nothing was written to Settings, so every change made in the dialog is
            // dropped.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
