/*
 * Builds a ResultList by hand, shows it in ResultForm, and drives the form's download and open
 * buttons against a LocalSite. It also checks that a list trims itself to the maximum count in
 * Settings. list[0] and list[1] are the two FILE results, so the HTML entry is held outside the
 * indexed items, while the grid still shows all three rows.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSFdown.result;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    public class ResultTests : AppTest
    {
        [Fact]
        public void SelectedFilesAreDownloadedAgainFromTheResultWindow()
        {
            using (LocalSite site = new LocalSite())
            {
                site.Add("/img/a.jpg", "again");
                ResultList list = new ResultList(site.Root + "page.html", SaveDir);
                list.Add(Result.KIND.HTML, site.Root + "page.html", Path.Combine(SaveDir, "Page.html"), 10);
                // a.jpg is recorded as failed with status 500; downloading it again should turn it
                // into an OK result.
                list.Add(Result.KIND.FILE, site.Root + "img/a.jpg", Path.Combine(SaveDir, "a.jpg"), 0L, 500, "HTTP Status[500] Internal Server Error");
                // No file was added for gone.jpg, so LocalSite answers 404.
                list.Add(Result.KIND.FILE, site.Root + "img/gone.jpg", Path.Combine(SaveDir, "gone.jpg"), 3L);
                Result ok = (Result)list[0];
                Result gone = (Result)list[1];

                using (ResultForm form = new ResultForm(new ArrayList { list }))
                {
                    DataGridView grid = Find<DataGridView>(form, "ResultGridView");
                    Assert.Equal(new object[] { "HTML", "ファイル", "ファイル" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
                    Assert.Equal(SaveDir, Find<Label>(form, "DirLabel").Text);
                    grid.ClearSelection();
                    // Rows 1 and 2 are the two FILE rows; selecting them enables DownloadButton.
                    grid.Rows[1].Selected = true;
                    grid.Rows[2].Selected = true;
                    Assert.True(Find<Button>(form, "DownloadButton").Enabled);

                    Handle(form, "DownloadButton_Click");

                    Assert.Equal("again", File.ReadAllText(Path.Combine(SaveDir, "a.jpg")));
                    // "again" is five bytes in UTF-8, so the refreshed size is 5 and the code
                    // becomes 0.
                    Assert.Equal(5L, ok.getSize());
                    Assert.Equal(0, ok.getResultCode());
                    Assert.Equal("OK", ok.getResultStr());
                    // The 404 gives code -1 and a message built from the status, and no file is
                    // written.
                    Assert.Equal(-1, gone.getResultCode());
                    Assert.Equal("HTTP Status[404] Not Found", gone.getMessage());
                    Assert.False(File.Exists(Path.Combine(SaveDir, "gone.jpg")));

                    grid.ClearSelection();
                    grid.Rows[2].Selected = true;
                    // With only the failed row selected, OpenButton is disabled. Adding the
                    // successful row enables it.
                    Assert.False(Find<Button>(form, "OpenButton").Enabled);
                    grid.Rows[1].Selected = true;
                    Assert.True(Find<Button>(form, "OpenButton").Enabled);

                    // 開く opens the successful row's file, though the failed row, selected last,
                    // comes first among the selected rows.
                    // Mono here opens no document, so the file is made a script that marks its run.
                    string opened = Path.Combine(SaveDir, "opened");
                    File.WriteAllText(Path.Combine(SaveDir, "a.jpg"), "#!/bin/sh\necho > '" + opened + "'\n");
                    Process.Start("chmod", "+x " + Path.Combine(SaveDir, "a.jpg")).WaitForExit();
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    grid.Rows[2].Selected = true;
                    Handle(form, "OpenButton_Click");
                    // The script runs as a separate process, so the test polls for its marker
                    // file. The assert then catches a timeout.
                    WaitFor(() => File.Exists(opened));
                    Assert.True(File.Exists(opened));
                }
            }
        }

        [Fact]
        public void AListKeepsAtMostTheMaximumCountDroppingTheOldest()
        {
            // The limit is 3, and one SHORTCUT result plus five FILE results of sizes 1 to 5 are
            // added.
            Settings.get().setResultMaxCount(3);
            ResultList list = new ResultList("http://127.0.0.1/", SaveDir);
            list.Add(Result.KIND.SHORTCUT, "http://127.0.0.1/", "x.URL", 0);
            for (int i = 1; i <= 5; i++)
            {
                list.Add(Result.KIND.FILE, "http://127.0.0.1/" + i + ".jpg", i + ".jpg", i);
            }

            // Sizes 1 and 2 are dropped, oldest first. The shortcut is not among the indexed
            // items, yet getSHORTCUTResult still returns it.
            Assert.Equal(new long[] { 3, 4, 5 }, list.Cast<Result>().Select(res => res.getSize()));
            Assert.NotNull(list.getSHORTCUTResult());
        }
    }
}
