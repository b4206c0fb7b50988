/*
 * Drives MainForm as a user would, through the AppTest helpers. Find reaches named controls,
 * Handle calls private handlers by name, and AnswerNextDialog or OnNextDialog answers the modal
 * box a step opens. Each answer must be queued before the step that opens the box, because its
 * timer only gets to run inside that box's message loop. The tests cover the template chosen for a
 * typed URL, dropped shortcuts and folders, and the confirmation asked on close.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    public class MainFormInputTests : AppTest
    {
        [Fact]
        public void AUrlOffersTheTemplateOfItsPrefixElseTheDefault()
        {
            // "fallback" is the default, and its URI is a prefix of none of the typed URLs. It is
            // expected only where no other template's URI is a prefix.
            SaveTemplate("fallback", "http://example.test/other/", SaveDir, true);
            SaveTemplate("pics", "http://example.test/pics/", Path.Combine(SaveDir, "pics"));
            using (MainForm main = new MainForm())
            {
                ComboBox combo = Find<ComboBox>(main, "SettingComboBox");
                TextBox url = Find<TextBox>(main, "URLTextBox");

                // Yes accepts the offered template, so the combo and save folder switch to pics.
                // The prefix match ignores the host's case, and the URL stays as typed.
                AnswerNextDialog(DialogResult.Yes);
                url.Text = "http://EXAMPLE.test/pics/a.html";
                Assert.Equal("pics", combo.Text);
                Assert.Equal(Path.Combine(SaveDir, "pics"), Find<TextBox>(main, "SaveDirectoryTextBox").Text);
                Assert.Equal("http://EXAMPLE.test/pics/a.html", url.Text);

                AnswerNextDialog(DialogResult.No);
                url.Text = "http://example.test/";
                Assert.Equal("pics", combo.Text);

                // index.html matches no prefix either, and this time Yes takes the default
                // "fallback" with its folder.
                AnswerNextDialog(DialogResult.Yes);
                url.Text = "http://example.test/index.html";
                Assert.Equal("fallback", combo.Text);
                Assert.Equal(SaveDir, Find<TextBox>(main, "SaveDirectoryTextBox").Text);
            }
        }

        [Fact]
        public void ADroppedShortcutSetsTheUrlAndADroppedFolderTheSaveFolder()
        {
            string shortcut = Path.Combine(SaveDir, "page.url");
            File.WriteAllText(shortcut, "[InternetShortcut]\r\nURL= http://example.test/page.html \r\n");
            Handle(Main, "MainForm_DragDrop", FileDrop(shortcut));
            Assert.Equal("http://example.test/page.html", Find<TextBox>(Main, "URLTextBox").Text);

            // A file that is no shortcut changes nothing.
            File.WriteAllText(Path.Combine(SaveDir, "page.txt"), "[InternetShortcut]\r\nURL=http://example.test/x\r\n");
            // page.txt holds the same text as page.url and differs only in name, yet the URL box
            // keeps its value.
            Handle(Main, "MainForm_DragDrop", FileDrop(Path.Combine(SaveDir, "page.txt")));
            Assert.Equal("http://example.test/page.html", Find<TextBox>(Main, "URLTextBox").Text);

            Handle(Main, "MainForm_DragDrop", FileDrop(SaveDir));
            Assert.Equal(SaveDir, Find<TextBox>(Main, "SaveDirectoryTextBox").Text);
        }

        [Fact]
        public void ExitAsksFirstAndClosesTheLogsOnYes()
        {
            // The static applicationLog field is read by reflection: non-null means the
            // application log is still open, null means Close shut it.
            FieldInfo applicationLog = typeof(Log).GetField("applicationLog", BindingFlags.NonPublic | BindingFlags.Static);
            // Writing an entry makes sure the log is open before the close is tried.
            Log.writeErrorLog("exit");
            Main.Show();

            // No cancels the close, so the form stays visible and the log stays open.
            AnswerNextDialog(DialogResult.No);
            Main.Close();
            Assert.True(Main.Visible);
            Assert.NotNull(applicationLog.GetValue(null));

            // A close while a page downloads is refused, without asking.
            using (LocalSite site = new LocalSite())
            {
                site.Add("/p.html", "<html><head><meta charset=\"utf-8\"><title>P</title></head></html>");
                SaveTemplate("site", site.Root, SaveDir);
                TextBox status = Find<TextBox>(Main, "StatusTextBox");
                EventHandler closeNow = null;
                // The handler unhooks itself first, so further status changes in the same download
                // do not call Close again. It queues Yes and tries to close mid-download.
                closeNow = (sender, e) =>
                {
                    status.TextChanged -= closeNow;
                    AnswerNextDialog(DialogResult.Yes);
                    Main.Close();
                };
                status.TextChanged += closeNow;
                Main.download(site.Root + "p.html", "site", Settings.IfDirExists.OverWrite);
                Assert.False(Main.IsDisposed);
                // The P.URL shortcut, named after the page title, shows the download finished
                // despite the close attempt.
                Assert.True(File.Exists(Path.Combine(SaveDir, "P", "P.URL")));
            }

            // Once it is done, the answer left waiting above says Yes.
            Log.writeErrorLog("exit");
            Main.Close();
            Assert.True(Main.IsDisposed);
            // After the accepted close the log field is null, and the "exit" entry has reached the
            // file at AppLogPath.
            Assert.Null(applicationLog.GetValue(null));
            Assert.Contains("exit", File.ReadAllText(AppLogPath));
        }
    }
}
