/*
 * Checks what the form shows when the download fails or comes back cut short, using a WikiStub of
 * the test's own instead of the shared one. SavePage places an earlier copy of the page in the
 * working directory through RunningForm's prepare callback, before the form starts. Messages lists
 * the text of each message box RunningForm answered, in the order they appeared.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class OfflineTests
{
    private const string Download = "最新の情報を取得出来ませんでした。";
    private const string Read = "ファイル読み込みでエラーが発生しました。";
    private const string PageName = "スキル/基本/解読/古びた地図/ランク別.html";
    private static readonly string Page = Path.Combine(RunningForm.Pages, PageName);

    // Saves the page as a download of it is kept, in EUC-JP.
    private static void SavePage(string file, string text)
    {
        File.WriteAllText(file, text, Encoding.GetEncoding("EUC-JP"));
    }

    [Fact]
    public void FailedDownloadShowsTheLastGoodCopyOrBothMessagesWithoutOne()
    {
        // The random temp folder is never created, so every request gets a 404; port 0 lets the
        // system choose a free port, which is read back through Port.
        WikiStub empty = new WikiStub(0, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).Start();
        try
        {
            string page = File.ReadAllText(Page, Encoding.UTF8);
            using (RunningForm run = new RunningForm(empty.Port, dir => SavePage(Path.Combine(dir, "TreasureMap_Wiki.htm"), page)))
            {
                Assert.Equal(new[] { Download }, run.Messages);
                Assert.Equal(14, run.Rows("dataGridViewAll").Length);
                Assert.Equal(new[] { "210", "D-4", "砂漠の入口" }, run.Rows("dataGridViewAll")[7]);
            }
            using (RunningForm run = new RunningForm(empty.Port))
            {
                // Without a saved copy both messages appear, the download one first; the grid
                // stays empty while panelMain is still visible.
                Assert.Equal(new[] { Download, Read }, run.Messages);
                Assert.Empty(run.Rows("dataGridViewAll"));
                Assert.True(run.Do(() => run.Find<Panel>("panelMain").Visible));
            }
        }
        finally { empty.Stop(); }
    }

    [Fact]
    public void PageThatStopsBeforeRankAKeepsTheLastGoodCopy()
    {
        string page = File.ReadAllText(Page, Encoding.UTF8);
        string pages = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // The page name holds slashes, so its nested folders must exist before the file is
        // written.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(pages, PageName)));
        // The page is cut at its last "<h3" and one area is renamed, so row 7 showing the old name
        // proves the form fell back to the saved copy.
        File.WriteAllText(Path.Combine(pages, PageName), page.Remove(page.LastIndexOf("<h3")).Replace("砂漠の入口", "変わった砂漠"));
        WikiStub partial = new WikiStub(0, pages).Start();
        try
        {
            using (RunningForm run = new RunningForm(partial.Port, dir => SavePage(Path.Combine(dir, "TreasureMap_Wiki.htm"), page)))
            {
                Assert.Empty(run.Messages);
                Assert.Equal(14, run.Rows("dataGridViewAll").Length);
                Assert.Equal(new[] { "210", "D-4", "砂漠の入口" }, run.Rows("dataGridViewAll")[7]);
                // The saved copy is left exactly as it was, and no message is shown for the cut
                // page.
                Assert.Equal(page, File.ReadAllText(run.File("TreasureMap_Wiki.htm"), Encoding.GetEncoding("EUC-JP")));
                Assert.False(File.Exists(run.File("TreasureMap_Wiki_New.htm")));
            }
        }
        finally { partial.Stop(); }
    }
}
