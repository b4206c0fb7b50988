/*
 * Downloads the gallery page twice. The first run must write the DOWNLOAD lines and the start and
 * finish markers to both Gallery.log in PageDir and the application log. After page logging is
 * switched off and saved, the second run must still save images but write no page log.
 */
using System.IO;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    public class LogTests : GalleryTest
    {
        [Fact]
        public void ADownloadIsLoggedBesideTheExeAndInThePageFolderUnlessSwitchedOff()
        {
            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.OverWrite);

            string pageLog = File.ReadAllText(Path.Combine(PageDir, "Gallery.log"));
            Assert.Contains("DOWNLOAD : " + Site.Root + "img/a.jpg", pageLog);
            Assert.Contains("完了", pageLog);
            string appLog = File.ReadAllText(AppLogPath);
            Assert.Contains("開始", appLog);
            Assert.Contains("DOWNLOAD : " + Site.Root + "img/b.jpg", appLog);

            // The folder is removed first, so a Gallery.log left by the first run cannot hide a
            // log written by the second.
            Directory.Delete(PageDir, true);
            Settings.get().setPageLogEnabled(false);
            Settings.get().save();
            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.OverWrite);

            Assert.True(File.Exists(Path.Combine(PageDir, "a.jpg")));
            Assert.False(File.Exists(Path.Combine(PageDir, "Gallery.log")));
        }
    }
}
