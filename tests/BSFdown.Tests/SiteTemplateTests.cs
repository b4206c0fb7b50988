/*
 * Checks that a template saved from MainForm's inputs comes back into a new MainForm after a
 * Restart, with every field and grid row intact. It also checks the name and storage rules: blank
 * names are refused, and setting a template under an existing name, spaces trimmed, updates the
 * stored object instead of adding one. Finally it checks that get() hands out a SiteSetting whose
 * changes do not reach the template.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    public class SiteTemplateTests : AppTest
    {
        /// <summary>
        /// Skips the placeholder new row at the grid's bottom and returns one column's cells as
        /// strings in row order.
        /// </summary>
        private static string[] Column(DataGridView grid, int col)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow)
                .Select(row => (string)row.Cells[col].Value).ToArray();
        }

        [Fact]
        public void SavedInputsComeBackAfterARestart()
        {
            // The typed combo text becomes the name of a new template on save.
            Find<ComboBox>(Main, "SettingComboBox").Text = "my site";
            Find<TextBox>(Main, "URLTextBox").Text = "http://127.0.0.1/pics/";
            Find<TextBox>(Main, "SaveDirectoryTextBox").Text = SaveDir;
            Find<ComboBox>(Main, "EncodingComboBox").Text = "Shift_JIS";
            Find<TextBox>(Main, "TitleTagTextBox").Text = "h1";
            Find<TextBox>(Main, "MinSizeTextBox").Text = "5";
            Find<TextBox>(Main, "MaxSizeTextBox").Text = "300";
            Find<DataGridView>(Main, "TagGridView").Rows.Add("img", "src");
            Find<DataGridView>(Main, "TagGridView").Rows.Add("a", "href");
            Find<DataGridView>(Main, "SaveStrStartGridView").Rows.Add("http://127.0.0.1/pics/");
            Find<DataGridView>(Main, "SaveStrEndGridView").Rows.Add("*.jpg");
            Find<DataGridView>(Main, "SaveStrEndGridView").Rows.Add("*.png");
            Find<DataGridView>(Main, "IgnoreStrStartGridView").Rows.Add("http://127.0.0.1/pics/ads/");
            Find<DataGridView>(Main, "IgnoreStrEndGridView").Rows.Add("logo.png");
            // OK answers the box that the save opens.
            AnswerNextDialog(DialogResult.OK);
            Handle(Main, "SaveSettingButton_Click");
            // The raw file is checked before Restart, so the reload cannot come from the cached
            // Settings.
            Assert.Contains("my site", File.ReadAllText(SettingsPath));

            Restart();
            using (MainForm main = new MainForm())
            {
                ComboBox combo = Find<ComboBox>(main, "SettingComboBox");
                Assert.Equal(new object[] { "my site" }, combo.Items.Cast<object>());
                combo.SelectedIndex = 0;

                Assert.Equal("", Find<TextBox>(main, "URLTextBox").Text);
                Assert.Equal(SaveDir, Find<TextBox>(main, "SaveDirectoryTextBox").Text);
                Assert.Equal("Shift_JIS", Find<ComboBox>(main, "EncodingComboBox").Text);
                Assert.Equal("h1", Find<TextBox>(main, "TitleTagTextBox").Text);
                Assert.Equal("5", Find<TextBox>(main, "MinSizeTextBox").Text);
                Assert.Equal("300", Find<TextBox>(main, "MaxSizeTextBox").Text);
                DataGridView tags = Find<DataGridView>(main, "TagGridView");
                Assert.Equal(new[] { "img", "a" }, Column(tags, 0));
                Assert.Equal(new[] { "src", "href" }, Column(tags, 1));
                Assert.Equal(new[] { "http://127.0.0.1/pics/" }, Column(Find<DataGridView>(main, "SaveStrStartGridView"), 0));
                Assert.Equal(new[] { "*.jpg", "*.png" }, Column(Find<DataGridView>(main, "SaveStrEndGridView"), 0));
                Assert.Equal(new[] { "http://127.0.0.1/pics/ads/" }, Column(Find<DataGridView>(main, "IgnoreStrStartGridView"), 0));
                Assert.Equal(new[] { "logo.png" }, Column(Find<DataGridView>(main, "IgnoreStrEndGridView"), 0));
                Assert.Equal("http://127.0.0.1/pics/", Settings.get().get("my site").getURI());
                // The saved template comes back marked as the default.
                Assert.True(Settings.get().get("my site").isDefault());
            }
        }

        [Fact]
        public void NamesMustNotBeBlankAndSavingAnExistingNameUpdatesTheStoredTemplate()
        {
            Assert.False(SiteTemplate.checkName(null));
            Assert.False(SiteTemplate.checkName(" \t"));
            Assert.True(SiteTemplate.checkName("x"));

            Settings settings = Settings.get();
            SiteTemplate first = SaveTemplate("first", "http://127.0.0.1/a/", SaveDir);
            SiteTemplate stored = SaveTemplate("second", "http://127.0.0.1/b/", SaveDir);
            // " second " carries spaces, yet set finds the stored "second". The count stays 2 and
            // Assert.Same shows the stored object was updated in place.
            SiteTemplate given = settings.create(" second ");
            given.setURI("http://127.0.0.1/c/");
            given.setSaveStrEnd(new[] { "*.gif" });
            settings.set(given);

            Assert.Equal(2, settings.count());
            Assert.Same(stored, settings.get(1));
            Assert.Equal("http://127.0.0.1/c/", stored.getURI());
            Assert.Equal(new[] { "*.gif" }, stored.getSaveStrEnd());

            // Changing the copy's URI and its first tag cell (the "img" from SaveTemplate's table)
            // leaves first unchanged, so get() does not share these values.
            SiteSetting copy = first.get();
            copy.setURI("http://127.0.0.1/z/");
            copy.getTagAttr()[0, 0] = "script";
            Assert.Equal("http://127.0.0.1/a/", first.getURI());
            Assert.Equal("img", first.getTagAttr(0)[0]);
        }
    }
}
