/*
 * Sets up a local site with one page, Gallery, whose links cover each case of the gallery
 * template: a match, a match with a query string, a non-jpg, a jpg outside img/, an ignored name,
 * an oversized file and a missing one. The tests call Main.download with that template and check
 * the files saved under the folder named after the page title, the status shown and the result
 * list entries. They also cover an existing folder, and pages whose title is blank or ".." or
 * whose charset is unknown.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSFdown.result;
using BSFdown.settings;
using Xunit;

namespace BSFdown.Tests
{
    /// <summary>
    /// A page "Gallery" on a local site, and the template "gallery" that picks its .jpg files
    /// under img/, but skip.jpg, and up to 2 KB.
    /// </summary>
    public abstract class GalleryTest : AppTest
    {
        protected readonly LocalSite Site = new LocalSite();
        protected readonly string PageDir;

        protected GalleryTest()
        {
            string r = Site.Root;
            Site.Add("/page.html", "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Gallery</title></head><body>"
                + "<img src=\"" + r + "img/a.jpg\"><p><a href='" + r + "img/b.jpg?size=L'><img src=" + r + "img/thumb.png /></a></p>"
                + "<img src=\"" + r + "other/c.jpg\"><img src=\"" + r + "img/skip.jpg\">"
                + "<img src=\"" + r + "img/big.jpg\"><img src=\"" + r + "img/missing.jpg\"></body></html>");
            // Sizes count against setMaxSize(2), a limit in 1000-byte units: a.jpg (100) and b.jpg
            // (200) fit within 2000 bytes, big.jpg (3000) does not.
            Site.Add("/img/a.jpg", new string('a', 100));
            Site.Add("/img/b.jpg", new string('b', 200));
            Site.Add("/img/thumb.png", "png");
            Site.Add("/other/c.jpg", "c");
            Site.Add("/img/skip.jpg", "skip");
            // Nothing is added for img/missing.jpg, so its result is expected to carry 404.
            Site.Add("/img/big.jpg", new string('x', 3000));

            // All links share r, so the start string r + "img/" leaves out other/c.jpg, the end
            // string "*.jpg" leaves out thumb.png, and skip.jpg is removed by the ignore list.
            SiteTemplate template = SaveTemplate("gallery", r, SaveDir);
            template.setSaveStrStart(new string[] { r + "img/" });
            template.setSaveStrEnd(new string[] { "*.jpg" });
            template.setIgnoreStrEnd(new string[] { "skip.jpg" });
            template.setMaxSize(2);
            // Named after the page title Gallery.
            PageDir = Path.Combine(SaveDir, "Gallery");
        }

        protected ArrayList Results
        {
            get { return (ArrayList)Field(Main, "resultListArray"); }
        }

        protected string[] SavedFiles()
        {
            // Ordinal order does not vary by culture: uppercase G (71) sorts before lowercase a
            // (97), and in Gallery.URL against Gallery.html, U (85) comes before h (104).
            return Directory.GetFiles(PageDir).Select(Path.GetFileName).OrderBy(f => f, System.StringComparer.Ordinal).ToArray();
        }

        public override void Dispose()
        {
            // The site is disposed before the base class cleans up.
            Site.Dispose();
            base.Dispose();
        }
    }

    public class DownloadTests : GalleryTest
    {
        [Fact]
        public void DownloadsTheMatchingLinksThePageAndItsShortcut()
        {
            // 開始 with the URL or the save folder empty does nothing.
            Handle(Main, "StartButton_Click");
            Assert.Empty(Directory.GetFileSystemEntries(SaveDir));

            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.ShowDialog);

            // Only a.jpg and b.jpg pass every filter; b.jpg keeps its name without the ?size=L
            // query.
            Assert.Equal(new[] { "Gallery.URL", "Gallery.html", "Gallery.log", "a.jpg", "b.jpg" }, SavedFiles());
            Assert.Equal(new string('b', 200), File.ReadAllText(Path.Combine(PageDir, "b.jpg")));
            Assert.Contains("<title>Gallery</title>", File.ReadAllText(Path.Combine(PageDir, "Gallery.html")));
            Assert.Equal("[InternetShortcut]\nURL=" + Site.Root + "page.html\n", File.ReadAllText(Path.Combine(PageDir, "Gallery.URL")));
            Assert.Equal("完了", Find<TextBox>(Main, "StatusTextBox").Text);
            Assert.True(Find<Button>(Main, "ResultButton").Enabled);

            ResultList list = Assert.IsType<ResultList>(Assert.Single(Results));
            Assert.Equal(ResultList.STATUS.DONE, list.getStatus());
            Assert.Equal("Gallery", list.getName());
            // The expected order puts the img sources a and missing ahead of the anchor link b;
            // big, c, skip and thumb produce no entry.
            Assert.Equal(new[] { "a.jpg:0", "missing.jpg:404", "b.jpg:0" },
                         list.Cast<Result>().Select(res => Path.GetFileName(res.getURI()) + ":" + res.getResultCode()));
            // The HTML entry records the size of the file actually written.
            Assert.Equal(new FileInfo(Path.Combine(PageDir, "Gallery.html")).Length, list.getHTMLResult().getSize());
            Assert.Equal(Result.KIND.SHORTCUT, list.getSHORTCUTResult().getKind());
        }

        [Fact]
        public void AnExistingFolderIsSkippedOrOverwrittenAsAsked()
        {
            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.OverWrite);
            // Removing a.jpg shows whether a later download touches the folder.
            File.Delete(Path.Combine(PageDir, "a.jpg"));

            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.Skip);
            Assert.False(File.Exists(Path.Combine(PageDir, "a.jpg")));
            // Skip adds no result entry as well as saving nothing.
            Assert.Single(Results);

            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.OverWrite);
            Assert.True(File.Exists(Path.Combine(PageDir, "a.jpg")));
            Assert.Equal(2, Results.Count);

            // A shortcut that cannot be written (a folder holds its name) is a failed entry, and
            // the batch path goes on.
            File.Delete(Path.Combine(PageDir, "Gallery.URL"));
            Directory.CreateDirectory(Path.Combine(PageDir, "Gallery.URL"));
            Main.download(Site.Root + "page.html", "gallery", Settings.IfDirExists.OverWrite);
            // The third entry belongs to this latest download.
            ResultList list = (ResultList)Results[2];
            Assert.Equal(ResultList.STATUS.ERROR, list.getStatus());
            Assert.Equal(-1, list.getSHORTCUTResult().getResultCode());
        }

        [Fact]
        public void APageWithNoTitleOfItsOwnOrAnUnknownCharsetSavesNothing()
        {
            string baseDir = Path.Combine(SaveDir, "base");
            // baseDir sits inside SaveDir, so the check below that SaveDir holds only baseDir also
            // shows no page folder was made there.
            Directory.CreateDirectory(baseDir);
            SaveTemplate("base", Site.Root, baseDir);
            string img = "<img src=\"" + Site.Root + "img/a.jpg\">";
            Site.Add("/empty.html", "<html><head><meta charset=\"utf-8\"><title> </title></head><body>" + img + "</body></html>");
            Site.Add("/dots.html", "<html><head><meta charset=\"utf-8\"><title>..</title></head><body>" + img + "</body></html>");
            Site.Add("/charset.html", "<html><head><meta charset=\"x-no-such-charset\"><title>Page</title></head><body>" + img + "</body></html>");

            foreach (string page in new[] { "empty.html", "dots.html", "charset.html" })
            {
                // OverWrite is used so an existing folder cannot be what stops these saves.
                Main.download(Site.Root + page, "base", Settings.IfDirExists.OverWrite);
            }

            Assert.Equal(new[] { baseDir }, Directory.GetFileSystemEntries(SaveDir));
            Assert.Empty(Directory.GetFileSystemEntries(baseDir));
            Assert.Empty(Results);
        }
    }
}
