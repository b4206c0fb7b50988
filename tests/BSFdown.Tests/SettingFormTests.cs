/*
 * Tests SettingForm. OK must write changes both to the settings file and to the open MainForm and
 * ReserveForm. NG must leave the file and the in-memory Settings untouched. The version label must
 * open the about box. Dialogs are driven by OnNextDialog queued before the click that opens them.
 * Restart drops the cached Settings, so later reads show what was saved.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSFdown.reserve;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    public class SettingFormTests : AppTest
    {
        [Fact]
        public void OkSavesTheTemplateListAndGeneralSettings()
        {
            using (LocalSite site = new LocalSite())
            {
                site.Add("/p.html", "<html><head><meta charset=\"utf-8\"><title>P</title></head></html>");
                SaveTemplate("zeta", site.Root, SaveDir, true);
                SaveTemplate("gone", "http://127.0.0.1/gone/", SaveDir);
                SaveTemplate("alpha", "http://127.0.0.1/alpha/", SaveDir);
                // A fresh MainForm, created after Restart, loads the three templates from the file
                // in their saved order.
                Restart();
                Main.Dispose();
                MainForm main = new MainForm();
                Handle(main, "ReserveButton_Click");
                ReserveForm reserve = main.getReserveForm();
                Find<DataGridView>(reserve, "ReserveListGridView").Rows.Add("http://127.0.0.1/gone/x.html");
                Find<DataGridView>(reserve, "ReserveListGridView").Rows.Add(); // a row left blank
                // Index 1 selects "gone" in the main combo, and that is the template the dialog
                // deletes.
                Find<ComboBox>(main, "SettingComboBox").SelectedIndex = 1;

                OnNextDialog(form =>
                {
                    // The default is shown with the (デフォルト) suffix. Delete leaves zeta, alpha, so
                    // index 1 is alpha. Making alpha the default and sorting gives alpha, zeta.
                    Assert.Equal(new object[] { "zeta (デフォルト)", "gone", "alpha" }, Find<ListBox>(form, "TemplateListBox").Items.Cast<object>());
                    Handle(form, "DeleteButton_Click");
                    Find<ListBox>(form, "TemplateListBox").SelectedIndex = 1;
                    Handle(form, "DefaultButton_Click");
                    Handle(form, "SortButton_Click");
                    Assert.Equal(new object[] { "alpha (デフォルト)", "zeta" }, Find<ListBox>(form, "TemplateListBox").Items.Cast<object>());
                    Find<TextBox>(form, "UserAgentTextBox").Text = "TestAgent/2.0";
                    Find<RadioButton>(form, "IfDirExistsOverWriteRadioButton").Checked = true;
                    Handle(form, "OKButton_Click");
                });
                Handle(main, "SettingButton_Click");

                // The main combo lists the sorted names without the suffix.
                Assert.Equal(new object[] { "alpha", "zeta" }, Find<ComboBox>(main, "SettingComboBox").Items.Cast<object>());
                Assert.Equal("alpha", Find<DataGridView>(reserve, "ReserveListGridView").Rows[0].Cells[1].Value);
                // The Activated handler makes the reserve window reload the saved batch choice for
                // an existing folder.
                Handle(reserve, "ReserveForm_Activated");
                Assert.True(Find<RadioButton>(reserve, "IfDirExistsOverWriteRadioButton").Checked);
                // The user agent entered in the dialog is sent with the download and recorded by
                // LocalSite.
                main.download(site.Root + "p.html", "zeta", Settings.IfDirExists.OverWrite);
                Assert.Equal("TestAgent/2.0", site.UserAgents.Last());
                main.Dispose();

                // Reading again from the file proves the deletion, the default, the user agent and
                // the batch choice were all saved.
                Restart();
                Settings settings = Settings.get();
                Assert.Equal(-1, settings.getIndex("gone"));
                Assert.Equal("alpha", settings.getDefault().getName());
                Assert.Equal("TestAgent/2.0", settings.getUserAgent());
                Assert.Equal(Settings.IfDirExists.OverWrite, settings.getLumpIfDirExists());
            }
        }

        [Fact]
        public void CancelLeavesTheSettingsAsTheyWere()
        {
            SaveTemplate("one", "http://127.0.0.1/one/", SaveDir, true);
            SaveTemplate("two", "http://127.0.0.1/two/", SaveDir);
            // The file text is kept for an exact comparison after the cancel.
            string saved = File.ReadAllText(SettingsPath);

            using (SettingForm form = new SettingForm(0))
            {
                Handle(form, "DeleteButton_Click");
                Find<TextBox>(form, "UserAgentTextBox").Text = "Other/1.0";
                Find<NumericUpDown>(form, "ResultMaxCountNumericUpDown").Value = 7;
                // NG discards the deletion, the user agent and the count, both in the file and in
                // Settings.get().
                Handle(form, "NGButton_Click");
            }

            Assert.Equal(saved, File.ReadAllText(SettingsPath));
            Assert.Equal(2, Settings.get().count());
            Assert.Equal("one", Settings.get().getDefault().getName());
            // No user agent was ever set, so the stored value is the empty string.
            Assert.Equal("", Settings.get().getUserAgent());
        }

        [Fact]
        public void TheVersionLabelOpensTheAboutBox()
        {
            string version = null;
            OnNextDialog(form =>
            {
                version = Find<Label>(form, "VersionLabel").Text;
                Handle(form, "OKButton_Click");
            });
            Handle(Main, "VersionLabel_Click");

            // The about box's label reads "Version " followed by Util.getVersionLongString().
            Assert.Equal("Version " + Util.getVersionLongString(), version);
        }
    }
}
