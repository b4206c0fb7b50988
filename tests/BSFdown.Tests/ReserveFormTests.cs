using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSFdown.reserve;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    public class ReserveFormTests : AppTest
    {
        [Fact]
        public void TheQueueDownloadsEachPageAndEmptiesTheList()
        {
            using (LocalSite site = new LocalSite())
            {
                foreach (string name in new[] { "one", "two" })
                {
                    site.Add("/" + name + ".html", "<html><head><meta charset=\"utf-8\"><title>" + name + "</title></head><body>"
                        + "<img src=\"" + site.Root + name + ".jpg\"></body></html>");
                    site.Add("/" + name + ".jpg", name);
                }
                // The batch choice for an existing folder is saved before the window opens, and
                // the first page's folder already holds an older file.
                Settings.get().setLumpIfDirExists(Settings.IfDirExists.OverWrite);
                SaveTemplate("site", site.Root, SaveDir);
                Directory.CreateDirectory(Path.Combine(SaveDir, "one"));
                File.WriteAllText(Path.Combine(SaveDir, "one", "one.jpg"), "old");
                string shortcut = Path.Combine(SaveDir, "two.URL");
                File.WriteAllText(shortcut, "[InternetShortcut]\r\nURL=" + site.Root + "two.html\r\n");

                Handle(Main, "ReserveButton_Click");
                ReserveForm reserve = Main.getReserveForm();
                DataGridView grid = Find<DataGridView>(reserve, "ReserveListGridView");
                // One URL typed into the new row, one dropped as a shortcut (twice: the copy is skipped).
                grid.CurrentCell = grid.Rows[0].Cells[0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = site.Root + "one.html";
                grid.EndEdit();
                // A row left blank has no value in its URL cell, and is not counted.
                grid.Rows.Add();
                Handle(reserve, "ReserveListGridView_DragDrop", FileDrop(shortcut, shortcut));
                Assert.Equal(new[] { "site", null, "site" }, grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => row.Cells[1].Value));
                Assert.Equal("2 件", Find<Label>(reserve, "RowCountLabel").Text);

                // Stop during the first page: 開始 waits until that page is done, and the rest stay.
                Button start = Find<Button>(reserve, "StartButton");
                site.Answering.Reset();
                Handle(reserve, "StartButton_Click");
                WaitFor(() => site.UserAgents.Count > 0);
                Handle(reserve, "StopButton_Click");
                Assert.False(start.Enabled);
                site.Answering.Set();
                WaitFor(() => start.Enabled);
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("one", File.ReadAllText(Path.Combine(SaveDir, "one", "one.jpg")));

                Handle(reserve, "StartButton_Click");
                // The queue runs on its own thread and reaches the forms through Invoke.
                Button close = Find<Button>(reserve, "CloseButton");
                WaitFor(() => close.Enabled);

                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("one", File.ReadAllText(Path.Combine(SaveDir, "one", "one.jpg")));
                Assert.Equal("two", File.ReadAllText(Path.Combine(SaveDir, "two", "two.jpg")));
                Assert.Equal(2, ((ArrayList)Field(Main, "resultListArray")).Count);
                Assert.True(Find<Button>(Main, "ResultButton").Enabled);
                reserve.Dispose();
            }
        }
    }
}
